/*
 * A defensive tower whose visible shooter is a separate soldier unit, loaded by prefab name and
 * mounted on the tower's rotation point. Init loads the soldier through ResourceStorage when the
 * state is "idle" and removes it for any other state. Shots are aimed from the soldier's effect
 * position and played by the soldier's view. While there is no target, RotateGun keeps picking
 * random points to look at, and Update turns toward them. The soldier's animator follows the local
 * island camera's level of detail; DestroySoldier removes that event subscription.
 */
using System.Collections;
using Evtedor.Battle.Visualization;
using UnityEngine;
using Elravan.Resources;


using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Views.Behaviours;
using evtedor.battle;

namespace Evtedor.Battle.View
{
    public class SniperTower : DefenseMapItem {

        [SerializeField] private PrefabName _solderPrefab;

		private AttackVisualizer _solderAttackVisualizer;

        private GameObject _soldier = null;
        private UnitView _solderView;

        public string UnitPrefabId {
            get {
                return _solderPrefab.Name;
            }
        }

        Vector3 _curLookToPosition;
        bool _mustUpdateCurLookToPosition;

        Elravan.Common.Resources.IResource<GameObject> _resource;

        public override void Init(BattleEffectManager effectManager, HealthBar healthBar, evtedor.battle.MapObjectDef def, int level, string stateId, bool battle = false) {
            base.Init(effectManager, healthBar, def, level, stateId, battle);

            // Only the "idle" state shows a soldier. In battle the prefab name gets a "_Battle"
            // suffix, so "X" becomes "X_Battle".
            if (stateId == "idle") {

                string prefabName = UnitPrefabId;
                if (battle) {
                    prefabName += "_Battle";
                }

                _resource = ResourceStorage.Instance.Get<GameObject>(prefabName);
                // The asset arrives through the CreateSoldier callback, so the soldier may not
                // exist right after Init returns.
                _resource.GetAsset(CreateSoldier);
            } else {
                DestroySoldier();
            }
        }

        /// <summary>
        /// Unsubscribes the animator from the camera before dropping the view, so the camera event
        /// does not keep calling a removed soldier.
        /// </summary>
        private void DestroySoldier() {
            if (_solderView != null && _solderView.Animator != null && CameraManager.Instance != null)
            {
                var gameCamera = CameraManager.Instance.GetCamera(CameraType.LocalIsland);
                gameCamera.SwithToLow -= _solderView.Animator.SwitchToLow;
            }

            if (_soldier != null) {
                Destroy(_soldier);
            }
            _soldier = null;
            _solderView = null;

			_solderAttackVisualizer = null;
        }

        private void CreateSoldier(GameObject prefab) {
            
            if(prefab == null)
                throw new System.ArgumentNullException("prefab");

            DestroySoldier();
            // Spawned at the rotation point and then parented to it, so the soldier turns together
            // with the tower gun.
            _soldier = GameObject.Instantiate(prefab, _lookAtController.RotationPoint.transform.position, Quaternion.identity) as GameObject;

            // Cleared once the asset has been used, so OnDestroy disposes only a resource whose
            // asset has not arrived yet.
            _resource = null;

            if(_soldier == null)
                throw new System.Exception("Could not instantiate soldier from prefab");
            
            _soldier.transform.parent = _lookAtController.RotationPoint.transform;
            _solderView = _soldier.GetComponent<UnitView>();

            _solderAttackVisualizer = _soldier.GetComponent<AttackVisualizer>();
            

            if(_solderView == null)
                return;

            // Subscribes to the camera event and matches its current level of detail: a low-detail
            // camera switches the soldier to low animation.
            _solderView.Init(_effectManager, string.Empty, 0, 0, false);

            if (_solderView.Animator != null && CameraManager.Instance != null)
            {
                var gameCamera = CameraManager.Instance.GetCamera(CameraType.LocalIsland);
                _solderView.Animator.SwitchToLow(!gameCamera.IsHiLod);
                gameCamera.SwithToLow += _solderView.Animator.SwitchToLow;
                _solderView.SwitchAnimation(AnimationType.FirePrepare, null);
            }
        }

        void OnDestroy() {
            DestroySoldier();
            // The earlier request may still be in flight here if the tower is destroyed before the
            // soldier loads.
            if (_resource != null) {
                _resource.Dispose();
            }
            _resource = null;
        }

        /// <summary>
        /// Casts a ray from the soldier's effect position toward the center of the target
        /// collider's bounds, so the shot lands on the collider surface. If the ray misses the
        /// collider, no shot is made.
        /// </summary>
        public override void MakeShot(GameObject target, BattleEffectDamageType type, int hitDelay) {

            if (_targetCollider != null && _solderAttackVisualizer != null) {

                var direction = (_targetCollider.bounds.center - _solderAttackVisualizer.EffectPos).normalized;
                var ray = new Ray(_solderAttackVisualizer.EffectPos, direction);
                RaycastHit hit;

                if (_targetCollider.Raycast(ray, out hit, Mathf.Infinity)) {
                    MakeShot(hit.point, type, hitDelay);
                }
            } else {
                Debug.LogWarning("Can't find target collider on BeginAttack for object : " + this.gameObject.name);
            }
        }

        public override void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay) {
            if (_solderView != null) {
                _solderView.MakeShot(pos, type, hitDelay);
            }
        }

        /// <summary>
        /// The soldier is a separate UnitView, so freeze and burn materials are also applied to it
        /// here.
        /// </summary>
        protected override void ApplyEffect(ref GameObject target, GameObject effectPrefab, Material material, bool apply) {

            if (_solderView != null) {
                _solderView.UseExtraMaterial(material, apply);
            }
            
            base.ApplyEffect(ref target, effectPrefab, material, apply);
        }

        public override void Dead() {
            base.Dead();
            // Destroy defers removal to the end of the frame, so the soldier can still be cleaned
            // up after base.Dead.
            DestroySoldier();
        }

        protected override IEnumerator RotateGun(float delay) {

            yield return new WaitForSeconds(delay);
            if (_target == null) {

                // Picks a random point on the segment between the deploy edges. For example, with
                // left (10,0,0) and right (-10,0,0), line is (20,0,0), and a random 5 gives
                // (-5,0,0).
                if (_leftEdge.HasValue && _rightEdge.HasValue) {

                    var line = _leftEdge.Value - _rightEdge.Value;
                    
                    _curLookToPosition = _rightEdge.Value + line.normalized * Random.Range(0f, line.magnitude);

                } else {
                    // Without edges, the point is random in a 50 by 50 square around the world
                    // origin.
                    _curLookToPosition = new Vector3(Random.Range(-25f, 25f), 0f, Random.Range(-25f, 25f));
                }
                _mustUpdateCurLookToPosition = true;
                // Schedules itself again, so idle looking goes on until a target appears. Then the
                // else branch stops the chain.
                StartCoroutine(RotateGun(Random.Range(_minRotateDelay, _maxRotateDelay)));
            } else {
                _mustUpdateCurLookToPosition = false;
            }
        }

        public override void Update() {
            base.Update();
            if (_target == null && _lookAtController != null && _mustUpdateCurLookToPosition) {
                _lookAtController.LookAt(_curLookToPosition);
            }
        }
    }
}
