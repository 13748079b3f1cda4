/*
 * Wraps one hero's data with its def and battle skill def, and tracks the death cooldown through a
 * global tick. The constructor subscribes to deathEndTime changes and schedules a tick at any
 * current end time. When the tick fires, an owned hero sends TickHeroDeath. Dead is true exactly
 * while a tick is pending. Boost limits, skill power, speed-up cost and sacrifice exp are
 * forwarded to shared queries, and "new" markers are persisted through HeroesModel.
 */
using System;
using JsonFx.Json;
using Elravan.Common;
using Evtedor.Configuration;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using evtedor.battle.skills;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.queries;
using Elravan.Locale;
using Evtedor.Utils;

namespace Evtedor.Models
{
    public class HeroModel : IDisposable
    {
        private readonly ISharedLogic _logic;
        private readonly DataCenter _dataCenter;
        /// <summary>
        /// Only owned heroes send death-tick commands, and SpeedUp throws for heroes that are not
        /// owned.
        /// </summary>
        private readonly bool _own;
        /// <summary>
        /// Non-null while the hero is dead; Dead derives from it.
        /// </summary>
        private ITickEvent _deathTick;

        public readonly Hero Data;
        public readonly HeroDef Def;
        public readonly SkillDef BattleSkillDef;
        public readonly string Id;

        public HeroModel(Hero data, ISharedLogic logic, DataCenter dataCenter, bool own)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            _own = own;
            Id = data.heroId;
            Data = data;
            Def = _logic.Defs.heroes[data.heroId];
            BattleSkillDef = _logic.GetBattleHeroSkillDef(Def.skillId);

            // Subscribing before the initial value is applied means later changes reschedule the
            // tick; the initial value sends no event and raises no DeadChanged.
            Data.deathEndTimeChanged += OnDeathEndTimeChanged;
            SetDeathEndTime(data.deathEndTime);

            LocalData = new HeroLocalData();
        }

        public event Action<bool> DeadChanged;

        public bool Dead
        {
            get { return _deathTick != null; }
        }

        public int DeadDuration
        {
            get { return _logic.Defs.heroDeathCooldowns[Def.rarity]; }
        }

        public HeroLocalData LocalData { get; set; }

        private void OnDeathEndTimeChanged(double? deathEndTime)
        {
            // The old tick is disposed first, so a changed end time never leaves two pending
            // ticks.
            DisposeDeathTick();
            SetDeathEndTime(deathEndTime);

            // A non-null end time means a new death, which sends a kill event with the level plus
            // 1 and the cooldown divided by 1000.
            if (deathEndTime != null)
            {
                var evt = MellanoStats.CreateEvent<HeroKilledEvent>();
                evt.HeroId = Data.heroId;
                evt.Rarity = Def.rarity;
                evt.FusionCount = Data.fusionCounter.GetValueOrDefault();
                evt.Level = Data.level + 1;
                evt.Duration = _logic.Defs.heroDeathCooldowns[Def.rarity] / 1000;
                MellanoStats.SendEvent(evt);
            }

            if (DeadChanged != null)
            {
                DeadChanged(Dead);
            }
        }

        public int GetElapsedDeathTime()
        {
            // Elapsed time is now minus the death start, which is the end time minus the full
            // cooldown: end 1000, duration 300 and now 800 give 100. With no end time, .Value
            // throws.
            return (int)(_logic.TimeProvider.GetTime() - (Data.deathEndTime - DeadDuration)).Value;
        }

        private void SetDeathEndTime(double? deathEndTime)
        {
            if (deathEndTime != null)
            {
                _deathTick = _logic.GlobalTicks.AddAt(deathEndTime.Value);
                _deathTick.Complete += OnDeathTickComplete;
            }
        }

        private void OnDeathTickComplete()
        {
            // Disposing the tick first makes Dead false before the command runs.
            DisposeDeathTick();

            if (_own)
            {
                _logic.Commands.TickHeroDeath(Data.heroId);
            }
        }

        public bool CanBoost()
        {
            var maxHeroLevel = _logic.Queries.GetMaxHeroLevel(Data.heroId);
            // Boosting is allowed only while the level is below the level the query reports as the
            // maximum.
            return Data.level < maxHeroLevel.level;
        }

        public int CalculateSkillPowerForView()
        {
            return _logic.Queries.CalculateSkillPowerForView(Def.skillId, Data.fusionCounter.GetValueOrDefault());
        }

        public float CalculateSkillPower()
        {
            return (float)_logic.Queries.CalculateSkillPower(Def.skillId, Data.fusionCounter.GetValueOrDefault());
        }

        public string GetSkillDescription(bool shortDesc = false)
        {
            HeroSkillDef skill = _logic.Defs.heroSkills[Def.skillId];
            return Locale.TryGet(shortDesc ? skill.shortDesc : skill.desc, CalculateSkillPowerForView());
        }

        /// <summary>
        /// When the maximum blocks the boost, reason carries the query result; otherwise it is
        /// null.
        /// </summary>
        public bool CanBoost(out ReturnType_getMaxHeroLevel reason)
        {
            var maxHeroLevel = _logic.Queries.GetMaxHeroLevel(Data.heroId);
            if (Data.level >= maxHeroLevel.level)
            {
                reason = maxHeroLevel;
                return false;
            }

            reason = null;
            return true;
        }

        private void DisposeDeathTick()
        {
            if (_deathTick != null)
            {
                _deathTick.Dispose();
                _deathTick = null;
            }
        }

        public void Dispose()
        {
            DisposeDeathTick();
            DeadChanged = null;
        }

        public PlayerResources CalculateSpeedUpCost()
        {
            // The remaining time is truncated to int and priced against the full cooldown.
            return PlayerResources.Create(_logic.Queries.GetSpeedUpCost((int) GetTimeLeft(), DeadDuration));
        }

        public long GetTimeLeft()
        {
            // Requires a death end time, since .Value throws on null.
            return (long)(Data.deathEndTime.Value - _logic.TimeProvider.GetTime());
        }

        public void SpeedUp()
        {
            if (!_own)
            {
                throw new Exception("Нельзя вызывать SpeedUp для чужих героев");
            }
            
            _logic.Commands.SpeedUpHeroDeath(Data.heroId);
        }

        public bool IsNew()
        {
            // A hero is new until touched, and only while it has never been viewed or is still in
            // the session it was first viewed in: viewed in session 5, it is no longer new in
            // session 6.
            return !LocalData.Touched && (LocalData.ViewedInSession == 0 || LocalData.ViewedInSession == _logic.Data.self.sessionNumber);
        }

        public void Touch(bool save = true)
        {
            if (LocalData.Touched)
            {
                return;
            }

            LocalData.Touched = true;

            if (save)
            {
                _dataCenter.HeroesModel.SaveLocalHeroesData();
            }
        }

        public void View(bool save = true)
        {
            // Only the first viewing session is recorded, and later calls do nothing.
            if (LocalData.ViewedInSession > 0)
            {
                return;
            }

            LocalData.ViewedInSession = _logic.Data.self.sessionNumber.Value;
            if (save)
            {
                _dataCenter.HeroesModel.SaveLocalHeroesData();
            }
        }

        public int CalculateSacrificeExp()
        {
            return _logic.Queries.CalculateHeroSacrificeExp(Data.heroId);
        }

        /// <summary>
        /// Stored per hero and serialized through the JsonName field names.
        /// </summary>
        public class HeroLocalData
        {
            [JsonName("ViewedInSession")]
            public int ViewedInSession;

            [JsonName("Touched")]
            public bool Touched;
        }
    }
}
