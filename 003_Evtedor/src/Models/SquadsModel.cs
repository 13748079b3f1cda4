/*
 * Keeps one SquadModel per training ground id. The map is built when the shared logic reports that
 * data is initialised, and is then kept in step with the squads collection's item changes. Changes
 * inside each squad, as well as additions and removals, are forwarded through SquadChanged with
 * the ground id; a removal reports a null model.
 */
using System;
using System.Collections.Generic;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor;

#pragma warning disable 67                  // event never used                +++
#pragma warning disable 169                 // never used                      +++
#pragma warning disable 414                 // field assigned but not used     +++
namespace Evtedor.Models
{
    public class SquadsModel : IDisposable
    {
        private readonly ISharedLogic _logic;
        private readonly DataCenter _dataCenter;

        public SquadsModel(ISharedLogic logic, DataCenter dataCenter)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            _logic.DataInited += OnDataInited;
        }

        public event Action<int, SquadModel> SquadChanged;
       

        /// <summary>
        /// Null until DataInited fires, so the lookup and Dispose expect data to be initialised
        /// first.
        /// </summary>
        public Dictionary<int, SquadModel> Squads { get; private set; }

        public SquadModel GetSquadByTrainingGround(int groundId)
        {
            SquadModel result;
            // An unknown ground id leaves result null, and that null is returned.
            Squads.TryGetValue(groundId, out result);
            return result;
        }

        public void Dispose()
        {
            _logic.Data.self.squads.ItemChanged -= OnSquadItemChanged;
            _logic.DataInited -= OnDataInited;
            SquadChanged = null;
            Squads.Clear();
        }

        private void OnDataInited(GameData gameData)
        {
            gameData.self.squads.ItemChanged += OnSquadItemChanged;
            // A fresh dictionary is built on each init, filled from the current squads.
            Squads = new Dictionary<int, SquadModel>();
            foreach (var kvp in gameData.self.squads)
            {
                Squads[kvp.Key] = new SquadModel(_dataCenter.HeroesModel, kvp.Value, kvp.Key, OnSquadChanged);
            }
        }

        private void OnSquadChanged(SquadModel model)
        {
            if (SquadChanged != null)
                SquadChanged(model._id, model);
        }

        private void OnSquadItemChanged(int groundId, Squad squad)
        {
            SquadModel model = null;
            // A null squad means the ground's squad was removed; its model is disposed to detach
            // its event handlers before the entry is dropped.
            if (squad == null)
            {
                if (Squads.ContainsKey(groundId))
                {
                    Squads[groundId].Dispose();
                }
                Squads.Remove(groundId);
            }
            else
            {
                // A new model replaces any entry already stored for this ground.
                Squads[groundId] = model = new SquadModel(_dataCenter.HeroesModel, squad, groundId, OnSquadChanged);
            }
            if (SquadChanged != null)
                SquadChanged(groundId, model);
        }
    }
}
