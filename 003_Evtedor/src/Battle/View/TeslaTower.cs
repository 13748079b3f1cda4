/*
 * A tower that shoots a lightning arc drawn with a LineRenderer. MakeShot shapes the arc as a
 * parabola from the effect position to the hit point and turns it on after the hit delay. It turns
 * off again after the duration given for the current level.
 */
using System.Collections;
using UnityEngine;
using Evtedor.Battle;

using Elravan.Utils;

namespace Evtedor.Battle.View {
    public class TeslaTower : DefenseMapItem {

        [SerializeField] LineRenderer _lightning;
        [SerializeField] private int _interpolationPoints = 5;

        public override void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay) {

            if (_lightning != null) {
                var delta = pos - _attackVisualizer.EffectPos;

                var length = delta.magnitude;
                delta.Normalize();

                // Middle control point halfway to the target, raised to 0.6 times the distance.
                // For a shot 10 units long, it sits 5 units along at height 6.
                Vector3 b = _attackVisualizer.EffectPos + delta * (length / 2f);
                b.y = length * 0.6f;

                Vector4 abc = Assets.Evtedor.Utils.ParabolicUtils.GetParabolicAbc(_attackVisualizer.EffectPos, b, pos);

                _lightning.SetVertexCount(_interpolationPoints);

                for (int i = 0; i < _interpolationPoints; i++) {
                    // Samples are spaced evenly along the straight line and lifted onto the
                    // parabola; with length 10 and 5 points, they fall every 2.5 units. At least 2
                    // points are needed, since the step divides by _interpolationPoints - 1.
                    var pointPosition = Assets.Evtedor.Utils.ParabolicUtils.GetParabolicPosByLength(_attackVisualizer.EffectPos + delta * i * length / (_interpolationPoints - 1), abc);
                    _lightning.SetPosition(i, pointPosition);
                }

                // hitDelay is in milliseconds; zero or negative values show the lightning on the
                // next frame.
                float delay = hitDelay > 0 ? (hitDelay / 1000.0f) : 0f;
                this.StartCoroutine(LightOn(delay));
            }
            base.MakeShot(pos, type, hitDelay);
        }

        IEnumerator LightOn(float delay) {
            yield return new WaitForSeconds(delay);
            _lightning.enabled = true;
            // Reads the on-time in milliseconds from the level definition, so Init must have set
            // Definition and Level before the first shot.
            var duration = ((evtedor.battle.MapObjectLevelDef)Definition.levels.get(Level)).duration;
            this.StartCoroutine(LightOff(duration/1000f));
        }

        IEnumerator LightOff(float delay) {
            yield return new WaitForSeconds(delay);
            _lightning.enabled = false;
        }
    }
}
