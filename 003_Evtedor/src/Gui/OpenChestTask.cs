/*
 * Runs one chest reward step as a battle-end reward task. One of three Init methods sets the
 * fields, and Start then picks an OpenChestManager flow based on which fields are set: opening a
 * chest, showing pack results or showing chest results. When the manager reports completion, the
 * task raises Complete with itself. Within this class, Error is never raised and Priority stays 0,
 * and Stop does nothing.
 */
#region Imports

using System;
using Elravan.Common;
using Evtedor.Fx.Chest;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
#endregion

namespace Evtedor.Gui
{
    public class OpenChestTask : IBattleEndRewardAnimationTask
    {
        private readonly ISharedLogic _logic;
        private readonly GuiManager _guiManager;
        private readonly DataCenter _dataCenter;

        private string _chestId;
        private string _packId;
        private string _source;
        private OpenChestResult[] _chestResult;

        public OpenChestTask(ISharedLogic logic, GuiManager guiManager, DataCenter dataCenter)
        {
            _logic = logic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;
        }

        public Action<IBattleEndRewardAnimationTask> Complete { get; set; }
        public Action<IBattleEndRewardAnimationTask> Error { get; set; }
        public int Priority { get; private set; }

        public void InitOpenChest(string chestId)
        {
            _chestId = chestId;
        }

        public void InitShowChestResult(string chestId, string source, OpenChestResult[] chestResult)
        {
            _source = source;
            _chestId = chestId;
            _chestResult = chestResult;
        }

        public void InitShowPackResult(string packId, OpenChestResult[] chestResult)
        {
            _packId = packId;
            _chestResult = chestResult;
        }

        public void Start()
        {
            // A new manager is created on every call, each one wired to EffectComplete.
            var openManager = new OpenChestManager(_logic, _guiManager, _dataCenter);
            openManager.Complete += EffectComplete;

            // Order matters when several Init methods were called. A chest id with no results
            // opens the chest, a pack id with results is checked next, and a chest id with results
            // comes last. For example, InitOpenChest followed by InitShowPackResult sets both ids
            // and the results, so the pack flow runs. With nothing initialized, or with only
            // results, Start throws.
            if (_chestId != null && _chestResult == null)
            {
                openManager.OpenChest(_chestId);
            }
            else if (_packId != null && _chestResult != null)
            {
                openManager.ShowPackResults(_packId, _chestResult);
            }
            else if (_chestId != null && _chestResult != null)
            {
                // A missing source is passed as an empty string.
                openManager.ShowChestResult(_chestId, _source ?? String.Empty, _chestResult, true);
            }
            else
            {
                throw new Exception("OpenChestTask not initialized properly. _chestId or _chestResult missing");
            }
        }

        private void EffectComplete()
        {
            if (Complete != null)
            {
                Complete(this);
            }
        }

        public void Stop()
        {
        }
    }
}
