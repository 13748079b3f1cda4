/*
 * Adds a gun-destruction effect to the headquarters: when health falls below the gun threshold, it
 * plays the death animation once and spawns an explosion. CreateEffect looks up the effect's
 * prefab name in ViewData, loads it through ResourceStorage and instantiates it at the effect's
 * link point. It keeps the resource handle so OnDestroy can dispose of it.
 */
using Elravan.Resources;
using Evtedor.Battle.Visualization;
using Evtedor.Fx;
using UnityEngine;

namespace Evtedor.Battle.View
{
    public class Headquarters : DefenseMapItem
    {
        private bool _isGunDestroyed;
        private Elravan.Common.Resources.IResource<GameObject> _resource;

        public override float Health
        {
            get
            {
                return base.Health;
            }
            set
            {
                base.Health = value;
                // gunHealth is divided by 100 before it is compared with _curHealth, so 30 gives
                // 0.3; _isGunDestroyed makes this run only once.
                if (!_isGunDestroyed && _curHealth < Definition.gunHealth / 100f)
                {
                    _isGunDestroyed = true;
                    _animator.PlayAnimation(AnimationType.Death, null, false);

                    CreateEffect(EffectType.Explosion);
                }
            }
        }

        protected void CreateEffect(EffectType effect)
        {
            string effectName = ViewData.GetPrefabName(effect);
            if (string.IsNullOrEmpty(effectName))
            {
                Debug.LogWarning("No settings for " + effect + " in " + gameObject.name);
                return;
            }
            _resource = ResourceStorage.Instance.Get<GameObject>(effectName);
            _resource.GetAsset((GameObject go) =>
            {
                if (go == null)
                {
                    Debug.LogWarning("Prefab " + effectName + " for effect " + effect + " is not loaded");
                    return;
                }
                CreateEffect(go, effect);
            });
        }

        private void CreateEffect(GameObject prefab, EffectType type)
        {
            if (prefab != null)
            {
                // Uses the effect's link point when ViewData has one for this type, otherwise this
                // transform.
                prefab.InstantiateInParent(!ViewData.Links.ContainsKey(type) ? transform : ViewData.Links[type].EffectPoint.transform);
            }
        }

        private void OnDestroy()
        {
            if (_resource != null)
            {
                _resource.Dispose();
                _resource = null;
            }
        }
    }
}
