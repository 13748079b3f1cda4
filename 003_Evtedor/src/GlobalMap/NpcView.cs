/*
 * Enemy view for a zone with no player owner: the enemy id it supplies is the model's NpcMapId,
 * and reading it throws when that id is empty.
 */
using System;
using Elravan.Social;

namespace Evtedor.GlobalMap
{
    public class NpcView : EnemyView
    {
        public NpcView() : base()
        {
        }

        protected override string EnemyId
        {
            get
            {
                if (!string.IsNullOrEmpty(_model.NpcMapId))
                {
                    return _model.NpcMapId;
                }
                else
                {
                    throw new Exception("no id to switch");
                }
            }
        }
    }
}
