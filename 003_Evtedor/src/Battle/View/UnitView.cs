/*
 * Drives the on-screen form of one battle unit: it plays animations through an animator, slides
 * the transform toward a destination each frame, turns toward its target, and shows health, status
 * effects, selection and fade-in through a health bar and a render helper. Init stores the effect
 * manager, ids and definition, prepares a hidden health bar and switches to Idle. Move and Stop
 * set the movement state that Update consumes, and SetTarget plus BeginAttack supply the point
 * MakeShot fires at. SwitchAnimation records the current animation and arms or cancels a randomly
 * delayed fun-idle coroutine, which OnEnable and OnDisable restore or cancel when the object is
 * paused.
 */
using haxe.root;
using evtedor.battle;
using Evtedor.Battle.Visualization;
using Evtedor.Fx;
using Evtedor.Battle.Fx;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Battle.View
{
	public class UnitView : MonoBehaviour
	{
		public const string BATTLE_PREFAB_POSTFIX = "_Battle";

		[SerializeField]
		protected AnimatorBase _animator;

		[SerializeField]
		private bool _hideOnDeath = true;

		[SerializeField]
		private Evtedor.Fx.HealthBar _healthBar; 

		[SerializeField]
		private GameObject _glow;

		[SerializeField]
		protected AttackVisualizer _attackVisualizer;

		[SerializeField]
		protected LookAtController _lookAtController;

		[SerializeField]
		private RenderHelper _renderHelper;

		[SerializeField]
		private Shader _alphaShader;

		public BattleAudio BattleAudio;

		/// <summary>
		/// _direction, _speed and _moveTime are set together by the public Move overload and
		/// consumed each frame by Move(deltaTime); _moveTo is also what Update faces while moving.
		/// </summary>
		private Vector3 _direction;
		protected Vector3 _moveTo;
		private float _moveTime;
		private float _speed;
		protected bool _isMoving;
		/// <summary>
		/// Last animation passed to SwitchAnimation; Move, OnEnable and the fun-idle logic branch
		/// on it.
		/// </summary>
		public AnimationType _curAnimType;
		/// <summary>
		/// Starts at 1 in Init, so SetHealth reveals the bar only while the stored value is still
		/// at least 1.
		/// </summary>
		private float _curHealth;
		private GameObject _freeze;
		private GameObject _burn;
		private GameObject _acid;
		protected Transform _target;
		protected BoxCollider _targetCollider;
		private BattleFlareEffect _flare;
		protected BattleEffectManager _effectManager;
		/// <summary>
		/// Aim point computed by BeginAttack and used by the GameObject overload of MakeShot.
		/// </summary>
		protected Vector3 _targetPos;

		/// <summary>
		/// Seconds range for the random wait before a fun idle; SetFunAnimationDelays replaces both
		/// bounds.
		/// </summary>
		private float _minFunIdleDelay = 10f;
		private float _maxFunIdleDelay = 40f;
		/// <summary>
		/// Handle to the pending fun-idle coroutine so it can be stopped; null when none is
		/// pending.
		/// </summary>
		private IEnumerator _playFunIdleAfterDelay;

		public int SquadId { get; private set; }

		public int UnitId { get; private set; }

		public string Def { get; private set; }

		/// <summary>
		/// For example, squad id 0 or 3 counts as attacker, while -1 does not.
		/// </summary>
		public bool IsAttacker { get { return SquadId >= 0; }}
		public bool LookToTarget { get; private set; }
		public AnimatorBase Animator { get { return _animator; } }

		public virtual void Start()
		{
            
        }

		public void Init(BattleEffectManager effectManager, string def, int squadId, int unitId, bool lookTarget = true)
		{
			_effectManager = effectManager;
			_curHealth = 1.0f;
            SquadId = squadId;
            UnitId = unitId;
            Def = def;

            _healthBar.Init();
			_healthBar.SetColor(new Color(0.3046875f, 0.90234375f, 0.00390625f), new Color(0.96875f, 0.55859375f, 0f), new Color(0.8984375f, 0.27734375f, 0.11328125f));
            // The bar stays hidden until SetHealth is first called.
            _healthBar.gameObject.SetActive(false);
            
            if (_attackVisualizer != null)
			{
                _attackVisualizer.Init(_effectManager);
			}

			LookToTarget = lookTarget;

			// Switching to Idle also arms the fun-idle timer.
			SwitchAnimation(AnimationType.Idle);
		}

		public void SetupPreview()
		{
			if (_healthBar != null)
			{
				_healthBar.gameObject.SetActive(false);
			}
			if (_glow != null)
			{
				_glow.gameObject.SetActive(false);
			}
			_animator.SetPreviewMode();
			SwitchAnimation(AnimationType.Idle);
		}

		public virtual void Update()
		{
			Move(Time.deltaTime);

			// While moving the unit faces _moveTo; when stopped it faces the target, and with no
			// target it keeps its current facing.
			if (!LookToTarget || _lookAtController == null)
			{
				return;
			}
			
			Vector3 target = _moveTo;

			if (!_isMoving && _target == null) 
			{
				return;
			}

			if (!_isMoving && _target != null)
			{
				target = _target.position;

				if (_targetCollider != null)
				{
					// Adds the collider's local center straight to the world position, without
					// applying the target's rotation or scale.
					target = _targetCollider.center + _target.position;
				}
				
			}

			_lookAtController.LookAt(target);
		}

		protected void Move(float deltaTime)
		{
			if (_isMoving)
			{
				_moveTime -= deltaTime;
				gameObject.transform.Translate(_direction * _speed * deltaTime);

				if (_moveTime <= 0f)
				{
					// Snapping to _moveTo when time runs out removes the drift left by per-frame
					// steps.
					transform.position = _moveTo;
					_isMoving = false;
				}
			}
		}

		public virtual void MakeShot(GameObject target, BattleEffectDamageType type, int hitDelay)
		{
			// Fires at _targetPos from the last BeginAttack; the passed object is not read.
			MakeShot(_targetPos, type, hitDelay);
		}

		public virtual void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay)
		{
			SwitchAnimation(AnimationType.Fire);

			if (_attackVisualizer != null)
			{
				_attackVisualizer.VisualizeShot(pos, hitDelay, type);
			}
		}

		public virtual void BeginAttack()
		{
			SwitchAnimation(AnimationType.FirePrepare);

			if (_targetCollider != null && _attackVisualizer != null)
			{
				_targetPos = _targetCollider.bounds.center;
				
				// A ray from the effect origin toward the collider center finds the near surface,
				// so the shot lands on the face turned toward the shooter; if it misses, the
				// center is used.
				Vector3 dir = (_targetCollider.bounds.center - _attackVisualizer.EffectPos).normalized;
				Ray ray = new Ray(_attackVisualizer.EffectPos, dir);
				RaycastHit hit;
				
				if (_targetCollider.Raycast(ray, out hit, Mathf.Infinity))
				{
					_targetPos = hit.point;
				}
				else
				{
					_targetPos = _targetCollider.bounds.center;
				}
			}
			else
			{
				Debug.LogWarning("Can't find target collider on BeginAttack for object : " + gameObject.name);
			}
		}

		public void Dead(bool retreat)
		{
			LookToTarget = false;
			// Clearing these keeps Update from moving or turning the dying unit.
			_isMoving = false;

			_healthBar.gameObject.SetActive(false);

			if (retreat)
			{
				// A retreat removes the unit at once, without the death animation.
				Destroy(gameObject);
			}
			else
			{
				SwitchAnimation(AnimationType.Death, (type)=>
				{
					DestroyUnit();
                });
			}
		}

		private void DestroyUnit()
		{
			if (_hideOnDeath)
			{
				StartCoroutine(MoveUnderground());
			}
			else
			{
				Destroy(gameObject);
			}
		}	

		private IEnumerator MoveUnderground()
		{
			Renderer unitRenderer = null;
			if (_renderHelper != null)
			{
				unitRenderer = _renderHelper.GetRenderer();
			}
			if (unitRenderer != null)
			{
				unitRenderer.gameObject.layer = LayerMask.NameToLayer("Default");
			}

			float time = 1f; 

			Vector3 startPos = transform.position;
			// Sinks 0.5 units over 1 second of real time, so Time.timeScale does not slow the
			// sink.
			Vector3 endPos = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);

			float start = Time.realtimeSinceStartup;

			while (Time.realtimeSinceStartup < start + time)
			{
				transform.position = Vector3.Lerp(startPos, endPos, (Time.realtimeSinceStartup - start) / time);
				yield return null;
			}

			// Unity objects compare equal to null once destroyed, so this skips a second Destroy
			// if the object went away during the sink.
			if (this != null)
			{				
				Destroy(gameObject);
			}
		}

		public void SetHealth(float health)
		{
			if (_curHealth >= 1d)
			{
				_healthBar.gameObject.SetActive(true);
			}
	
			_curHealth = health;
			_healthBar.SetCurrentValue(_curHealth);		
		}
	
		public void UseExtraMaterial(Material extraMaterial, bool use)
		{
			_renderHelper.UseExtraMaterial(extraMaterial, use);
		}

		public void Shock(GameObject effectPrefab, Material extraMaterial, bool shocked)
		{
			// Needs both the helper and the material; ending the shock stops the sound but does
			// not restart the animator here.
			if ((_renderHelper != null) && (extraMaterial != null))
			{
				_renderHelper.UseExtraMaterial(extraMaterial, shocked);
				if (shocked)
				{
					_animator.StopAnimation();
                    
                    BattleAudio.StartShockSound();
				}
				else
				{					
					BattleAudio.StopShockSound();
				}
			}
		}

		public void Freeze(GameObject effectPrefab, Material extraMaterial, bool freezed)
		{	
			ApplyEffect(ref _freeze, effectPrefab, extraMaterial, freezed);
			// Unfreezing destroys the instance; because a destroyed Unity object compares equal to
			// null, a later freeze makes ApplyEffect create a new one.
			if (_freeze != null)
			{
				if (freezed)
				{
					_animator.StopAnimation();
				}
				else
				{
					Destroy(_freeze);
				}
			}
		}

		public void Burn(GameObject effectPrefab, Material extraMaterial, bool burn)
		{
			ApplyEffect(ref _burn, effectPrefab, extraMaterial, burn);
			// Unlike freeze, the burn instance is kept and only its mesh effect is stopped, so the
			// next burn reuses it.
			if (_burn != null)
			{
				BattleEffectMesh effectMesh = _burn.GetComponent<BattleEffectMesh>();
				if (burn)
				{
					effectMesh.Init(null, null);
					effectMesh.StartEffect();
				}
				else
				{
					effectMesh.StopEffect();
				}
			}
		}

		public void Acidify(GameObject effectPrefab, Material extraMaterial, bool acidify)
		{
			ApplyEffect(ref _acid, effectPrefab, extraMaterial, acidify);
			if (_acid != null)
			{
				BattleEffectMesh effectMesh = _acid.GetComponent<BattleEffectMesh>();
				if (acidify)
				{
					effectMesh.Init(null, null);
					effectMesh.StartEffect();
				}
				else
				{
					effectMesh.StopEffect();
				}
			}
		}

		public void Heal(GameObject effectPrefab, Material extraMaterial, bool heal)
		{
			if ((_renderHelper != null) && (extraMaterial != null))
			{
				_renderHelper.UseExtraMaterial(extraMaterial, heal);
			}
		}

		public void FadeIn(float duration)
		{
			if (_renderHelper != null)
			{
				// A temporary RenderHelper fades the glow from clear to its own color while the
				// unit fades in with the alpha shader; the rate is 1/duration, so duration 0.5
				// gives rate 2, and OnDeployed removes the helper afterward.
				RenderHelper glowHelper = _glow.AddComponent<RenderHelper>();			
				glowHelper.Init(_glow.renderer, _glow.renderer.sharedMaterial);
				Color color = _glow.renderer.material.GetColor("_Color");

				glowHelper.AnimateColors(Color.clear, color, 1.0f / duration, false);
				_renderHelper.AnimateColors(Color.clear, Color.black, 1.0f / duration, false, _alphaShader);

				StartCoroutine(OnDeployed(duration));
			}
		}

		private IEnumerator OnDeployed(float delay)
		{
			yield return new WaitForSeconds(delay);

			// Runs after the fade and puts both renderers back on their default materials.
			RenderHelper glowRenderHelper = _glow.GetComponent<RenderHelper>();
			if (glowRenderHelper != null)
			{
				glowRenderHelper.SetDefaultMaterial();
				Destroy(glowRenderHelper);
			}

			if (_renderHelper != null)
			{
				_renderHelper.SetDefaultMaterial();
			}
		}

		public void Select(bool selected)
		{
			if (_renderHelper != null)
			{
				if (selected)
				{
					// Selection animates with a fixed rate of 2; deselecting drops straight back
					// to the default material.
					_renderHelper.AnimateColors(Color.gray, Color.black, 2f, false, null);
				}
				else
				{
					_renderHelper.SetDefaultMaterial();					
				}
			}
		}

		private void ApplyEffect(ref GameObject target, GameObject effectPrefab, Material extraMaterial, bool apply)
		{
			// The effect object is created only if none exists, so repeated applies reuse it; the
			// extra material is toggled on every call.
			if (apply && target == null)
			{
				target = effectPrefab.InstantiateInParent(transform);
			}
			if ((_renderHelper != null) && (extraMaterial != null))
			{
				_renderHelper.UseExtraMaterial(extraMaterial, apply);
			}
		}

		public void Stop(Vector3 target)
		{
			_moveTo = target;
			transform.position = target;
			_isMoving = false;
			
			SwitchAnimation(AnimationType.Idle);
		}

		public void Move(Vector3 from, Vector3 target, float time, int sleepDuration)
		{
			if (_curAnimType != AnimationType.Walk)
			{
				_animator.StopAnimation();
			}

			// Time is in milliseconds and is clamped above zero to avoid dividing by zero; e.g.
			// from (0,0,0) to (3,0,4) over 2000 ms gives distance 5, _moveTime 2 s and _speed 2.5
			// units/s.
			if (time < float.Epsilon)
			{
				time = float.Epsilon;
			}
		
			_moveTime = time / 1000.0f;
			_moveTo = target;
			transform.position = from;
			
			Vector3 path = target - from;

			_direction = path.normalized;
			float distance = path.magnitude;			
			_speed = (distance / time) * 1000.0f;
			
			_isMoving = true;

			if (_curAnimType != AnimationType.Walk)
			{
				SwitchAnimation(AnimationType.Walk);
			}

			if (sleepDuration > 0)
			{
				// The sleep, in milliseconds, is applied at once as elapsed time so the unit
				// catches up.
				Move((float)sleepDuration / 1000.0f);
			}
		}

		public virtual void SetTarget(Transform target)
		{
			_target = target;
			if (target == null)
			{
				_targetCollider = null;
				return;
			}
			
			_targetCollider = target.GetComponent<BoxCollider>();
		}

		public void AttachMarker(BattleFlareEffect flare)
		{
			// Any previous flare is detached first so only one stays attached.
			DisposeFlare();
			_flare = flare;
			_flare.transform.SetParent(transform);
			_flare.transform.localPosition = Vector3.zero;
		}

		public virtual void SwitchAnimation(AnimationType animationType, Action<AnimationType> onPlayed = null)
		{
			_animator.PlayAnimation(animationType, onPlayed);

			_curAnimType = animationType;
			
			// Idle arms the fun-idle timer, FunIdle leaves it alone, and every other animation
			// cancels it.
			if (_curAnimType == AnimationType.Idle)
			{
				PlayFunIdleAfterRandomDelay();
			}
			else if (_curAnimType != AnimationType.FunIdle)
			{
				StopFunIdleAfterRandomDelay();
			}
			
		}

		public void Pause(bool pause, int sleepDuration)
		{
			// SetActive calls OnEnable or OnDisable at once, so on resume the Walk switch below
			// overrides what OnEnable chose, and the sleep is replayed as movement.
			gameObject.SetActive(!pause);
			if (!pause)
			{
				if (_isMoving)
				{					
					SwitchAnimation(AnimationType.Walk);
					Move((float)sleepDuration / 1000.0f);
				}
			}
		}
		
		private void OnApplicationQuit()
		{
			_playFunIdleAfterDelay = null;
		}

		private void OnEnable()
		{
			// When the object becomes active while idle, the fun idle plays at once and then
			// returns to Idle. A dying unit replays its death and then sinks or is destroyed.
			// Any other state is reset to Idle, which re-arms the timer.
			if (_curAnimType == AnimationType.Idle)
			{
				SwitchAnimation(AnimationType.FunIdle, (type)=>
				{
					SwitchAnimation(AnimationType.Idle);	
				});
            }
			else if (_curAnimType == AnimationType.Death)
			{
				SwitchAnimation(AnimationType.Death, (type)=>
				{
					DestroyUnit();
				});
			}
			else
			{
				SwitchAnimation(AnimationType.Idle);
			}
			
		}
		
		private void OnDisable()
		{
			// Disabling halts coroutines anyway; clearing the handle lets the next Idle arm a
			// fresh timer.
			StopFunIdleAfterRandomDelay();
		}
		
		protected virtual void OnDestroy()
		{
			if (BattleAudio != null)
			{
				BattleAudio.Dispose();
			}
			DisposeFlare();
		}
		
		private void DisposeFlare()
		{
			if (_flare != null)
			{
				// The flare is returned to its default parent and hidden rather than destroyed, so
				// it outlives this unit.
				_flare.SetDefaultParent();
				_flare.gameObject.SetActive(false);
				_flare = null;
			}
		}

		public void SetFunAnimationDelays(float minDelay, float maxDelay)
		{
			_minFunIdleDelay = minDelay;
			_maxFunIdleDelay = maxDelay;
		}
		
		private void PlayFunIdleAfterRandomDelay()
		{
			// Units without a fun-idle clip never arm the timer.
			if (!_animator.HasAnimation(AnimationType.FunIdle))
			{
				return;
			}
			
			StopFunIdleAfterRandomDelay();

			float delay = UnityEngine.Random.Range(_minFunIdleDelay, _maxFunIdleDelay);
			_playFunIdleAfterDelay = PlayFunIdleAfterDelay(delay);
			// While inactive, the coroutine is created but not started; the handle stays non-null
			// until stopped.
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(_playFunIdleAfterDelay);
			}
		}

		private void StopFunIdleAfterRandomDelay()
		{
			if (_playFunIdleAfterDelay != null)
			{
				StopCoroutine(_playFunIdleAfterDelay);
				_playFunIdleAfterDelay = null;
			}
		}

		private IEnumerator PlayFunIdleAfterDelay(float delay)
		{
			yield return new WaitForSeconds(delay);
			PlayFunIdleAnimation();
		}
		
		private void PlayFunIdleAnimation()
		{
			SwitchAnimation(AnimationType.FunIdle, (type) =>
			{
				SwitchAnimation(AnimationType.Idle);
			});
			// The handle is cleared once the fun idle starts; its completion switches to Idle,
			// which arms a new random delay.
			_playFunIdleAfterDelay = null;
		}
	}
}
