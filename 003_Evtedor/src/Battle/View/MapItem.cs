/*
 * Drives the look of one object placed on a battle map. Awake finds the ViewData and RenderHelper
 * on the same GameObject, adding a RenderHelper if there is none. Init stores the definition and
 * level, and can also attach a health bar that stays hidden until health first drops below 1.
 * Freeze and Burn both go through ApplyEffect, which creates the effect object once and switches
 * the extra material. Subclasses override the empty targeting and shooting hooks.
 */
using UnityEngine;
using Evtedor.Common;
using Evtedor.Fx;

using Elravan.Utils;

namespace Evtedor.Battle.View {

    public class MapItem : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, which adds a RenderHelper when the GameObject has none, so this is
        /// normally non-null afterwards.
        /// </summary>
        private RenderHelper _renderHelper = null;

        public ViewData ViewData { get; private set; }
        public evtedor.battle.MapObjectDef Definition { get; private set; }
        public int Level { get; private set; }
        public int ObjectId { get; set; }

        protected GameObject _freeze = null;
        private GameObject _burn = null;
        protected BattleEffectManager _effectManager;
        private HealthBar _healthBar;
        protected float _curHealth;

        private void Awake() {
            ViewData viewData = gameObject.GetComponent<ViewData>();
            if (viewData != null) {
                ViewData = viewData;
            }
            RenderHelper renderHelper = gameObject.GetComponent<RenderHelper>();
            if (renderHelper != null) {
                _renderHelper = renderHelper;
            } else {
                _renderHelper = gameObject.AddComponent<RenderHelper>();
            }
        }
        
        public void Init(evtedor.battle.MapObjectDef def, int level) {
            Level = level;
            Definition = def;
        }
        
        /// <summary>
        /// The health state is set only when a health bar is passed. Without a bar, _curHealth
        /// keeps its default of 0 and the Health setter ignores every write.
        /// </summary>
        public virtual void Init(BattleEffectManager effectManager, HealthBar healthBar, evtedor.battle.MapObjectDef def, int level, string stateId, bool battle = false) {
            Init(def, level);
            _effectManager = effectManager;

            _healthBar = healthBar;

            if (_healthBar == null) {
                return;
            }
            
            _healthBar.SetColor(new Color(101f / 256.0f, 116f / 256.0f, 231f / 256.0f, 1.0f));
            _curHealth = 1.0f;
            _healthBar.Init();
            // The bar starts hidden. The Health setter shows it the first time a value below 1
            // arrives.
            _healthBar.gameObject.SetActive(false);
        }
        
        public virtual void SetDeployEdges(Vector3 leftEdge, Vector3 rightEdge){}
        public virtual void SetTarget(Transform target){}
        public virtual void BeginAttack(){}
        public virtual void MakeShot(GameObject target, BattleEffectDamageType type, int hitDelay){}
        public virtual void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay) {}

        /// <summary>
        /// Holds which child animations were playing when Freeze(true) ran, so that unfreezing
        /// restarts only those.
        /// </summary>
        private System.Collections.Generic.Dictionary<Animation, bool> _animations;

        /// <summary>
        /// Applies or removes the frozen look and pauses or resumes child Animation components.
        /// Freezing records each animation's playing state in a new dictionary and stops it.
        /// Unfreezing plays only the animations recorded as playing, then destroys the freeze
        /// effect object.
        /// </summary>
        public virtual void Freeze(GameObject effectPrafab, UnityEngine.Material extraMaterial, bool freezed) {

            ApplyEffect(ref _freeze, effectPrafab, extraMaterial, freezed);

			Animation[] animations = GetComponentsInChildren<Animation>();
			if (freezed) {
				_animations = new System.Collections.Generic.Dictionary<Animation, bool>();
			}
			foreach (var animation in animations) {
				if (freezed) {
					_animations.Add(animation, animation.isPlaying);
					animation.Stop();
				} else if (_animations.ContainsKey(animation) && _animations[animation] == true) {
					animation.Play();
				}
			}

            if (!freezed && _freeze != null) {
                Destroy(_freeze);
                _freeze = null;
            }
        }

        /// <summary>
        /// Unlike Freeze, turning burn off only calls StopEffect. The burn object stays as a child,
        /// and ApplyEffect reuses it on the next burn instead of creating another.
        /// </summary>
        public virtual void Burn(GameObject effectPrefab, UnityEngine.Material extraMaterial, bool burn) {

            ApplyEffect(ref _burn, effectPrefab, extraMaterial, burn);
            if (_burn != null) {
                var burnEffect = _burn.GetComponent<BattleEffectMesh>();
                if (burn) {
                    burnEffect.Init(null, null);
                    burnEffect.StartEffect();
                } else {
                    burnEffect.StopEffect();
                }
            }
        }

        /// <summary>
        /// The effect object is instantiated under this transform only when the effect is applied
        /// and no instance exists yet. Removing the effect never destroys it here; callers handle
        /// that. The extra material is toggled on every call.
        /// </summary>
        protected virtual void ApplyEffect(ref GameObject target, GameObject effectPrefab, UnityEngine.Material material, bool apply) {

            if (apply && target == null) {
                target = effectPrefab.InstantiateInParent(transform, false);
            }

            if (_renderHelper != null) {
                _renderHelper.UseExtraMaterial(material, apply);
            }
        }

        public virtual float Health {
            get {
                return _curHealth;
            }
            // Values of 1 or more are dropped, so health can never go back to full through this
            // setter. For example, with _curHealth at 1, setting 0.6 shows the bar and sets it to
            // 0.6. A later write of 1.0 is ignored and the bar stays at 0.6.
            set {
                if (_healthBar == null) {
                    return;
                }
                if (value >= 1) {
					return;
				} else if (_curHealth >= 1) {
                    _healthBar.gameObject.SetActive(true);
                }
                _curHealth = value;
                _healthBar.SetCurrentValue(_curHealth);
            }
        }
        
        public virtual void Dead() {
            Destroy(gameObject);
        }

        public void Hilight() {
            if (_renderHelper != null) {
                // Animates between the two given colors over 0.7 seconds. Unhilight restores the
                // default material.
                _renderHelper.AnimateColors(new Color(0f, 0f, 0.3f, 1f), new Color(0.3f, 0.3f, 1f, 1f), 0.7f);
            } else {
                Debug.LogError("no _renderHelper for map item: " + gameObject.name);
            }
        }

        public void Unhilight() {
            if (_renderHelper != null) {
                _renderHelper.SetDefaultMaterial();
            } else {
                Debug.LogError("no _renderHelper for map item: " + gameObject.name);
            }
        }
    }
}
