/*
 * Builds one in-memory catalogue of game definitions from a single untyped object, reading each
 * named section once in the constructor and converting it into a typed C# form. Keyed sections
 * become Dictionary instances whose keys are the source object's field names. List sections become
 * arrays that keep the source order. Single-object sections are passed whole to their own
 * definition constructors. Nothing is loaded later: each public property returns, through a
 * protected _get_ method, the instance the constructor stored, so all callers share the same
 * collections. An exception in any section leaves the constructor, and no instance is produced.
 */
using lanvetor.evtedor.defData;
using haxe.root;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	/// <summary>
	/// Every section has three members: a protected field filled by the constructor, a protected
	/// _get_ method that returns that field, and a public get-only property that calls the method.
	/// There are no setters, so only the constructor, or a subclass writing the protected fields,
	/// can change what the properties return.
	/// </summary>
	public class DefData {
		
		/// <summary>
		/// Reads every section by name from value and supplies no defaults. A missing or wrongly
		/// shaped section is left to the runtime lookups, casts and definition constructors it
		/// reaches, and any exception they throw ends construction. Each section reads only from
		/// value and writes only its own field, so moving sections around inside this constructor
		/// does not change the result.
		/// </summary>
		public DefData(object value){
			// Integer arithmetic in this block is unchecked, so overflow would wrap rather than
			// throw. The counters here only move between -1 and a collection length, so wrapping
			// cannot occur; removing the block would not change results.
			unchecked {
				// _defIdToDef section, a string-to-string map. Keys are the source object's field
				// names as listed by Reflect.fields, and each value goes through Runtime.toString
				// before it is stored.
				System.Collections.Generic.Dictionary<string,string> defIdToDefMap = new System.Collections.Generic.Dictionary<string,string>();
				// The keys come from this lookup of the section, and the values come from a second
				// lookup of the same field on the next line. If one of the two names is edited,
				// the other must match, or keys would be read from one section and values from
				// another.
				global::haxe.root.Array defIdToDefKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "_defIdToDef", 1904399113, true));
				object defIdToDefSource = global::haxe.lang.Runtime.getField(((object) (value) ), "_defIdToDef", 1904399113, true);
				{
					// The extra braces around each loop scope i and key to that loop. This is what
					// lets every section reuse the same local names without a redeclaration error.
					int i = 0;
					// Forward scan of the key list. If the section has no fields, the body never
					// runs and an empty map is stored rather than null.
					while (( i < defIdToDefKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(defIdToDefKeys.__get(i));
						// i is advanced before the Add, so each key is read exactly once even
						// though the Add comes last in the body.
						i = ( i + 1 );
						// Dictionary.Add throws ArgumentException on a key that is already
						// present. A repeated name in the key list would therefore abort the whole
						// constructor instead of overwriting the earlier entry.
						defIdToDefMap.Add(@key, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(defIdToDefSource, @key)));
					}
				}
				// The field name has two leading underscores, while the public property that
				// exposes it is _defIdToDef with one.
				this.__defIdToDef = defIdToDefMap;
				// achievements section. It follows the same keyed pattern, but each raw entry is
				// wrapped in a new AchievementDef, so any checking of an entry's shape happens
				// inside that constructor.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.AchievementDef> achievementsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.AchievementDef>();
				// The field name passed to the lookup must stay identical on both lookup lines of
				// a section.
				global::haxe.root.Array achievementsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "achievements", 107716900, true));
				object achievementsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "achievements", 107716900, true);
				{
					int i = 0;
					while (( i < achievementsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(achievementsKeys.__get(i));
						i = ( i + 1 );
						// Each AchievementDef receives only its own entry, never the surrounding
						// section or the key it is stored under.
						achievementsMap.Add(@key, new lanvetor.evtedor.defData.AchievementDef(global::haxe.root.Reflect.field(achievementsSource, @key)));
					}
				}
				this._achievements = achievementsMap;
				// actions section: keyed, and each entry is wrapped in an ActionDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ActionDef> actionsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ActionDef>();
				global::haxe.root.Array actionsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "actions", 1731068925, true));
				object actionsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "actions", 1731068925, true);
				{
					int i = 0;
					while (( i < actionsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(actionsKeys.__get(i));
						i = ( i + 1 );
						// An exception from the ActionDef constructor leaves this constructor
						// immediately, so no partly built DefData is ever returned.
						actionsMap.Add(@key, new lanvetor.evtedor.defData.ActionDef(global::haxe.root.Reflect.field(actionsSource, @key)));
					}
				}
				this._actions = actionsMap;
				// ads is a single-object section. It is not iterated: the raw value goes straight
				// to AdsDef, which receives whatever shape the source holds.
				this._ads = new lanvetor.evtedor.defData.AdsDef(global::haxe.lang.Runtime.getField(((object) (value) ), "ads", 4846128, true));
				// advices is a list section. The raw value is cast to haxe.root.Array. A value of
				// another type fails the cast with InvalidCastException, and a null value passes
				// the cast but makes the length read on the next line throw
				// NullReferenceException.
				global::haxe.root.Array advicesSource = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "advices", 1951229563, true)) );
				int advicesCount = advicesSource.length;
				// The C# array is sized once from the source length, so it always matches the
				// source element count.
				lanvetor.evtedor.defData.AdviceDef[] advicesArray = new lanvetor.evtedor.defData.AdviceDef[advicesCount];
				{
					// Post-decrement loop: the test compares the old count with zero, and the body
					// sees the decremented value. For length 3 the body runs with 2, 1 and 0, then
					// stops when the old count is 0. Source element k therefore lands at index k
					// and the order is kept. For length 0 the body never runs and an empty array
					// is stored.
					while (( (advicesCount--) > 0 )) {
						// Elements are built from the last to the first. If an AdviceDef
						// constructor throws, the ones at higher indexes have already been built,
						// but the array is discarded with the failed construction.
						advicesArray[advicesCount] = new lanvetor.evtedor.defData.AdviceDef(advicesSource.__get(advicesCount));
					}
				}
				this._advices = advicesArray;
				// buffs section: keyed, and each entry is wrapped in a BuffDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.BuffDef> buffsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.BuffDef>();
				global::haxe.root.Array buffsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "buffs", 988319552, true));
				object buffsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "buffs", 988319552, true);
				{
					int i = 0;
					while (( i < buffsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(buffsKeys.__get(i));
						i = ( i + 1 );
						buffsMap.Add(@key, new lanvetor.evtedor.defData.BuffDef(global::haxe.root.Reflect.field(buffsSource, @key)));
					}
				}
				this._buffs = buffsMap;
				// captureRewards is a single-object section passed whole to CaptureRewardsDef.
				this._captureRewards = new lanvetor.evtedor.defData.CaptureRewardsDef(global::haxe.lang.Runtime.getField(((object) (value) ), "captureRewards", 989788734, true));
				// chests section: keyed, and each entry is wrapped in a ChestDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ChestDef> chestsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ChestDef>();
				global::haxe.root.Array chestsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "chests", 974865042, true));
				object chestsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "chests", 974865042, true);
				{
					int i = 0;
					while (( i < chestsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(chestsKeys.__get(i));
						i = ( i + 1 );
						chestsMap.Add(@key, new lanvetor.evtedor.defData.ChestDef(global::haxe.root.Reflect.field(chestsSource, @key)));
					}
				}
				this._chests = chestsMap;
				// clan is a single-object section passed whole to ClanDef.
				this._clan = new lanvetor.evtedor.defData.ClanDef(global::haxe.lang.Runtime.getField(((object) (value) ), "clan", 1103259606, true));
				// clanDonateLevels is a list section that uses the same cast and backward fill as
				// advices. Index k of the result corresponds to index k of the source list.
				global::haxe.root.Array clanDonateLevelsSource = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "clanDonateLevels", 782466612, true)) );
				int clanDonateLevelsCount = clanDonateLevelsSource.length;
				lanvetor.evtedor.defData.ClanDonateLevelDef[] clanDonateLevelsArray = new lanvetor.evtedor.defData.ClanDonateLevelDef[clanDonateLevelsCount];
				{
					// With one source element the body runs once with index 0. The test then sees
					// the old count 0 and stops.
					while (( (clanDonateLevelsCount--) > 0 )) {
						clanDonateLevelsArray[clanDonateLevelsCount] = new lanvetor.evtedor.defData.ClanDonateLevelDef(clanDonateLevelsSource.__get(clanDonateLevelsCount));
					}
				}
				this._clanDonateLevels = clanDonateLevelsArray;
				// clanLevels is a list section that keeps the source order. Callers indexing it by
				// position depend on the source list being ordered the way they expect.
				global::haxe.root.Array clanLevelsSource = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "clanLevels", 1038032613, true)) );
				int clanLevelsCount = clanLevelsSource.length;
				lanvetor.evtedor.defData.ClanLevelDef[] clanLevelsArray = new lanvetor.evtedor.defData.ClanLevelDef[clanLevelsCount];
				{
					while (( (clanLevelsCount--) > 0 )) {
						clanLevelsArray[clanLevelsCount] = new lanvetor.evtedor.defData.ClanLevelDef(clanLevelsSource.__get(clanLevelsCount));
					}
				}
				this._clanLevels = clanLevelsArray;
				// clanMap is a single-object section. Unlike the others, it is built as a MapData
				// from the gameData namespace rather than as a defData type.
				this._clanMap = new lanvetor.evtedor.gameData.MapData(global::haxe.lang.Runtime.getField(((object) (value) ), "clanMap", 1713792102, true));
				// clanPerksTrees section: keyed, and each entry is wrapped in a ClanPerksTreeDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ClanPerksTreeDef> clanPerksTreesMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ClanPerksTreeDef>();
				global::haxe.root.Array clanPerksTreesKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "clanPerksTrees", 1311026886, true));
				object clanPerksTreesSource = global::haxe.lang.Runtime.getField(((object) (value) ), "clanPerksTrees", 1311026886, true);
				{
					int i = 0;
					while (( i < clanPerksTreesKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(clanPerksTreesKeys.__get(i));
						i = ( i + 1 );
						clanPerksTreesMap.Add(@key, new lanvetor.evtedor.defData.ClanPerksTreeDef(global::haxe.root.Reflect.field(clanPerksTreesSource, @key)));
					}
				}
				this._clanPerksTrees = clanPerksTreesMap;
				// commonVariables is a single-object section passed whole to CommonVariablesDef.
				this._commonVariables = new lanvetor.evtedor.defData.CommonVariablesDef(global::haxe.lang.Runtime.getField(((object) (value) ), "commonVariables", 1553125388, true));
				// dailyQuestRewards section: keyed, and each entry is wrapped in a
				// DailyQuestRewardDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestRewardDef> dailyQuestRewardsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestRewardDef>();
				global::haxe.root.Array dailyQuestRewardsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "dailyQuestRewards", 197365723, true));
				object dailyQuestRewardsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "dailyQuestRewards", 197365723, true);
				{
					int i = 0;
					while (( i < dailyQuestRewardsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(dailyQuestRewardsKeys.__get(i));
						i = ( i + 1 );
						dailyQuestRewardsMap.Add(@key, new lanvetor.evtedor.defData.DailyQuestRewardDef(global::haxe.root.Reflect.field(dailyQuestRewardsSource, @key)));
					}
				}
				this._dailyQuestRewards = dailyQuestRewardsMap;
				// dailyQuests section: keyed, and each entry is wrapped in a DailyQuestDef. It is
				// stored separately from initialDailyQuests below, which is a list.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestDef> dailyQuestsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestDef>();
				global::haxe.root.Array dailyQuestsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "dailyQuests", 82769674, true));
				object dailyQuestsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "dailyQuests", 82769674, true);
				{
					int i = 0;
					while (( i < dailyQuestsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(dailyQuestsKeys.__get(i));
						i = ( i + 1 );
						dailyQuestsMap.Add(@key, new lanvetor.evtedor.defData.DailyQuestDef(global::haxe.root.Reflect.field(dailyQuestsSource, @key)));
					}
				}
				this._dailyQuests = dailyQuestsMap;
				// The source field deploy is read into a map of DeployTypeDef entries stored in
				// _deploy.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DeployTypeDef> deployMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DeployTypeDef>();
				global::haxe.root.Array deployKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "deploy", 1837295143, true));
				object deploySource = global::haxe.lang.Runtime.getField(((object) (value) ), "deploy", 1837295143, true);
				{
					int i = 0;
					while (( i < deployKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(deployKeys.__get(i));
						i = ( i + 1 );
						// Keys are kept exactly as the source names them. No trimming or case
						// change is applied, so lookups must use the same spelling.
						deployMap.Add(@key, new lanvetor.evtedor.defData.DeployTypeDef(global::haxe.root.Reflect.field(deploySource, @key)));
					}
				}
				this._deploy = deployMap;
				// flags section: keyed, and each entry is wrapped in a FlagDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.FlagDef> flagsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.FlagDef>();
				global::haxe.root.Array flagsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "flags", 42740551, true));
				object flagsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "flags", 42740551, true);
				{
					int i = 0;
					while (( i < flagsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(flagsKeys.__get(i));
						i = ( i + 1 );
						flagsMap.Add(@key, new lanvetor.evtedor.defData.FlagDef(global::haxe.root.Reflect.field(flagsSource, @key)));
					}
				}
				this._flags = flagsMap;
				// freeChestSettings is a single-object section passed whole to
				// DefData_freeChestSettings.
				this._freeChestSettings = new lanvetor.evtedor.defData.DefData_freeChestSettings(global::haxe.lang.Runtime.getField(((object) (value) ), "freeChestSettings", 552353912, true));
				// globalMap is a single-object section passed whole to GlobalMapDef.
				this._globalMap = new lanvetor.evtedor.defData.GlobalMapDef(global::haxe.lang.Runtime.getField(((object) (value) ), "globalMap", 1487753465, true));
				// globalMapCellIndex is a string-to-string map like _defIdToDef. Each value goes
				// through Runtime.toString, and no definition object is built.
				System.Collections.Generic.Dictionary<string,string> globalMapCellIndexMap = new System.Collections.Generic.Dictionary<string,string>();
				global::haxe.root.Array globalMapCellIndexKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "globalMapCellIndex", 1216865751, true));
				object globalMapCellIndexSource = global::haxe.lang.Runtime.getField(((object) (value) ), "globalMapCellIndex", 1216865751, true);
				{
					int i = 0;
					while (( i < globalMapCellIndexKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(globalMapCellIndexKeys.__get(i));
						i = ( i + 1 );
						// Both the key and the value are strings here. A value that needs to be a
						// number must be parsed by the caller.
						globalMapCellIndexMap.Add(@key, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(globalMapCellIndexSource, @key)));
					}
				}
				this._globalMapCellIndex = globalMapCellIndexMap;
				// goldTributesTable is a list section. The source field name and the stored field
				// name are the same, and the order is kept by the backward fill.
				global::haxe.root.Array goldTributesSource = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "goldTributesTable", 1782537674, true)) );
				int goldTributesCount = goldTributesSource.length;
				lanvetor.evtedor.defData.GoldTribute[] goldTributesArray = new lanvetor.evtedor.defData.GoldTribute[goldTributesCount];
				{
					while (( (goldTributesCount--) > 0 )) {
						// GoldTribute entries are built one per source element, at the same index.
						goldTributesArray[goldTributesCount] = new lanvetor.evtedor.defData.GoldTribute(goldTributesSource.__get(goldTributesCount));
					}
				}
				this._goldTributesTable = goldTributesArray;
				// heroBoost section: keyed, and each entry is wrapped in a HeroBoostDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostDef> heroBoostMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostDef>();
				global::haxe.root.Array heroBoostKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "heroBoost", 1934308553, true));
				object heroBoostSource = global::haxe.lang.Runtime.getField(((object) (value) ), "heroBoost", 1934308553, true);
				{
					int i = 0;
					while (( i < heroBoostKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(heroBoostKeys.__get(i));
						i = ( i + 1 );
						heroBoostMap.Add(@key, new lanvetor.evtedor.defData.HeroBoostDef(global::haxe.root.Reflect.field(heroBoostSource, @key)));
					}
				}
				this._heroBoost = heroBoostMap;
				// heroBoostConsumables section: keyed, and each entry is wrapped in a
				// HeroBoostConsumableDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostConsumableDef> heroBoostConsumablesMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostConsumableDef>();
				global::haxe.root.Array heroBoostConsumablesKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "heroBoostConsumables", 758636583, true));
				object heroBoostConsumablesSource = global::haxe.lang.Runtime.getField(((object) (value) ), "heroBoostConsumables", 758636583, true);
				{
					int i = 0;
					while (( i < heroBoostConsumablesKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(heroBoostConsumablesKeys.__get(i));
						i = ( i + 1 );
						heroBoostConsumablesMap.Add(@key, new lanvetor.evtedor.defData.HeroBoostConsumableDef(global::haxe.root.Reflect.field(heroBoostConsumablesSource, @key)));
					}
				}
				this._heroBoostConsumables = heroBoostConsumablesMap;
				// heroDeathCooldowns is a string-to-int map. Each value goes through Runtime.toInt
				// instead of a definition constructor.
				System.Collections.Generic.Dictionary<string,int> heroDeathCooldownsMap = new System.Collections.Generic.Dictionary<string,int>();
				global::haxe.root.Array heroDeathCooldownsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "heroDeathCooldowns", 756531758, true));
				object heroDeathCooldownsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "heroDeathCooldowns", 756531758, true);
				{
					int i = 0;
					while (( i < heroDeathCooldownsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(heroDeathCooldownsKeys.__get(i));
						i = ( i + 1 );
						// Any failure inside Runtime.toInt for an entry surfaces here and ends
						// construction, like any other exception in this constructor.
						heroDeathCooldownsMap.Add(@key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(heroDeathCooldownsSource, @key)));
					}
				}
				this._heroDeathCooldowns = heroDeathCooldownsMap;
				// heroPartSettings section: keyed, and each entry is wrapped in a
				// HeroPartSettingDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroPartSettingDef> heroPartSettingsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroPartSettingDef>();
				global::haxe.root.Array heroPartSettingsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "heroPartSettings", 504453904, true));
				object heroPartSettingsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "heroPartSettings", 504453904, true);
				{
					int i = 0;
					while (( i < heroPartSettingsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(heroPartSettingsKeys.__get(i));
						i = ( i + 1 );
						heroPartSettingsMap.Add(@key, new lanvetor.evtedor.defData.HeroPartSettingDef(global::haxe.root.Reflect.field(heroPartSettingsSource, @key)));
					}
				}
				this._heroPartSettings = heroPartSettingsMap;
				// heroSkills section: keyed, and each entry is wrapped in a HeroSkillDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroSkillDef> heroSkillsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroSkillDef>();
				global::haxe.root.Array heroSkillsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "heroSkills", 1761422684, true));
				object heroSkillsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "heroSkills", 1761422684, true);
				{
					int i = 0;
					while (( i < heroSkillsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(heroSkillsKeys.__get(i));
						i = ( i + 1 );
						heroSkillsMap.Add(@key, new lanvetor.evtedor.defData.HeroSkillDef(global::haxe.root.Reflect.field(heroSkillsSource, @key)));
					}
				}
				this._heroSkills = heroSkillsMap;
				// heroTombRealRewards is a string-to-int map converted through Runtime.toInt, in
				// the same way as heroDeathCooldowns.
				System.Collections.Generic.Dictionary<string,int> heroTombRealRewardsMap = new System.Collections.Generic.Dictionary<string,int>();
				global::haxe.root.Array heroTombRealRewardsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "heroTombRealRewards", 1402432476, true));
				object heroTombRealRewardsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "heroTombRealRewards", 1402432476, true);
				{
					int i = 0;
					while (( i < heroTombRealRewardsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(heroTombRealRewardsKeys.__get(i));
						i = ( i + 1 );
						heroTombRealRewardsMap.Add(@key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(heroTombRealRewardsSource, @key)));
					}
				}
				this._heroTombRealRewards = heroTombRealRewardsMap;
				// heroes section: keyed, and each entry is wrapped in a HeroDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroDef> heroesMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroDef>();
				global::haxe.root.Array heroesKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "heroes", 138740456, true));
				object heroesSource = global::haxe.lang.Runtime.getField(((object) (value) ), "heroes", 138740456, true);
				{
					int i = 0;
					while (( i < heroesKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(heroesKeys.__get(i));
						i = ( i + 1 );
						heroesMap.Add(@key, new lanvetor.evtedor.defData.HeroDef(global::haxe.root.Reflect.field(heroesSource, @key)));
					}
				}
				this._heroes = heroesMap;
				// initialDailyQuests is a list section of DailyQuestInitDef, unlike the keyed
				// dailyQuests map above.
				global::haxe.root.Array initialDailyQuestsSource = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "initialDailyQuests", 1903232230, true)) );
				int initialDailyQuestsCount = initialDailyQuestsSource.length;
				lanvetor.evtedor.defData.DailyQuestInitDef[] initialDailyQuestsArray = new lanvetor.evtedor.defData.DailyQuestInitDef[initialDailyQuestsCount];
				{
					// The order matches the source list, so the first source entry is at index 0.
					while (( (initialDailyQuestsCount--) > 0 )) {
						initialDailyQuestsArray[initialDailyQuestsCount] = new lanvetor.evtedor.defData.DailyQuestInitDef(initialDailyQuestsSource.__get(initialDailyQuestsCount));
					}
				}
				this._initialDailyQuests = initialDailyQuestsArray;
				// invites is a single-object section passed whole to InvitesDef.
				this._invites = new lanvetor.evtedor.defData.InvitesDef(global::haxe.lang.Runtime.getField(((object) (value) ), "invites", 1083678346, true));
				// links is a single-object section passed whole to LinksDef.
				this._links = new lanvetor.evtedor.defData.LinksDef(global::haxe.lang.Runtime.getField(((object) (value) ), "links", 1963057977, true));
				// locations section: keyed, and each entry is wrapped in a LocationDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.LocationDef> locationsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.LocationDef>();
				global::haxe.root.Array locationsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "locations", 945422494, true));
				object locationsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "locations", 945422494, true);
				{
					int i = 0;
					while (( i < locationsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(locationsKeys.__get(i));
						i = ( i + 1 );
						locationsMap.Add(@key, new lanvetor.evtedor.defData.LocationDef(global::haxe.root.Reflect.field(locationsSource, @key)));
					}
				}
				this._locations = locationsMap;
				// mapItems section: keyed, but the values are not built with new. Each entry goes
				// through ChildClassFactory.create with the type name given as a string.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapItemDef> mapItemsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapItemDef>();
				global::haxe.root.Array mapItemsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "mapItems", 961485764, true));
				object mapItemsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "mapItems", 961485764, true);
				{
					int i = 0;
					while (( i < mapItemsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(mapItemsKeys.__get(i));
						i = ( i + 1 );
						// The factory result is cast to MapItemDef. An object of an unrelated type
						// fails the cast with InvalidCastException. The type name string is not
						// checked at compile time, so renaming MapItemDef requires changing this
						// string as well.
						mapItemsMap.Add(@key, ((lanvetor.evtedor.defData.MapItemDef) (ChildClassFactory.create<object>("lanvetor.evtedor.defData.MapItemDef", global::haxe.root.Reflect.field(mapItemsSource, @key))) ));
					}
				}
				this._mapItems = mapItemsMap;
				// mapSlots section: keyed, and each entry is wrapped in a MapSlotDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapSlotDef> mapSlotsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapSlotDef>();
				global::haxe.root.Array mapSlotsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "mapSlots", 1980682361, true));
				object mapSlotsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "mapSlots", 1980682361, true);
				{
					int i = 0;
					while (( i < mapSlotsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(mapSlotsKeys.__get(i));
						i = ( i + 1 );
						mapSlotsMap.Add(@key, new lanvetor.evtedor.defData.MapSlotDef(global::haxe.root.Reflect.field(mapSlotsSource, @key)));
					}
				}
				this._mapSlots = mapSlotsMap;
				// matchmakingCohorts is a single-object section passed whole to
				// MatchmakingCohortsDef.
				this._matchmakingCohorts = new lanvetor.evtedor.defData.MatchmakingCohortsDef(global::haxe.lang.Runtime.getField(((object) (value) ), "matchmakingCohorts", 1453235150, true));
				// minePowerTable is a list section of MinePower entries that keeps the source
				// order.
				global::haxe.root.Array minePowerSource = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "minePowerTable", 1457427004, true)) );
				int minePowerCount = minePowerSource.length;
				lanvetor.evtedor.defData.MinePower[] minePowerArray = new lanvetor.evtedor.defData.MinePower[minePowerCount];
				{
					// For example, a source of five entries fills indexes 4 through 0, in that
					// order.
					while (( (minePowerCount--) > 0 )) {
						minePowerArray[minePowerCount] = new lanvetor.evtedor.defData.MinePower(minePowerSource.__get(minePowerCount));
					}
				}
				this._minePowerTable = minePowerArray;
				// npcBases section: keyed, and each entry is wrapped in an NpcBaseDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcBaseDef> npcBasesMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcBaseDef>();
				global::haxe.root.Array npcBasesKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "npcBases", 458050977, true));
				object npcBasesSource = global::haxe.lang.Runtime.getField(((object) (value) ), "npcBases", 458050977, true);
				{
					int i = 0;
					while (( i < npcBasesKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(npcBasesKeys.__get(i));
						i = ( i + 1 );
						npcBasesMap.Add(@key, new lanvetor.evtedor.defData.NpcBaseDef(global::haxe.root.Reflect.field(npcBasesSource, @key)));
					}
				}
				this._npcBases = npcBasesMap;
				// npcPacks is the only nested section: a keyed map whose values are arrays of
				// NpcPackDef rather than single definitions.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcPackDef[]> npcPacksMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcPackDef[]>();
				global::haxe.root.Array npcPacksKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "npcPacks", 719146457, true));
				object npcPacksSource = global::haxe.lang.Runtime.getField(((object) (value) ), "npcPacks", 719146457, true);
				{
					int i = 0;
					while (( i < npcPacksKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(npcPacksKeys.__get(i));
						i = ( i + 1 );
						// Each key's value must itself be a haxe.root.Array. The same cast and
						// null rules as the top-level list sections apply per key.
						global::haxe.root.Array arr = ((global::haxe.root.Array) (global::haxe.root.Reflect.field(npcPacksSource, @key)) );
						int packCount = arr.length;
						lanvetor.evtedor.defData.NpcPackDef[] packs = new lanvetor.evtedor.defData.NpcPackDef[packCount];
						{
							// The inner backward fill keeps each key's pack order. A key whose
							// list is empty gets a zero-length array, not null.
							while (( (packCount--) > 0 )) {
								packs[packCount] = new lanvetor.evtedor.defData.NpcPackDef(arr.__get(packCount));
							}
						}
						// The array is added only after it is completely filled, so a key never
						// maps to a partly built array.
						npcPacksMap.Add(@key, packs);
					}
				}
				this._npcPacks = npcPacksMap;
				// The source field offerPacks is read into a map of OfferDef entries.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.OfferDef> offerPacksMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.OfferDef>();
				global::haxe.root.Array offerPacksKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "offerPacks", 61987902, true));
				object offerPacksSource = global::haxe.lang.Runtime.getField(((object) (value) ), "offerPacks", 61987902, true);
				{
					int i = 0;
					while (( i < offerPacksKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(offerPacksKeys.__get(i));
						i = ( i + 1 );
						offerPacksMap.Add(@key, new lanvetor.evtedor.defData.OfferDef(global::haxe.root.Reflect.field(offerPacksSource, @key)));
					}
				}
				this._offerPacks = offerPacksMap;
				// offerSettings is a single-object section passed whole to OfferSettingsDef.
				this._offerSettings = new lanvetor.evtedor.defData.OfferSettingsDef(global::haxe.lang.Runtime.getField(((object) (value) ), "offerSettings", 2066487967, true));
				// perks section: keyed, and each entry is wrapped in a PerkDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PerkDef> perksMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PerkDef>();
				global::haxe.root.Array perksKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "perks", 1073374149, true));
				object perksSource = global::haxe.lang.Runtime.getField(((object) (value) ), "perks", 1073374149, true);
				{
					int i = 0;
					while (( i < perksKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(perksKeys.__get(i));
						i = ( i + 1 );
						perksMap.Add(@key, new lanvetor.evtedor.defData.PerkDef(global::haxe.root.Reflect.field(perksSource, @key)));
					}
				}
				this._perks = perksMap;
				// playerLevelsTable is a list section of PlayerLevelDef that keeps the source
				// order. Position in the array is the only index it carries.
				global::haxe.root.Array playerLevelsSource = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "playerLevelsTable", 640798014, true)) );
				int playerLevelsCount = playerLevelsSource.length;
				lanvetor.evtedor.defData.PlayerLevelDef[] playerLevelsArray = new lanvetor.evtedor.defData.PlayerLevelDef[playerLevelsCount];
				{
					while (( (playerLevelsCount--) > 0 )) {
						playerLevelsArray[playerLevelsCount] = new lanvetor.evtedor.defData.PlayerLevelDef(playerLevelsSource.__get(playerLevelsCount));
					}
				}
				this._playerLevelsTable = playerLevelsArray;
				// prizePacks section: keyed, and each entry is wrapped in a PrizePackDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PrizePackDef> prizePacksMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PrizePackDef>();
				global::haxe.root.Array prizePacksKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "prizePacks", 159622024, true));
				object prizePacksSource = global::haxe.lang.Runtime.getField(((object) (value) ), "prizePacks", 159622024, true);
				{
					int i = 0;
					while (( i < prizePacksKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(prizePacksKeys.__get(i));
						i = ( i + 1 );
						prizePacksMap.Add(@key, new lanvetor.evtedor.defData.PrizePackDef(global::haxe.root.Reflect.field(prizePacksSource, @key)));
					}
				}
				this._prizePacks = prizePacksMap;
				// productValues section: keyed, and each entry is wrapped in a ProductValue.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ProductValue> productValuesMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ProductValue>();
				global::haxe.root.Array productValuesKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "productValues", 735671409, true));
				object productValuesSource = global::haxe.lang.Runtime.getField(((object) (value) ), "productValues", 735671409, true);
				{
					int i = 0;
					while (( i < productValuesKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(productValuesKeys.__get(i));
						i = ( i + 1 );
						productValuesMap.Add(@key, new lanvetor.evtedor.defData.ProductValue(global::haxe.root.Reflect.field(productValuesSource, @key)));
					}
				}
				this._productValues = productValuesMap;
				// products is a string-to-string map whose values go through Runtime.toString,
				// like _defIdToDef.
				System.Collections.Generic.Dictionary<string,string> productsMap = new System.Collections.Generic.Dictionary<string,string>();
				global::haxe.root.Array productsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "products", 1307662948, true));
				object productsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "products", 1307662948, true);
				{
					int i = 0;
					while (( i < productsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(productsKeys.__get(i));
						i = ( i + 1 );
						productsMap.Add(@key, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(productsSource, @key)));
					}
				}
				this._products = productsMap;
				// Despite its Table suffix, resourceExchangeTable is read as a keyed map, unlike
				// goldTributesTable, minePowerTable and playerLevelsTable, which are arrays.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ResourceExchange> resourceExchangeMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ResourceExchange>();
				global::haxe.root.Array resourceExchangeKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "resourceExchangeTable", 169201981, true));
				object resourceExchangeSource = global::haxe.lang.Runtime.getField(((object) (value) ), "resourceExchangeTable", 169201981, true);
				{
					int i = 0;
					while (( i < resourceExchangeKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(resourceExchangeKeys.__get(i));
						i = ( i + 1 );
						resourceExchangeMap.Add(@key, new lanvetor.evtedor.defData.ResourceExchange(global::haxe.root.Reflect.field(resourceExchangeSource, @key)));
					}
				}
				this._resourceExchangeTable = resourceExchangeMap;
				// rewardPacks section: keyed, and each entry is wrapped in a RewardPackDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.RewardPackDef> rewardPacksMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.RewardPackDef>();
				global::haxe.root.Array rewardPacksKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "rewardPacks", 1266198923, true));
				object rewardPacksSource = global::haxe.lang.Runtime.getField(((object) (value) ), "rewardPacks", 1266198923, true);
				{
					int i = 0;
					while (( i < rewardPacksKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(rewardPacksKeys.__get(i));
						i = ( i + 1 );
						rewardPacksMap.Add(@key, new lanvetor.evtedor.defData.RewardPackDef(global::haxe.root.Reflect.field(rewardPacksSource, @key)));
					}
				}
				this._rewardPacks = rewardPacksMap;
				// sales section: keyed, and each entry is wrapped in a SaleDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.SaleDef> salesMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.SaleDef>();
				global::haxe.root.Array salesKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "sales", 2005185548, true));
				object salesSource = global::haxe.lang.Runtime.getField(((object) (value) ), "sales", 2005185548, true);
				{
					int i = 0;
					while (( i < salesKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(salesKeys.__get(i));
						i = ( i + 1 );
						salesMap.Add(@key, new lanvetor.evtedor.defData.SaleDef(global::haxe.root.Reflect.field(salesSource, @key)));
					}
				}
				this._sales = salesMap;
				// The source field spawnSettings is passed whole to SpawnEnemyDef.
				this._spawnSettings = new lanvetor.evtedor.defData.SpawnEnemyDef(global::haxe.lang.Runtime.getField(((object) (value) ), "spawnSettings", 1489439294, true));
				// tournament is a single-object section passed whole to TournamentDef.
				this._tournament = new lanvetor.evtedor.defData.TournamentDef(global::haxe.lang.Runtime.getField(((object) (value) ), "tournament", 1585520105, true));
				// tutorial section: keyed, and each entry is wrapped in a TutorStage.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.TutorStage> tutorialMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.TutorStage>();
				global::haxe.root.Array tutorialKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "tutorial", 45453214, true));
				object tutorialSource = global::haxe.lang.Runtime.getField(((object) (value) ), "tutorial", 45453214, true);
				{
					int i = 0;
					while (( i < tutorialKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(tutorialKeys.__get(i));
						i = ( i + 1 );
						tutorialMap.Add(@key, new lanvetor.evtedor.defData.TutorStage(global::haxe.root.Reflect.field(tutorialSource, @key)));
					}
				}
				this._tutorial = tutorialMap;
				// tutorialSessionListeners is a string-to-int map converted through Runtime.toInt.
				System.Collections.Generic.Dictionary<string,int> tutorialSessionListenersMap = new System.Collections.Generic.Dictionary<string,int>();
				global::haxe.root.Array tutorialSessionListenersKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "tutorialSessionListeners", 873241351, true));
				object tutorialSessionListenersSource = global::haxe.lang.Runtime.getField(((object) (value) ), "tutorialSessionListeners", 873241351, true);
				{
					int i = 0;
					while (( i < tutorialSessionListenersKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(tutorialSessionListenersKeys.__get(i));
						i = ( i + 1 );
						tutorialSessionListenersMap.Add(@key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(tutorialSessionListenersSource, @key)));
					}
				}
				this._tutorialSessionListeners = tutorialSessionListenersMap;
				// units section: keyed, and each entry is wrapped in a UnitDef.
				System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.UnitDef> unitsMap = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.UnitDef>();
				global::haxe.root.Array unitsKeys = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(((object) (value) ), "units", 652700015, true));
				object unitsSource = global::haxe.lang.Runtime.getField(((object) (value) ), "units", 652700015, true);
				{
					int i = 0;
					while (( i < unitsKeys.length )) {
						string key = global::haxe.lang.Runtime.toString(unitsKeys.__get(i));
						i = ( i + 1 );
						unitsMap.Add(@key, new lanvetor.evtedor.defData.UnitDef(global::haxe.root.Reflect.field(unitsSource, @key)));
					}
				}
				this._units = unitsMap;
				// The source field upgradeMineSettings is passed whole to UpgradeMineDef.
				this._upgradeMineSettings = new lanvetor.evtedor.defData.UpgradeMineDef(global::haxe.lang.Runtime.getField(((object) (value) ), "upgradeMineSettings", 574049618, true));
				// videoOfferPrizePacks is a list of strings. Each element goes through
				// Runtime.toString instead of a definition constructor.
				global::haxe.root.Array videoOfferPrizePacksSource = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "videoOfferPrizePacks", 621567497, true)) );
				int videoOfferPrizePacksCount = videoOfferPrizePacksSource.length;
				string[] videoOfferPrizePacksArray = new string[videoOfferPrizePacksCount];
				{
					while (( (videoOfferPrizePacksCount--) > 0 )) {
						videoOfferPrizePacksArray[videoOfferPrizePacksCount] = global::haxe.lang.Runtime.toString(videoOfferPrizePacksSource.__get(videoOfferPrizePacksCount));
					}
				}
				// This is the last section assigned. From here on, every field holds an instance
				// created in this constructor, so none is null on return, although any collection
				// may be empty.
				this._videoOfferPrizePacks = videoOfferPrizePacksArray;
			}
		}
		
		/// <summary>
		/// The properties are declared in reverse alphabetical order, while the fields and _get_
		/// methods below are alphabetical. Each property only forwards to its _get_ method, so
		/// changing what a property returns means changing that method or the field it reads.
		/// </summary>
		public string[] videoOfferPrizePacks {
			get {
				return this._get_videoOfferPrizePacks();
			}
		}
		
		
		/// <summary>
		/// The UpgradeMineDef built from upgradeMineSettings is returned, not a copy.
		/// </summary>
		public lanvetor.evtedor.defData.UpgradeMineDef upgradeMineSettings {
			get {
				return this._get_upgradeMineSettings();
			}
		}
		
		
		/// <summary>
		/// This returns the same Dictionary the constructor filled. Entries added or removed
		/// through it by one caller are seen by every reader of this DefData.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.UnitDef> units {
			get {
				return this._get_units();
			}
		}
		
		
		/// <summary>
		/// The int values were converted when the object was constructed. Reading a key that is not
		/// present through the indexer throws KeyNotFoundException, so TryGetValue suits optional
		/// keys.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,int> tutorialSessionListeners {
			get {
				return this._get_tutorialSessionListeners();
			}
		}
		
		
		/// <summary>
		/// Keyed by the tutorial section's own field names. Dictionary does not promise enumeration
		/// order, so stage order should not be inferred from iteration.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.TutorStage> tutorial {
			get {
				return this._get_tutorial();
			}
		}
		
		
		public lanvetor.evtedor.defData.TournamentDef tournament {
			get {
				return this._get_tournament();
			}
		}
		
		
		public lanvetor.evtedor.defData.SpawnEnemyDef spawnSettings {
			get {
				return this._get_spawnSettings();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.SaleDef> sales {
			get {
				return this._get_sales();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.RewardPackDef> rewardPacks {
			get {
				return this._get_rewardPacks();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ResourceExchange> resourceExchangeTable {
			get {
				return this._get_resourceExchangeTable();
			}
		}
		
		
		/// <summary>
		/// The values are plain strings produced by Runtime.toString. Nothing here links them to
		/// productValues entries with the same key.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,string> products {
			get {
				return this._get_products();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ProductValue> productValues {
			get {
				return this._get_productValues();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PrizePackDef> prizePacks {
			get {
				return this._get_prizePacks();
			}
		}
		
		
		/// <summary>
		/// This returns the stored array itself. Writing an element through this property changes
		/// it for all readers.
		/// </summary>
		public lanvetor.evtedor.defData.PlayerLevelDef[] playerLevelsTable {
			get {
				return this._get_playerLevelsTable();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PerkDef> perks {
			get {
				return this._get_perks();
			}
		}
		
		
		public lanvetor.evtedor.defData.OfferSettingsDef offerSettings {
			get {
				return this._get_offerSettings();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.OfferDef> offerPacks {
			get {
				return this._get_offerPacks();
			}
		}
		
		
		/// <summary>
		/// Each value is an array in source order. A key with an empty source list maps to a
		/// zero-length array.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcPackDef[]> npcPacks {
			get {
				return this._get_npcPacks();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcBaseDef> npcBases {
			get {
				return this._get_npcBases();
			}
		}
		
		
		/// <summary>
		/// Arrays are fixed in length after construction. Only their elements can be replaced
		/// through this property.
		/// </summary>
		public lanvetor.evtedor.defData.MinePower[] minePowerTable {
			get {
				return this._get_minePowerTable();
			}
		}
		
		
		public lanvetor.evtedor.defData.MatchmakingCohortsDef matchmakingCohorts {
			get {
				return this._get_matchmakingCohorts();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapSlotDef> mapSlots {
			get {
				return this._get_mapSlots();
			}
		}
		
		
		/// <summary>
		/// The values are typed as MapItemDef because of the cast applied after
		/// ChildClassFactory.create in the constructor.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapItemDef> mapItems {
			get {
				return this._get_mapItems();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.LocationDef> locations {
			get {
				return this._get_locations();
			}
		}
		
		
		public lanvetor.evtedor.defData.LinksDef links {
			get {
				return this._get_links();
			}
		}
		
		
		public lanvetor.evtedor.defData.InvitesDef invites {
			get {
				return this._get_invites();
			}
		}
		
		
		public lanvetor.evtedor.defData.DailyQuestInitDef[] initialDailyQuests {
			get {
				return this._get_initialDailyQuests();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroDef> heroes {
			get {
				return this._get_heroes();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,int> heroTombRealRewards {
			get {
				return this._get_heroTombRealRewards();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroSkillDef> heroSkills {
			get {
				return this._get_heroSkills();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroPartSettingDef> heroPartSettings {
			get {
				return this._get_heroPartSettings();
			}
		}
		
		
		/// <summary>
		/// The values are ints produced by Runtime.toInt during construction.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,int> heroDeathCooldowns {
			get {
				return this._get_heroDeathCooldowns();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostConsumableDef> heroBoostConsumables {
			get {
				return this._get_heroBoostConsumables();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostDef> heroBoost {
			get {
				return this._get_heroBoost();
			}
		}
		
		
		public lanvetor.evtedor.defData.GoldTribute[] goldTributesTable {
			get {
				return this._get_goldTributesTable();
			}
		}
		
		
		/// <summary>
		/// The values are strings. Any numeric meaning has to be parsed by the caller.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,string> globalMapCellIndex {
			get {
				return this._get_globalMapCellIndex();
			}
		}
		
		
		public lanvetor.evtedor.defData.GlobalMapDef globalMap {
			get {
				return this._get_globalMap();
			}
		}
		
		
		/// <summary>
		/// This returns the single DefData_freeChestSettings built from the freeChestSettings
		/// section.
		/// </summary>
		public lanvetor.evtedor.defData.DefData_freeChestSettings freeChestSettings {
			get {
				return this._get_freeChestSettings();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.FlagDef> flags {
			get {
				return this._get_flags();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DeployTypeDef> deploy {
			get {
				return this._get_deploy();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestDef> dailyQuests {
			get {
				return this._get_dailyQuests();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestRewardDef> dailyQuestRewards {
			get {
				return this._get_dailyQuestRewards();
			}
		}
		
		
		public lanvetor.evtedor.defData.CommonVariablesDef commonVariables {
			get {
				return this._get_commonVariables();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ClanPerksTreeDef> clanPerksTrees {
			get {
				return this._get_clanPerksTrees();
			}
		}
		
		
		/// <summary>
		/// The only property whose type comes from the gameData namespace instead of defData.
		/// </summary>
		public lanvetor.evtedor.gameData.MapData clanMap {
			get {
				return this._get_clanMap();
			}
		}
		
		
		public lanvetor.evtedor.defData.ClanLevelDef[] clanLevels {
			get {
				return this._get_clanLevels();
			}
		}
		
		
		public lanvetor.evtedor.defData.ClanDonateLevelDef[] clanDonateLevels {
			get {
				return this._get_clanDonateLevels();
			}
		}
		
		
		public lanvetor.evtedor.defData.ClanDef clan {
			get {
				return this._get_clan();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ChestDef> chests {
			get {
				return this._get_chests();
			}
		}
		
		
		public lanvetor.evtedor.defData.CaptureRewardsDef captureRewards {
			get {
				return this._get_captureRewards();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.BuffDef> buffs {
			get {
				return this._get_buffs();
			}
		}
		
		
		public lanvetor.evtedor.defData.AdviceDef[] advices {
			get {
				return this._get_advices();
			}
		}
		
		
		public lanvetor.evtedor.defData.AdsDef ads {
			get {
				return this._get_ads();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ActionDef> actions {
			get {
				return this._get_actions();
			}
		}
		
		
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.AchievementDef> achievements {
			get {
				return this._get_achievements();
			}
		}
		
		
		/// <summary>
		/// This exposes the field with the double-underscore name, through _get__defIdToDef.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,string> _defIdToDef {
			get {
				return this._get__defIdToDef();
			}
		}
		
		
		/// <summary>
		/// The fields are protected rather than private, so a subclass can replace a section after
		/// construction. The properties then return the replacement, because they read these fields
		/// through the _get_ methods.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string,string> __defIdToDef;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.AchievementDef> _achievements;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ActionDef> _actions;
		
		protected lanvetor.evtedor.defData.AdsDef _ads;
		
		protected lanvetor.evtedor.defData.AdviceDef[] _advices;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.BuffDef> _buffs;
		
		protected lanvetor.evtedor.defData.CaptureRewardsDef _captureRewards;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ChestDef> _chests;
		
		/// <summary>
		/// Holds the MapData built from clanMap. It is declared before _clan here, although the
		/// constructor assigns _clan first; declaration order has no effect.
		/// </summary>
		protected lanvetor.evtedor.gameData.MapData _clanMap;
		
		protected lanvetor.evtedor.defData.ClanDef _clan;
		
		protected lanvetor.evtedor.defData.ClanDonateLevelDef[] _clanDonateLevels;
		
		protected lanvetor.evtedor.defData.ClanLevelDef[] _clanLevels;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ClanPerksTreeDef> _clanPerksTrees;
		
		protected lanvetor.evtedor.defData.CommonVariablesDef _commonVariables;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestRewardDef> _dailyQuestRewards;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestDef> _dailyQuests;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DeployTypeDef> _deploy;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.FlagDef> _flags;
		
		protected lanvetor.evtedor.defData.DefData_freeChestSettings _freeChestSettings;
		
		protected lanvetor.evtedor.defData.GlobalMapDef _globalMap;
		
		protected System.Collections.Generic.Dictionary<string,string> _globalMapCellIndex;
		
		protected lanvetor.evtedor.defData.GoldTribute[] _goldTributesTable;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostDef> _heroBoost;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostConsumableDef> _heroBoostConsumables;
		
		protected System.Collections.Generic.Dictionary<string,int> _heroDeathCooldowns;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroPartSettingDef> _heroPartSettings;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroSkillDef> _heroSkills;
		
		protected System.Collections.Generic.Dictionary<string,int> _heroTombRealRewards;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroDef> _heroes;
		
		protected lanvetor.evtedor.defData.DailyQuestInitDef[] _initialDailyQuests;
		
		protected lanvetor.evtedor.defData.InvitesDef _invites;
		
		protected lanvetor.evtedor.defData.LinksDef _links;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.LocationDef> _locations;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapItemDef> _mapItems;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapSlotDef> _mapSlots;
		
		protected lanvetor.evtedor.defData.MatchmakingCohortsDef _matchmakingCohorts;
		
		protected lanvetor.evtedor.defData.MinePower[] _minePowerTable;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcBaseDef> _npcBases;
		
		/// <summary>
		/// Each key maps to its own array. Arrays are never shared between keys because each one is
		/// created inside the loop.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcPackDef[]> _npcPacks;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.OfferDef> _offerPacks;
		
		protected lanvetor.evtedor.defData.OfferSettingsDef _offerSettings;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PerkDef> _perks;
		
		protected lanvetor.evtedor.defData.PlayerLevelDef[] _playerLevelsTable;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PrizePackDef> _prizePacks;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ProductValue> _productValues;
		
		protected System.Collections.Generic.Dictionary<string,string> _products;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ResourceExchange> _resourceExchangeTable;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.RewardPackDef> _rewardPacks;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.SaleDef> _sales;
		
		protected lanvetor.evtedor.defData.SpawnEnemyDef _spawnSettings;
		
		protected lanvetor.evtedor.defData.TournamentDef _tournament;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.TutorStage> _tutorial;
		
		protected System.Collections.Generic.Dictionary<string,int> _tutorialSessionListeners;
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.UnitDef> _units;
		
		protected lanvetor.evtedor.defData.UpgradeMineDef _upgradeMineSettings;
		
		/// <summary>
		/// A string array in source order, filled by the same backward loop as the other list
		/// sections.
		/// </summary>
		protected string[] _videoOfferPrizePacks;
		
		/// <summary>
		/// The _get_ methods are plain field reads with no copying, caching or computation. Each
		/// public property routes through exactly one of them.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string,string> _get__defIdToDef() {
			return this.__defIdToDef;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.AchievementDef> _get_achievements() {
			return this._achievements;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ActionDef> _get_actions() {
			return this._actions;
		}
		
		
		protected lanvetor.evtedor.defData.AdsDef _get_ads() {
			return this._ads;
		}
		
		
		protected lanvetor.evtedor.defData.AdviceDef[] _get_advices() {
			return this._advices;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.BuffDef> _get_buffs() {
			return this._buffs;
		}
		
		
		protected lanvetor.evtedor.defData.CaptureRewardsDef _get_captureRewards() {
			return this._captureRewards;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ChestDef> _get_chests() {
			return this._chests;
		}
		
		
		protected lanvetor.evtedor.defData.ClanDef _get_clan() {
			return this._clan;
		}
		
		
		protected lanvetor.evtedor.defData.ClanDonateLevelDef[] _get_clanDonateLevels() {
			return this._clanDonateLevels;
		}
		
		
		protected lanvetor.evtedor.defData.ClanLevelDef[] _get_clanLevels() {
			return this._clanLevels;
		}
		
		
		protected lanvetor.evtedor.gameData.MapData _get_clanMap() {
			return this._clanMap;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ClanPerksTreeDef> _get_clanPerksTrees() {
			return this._clanPerksTrees;
		}
		
		
		protected lanvetor.evtedor.defData.CommonVariablesDef _get_commonVariables() {
			return this._commonVariables;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestRewardDef> _get_dailyQuestRewards() {
			return this._dailyQuestRewards;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DailyQuestDef> _get_dailyQuests() {
			return this._dailyQuests;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.DeployTypeDef> _get_deploy() {
			return this._deploy;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.FlagDef> _get_flags() {
			return this._flags;
		}
		
		
		protected lanvetor.evtedor.defData.DefData_freeChestSettings _get_freeChestSettings() {
			return this._freeChestSettings;
		}
		
		
		protected lanvetor.evtedor.defData.GlobalMapDef _get_globalMap() {
			return this._globalMap;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,string> _get_globalMapCellIndex() {
			return this._globalMapCellIndex;
		}
		
		
		protected lanvetor.evtedor.defData.GoldTribute[] _get_goldTributesTable() {
			return this._goldTributesTable;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostDef> _get_heroBoost() {
			return this._heroBoost;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroBoostConsumableDef> _get_heroBoostConsumables() {
			return this._heroBoostConsumables;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_heroDeathCooldowns() {
			return this._heroDeathCooldowns;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroPartSettingDef> _get_heroPartSettings() {
			return this._heroPartSettings;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroSkillDef> _get_heroSkills() {
			return this._heroSkills;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_heroTombRealRewards() {
			return this._heroTombRealRewards;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.HeroDef> _get_heroes() {
			return this._heroes;
		}
		
		
		protected lanvetor.evtedor.defData.DailyQuestInitDef[] _get_initialDailyQuests() {
			return this._initialDailyQuests;
		}
		
		
		protected lanvetor.evtedor.defData.InvitesDef _get_invites() {
			return this._invites;
		}
		
		
		protected lanvetor.evtedor.defData.LinksDef _get_links() {
			return this._links;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.LocationDef> _get_locations() {
			return this._locations;
		}
		
		
		/// <summary>
		/// Returns the map whose values went through the factory and cast, not through a direct
		/// constructor call.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapItemDef> _get_mapItems() {
			return this._mapItems;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.MapSlotDef> _get_mapSlots() {
			return this._mapSlots;
		}
		
		
		protected lanvetor.evtedor.defData.MatchmakingCohortsDef _get_matchmakingCohorts() {
			return this._matchmakingCohorts;
		}
		
		
		protected lanvetor.evtedor.defData.MinePower[] _get_minePowerTable() {
			return this._minePowerTable;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcBaseDef> _get_npcBases() {
			return this._npcBases;
		}
		
		
		/// <summary>
		/// Returns the nested map. Both the Dictionary and its arrays are the stored instances.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.NpcPackDef[]> _get_npcPacks() {
			return this._npcPacks;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.OfferDef> _get_offerPacks() {
			return this._offerPacks;
		}
		
		
		protected lanvetor.evtedor.defData.OfferSettingsDef _get_offerSettings() {
			return this._offerSettings;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PerkDef> _get_perks() {
			return this._perks;
		}
		
		
		protected lanvetor.evtedor.defData.PlayerLevelDef[] _get_playerLevelsTable() {
			return this._playerLevelsTable;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.PrizePackDef> _get_prizePacks() {
			return this._prizePacks;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ProductValue> _get_productValues() {
			return this._productValues;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,string> _get_products() {
			return this._products;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ResourceExchange> _get_resourceExchangeTable() {
			return this._resourceExchangeTable;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.RewardPackDef> _get_rewardPacks() {
			return this._rewardPacks;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.SaleDef> _get_sales() {
			return this._sales;
		}
		
		
		protected lanvetor.evtedor.defData.SpawnEnemyDef _get_spawnSettings() {
			return this._spawnSettings;
		}
		
		
		protected lanvetor.evtedor.defData.TournamentDef _get_tournament() {
			return this._tournament;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.TutorStage> _get_tutorial() {
			return this._tutorial;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_tutorialSessionListeners() {
			return this._tutorialSessionListeners;
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.UnitDef> _get_units() {
			return this._units;
		}
		
		
		protected lanvetor.evtedor.defData.UpgradeMineDef _get_upgradeMineSettings() {
			return this._upgradeMineSettings;
		}
		
		
		/// <summary>
		/// The last accessor. Like the others, it returns the stored array itself, so callers share
		/// it.
		/// </summary>
		protected string[] _get_videoOfferPrizePacks() {
			return this._videoOfferPrizePacks;
		}
		
	}
}
