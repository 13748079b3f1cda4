using UnityEngine;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// A unit's look-at controller; a turret one also keeps its angle while it has nothing to aim at.
    /// </summary>
    public class LookAtController : LookAtControllerBase
    {
        public void SetInitialAngle(float angle)
        {
            _targetAngle = angle;
            SetAngle(angle);
        }

        /// <summary>
        /// Aims at the point; a zero point while standing means no target, and the angle is kept.
        /// </summary>
        public void LookUpdate(bool isMoving, Vector3 target)
        {
            if (target == Vector3.zero && !isMoving)
            {
                return;
            }
            LookAt(target);
        }
    }
}
