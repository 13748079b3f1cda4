/*
 * Tracks the player's clan-war helicopter state for a platform that sits beyond the map. The
 * constructor waits for ClanChanged if no clan is loaded yet. Once a clan arrives, it unsubscribes
 * and hooks the player's per-stage attacks-left entries and the war's stage events. Stage changes
 * rebuild a deploy cooldown ticking strategy and raise WarChanged, and attacks-left changes for
 * the current stage raise HelicoptersCountChanged. Availability and the count are read live from
 * the shared clan data.
 */
using System;
using Elravan.Common;
using Evtedor.Configuration;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class HelicoptersModel : MapItemModel<HelicoptersPlatformDef, HelicoptersPlatformLevelDef>
    {
        /// <summary>
        /// Holds the last count reported through HelicoptersCountChanged, so the same value is not
        /// raised twice.
        /// </summary>
        private int _helicoptersCount;

        public HelicoptersModel(MapItem item, HelicoptersPlatformDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
            // Both branches end in OnClanInited, either now or when a clan appears.
            if (_sharedLogic.Clan == null)
            {
                _sharedLogic.ClanChanged += OnClanInited;
            }
            else
            {
                OnClanInited(_sharedLogic.Clan);
            }
        }

        private void OnClanInited(ClanData clan)
        {
            // A null clan keeps the ClanChanged subscription, so a clan that arrives later still
            // initializes.
            if (clan == null)
            {
                return;
            }

            // Unsubscribing makes the initialization run once per model.
            _sharedLogic.ClanChanged -= OnClanInited;

            ClanWarMember attacker;
            // Hooks the changes only when the player is a member of the current war and has a
            // per-stage attacks-left collection.
            if (_sharedLogic.Clan.war != null && _sharedLogic.Clan.war.members.TryGetValue(_sharedLogic.Data.self.userId, out attacker) && attacker.attacksLeft != null)
            {
                attacker.attacksLeft.ItemChanged += OnAttacksLeft;
            }

            // With no war yet, the model waits for warChanged; otherwise the cooldown is set up
            // now and stage changes are followed.
            if (clan.war == null)
            {
                clan.warChanged += OnClanWarChanged;
            }
            else
            {
                InitDeployCooldownStrategy();
                clan.war.stageChanged += OnClanWarStateChanged;
            }
        }

        private void InitDeployCooldownStrategy()
        {
            // The old strategy is disposed first, so a stage switch never leaves two running, and
            // none remains when the checks below fail.
            DisposeTickingStateStrategy(ref _tickingStateStrategy);

            if (!Available)
            {
                return;
            }

            // The scout stage always gets a cooldown for the scout duration; the first period gets
            // one only when no helicopters are left; any other stage gets none.
            if (_sharedLogic.Clan.war.IsScout())
            {
                _tickingStateStrategy = new DeployCooldownStrategy((int)_sharedLogic.Defs.clan.war.stages["scout"].duration, _sharedLogic);
            }
            else if (_sharedLogic.Clan.war.IsFirstPeriod() && HelicoptersCount <= 0)
            {
                _tickingStateStrategy = new DeployCooldownStrategy((int)_sharedLogic.Defs.clan.war.stages["firstPeriod"].duration, _sharedLogic);
            }
        }

        private void OnAttacksLeft(string state, int? attacksLeft)
        {
            // The state argument is the stage key of the changed entry. Only the current stage's
            // entry counts, and the count is cached and raised only when it differs and a listener
            // is attached.
            if (attacksLeft != null && attacksLeft.Value != _helicoptersCount && HelicoptersCountChanged != null && state == _sharedLogic.Clan.war.stage)
            {
                _helicoptersCount = attacksLeft.Value;
                HelicoptersCountChanged(_helicoptersCount);
            }
        }

        /// <summary>
        /// A new war gets the same stage and attacks-left hooks as at initialization, and
        /// WarChanged fires even when the war was cleared.
        /// </summary>
        private void OnClanWarChanged(ClanWarData war)
        {
            if (war != null)
            {
                war.stageChanged += OnClanWarStateChanged;

                ClanWarMember attacker;
                if (war.members.TryGetValue(_sharedLogic.Data.self.userId, out attacker) && attacker.attacksLeft != null)
                {
                    attacker.attacksLeft.ItemChanged += OnAttacksLeft;
                }
            }

            if (WarChanged != null)
            {
                WarChanged();
            }
        }

        private void OnClanWarStateChanged(string stateId)
        {
            InitDeployCooldownStrategy();

            if (WarChanged != null)
            {
                WarChanged();
            }
        }

        public event Action WarChanged;

        public event Action<int> HelicoptersCountChanged;

        public override bool IsBeyondMap
        {
            get { return true; }
        }

        public bool Available
        {
            get
            {
                // Requires a clan with a map and a war whose members include the player.
                return _sharedLogic.Clan != null && _sharedLogic.Clan.map != null && _sharedLogic.Clan.war != null && _sharedLogic.Clan.war.members.ContainsKey(_sharedLogic.Data.self.userId);
            }
        }

        public int HelicoptersCount
        {
            get
            {
                ClanWarMember attacker;
                if (_sharedLogic.Clan != null && _sharedLogic.Clan.war != null && _sharedLogic.Clan.war.members.TryGetValue(_sharedLogic.Data.self.userId, out attacker) && attacker.attacksLeft != null)
                {
                    // attacksLeft is keyed by stage id, so the count is the current stage's value;
                    // any missing link yields 0.
                    return attacker.attacksLeft[_sharedLogic.Clan.war.stage];
                }

                return 0;
            }
        }

    }
}
