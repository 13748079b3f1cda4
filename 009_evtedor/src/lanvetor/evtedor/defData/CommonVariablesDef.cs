/*
 * Turns one dynamic settings object into a typed set of game-wide constants: doubles, integers
 * truncated from numbers, integer arrays, a string-to-double map, an array of LooseBlocker objects
 * and a nested FacebookRewardDef. The constructor reads every field with no Reflect.hasField
 * checks, so the source object is expected to carry all of them. Nothing changes the fields after
 * construction. Each public property forwards to a protected getter that returns the stored value,
 * and the arrays and the dictionary are handed out as shared instances rather than copies.
 */
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class CommonVariablesDef
	{
		protected double _battleSpeedUpHQHealth;
		protected int _battlesWithoutMicrocontrol;
		protected double _changeEnemyPeriod;
		protected double _changeEnemyPeriodForMines;
		protected int[] _dailyQuestUpdateHours;
		protected double _defenderHeroHealthModifier;
		protected double _exchangeTimeFactor;
		protected double _exchangeTimePow;
		protected FacebookRewardDef _facebookReward;
		protected double _fusionGrowth;
		protected double _globalUpdateTimeOffset;
		protected double _heroSacrificeExpMultiplier;
		protected Dictionary<string, double> _levelGrowth;
		protected LooseBlocker[] _looseBlockers;
		protected int _maxBaseSpawnAfterTutor;
		protected int _maxBattleReportsCount;
		protected int _maxDailyQuests;
		protected int _maxHeroTombs;
		protected int _maxRateUsShowTimes;
		protected int _minTributeAmount;
		protected double _mineRewardRandomSpread;
		protected double _rarityGrowth;
		protected double _rateUsShowCooldown;
		protected int[] _speedupValues;

		public CommonVariablesDef(object value)
		{
			// Double settings are taken as Runtime.getField_f returns them and keep their
			// fractions.
			_battleSpeedUpHQHealth = Runtime.getField_f(value, "battleSpeedUpHQHealth", 469880303, true);
			// Integer settings use the same numeric read cast to int, which drops the fraction
			// toward zero: 3.7 becomes 3 and -0.5 becomes 0. The later max and min counts are read
			// the same way.
			_battlesWithoutMicrocontrol = (int)Runtime.getField_f(value, "battlesWithoutMicrocontrol", 888313286, true);
			_changeEnemyPeriod = Runtime.getField_f(value, "changeEnemyPeriod", 832924121, true);
			_changeEnemyPeriodForMines = Runtime.getField_f(value, "changeEnemyPeriodForMines", 221716912, true);
			// The hours list must be an Array. Its elements are converted one by one with
			// Runtime.toInt and keep source order, because each step writes index i from element i
			// while walking from the end.
			Array hourValues = (Array)Runtime.getField(value, "dailyQuestUpdateHours", 1843325245, true);
			int[] dailyQuestUpdateHours = new int[hourValues.length];
			for (int index = dailyQuestUpdateHours.Length - 1; index >= 0; index--) {
				dailyQuestUpdateHours[index] = Runtime.toInt(hourValues.__get(index));
			}
			_dailyQuestUpdateHours = dailyQuestUpdateHours;
			_defenderHeroHealthModifier = Runtime.getField_f(value, "defenderHeroHealthModifier", 273643440, true);
			_exchangeTimeFactor = Runtime.getField_f(value, "exchangeTimeFactor", 843075775, true);
			_exchangeTimePow = Runtime.getField_f(value, "exchangeTimePow", 1111052200, true);
			// The nested facebookReward object is passed whole to FacebookRewardDef, which reads
			// its own fields.
			_facebookReward = new FacebookRewardDef(Runtime.getField(value, "facebookReward", 1157337941, true));
			_fusionGrowth = Runtime.getField_f(value, "fusionGrowth", 2050703211, true);
			_globalUpdateTimeOffset = Runtime.getField_f(value, "globalUpdateTimeOffset", 1562243692, true);
			_heroSacrificeExpMultiplier = Runtime.getField_f(value, "heroSacrificeExpMultiplier", 1583440807, true);
			object growthValues = Runtime.getField(value, "levelGrowth", 1664102635, true);
			Dictionary<string, double> levelGrowth = new Dictionary<string, double>();
			Array growthKeys = Reflect.fields(growthValues);
			for (int index = 0; index < growthKeys.length; index++) {
				string key = Runtime.toString(growthKeys.__get(index));
				levelGrowth.Add(key, Runtime.toDouble(Reflect.field(growthValues, key)));
			}
			_levelGrowth = levelGrowth;
			// Each looseBlockers element is handed to the LooseBlocker constructor in order, and a
			// non-Array value makes the cast throw.
			Array blockerValues = (Array)Runtime.getField(value, "looseBlockers", 1572281975, true);
			LooseBlocker[] looseBlockers = new LooseBlocker[blockerValues.length];
			for (int index = looseBlockers.Length - 1; index >= 0; index--) {
				looseBlockers[index] = new LooseBlocker(blockerValues.__get(index));
			}
			_looseBlockers = looseBlockers;
			_maxBaseSpawnAfterTutor = (int)Runtime.getField_f(value, "maxBaseSpawnAfterTutor", 1578230976, true);
			_maxBattleReportsCount = (int)Runtime.getField_f(value, "maxBattleReportsCount", 1030396972, true);
			_maxDailyQuests = (int)Runtime.getField_f(value, "maxDailyQuests", 211353286, true);
			_maxHeroTombs = (int)Runtime.getField_f(value, "maxHeroTombs", 1745056581, true);
			_maxRateUsShowTimes = (int)Runtime.getField_f(value, "maxRateUsShowTimes", 1698818567, true);
			_minTributeAmount = (int)Runtime.getField_f(value, "minTributeAmount", 2014564085, true);
			_mineRewardRandomSpread = Runtime.getField_f(value, "mineRewardRandomSpread", 1592271448, true);
			_rarityGrowth = Runtime.getField_f(value, "rarityGrowth", 619830994, true);
			_rateUsShowCooldown = Runtime.getField_f(value, "rateUsShowCooldown", 1044551750, true);
			// speedupValues is converted exactly like dailyQuestUpdateHours: an Array of numbers
			// turned into ints with Runtime.toInt, in source order.
			Array speedupItems = (Array)Runtime.getField(value, "speedupValues", 241470244, true);
			int[] speedupValues = new int[speedupItems.length];
			for (int index = speedupValues.Length - 1; index >= 0; index--) {
				speedupValues[index] = Runtime.toInt(speedupItems.__get(index));
			}
			_speedupValues = speedupValues;
		}

		/// <summary>
		/// Returns the stored array itself, so a caller that writes into it changes what every
		/// other reader sees. The same holds for dailyQuestUpdateHours, looseBlockers and
		/// levelGrowth.
		/// </summary>
		public int[] speedupValues
		{
			get { return _get_speedupValues(); }
		}

		public double rateUsShowCooldown
		{
			get { return _get_rateUsShowCooldown(); }
		}

		public double rarityGrowth
		{
			get { return _get_rarityGrowth(); }
		}

		public double mineRewardRandomSpread
		{
			get { return _get_mineRewardRandomSpread(); }
		}

		public int minTributeAmount
		{
			get { return _get_minTributeAmount(); }
		}

		public int maxRateUsShowTimes
		{
			get { return _get_maxRateUsShowTimes(); }
		}

		public int maxHeroTombs
		{
			get { return _get_maxHeroTombs(); }
		}

		public int maxDailyQuests
		{
			get { return _get_maxDailyQuests(); }
		}

		public int maxBattleReportsCount
		{
			get { return _get_maxBattleReportsCount(); }
		}

		public int maxBaseSpawnAfterTutor
		{
			get { return _get_maxBaseSpawnAfterTutor(); }
		}

		public LooseBlocker[] looseBlockers
		{
			get { return _get_looseBlockers(); }
		}

		public Dictionary<string, double> levelGrowth
		{
			get { return _get_levelGrowth(); }
		}

		public double heroSacrificeExpMultiplier
		{
			get { return _get_heroSacrificeExpMultiplier(); }
		}

		public double globalUpdateTimeOffset
		{
			get { return _get_globalUpdateTimeOffset(); }
		}

		public double fusionGrowth
		{
			get { return _get_fusionGrowth(); }
		}

		public FacebookRewardDef facebookReward
		{
			get { return _get_facebookReward(); }
		}

		public double exchangeTimePow
		{
			get { return _get_exchangeTimePow(); }
		}

		public double exchangeTimeFactor
		{
			get { return _get_exchangeTimeFactor(); }
		}

		public double defenderHeroHealthModifier
		{
			get { return _get_defenderHeroHealthModifier(); }
		}

		public int[] dailyQuestUpdateHours
		{
			get { return _get_dailyQuestUpdateHours(); }
		}

		public double changeEnemyPeriodForMines
		{
			get { return _get_changeEnemyPeriodForMines(); }
		}

		public double changeEnemyPeriod
		{
			get { return _get_changeEnemyPeriod(); }
		}

		public int battlesWithoutMicrocontrol
		{
			get { return _get_battlesWithoutMicrocontrol(); }
		}

		public double battleSpeedUpHQHealth
		{
			get { return _get_battleSpeedUpHQHealth(); }
		}

		/// <summary>
		/// Each public property calls its matching protected getter, which returns the field
		/// unchanged. These getters are not virtual, so a subclass cannot change what the
		/// properties return by redeclaring them.
		/// </summary>
		protected double _get_battleSpeedUpHQHealth()
		{
			return _battleSpeedUpHQHealth;
		}

		protected int _get_battlesWithoutMicrocontrol()
		{
			return _battlesWithoutMicrocontrol;
		}

		protected double _get_changeEnemyPeriod()
		{
			return _changeEnemyPeriod;
		}

		protected double _get_changeEnemyPeriodForMines()
		{
			return _changeEnemyPeriodForMines;
		}

		protected int[] _get_dailyQuestUpdateHours()
		{
			return _dailyQuestUpdateHours;
		}

		protected double _get_defenderHeroHealthModifier()
		{
			return _defenderHeroHealthModifier;
		}

		protected double _get_exchangeTimeFactor()
		{
			return _exchangeTimeFactor;
		}

		protected double _get_exchangeTimePow()
		{
			return _exchangeTimePow;
		}

		protected FacebookRewardDef _get_facebookReward()
		{
			return _facebookReward;
		}

		protected double _get_fusionGrowth()
		{
			return _fusionGrowth;
		}

		protected double _get_globalUpdateTimeOffset()
		{
			return _globalUpdateTimeOffset;
		}

		protected double _get_heroSacrificeExpMultiplier()
		{
			return _heroSacrificeExpMultiplier;
		}

		protected Dictionary<string, double> _get_levelGrowth()
		{
			return _levelGrowth;
		}

		protected LooseBlocker[] _get_looseBlockers()
		{
			return _looseBlockers;
		}

		protected int _get_maxBaseSpawnAfterTutor()
		{
			return _maxBaseSpawnAfterTutor;
		}

		protected int _get_maxBattleReportsCount()
		{
			return _maxBattleReportsCount;
		}

		protected int _get_maxDailyQuests()
		{
			return _maxDailyQuests;
		}

		protected int _get_maxHeroTombs()
		{
			return _maxHeroTombs;
		}

		protected int _get_maxRateUsShowTimes()
		{
			return _maxRateUsShowTimes;
		}

		protected int _get_minTributeAmount()
		{
			return _minTributeAmount;
		}

		protected double _get_mineRewardRandomSpread()
		{
			return _mineRewardRandomSpread;
		}

		protected double _get_rarityGrowth()
		{
			return _rarityGrowth;
		}

		protected double _get_rateUsShowCooldown()
		{
			return _rateUsShowCooldown;
		}

		protected int[] _get_speedupValues()
		{
			return _speedupValues;
		}
	}
}
