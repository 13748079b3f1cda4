/*
 * Turns one loosely typed object, read through the Haxe runtime's reflection helpers, into a
 * strongly typed C# object with 49 named sections, all built eagerly inside the single
 * constructor. Each top-level key of the input fills one protected field, in one of three ways.
 * Keyed sections become string-keyed Dictionary instances. List sections become fixed-length C#
 * arrays. Single sections become one wrapper object whose own constructor receives the raw
 * sub-object. Nothing in the class writes those fields again, and each public property reaches its
 * field through a protected _get_ method that returns the stored reference unchanged, so every
 * caller shares the same collections.
 */
using haxe.lang;
using haxe.root;
using System;
using System.Collections.Generic;
namespace evtedor.lanvetor.defTypes{
	/// <summary>
	/// Holds data only. Every field is assigned exactly once, in the constructor, and no other
	/// member of the class writes to any of them. An instance is therefore either fully populated
	/// or, if any step throws, never returned to the caller at all. There is no parameterless
	/// constructor, so any code that needs an instance must supply the raw input object.
	/// </summary>
	public class DefData{
		

		/// <summary>
		/// value must expose every key read below. Each key is fetched with Runtime.getField,
		/// passing the key text, the integer hash argument written beside it, and true. Renaming a
		/// key therefore means changing the text and its hash together. Sections are converted in a
		/// fixed sequence. An exception from any nested constructor, any conversion or any
		/// Dictionary.Add leaves this constructor at once, and no partly built DefData escapes.
		/// </summary>
		public DefData(object value){
			// Every section uses the same two-step pattern: a default(...) local, a second local
			// that receives the finished collection, then a copy into the first. The extra local
			// only holds the result and adds no behavior. The block therefore reduces to: read the
			// sub-object, build a fresh dictionary, copy each entry across, store it in the field.
			global::System.Collections.Generic.Dictionary<string, string> __temp_tmp40 = default(global::System.Collections.Generic.Dictionary<string, string>);
			// Reads the sub-object whose own field names become this table's keys. Its values are
			// still untyped at this point and are converted one at a time in the loop below.
			object __temp_tmp41 = global::haxe.lang.Runtime.getField(value, "_defIdToDef", 1904399113, true);
			global::System.Collections.Generic.Dictionary<string, string> __temp_tmp42 = new global::System.Collections.Generic.Dictionary<string, string>();
			{
				int _g = 0;
				// Reflect.fields produces the list of the sub-object's field names once, before
				// the loop starts. The loop then walks that list by index, so the dictionary gets
				// exactly one Add per returned name. An object with no fields leaves the
				// dictionary empty but never null.
				global::haxe.root.Array __temp_tmp43 = global::haxe.root.Reflect.fields(__temp_tmp41);
				while (( _g < __temp_tmp43.length )) {
					// The name is converted with Runtime.toString so the key is a C# string. The
					// counter is advanced immediately afterwards, so the rest of the loop body
					// depends only on i.
					string i = global::haxe.lang.Runtime.toString(__temp_tmp43.__get(_g));
					 ++_g;
					// Values are converted to strings with Runtime.toString rather than cast, so
					// this table maps strings to strings. Dictionary.Add throws ArgumentException
					// if the key is already present; it never overwrites an existing entry.
					__temp_tmp42.Add(i, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(__temp_tmp41, i)));
				}
				
			}
			__temp_tmp40 = __temp_tmp42;
			// The finished table goes into the field with two leading underscores. The public
			// property that exposes it, _defIdToDef, has only one.
			this.__defIdToDef = __temp_tmp40;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.AchievementDef> __temp_tmp44 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.AchievementDef>);
			// Each keyed section from here on follows the shape of the block above: one
			// Reflect.fields pass, and for each name a new typed object built from that name's raw
			// value. Here the typed object is an AchievementDef, and its constructor alone decides
			// how the raw value is read.
			object __temp_tmp45 = global::haxe.lang.Runtime.getField(value, "achievements", 107716900, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.AchievementDef> __temp_tmp46 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.AchievementDef>();
			{
				int _g1 = 0;
				global::haxe.root.Array __temp_tmp47 = global::haxe.root.Reflect.fields(__temp_tmp45);
				while (( _g1 < __temp_tmp47.length )) {
					string i1 = global::haxe.lang.Runtime.toString(__temp_tmp47.__get(_g1));
					 ++_g1;
					// The raw value is wrapped by calling the element type's constructor directly,
					// so any checking or failure belongs to that constructor. An exception thrown
					// there aborts the whole DefData constructor, not just this entry.
					__temp_tmp46.Add(i1, new global::evtedor.lanvetor.defTypes.AchievementDef(global::haxe.root.Reflect.field(__temp_tmp45, i1)));
				}
				
			}
			__temp_tmp44 = __temp_tmp46;
			this._achievements = __temp_tmp44;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ActionDef> __temp_tmp48 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ActionDef>);
			// The actions sub-object is read under its own key and converted entry by entry into
			// ActionDef, exactly as the achievements block does.
			object __temp_tmp49 = global::haxe.lang.Runtime.getField(value, "actions", 1731068925, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ActionDef> __temp_tmp50 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ActionDef>();
			{
				int _g2 = 0;
				global::haxe.root.Array __temp_tmp51 = global::haxe.root.Reflect.fields(__temp_tmp49);
				while (( _g2 < __temp_tmp51.length )) {
					string i2 = global::haxe.lang.Runtime.toString(__temp_tmp51.__get(_g2));
					 ++_g2;
					__temp_tmp50.Add(i2, new global::evtedor.lanvetor.defTypes.ActionDef(global::haxe.root.Reflect.field(__temp_tmp49, i2)));
				}
				
			}
			__temp_tmp48 = __temp_tmp50;
			this._actions = __temp_tmp48;
			// Single sections like this one are not iterated. The whole raw sub-object goes to one
			// wrapper constructor, which handles its contents, and the result is stored straight
			// into the field without a temporary.
			this._ads = new global::evtedor.lanvetor.defTypes.AdsDef(global::haxe.lang.Runtime.getField(value, "ads", 4846128, true));
			global::evtedor.lanvetor.defTypes.AdviceDef[] __temp_tmp52 = default(global::evtedor.lanvetor.defTypes.AdviceDef[]);
			// List sections are read as a haxe.root.Array through a direct cast, so the raw value
			// must be of that runtime array type. Any other non-null type raises
			// InvalidCastException. A null reference passes the cast but makes the following
			// .length access throw NullReferenceException.
			global::haxe.root.Array ___hx_tmp = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "advices", 1951229563, true)) );
			int __temp_tmp53 = ___hx_tmp.length;
			// The C# array is allocated at the source length before any element is converted. Its
			// size therefore always matches the input list, and a length of zero yields an empty,
			// non-null array.
			global::evtedor.lanvetor.defTypes.AdviceDef[] __temp_tmp54 = new global::evtedor.lanvetor.defTypes.AdviceDef[__temp_tmp53];
			// The post-decrement test fills slots from the last index down to zero while keeping
			// each element at its original position. For a list of 3, the check sees 3 and leaves
			// the counter at 2, then 2 becomes 1, then 1 becomes 0, so indices 2, 1 and 0 are
			// written. The fourth check sees 0, fails, and leaves the counter at -1.
			while (( __temp_tmp53-- > 0 )) {
				// __get reads the element at the current index of the runtime array, and that
				// element is passed to AdviceDef's constructor unchanged.
				__temp_tmp54[__temp_tmp53] = new global::evtedor.lanvetor.defTypes.AdviceDef(___hx_tmp.__get(__temp_tmp53));
			}
			__temp_tmp52 = __temp_tmp54;
			this._advices = __temp_tmp52;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.BuffDef> __temp_tmp55 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.BuffDef>);
			// Keyed section under buffs whose values become BuffDef objects, using the same
			// name-list walk as the sections above.
			object __temp_tmp56 = global::haxe.lang.Runtime.getField(value, "buffs", 988319552, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.BuffDef> __temp_tmp57 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.BuffDef>();
			{
				int _g3 = 0;
				global::haxe.root.Array __temp_tmp58 = global::haxe.root.Reflect.fields(__temp_tmp56);
				while (( _g3 < __temp_tmp58.length )) {
					string i3 = global::haxe.lang.Runtime.toString(__temp_tmp58.__get(_g3));
					 ++_g3;
					__temp_tmp57.Add(i3, new global::evtedor.lanvetor.defTypes.BuffDef(global::haxe.root.Reflect.field(__temp_tmp56, i3)));
				}
				
			}
			__temp_tmp55 = __temp_tmp57;
			this._buffs = __temp_tmp55;
			// Single section: the raw captureRewards object goes directly to one CaptureRewardsDef
			// constructor.
			this._captureRewards = new global::evtedor.lanvetor.defTypes.CaptureRewardsDef(global::haxe.lang.Runtime.getField(value, "captureRewards", 989788734, true));
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ChestDef> __temp_tmp59 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ChestDef>);
			// Keyed section under chests. Its loop variable is named c instead of i, but the steps
			// are the same as in the other keyed sections; the differing short names only keep the
			// loops apart.
			object __temp_tmp60 = global::haxe.lang.Runtime.getField(value, "chests", 974865042, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ChestDef> __temp_tmp61 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ChestDef>();
			{
				int _g4 = 0;
				global::haxe.root.Array __temp_tmp62 = global::haxe.root.Reflect.fields(__temp_tmp60);
				while (( _g4 < __temp_tmp62.length )) {
					string c = global::haxe.lang.Runtime.toString(__temp_tmp62.__get(_g4));
					 ++_g4;
					__temp_tmp61.Add(c, new global::evtedor.lanvetor.defTypes.ChestDef(global::haxe.root.Reflect.field(__temp_tmp60, c)));
				}
				
			}
			__temp_tmp59 = __temp_tmp61;
			this._chests = __temp_tmp59;
			// commonVariables is a single section, so its inner keys are not copied into a
			// dictionary here. CommonVariablesDef receives the raw object whole and handles its
			// contents itself.
			this._commonVariables = new global::evtedor.lanvetor.defTypes.CommonVariablesDef(global::haxe.lang.Runtime.getField(value, "commonVariables", 1553125388, true));
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestRewardDef> __temp_tmp63 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestRewardDef>);
			// Two neighbouring keyed sections follow. dailyQuestRewards fills DailyQuestRewardDef
			// values, and dailyQuests then fills DailyQuestDef values. Each reads its own key
			// independently, and neither checks the other's contents.
			object __temp_tmp64 = global::haxe.lang.Runtime.getField(value, "dailyQuestRewards", 197365723, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestRewardDef> __temp_tmp65 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestRewardDef>();
			{
				int _g5 = 0;
				global::haxe.root.Array __temp_tmp66 = global::haxe.root.Reflect.fields(__temp_tmp64);
				while (( _g5 < __temp_tmp66.length )) {
					string i4 = global::haxe.lang.Runtime.toString(__temp_tmp66.__get(_g5));
					 ++_g5;
					__temp_tmp65.Add(i4, new global::evtedor.lanvetor.defTypes.DailyQuestRewardDef(global::haxe.root.Reflect.field(__temp_tmp64, i4)));
				}
				
			}
			__temp_tmp63 = __temp_tmp65;
			this._dailyQuestRewards = __temp_tmp63;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestDef> __temp_tmp67 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestDef>);
			object __temp_tmp68 = global::haxe.lang.Runtime.getField(value, "dailyQuests", 82769674, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestDef> __temp_tmp69 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestDef>();
			{
				int _g6 = 0;
				global::haxe.root.Array __temp_tmp70 = global::haxe.root.Reflect.fields(__temp_tmp68);
				while (( _g6 < __temp_tmp70.length )) {
					string i5 = global::haxe.lang.Runtime.toString(__temp_tmp70.__get(_g6));
					 ++_g6;
					__temp_tmp69.Add(i5, new global::evtedor.lanvetor.defTypes.DailyQuestDef(global::haxe.root.Reflect.field(__temp_tmp68, i5)));
				}
				
			}
			__temp_tmp67 = __temp_tmp69;
			this._dailyQuests = __temp_tmp67;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DeployTypeDef> __temp_tmp71 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DeployTypeDef>);
			// The key read here is deploy, and each value becomes a DeployTypeDef. The field name
			// and the element type name differ, so when tracing where a section comes from, search
			// by the key text rather than by the type.
			object __temp_tmp72 = global::haxe.lang.Runtime.getField(value, "deploy", 1837295143, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DeployTypeDef> __temp_tmp73 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DeployTypeDef>();
			{
				int _g7 = 0;
				global::haxe.root.Array __temp_tmp74 = global::haxe.root.Reflect.fields(__temp_tmp72);
				while (( _g7 < __temp_tmp74.length )) {
					string d = global::haxe.lang.Runtime.toString(__temp_tmp74.__get(_g7));
					 ++_g7;
					__temp_tmp73.Add(d, new global::evtedor.lanvetor.defTypes.DeployTypeDef(global::haxe.root.Reflect.field(__temp_tmp72, d)));
				}
				
			}
			__temp_tmp71 = __temp_tmp73;
			this._deploy = __temp_tmp71;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.FlagDef> __temp_tmp75 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.FlagDef>);
			// Keyed section under flags; each raw value is wrapped in a FlagDef through its
			// constructor.
			object __temp_tmp76 = global::haxe.lang.Runtime.getField(value, "flags", 42740551, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.FlagDef> __temp_tmp77 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.FlagDef>();
			{
				int _g8 = 0;
				global::haxe.root.Array __temp_tmp78 = global::haxe.root.Reflect.fields(__temp_tmp76);
				while (( _g8 < __temp_tmp78.length )) {
					string f = global::haxe.lang.Runtime.toString(__temp_tmp78.__get(_g8));
					 ++_g8;
					__temp_tmp77.Add(f, new global::evtedor.lanvetor.defTypes.FlagDef(global::haxe.root.Reflect.field(__temp_tmp76, f)));
				}
				
			}
			__temp_tmp75 = __temp_tmp77;
			this._flags = __temp_tmp75;
			// The type for this single section is DefData_freeChestSettings, named after this
			// class rather than ending in Def. It is still filled the same way: one constructor
			// call on the raw sub-object.
			this._freeChestSettings = new global::evtedor.lanvetor.defTypes.DefData_freeChestSettings(global::haxe.lang.Runtime.getField(value, "freeChestSettings", 552353912, true));
			// globalMap becomes a single GlobalMapDef. The neighbouring globalMapCellIndex is read
			// separately as a plain string table, and this constructor never compares the two.
			this._globalMap = new global::evtedor.lanvetor.defTypes.GlobalMapDef(global::haxe.lang.Runtime.getField(value, "globalMap", 1487753465, true));
			global::System.Collections.Generic.Dictionary<string, string> __temp_tmp79 = default(global::System.Collections.Generic.Dictionary<string, string>);
			// String-valued keyed section. Like the first table in the constructor, it stores
			// converted strings rather than typed wrapper objects.
			object __temp_tmp80 = global::haxe.lang.Runtime.getField(value, "globalMapCellIndex", 1216865751, true);
			global::System.Collections.Generic.Dictionary<string, string> __temp_tmp81 = new global::System.Collections.Generic.Dictionary<string, string>();
			{
				int _g9 = 0;
				global::haxe.root.Array __temp_tmp82 = global::haxe.root.Reflect.fields(__temp_tmp80);
				while (( _g9 < __temp_tmp82.length )) {
					string i6 = global::haxe.lang.Runtime.toString(__temp_tmp82.__get(_g9));
					 ++_g9;
					// Each value is converted with Runtime.toString, the same conversion used for
					// the first table, so a caller receives string values and must interpret them
					// itself.
					__temp_tmp81.Add(i6, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(__temp_tmp80, i6)));
				}
				
			}
			__temp_tmp79 = __temp_tmp81;
			this._globalMapCellIndex = __temp_tmp79;
			global::evtedor.lanvetor.defTypes.GoldTribute[] __temp_tmp83 = default(global::evtedor.lanvetor.defTypes.GoldTribute[]);
			// List section read the same way as advices, with the same cast and length rules,
			// converted element by element into GoldTribute objects kept at their original
			// indices.
			global::haxe.root.Array ___hx_tmp1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "goldTributesTable", 1782537674, true)) );
			int __temp_tmp84 = ___hx_tmp1.length;
			global::evtedor.lanvetor.defTypes.GoldTribute[] __temp_tmp85 = new global::evtedor.lanvetor.defTypes.GoldTribute[__temp_tmp84];
			while (( __temp_tmp84-- > 0 )) {
				__temp_tmp85[__temp_tmp84] = new global::evtedor.lanvetor.defTypes.GoldTribute(___hx_tmp1.__get(__temp_tmp84));
			}
			__temp_tmp83 = __temp_tmp85;
			this._goldTributesTable = __temp_tmp83;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostDef> __temp_tmp86 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostDef>);
			// Two hero-related keyed sections follow, one wrapping values in HeroBoostDef and one
			// in HeroBoostConsumableDef. They come from separate keys and are stored in separate
			// dictionaries.
			object __temp_tmp87 = global::haxe.lang.Runtime.getField(value, "heroBoost", 1934308553, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostDef> __temp_tmp88 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostDef>();
			{
				int _g10 = 0;
				global::haxe.root.Array __temp_tmp89 = global::haxe.root.Reflect.fields(__temp_tmp87);
				while (( _g10 < __temp_tmp89.length )) {
					string h = global::haxe.lang.Runtime.toString(__temp_tmp89.__get(_g10));
					 ++_g10;
					__temp_tmp88.Add(h, new global::evtedor.lanvetor.defTypes.HeroBoostDef(global::haxe.root.Reflect.field(__temp_tmp87, h)));
				}
				
			}
			__temp_tmp86 = __temp_tmp88;
			this._heroBoost = __temp_tmp86;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostConsumableDef> __temp_tmp90 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostConsumableDef>);
			object __temp_tmp91 = global::haxe.lang.Runtime.getField(value, "heroBoostConsumables", 758636583, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostConsumableDef> __temp_tmp92 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostConsumableDef>();
			{
				int _g11 = 0;
				global::haxe.root.Array __temp_tmp93 = global::haxe.root.Reflect.fields(__temp_tmp91);
				while (( _g11 < __temp_tmp93.length )) {
					string h1 = global::haxe.lang.Runtime.toString(__temp_tmp93.__get(_g11));
					 ++_g11;
					__temp_tmp92.Add(h1, new global::evtedor.lanvetor.defTypes.HeroBoostConsumableDef(global::haxe.root.Reflect.field(__temp_tmp91, h1)));
				}
				
			}
			__temp_tmp90 = __temp_tmp92;
			this._heroBoostConsumables = __temp_tmp90;
			global::System.Collections.Generic.Dictionary<string, int> __temp_tmp94 = default(global::System.Collections.Generic.Dictionary<string, int>);
			// Integer table. Keys come from the sub-object's field names, and each value goes
			// through Runtime.toInt instead of a typed constructor.
			object __temp_tmp95 = global::haxe.lang.Runtime.getField(value, "heroDeathCooldowns", 756531758, true);
			global::System.Collections.Generic.Dictionary<string, int> __temp_tmp96 = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				int _g12 = 0;
				global::haxe.root.Array __temp_tmp97 = global::haxe.root.Reflect.fields(__temp_tmp95);
				while (( _g12 < __temp_tmp97.length )) {
					string h2 = global::haxe.lang.Runtime.toString(__temp_tmp97.__get(_g12));
					 ++_g12;
					// Runtime.toInt converts the raw value to int before it is stored. For
					// example, a raw value of 30 under key k leaves the dictionary mapping k to
					// 30.
					__temp_tmp96.Add(h2, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(__temp_tmp95, h2)));
				}
				
			}
			__temp_tmp94 = __temp_tmp96;
			this._heroDeathCooldowns = __temp_tmp94;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroPartSettingDef> __temp_tmp98 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroPartSettingDef>);
			// Keyed section of HeroPartSettingDef objects, walked in the same way as the other
			// keyed sections.
			object __temp_tmp99 = global::haxe.lang.Runtime.getField(value, "heroPartSettings", 504453904, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroPartSettingDef> __temp_tmp100 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroPartSettingDef>();
			{
				int _g13 = 0;
				global::haxe.root.Array __temp_tmp101 = global::haxe.root.Reflect.fields(__temp_tmp99);
				while (( _g13 < __temp_tmp101.length )) {
					string h3 = global::haxe.lang.Runtime.toString(__temp_tmp101.__get(_g13));
					 ++_g13;
					__temp_tmp100.Add(h3, new global::evtedor.lanvetor.defTypes.HeroPartSettingDef(global::haxe.root.Reflect.field(__temp_tmp99, h3)));
				}
				
			}
			__temp_tmp98 = __temp_tmp100;
			this._heroPartSettings = __temp_tmp98;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroSkillDef> __temp_tmp102 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroSkillDef>);
			// Keyed section of HeroSkillDef objects read from heroSkills.
			object __temp_tmp103 = global::haxe.lang.Runtime.getField(value, "heroSkills", 1761422684, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroSkillDef> __temp_tmp104 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroSkillDef>();
			{
				int _g14 = 0;
				global::haxe.root.Array __temp_tmp105 = global::haxe.root.Reflect.fields(__temp_tmp103);
				while (( _g14 < __temp_tmp105.length )) {
					string h4 = global::haxe.lang.Runtime.toString(__temp_tmp105.__get(_g14));
					 ++_g14;
					__temp_tmp104.Add(h4, new global::evtedor.lanvetor.defTypes.HeroSkillDef(global::haxe.root.Reflect.field(__temp_tmp103, h4)));
				}
				
			}
			__temp_tmp102 = __temp_tmp104;
			this._heroSkills = __temp_tmp102;
			global::System.Collections.Generic.Dictionary<string, int> __temp_tmp106 = default(global::System.Collections.Generic.Dictionary<string, int>);
			// Second integer table, converted value by value with Runtime.toInt exactly like
			// heroDeathCooldowns above.
			object __temp_tmp107 = global::haxe.lang.Runtime.getField(value, "heroTombRealRewards", 1402432476, true);
			global::System.Collections.Generic.Dictionary<string, int> __temp_tmp108 = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				int _g15 = 0;
				global::haxe.root.Array __temp_tmp109 = global::haxe.root.Reflect.fields(__temp_tmp107);
				while (( _g15 < __temp_tmp109.length )) {
					string h5 = global::haxe.lang.Runtime.toString(__temp_tmp109.__get(_g15));
					 ++_g15;
					__temp_tmp108.Add(h5, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(__temp_tmp107, h5)));
				}
				
			}
			__temp_tmp106 = __temp_tmp108;
			this._heroTombRealRewards = __temp_tmp106;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroDef> __temp_tmp110 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroDef>);
			// Keyed section of HeroDef objects read from heroes. It is independent of the
			// hero-related tables above, and no cross-reference between them is checked here.
			object __temp_tmp111 = global::haxe.lang.Runtime.getField(value, "heroes", 138740456, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroDef> __temp_tmp112 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroDef>();
			{
				int _g16 = 0;
				global::haxe.root.Array __temp_tmp113 = global::haxe.root.Reflect.fields(__temp_tmp111);
				while (( _g16 < __temp_tmp113.length )) {
					string h6 = global::haxe.lang.Runtime.toString(__temp_tmp113.__get(_g16));
					 ++_g16;
					__temp_tmp112.Add(h6, new global::evtedor.lanvetor.defTypes.HeroDef(global::haxe.root.Reflect.field(__temp_tmp111, h6)));
				}
				
			}
			__temp_tmp110 = __temp_tmp112;
			this._heroes = __temp_tmp110;
			global::evtedor.lanvetor.defTypes.DailyQuestInitDef[] __temp_tmp114 = default(global::evtedor.lanvetor.defTypes.DailyQuestInitDef[]);
			// List section of DailyQuestInitDef values. It is filled from the last index down, so
			// element order matches the input list, and a null list throws before anything is
			// allocated.
			global::haxe.root.Array ___hx_tmp2 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "initialDailyQuests", 1903232230, true)) );
			int __temp_tmp115 = ___hx_tmp2.length;
			global::evtedor.lanvetor.defTypes.DailyQuestInitDef[] __temp_tmp116 = new global::evtedor.lanvetor.defTypes.DailyQuestInitDef[__temp_tmp115];
			while (( __temp_tmp115-- > 0 )) {
				__temp_tmp116[__temp_tmp115] = new global::evtedor.lanvetor.defTypes.DailyQuestInitDef(___hx_tmp2.__get(__temp_tmp115));
			}
			__temp_tmp114 = __temp_tmp116;
			this._initialDailyQuests = __temp_tmp114;
			// Single section: the raw invites object is wrapped in one InvitesDef.
			this._invites = new global::evtedor.lanvetor.defTypes.InvitesDef(global::haxe.lang.Runtime.getField(value, "invites", 1083678346, true));
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.LocationDef> __temp_tmp117 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.LocationDef>);
			// Keyed sections of LocationDef and, further down, MapSlotDef objects are built the
			// usual way. The mapItems block between them differs.
			object __temp_tmp118 = global::haxe.lang.Runtime.getField(value, "locations", 945422494, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.LocationDef> __temp_tmp119 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.LocationDef>();
			{
				int _g17 = 0;
				global::haxe.root.Array __temp_tmp120 = global::haxe.root.Reflect.fields(__temp_tmp118);
				while (( _g17 < __temp_tmp120.length )) {
					string l = global::haxe.lang.Runtime.toString(__temp_tmp120.__get(_g17));
					 ++_g17;
					__temp_tmp119.Add(l, new global::evtedor.lanvetor.defTypes.LocationDef(global::haxe.root.Reflect.field(__temp_tmp118, l)));
				}
				
			}
			__temp_tmp117 = __temp_tmp119;
			this._locations = __temp_tmp117;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapItemDef> __temp_tmp121 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapItemDef>);
			object __temp_tmp122 = global::haxe.lang.Runtime.getField(value, "mapItems", 961485764, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapItemDef> __temp_tmp123 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapItemDef>();
			{
				int _g18 = 0;
				global::haxe.root.Array __temp_tmp124 = global::haxe.root.Reflect.fields(__temp_tmp122);
				while (( _g18 < __temp_tmp124.length )) {
					string m = global::haxe.lang.Runtime.toString(__temp_tmp124.__get(_g18));
					 ++_g18;
					// Unlike every other keyed section, mapItems values are not built with new.
					// ChildClassFactory.create receives the type name as text together with the
					// raw value, and its object result is cast to MapItemDef. That cast throws
					// InvalidCastException if the returned object is neither a MapItemDef nor a
					// subtype of it. A null result passes the cast and is stored as a null entry.
					__temp_tmp123.Add(m, ((global::evtedor.lanvetor.defTypes.MapItemDef) (global::ChildClassFactory.create<object>("evtedor.lanvetor.defTypes.MapItemDef", global::haxe.root.Reflect.field(__temp_tmp122, m))) ));
				}
				
			}
			__temp_tmp121 = __temp_tmp123;
			this._mapItems = __temp_tmp121;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapSlotDef> __temp_tmp125 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapSlotDef>);
			object __temp_tmp126 = global::haxe.lang.Runtime.getField(value, "mapSlots", 1980682361, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapSlotDef> __temp_tmp127 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapSlotDef>();
			{
				int _g19 = 0;
				global::haxe.root.Array __temp_tmp128 = global::haxe.root.Reflect.fields(__temp_tmp126);
				while (( _g19 < __temp_tmp128.length )) {
					string m1 = global::haxe.lang.Runtime.toString(__temp_tmp128.__get(_g19));
					 ++_g19;
					__temp_tmp127.Add(m1, new global::evtedor.lanvetor.defTypes.MapSlotDef(global::haxe.root.Reflect.field(__temp_tmp126, m1)));
				}
				
			}
			__temp_tmp125 = __temp_tmp127;
			this._mapSlots = __temp_tmp125;
			// Single section wrapped by MatchmakingCohortsDef.
			this._matchmakingCohorts = new global::evtedor.lanvetor.defTypes.MatchmakingCohortsDef(global::haxe.lang.Runtime.getField(value, "matchmakingCohorts", 1453235150, true));
			global::evtedor.lanvetor.defTypes.MinePower[] __temp_tmp129 = default(global::evtedor.lanvetor.defTypes.MinePower[]);
			// List section of MinePower entries. The same cast and backwards fill apply, so the
			// array's length and element order follow the input list.
			global::haxe.root.Array ___hx_tmp3 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "minePowerTable", 1457427004, true)) );
			int __temp_tmp130 = ___hx_tmp3.length;
			global::evtedor.lanvetor.defTypes.MinePower[] __temp_tmp131 = new global::evtedor.lanvetor.defTypes.MinePower[__temp_tmp130];
			while (( __temp_tmp130-- > 0 )) {
				__temp_tmp131[__temp_tmp130] = new global::evtedor.lanvetor.defTypes.MinePower(___hx_tmp3.__get(__temp_tmp130));
			}
			__temp_tmp129 = __temp_tmp131;
			this._minePowerTable = __temp_tmp129;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcBaseDef> __temp_tmp132 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcBaseDef>);
			// Keyed section of NpcBaseDef objects read from npcBases.
			object __temp_tmp133 = global::haxe.lang.Runtime.getField(value, "npcBases", 458050977, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcBaseDef> __temp_tmp134 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcBaseDef>();
			{
				int _g20 = 0;
				global::haxe.root.Array __temp_tmp135 = global::haxe.root.Reflect.fields(__temp_tmp133);
				while (( _g20 < __temp_tmp135.length )) {
					string n = global::haxe.lang.Runtime.toString(__temp_tmp135.__get(_g20));
					 ++_g20;
					__temp_tmp134.Add(n, new global::evtedor.lanvetor.defTypes.NpcBaseDef(global::haxe.root.Reflect.field(__temp_tmp133, n)));
				}
				
			}
			__temp_tmp132 = __temp_tmp134;
			this._npcBases = __temp_tmp132;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcPackDef[]> __temp_tmp136 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcPackDef[]>);
			// npcPacks maps each key to an array rather than to one object. For every key, the
			// walk over names therefore runs a complete list conversion.
			object __temp_tmp137 = global::haxe.lang.Runtime.getField(value, "npcPacks", 719146457, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcPackDef[]> __temp_tmp138 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcPackDef[]>();
			{
				int _g21 = 0;
				global::haxe.root.Array __temp_tmp139 = global::haxe.root.Reflect.fields(__temp_tmp137);
				while (( _g21 < __temp_tmp139.length )) {
					string n1 = global::haxe.lang.Runtime.toString(__temp_tmp139.__get(_g21));
					 ++_g21;
					global::evtedor.lanvetor.defTypes.NpcPackDef[] __temp_tmp140 = default(global::evtedor.lanvetor.defTypes.NpcPackDef[]);
					// Each key's raw value is itself cast to haxe.root.Array. A value of another
					// type throws here, just as the top-level lists do.
					global::haxe.root.Array ___hx_tmp4 = ((global::haxe.root.Array) (global::haxe.root.Reflect.field(__temp_tmp137, n1)) );
					int __temp_tmp141 = ___hx_tmp4.length;
					global::evtedor.lanvetor.defTypes.NpcPackDef[] __temp_tmp142 = new global::evtedor.lanvetor.defTypes.NpcPackDef[__temp_tmp141];
					while (( __temp_tmp141-- > 0 )) {
						// The backwards fill into NpcPackDef objects keeps element indices aligned
						// with the raw list. An empty raw list stores a zero-length array under
						// the key.
						__temp_tmp142[__temp_tmp141] = new global::evtedor.lanvetor.defTypes.NpcPackDef(___hx_tmp4.__get(__temp_tmp141));
					}
					__temp_tmp140 = __temp_tmp142;
					// The array for a key is added only after all of its elements have been built.
					// A key therefore never appears with a partly filled array, although a throw
					// in between abandons the whole constructor anyway.
					__temp_tmp138.Add(n1, __temp_tmp140);
				}
				
			}
			__temp_tmp136 = __temp_tmp138;
			this._npcPacks = __temp_tmp136;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.OfferDef> __temp_tmp143 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.OfferDef>);
			// Keyed section of OfferDef objects. Its key is offerPacks, while the single
			// offerSettings section read next is a separate object.
			object __temp_tmp144 = global::haxe.lang.Runtime.getField(value, "offerPacks", 61987902, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.OfferDef> __temp_tmp145 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.OfferDef>();
			{
				int _g22 = 0;
				global::haxe.root.Array __temp_tmp146 = global::haxe.root.Reflect.fields(__temp_tmp144);
				while (( _g22 < __temp_tmp146.length )) {
					string o = global::haxe.lang.Runtime.toString(__temp_tmp146.__get(_g22));
					 ++_g22;
					__temp_tmp145.Add(o, new global::evtedor.lanvetor.defTypes.OfferDef(global::haxe.root.Reflect.field(__temp_tmp144, o)));
				}
				
			}
			__temp_tmp143 = __temp_tmp145;
			this._offerPacks = __temp_tmp143;
			this._offerSettings = new global::evtedor.lanvetor.defTypes.OfferSettingsDef(global::haxe.lang.Runtime.getField(value, "offerSettings", 2066487967, true));
			global::evtedor.lanvetor.defTypes.PlayerLevelDef[] __temp_tmp147 = default(global::evtedor.lanvetor.defTypes.PlayerLevelDef[]);
			// List section of PlayerLevelDef entries. Index i of the result holds the converted
			// element i of the input, so callers can rely on the input order.
			global::haxe.root.Array ___hx_tmp5 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "playerLevelsTable", 640798014, true)) );
			int __temp_tmp148 = ___hx_tmp5.length;
			global::evtedor.lanvetor.defTypes.PlayerLevelDef[] __temp_tmp149 = new global::evtedor.lanvetor.defTypes.PlayerLevelDef[__temp_tmp148];
			while (( __temp_tmp148-- > 0 )) {
				__temp_tmp149[__temp_tmp148] = new global::evtedor.lanvetor.defTypes.PlayerLevelDef(___hx_tmp5.__get(__temp_tmp148));
			}
			__temp_tmp147 = __temp_tmp149;
			this._playerLevelsTable = __temp_tmp147;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.PrizePackDef> __temp_tmp150 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.PrizePackDef>);
			// Keyed section of PrizePackDef objects. The videoOfferPrizePacks list read at the end
			// holds plain strings and is not checked against this table.
			object __temp_tmp151 = global::haxe.lang.Runtime.getField(value, "prizePacks", 159622024, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.PrizePackDef> __temp_tmp152 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.PrizePackDef>();
			{
				int _g23 = 0;
				global::haxe.root.Array __temp_tmp153 = global::haxe.root.Reflect.fields(__temp_tmp151);
				while (( _g23 < __temp_tmp153.length )) {
					string p = global::haxe.lang.Runtime.toString(__temp_tmp153.__get(_g23));
					 ++_g23;
					__temp_tmp152.Add(p, new global::evtedor.lanvetor.defTypes.PrizePackDef(global::haxe.root.Reflect.field(__temp_tmp151, p)));
				}
				
			}
			__temp_tmp150 = __temp_tmp152;
			this._prizePacks = __temp_tmp150;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ProductValue> __temp_tmp154 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ProductValue>);
			// productValues is built into ProductValue objects, while the products section below
			// stores strings. The two are read from different keys and are never linked here.
			object __temp_tmp155 = global::haxe.lang.Runtime.getField(value, "productValues", 735671409, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ProductValue> __temp_tmp156 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ProductValue>();
			{
				int _g24 = 0;
				global::haxe.root.Array __temp_tmp157 = global::haxe.root.Reflect.fields(__temp_tmp155);
				while (( _g24 < __temp_tmp157.length )) {
					string p1 = global::haxe.lang.Runtime.toString(__temp_tmp157.__get(_g24));
					 ++_g24;
					__temp_tmp156.Add(p1, new global::evtedor.lanvetor.defTypes.ProductValue(global::haxe.root.Reflect.field(__temp_tmp155, p1)));
				}
				
			}
			__temp_tmp154 = __temp_tmp156;
			this._productValues = __temp_tmp154;
			global::System.Collections.Generic.Dictionary<string, string> __temp_tmp158 = default(global::System.Collections.Generic.Dictionary<string, string>);
			object __temp_tmp159 = global::haxe.lang.Runtime.getField(value, "products", 1307662948, true);
			global::System.Collections.Generic.Dictionary<string, string> __temp_tmp160 = new global::System.Collections.Generic.Dictionary<string, string>();
			{
				int _g25 = 0;
				global::haxe.root.Array __temp_tmp161 = global::haxe.root.Reflect.fields(__temp_tmp159);
				while (( _g25 < __temp_tmp161.length )) {
					string p2 = global::haxe.lang.Runtime.toString(__temp_tmp161.__get(_g25));
					 ++_g25;
					// Product values are converted with Runtime.toString, the same conversion as
					// the other string tables.
					__temp_tmp160.Add(p2, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(__temp_tmp159, p2)));
				}
				
			}
			__temp_tmp158 = __temp_tmp160;
			this._products = __temp_tmp158;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ResourceExchange> __temp_tmp162 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ResourceExchange>);
			// Keyed section of ResourceExchange objects. Although the key ends in Table, it is an
			// object walked by field names, not a list.
			object __temp_tmp163 = global::haxe.lang.Runtime.getField(value, "resourceExchangeTable", 169201981, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ResourceExchange> __temp_tmp164 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ResourceExchange>();
			{
				int _g26 = 0;
				global::haxe.root.Array __temp_tmp165 = global::haxe.root.Reflect.fields(__temp_tmp163);
				while (( _g26 < __temp_tmp165.length )) {
					string r = global::haxe.lang.Runtime.toString(__temp_tmp165.__get(_g26));
					 ++_g26;
					__temp_tmp164.Add(r, new global::evtedor.lanvetor.defTypes.ResourceExchange(global::haxe.root.Reflect.field(__temp_tmp163, r)));
				}
				
			}
			__temp_tmp162 = __temp_tmp164;
			this._resourceExchangeTable = __temp_tmp162;
			global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]>> __temp_tmp166 = default(global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]>>);
			// rewardPacks is the deepest section. An outer dictionary keyed by the top-level names
			// holds, for each key, an inner dictionary keyed by that sub-object's names, whose
			// values are arrays of RewardPackGroupDef. Three nested loops build it.
			object __temp_tmp167 = global::haxe.lang.Runtime.getField(value, "rewardPacks", 1266198923, true);
			global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]>> __temp_tmp168 = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]>>();
			{
				int _g27 = 0;
				global::haxe.root.Array __temp_tmp169 = global::haxe.root.Reflect.fields(__temp_tmp167);
				while (( _g27 < __temp_tmp169.length )) {
					string r1 = global::haxe.lang.Runtime.toString(__temp_tmp169.__get(_g27));
					 ++_g27;
					global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]> __temp_tmp170 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]>);
					// The raw inner object for the current outer key. Its own field names become
					// the keys of the inner dictionary.
					object __temp_tmp171 = global::haxe.root.Reflect.field(__temp_tmp167, r1);
					global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]> __temp_tmp172 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]>();
					{
						int _g28 = 0;
						// A fresh list of field names and a fresh counter are created for each
						// outer key, so the inner loop always starts from zero.
						global::haxe.root.Array __temp_tmp173 = global::haxe.root.Reflect.fields(__temp_tmp171);
						while (( _g28 < __temp_tmp173.length )) {
							string r2 = global::haxe.lang.Runtime.toString(__temp_tmp173.__get(_g28));
							 ++_g28;
							global::evtedor.lanvetor.defTypes.RewardPackGroupDef[] __temp_tmp174 = default(global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]);
							// Innermost level: each inner value must be a runtime Array, and it is
							// converted element by element.
							global::haxe.root.Array ___hx_tmp6 = ((global::haxe.root.Array) (global::haxe.root.Reflect.field(__temp_tmp171, r2)) );
							int __temp_tmp175 = ___hx_tmp6.length;
							global::evtedor.lanvetor.defTypes.RewardPackGroupDef[] __temp_tmp176 = new global::evtedor.lanvetor.defTypes.RewardPackGroupDef[__temp_tmp175];
							// For outer key a, inner key b and a raw list of two items, index 1 is
							// filled and then index 0. The result is reachable as
							// rewardPacks[a][b][0] and rewardPacks[a][b][1] in input order.
							while (( __temp_tmp175-- > 0 )) {
								__temp_tmp176[__temp_tmp175] = new global::evtedor.lanvetor.defTypes.RewardPackGroupDef(___hx_tmp6.__get(__temp_tmp175));
							}
							__temp_tmp174 = __temp_tmp176;
							// Adds the completed array to the inner dictionary. A repeated inner
							// key would throw ArgumentException, checked separately for each inner
							// dictionary.
							__temp_tmp172.Add(r2, __temp_tmp174);
						}
						
					}
					__temp_tmp170 = __temp_tmp172;
					// The inner dictionary is attached to the outer one only after all of its
					// arrays exist.
					__temp_tmp168.Add(r1, __temp_tmp170);
				}
				
			}
			__temp_tmp166 = __temp_tmp168;
			this._rewardPacks = __temp_tmp166;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.SaleDef> __temp_tmp177 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.SaleDef>);
			// Keyed section of SaleDef objects read from sales.
			object __temp_tmp178 = global::haxe.lang.Runtime.getField(value, "sales", 2005185548, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.SaleDef> __temp_tmp179 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.SaleDef>();
			{
				int _g29 = 0;
				global::haxe.root.Array __temp_tmp180 = global::haxe.root.Reflect.fields(__temp_tmp178);
				while (( _g29 < __temp_tmp180.length )) {
					string s = global::haxe.lang.Runtime.toString(__temp_tmp180.__get(_g29));
					 ++_g29;
					__temp_tmp179.Add(s, new global::evtedor.lanvetor.defTypes.SaleDef(global::haxe.root.Reflect.field(__temp_tmp178, s)));
				}
				
			}
			__temp_tmp177 = __temp_tmp179;
			this._sales = __temp_tmp177;
			// The key is spawnSettings, but the wrapper type is SpawnEnemyDef. Search by key text
			// when matching this field to its input.
			this._spawnSettings = new global::evtedor.lanvetor.defTypes.SpawnEnemyDef(global::haxe.lang.Runtime.getField(value, "spawnSettings", 1489439294, true));
			// Single section wrapped by TournamentDef.
			this._tournament = new global::evtedor.lanvetor.defTypes.TournamentDef(global::haxe.lang.Runtime.getField(value, "tournament", 1585520105, true));
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.TutorStage> __temp_tmp181 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.TutorStage>);
			// Keyed section read from the tutorial key; each value is built as a TutorStage.
			object __temp_tmp182 = global::haxe.lang.Runtime.getField(value, "tutorial", 45453214, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.TutorStage> __temp_tmp183 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.TutorStage>();
			{
				int _g30 = 0;
				global::haxe.root.Array __temp_tmp184 = global::haxe.root.Reflect.fields(__temp_tmp182);
				while (( _g30 < __temp_tmp184.length )) {
					string t = global::haxe.lang.Runtime.toString(__temp_tmp184.__get(_g30));
					 ++_g30;
					__temp_tmp183.Add(t, new global::evtedor.lanvetor.defTypes.TutorStage(global::haxe.root.Reflect.field(__temp_tmp182, t)));
				}
				
			}
			__temp_tmp181 = __temp_tmp183;
			this._tutorial = __temp_tmp181;
			global::System.Collections.Generic.Dictionary<string, int> __temp_tmp185 = default(global::System.Collections.Generic.Dictionary<string, int>);
			// Third integer table, converted value by value with Runtime.toInt like the other two.
			object __temp_tmp186 = global::haxe.lang.Runtime.getField(value, "tutorialSessionListeners", 873241351, true);
			global::System.Collections.Generic.Dictionary<string, int> __temp_tmp187 = new global::System.Collections.Generic.Dictionary<string, int>();
			{
				int _g31 = 0;
				global::haxe.root.Array __temp_tmp188 = global::haxe.root.Reflect.fields(__temp_tmp186);
				while (( _g31 < __temp_tmp188.length )) {
					string t1 = global::haxe.lang.Runtime.toString(__temp_tmp188.__get(_g31));
					 ++_g31;
					__temp_tmp187.Add(t1, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(__temp_tmp186, t1)));
				}
				
			}
			__temp_tmp185 = __temp_tmp187;
			this._tutorialSessionListeners = __temp_tmp185;
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.UnitDef> __temp_tmp189 = default(global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.UnitDef>);
			// Keyed section of UnitDef objects read from units.
			object __temp_tmp190 = global::haxe.lang.Runtime.getField(value, "units", 652700015, true);
			global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.UnitDef> __temp_tmp191 = new global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.UnitDef>();
			{
				int _g32 = 0;
				global::haxe.root.Array __temp_tmp192 = global::haxe.root.Reflect.fields(__temp_tmp190);
				while (( _g32 < __temp_tmp192.length )) {
					string u = global::haxe.lang.Runtime.toString(__temp_tmp192.__get(_g32));
					 ++_g32;
					__temp_tmp191.Add(u, new global::evtedor.lanvetor.defTypes.UnitDef(global::haxe.root.Reflect.field(__temp_tmp190, u)));
				}
				
			}
			__temp_tmp189 = __temp_tmp191;
			this._units = __temp_tmp189;
			// Single section wrapped by UpgradeMineDef.
			this._upgradeMineSettings = new global::evtedor.lanvetor.defTypes.UpgradeMineDef(global::haxe.lang.Runtime.getField(value, "upgradeMineSettings", 574049618, true));
			string[] __temp_tmp193 = default(string[]);
			// The last section is a list of plain strings. It uses the same cast and backwards
			// fill as the typed lists, but each element goes through Runtime.toString instead of a
			// constructor.
			global::haxe.root.Array ___hx_tmp7 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "videoOfferPrizePacks", 621567497, true)) );
			int __temp_tmp194 = ___hx_tmp7.length;
			string[] __temp_tmp195 = new string[__temp_tmp194];
			while (( __temp_tmp194-- > 0 )) {
				__temp_tmp195[__temp_tmp194] = global::haxe.lang.Runtime.toString(___hx_tmp7.__get(__temp_tmp194));
			}
			__temp_tmp193 = __temp_tmp195;
			// This is the final assignment. Once it runs, all 49 fields have been assigned, and
			// none of them is touched again inside this class.
			this._videoOfferPrizePacks = __temp_tmp193;
		}
		
		
		/// <summary>
		/// Every public property is read-only and forwards to a protected _get_ method that returns
		/// the stored field. The array handed out here is therefore the instance built in the
		/// constructor, not a copy, and writing into it changes what every other reader sees.
		/// </summary>
		public string[] videoOfferPrizePacks{
			get{
				return this._get_videoOfferPrizePacks();
			}
		}
		
		
		/// <summary>
		/// Returns the same UpgradeMineDef instance on every call, since the field is set once and
		/// never replaced inside this class.
		/// </summary>
		public global::evtedor.lanvetor.defTypes.UpgradeMineDef upgradeMineSettings{
			get{
				return this._get_upgradeMineSettings();
			}
		}
		
		
		/// <summary>
		/// The Dictionary returned is the live table itself, so adding or removing entries through
		/// it changes this DefData for all callers. The indexer throws KeyNotFoundException for a
		/// missing key, whereas TryGetValue returns false.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.UnitDef> units{
			get{
				return this._get_units();
			}
		}
		
		
		/// <summary>
		/// Values here are the ints produced by Runtime.toInt during construction.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, int> tutorialSessionListeners{
			get{
				return this._get_tutorialSessionListeners();
			}
		}
		
		
		/// <summary>
		/// Lookup is by the key names found in the raw tutorial object, and each value is a
		/// TutorStage.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.TutorStage> tutorial{
			get{
				return this._get_tutorial();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.TournamentDef tournament{
			get{
				return this._get_tournament();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.SpawnEnemyDef spawnSettings{
			get{
				return this._get_spawnSettings();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.SaleDef> sales{
			get{
				return this._get_sales();
			}
		}
		
		
		/// <summary>
		/// Reaching an array takes two lookups, first by outer key and then by inner key. Both
		/// dictionary levels and the arrays are the shared instances built in the constructor.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]>> rewardPacks{
			get{
				return this._get_rewardPacks();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ResourceExchange> resourceExchangeTable{
			get{
				return this._get_resourceExchangeTable();
			}
		}
		
		
		/// <summary>
		/// Values are strings, not typed objects. Compare productValues, which holds ProductValue
		/// objects under its own keys.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, string> products{
			get{
				return this._get_products();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ProductValue> productValues{
			get{
				return this._get_productValues();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.PrizePackDef> prizePacks{
			get{
				return this._get_prizePacks();
			}
		}
		
		
		/// <summary>
		/// Array order follows the raw playerLevelsTable list exactly, because the constructor kept
		/// each element at its source index.
		/// </summary>
		public global::evtedor.lanvetor.defTypes.PlayerLevelDef[] playerLevelsTable{
			get{
				return this._get_playerLevelsTable();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.OfferSettingsDef offerSettings{
			get{
				return this._get_offerSettings();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.OfferDef> offerPacks{
			get{
				return this._get_offerPacks();
			}
		}
		
		
		/// <summary>
		/// Each value is a whole array of NpcPackDef, so one key yields a list, which may be empty,
		/// rather than a single entry.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcPackDef[]> npcPacks{
			get{
				return this._get_npcPacks();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcBaseDef> npcBases{
			get{
				return this._get_npcBases();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.MinePower[] minePowerTable{
			get{
				return this._get_minePowerTable();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.MatchmakingCohortsDef matchmakingCohorts{
			get{
				return this._get_matchmakingCohorts();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapSlotDef> mapSlots{
			get{
				return this._get_mapSlots();
			}
		}
		
		
		/// <summary>
		/// Entries were produced through ChildClassFactory and a cast rather than through new. An
		/// entry may therefore be any subtype of MapItemDef, or null if the factory returned null.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapItemDef> mapItems{
			get{
				return this._get_mapItems();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.LocationDef> locations{
			get{
				return this._get_locations();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.InvitesDef invites{
			get{
				return this._get_invites();
			}
		}
		
		
		/// <summary>
		/// Element order follows the raw initialDailyQuests list, and the array's length equals
		/// that list's length.
		/// </summary>
		public global::evtedor.lanvetor.defTypes.DailyQuestInitDef[] initialDailyQuests{
			get{
				return this._get_initialDailyQuests();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroDef> heroes{
			get{
				return this._get_heroes();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, int> heroTombRealRewards{
			get{
				return this._get_heroTombRealRewards();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroSkillDef> heroSkills{
			get{
				return this._get_heroSkills();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroPartSettingDef> heroPartSettings{
			get{
				return this._get_heroPartSettings();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, int> heroDeathCooldowns{
			get{
				return this._get_heroDeathCooldowns();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostConsumableDef> heroBoostConsumables{
			get{
				return this._get_heroBoostConsumables();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostDef> heroBoost{
			get{
				return this._get_heroBoost();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.GoldTribute[] goldTributesTable{
			get{
				return this._get_goldTributesTable();
			}
		}
		
		
		/// <summary>
		/// String-to-string table. Its values were converted with Runtime.toString, whereas
		/// globalMap holds one wrapped GlobalMapDef.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, string> globalMapCellIndex{
			get{
				return this._get_globalMapCellIndex();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.GlobalMapDef globalMap{
			get{
				return this._get_globalMap();
			}
		}
		
		
		/// <summary>
		/// Returns the single DefData_freeChestSettings built from the freeChestSettings key.
		/// </summary>
		public global::evtedor.lanvetor.defTypes.DefData_freeChestSettings freeChestSettings{
			get{
				return this._get_freeChestSettings();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.FlagDef> flags{
			get{
				return this._get_flags();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DeployTypeDef> deploy{
			get{
				return this._get_deploy();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestDef> dailyQuests{
			get{
				return this._get_dailyQuests();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestRewardDef> dailyQuestRewards{
			get{
				return this._get_dailyQuestRewards();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.CommonVariablesDef commonVariables{
			get{
				return this._get_commonVariables();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ChestDef> chests{
			get{
				return this._get_chests();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.CaptureRewardsDef captureRewards{
			get{
				return this._get_captureRewards();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.BuffDef> buffs{
			get{
				return this._get_buffs();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.AdviceDef[] advices{
			get{
				return this._get_advices();
			}
		}
		
		
		public global::evtedor.lanvetor.defTypes.AdsDef ads{
			get{
				return this._get_ads();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ActionDef> actions{
			get{
				return this._get_actions();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.AchievementDef> achievements{
			get{
				return this._get_achievements();
			}
		}
		
		
		/// <summary>
		/// This property's name has one leading underscore, while its backing field has two. Code
		/// outside the class and its subclasses can reach the table only through this name.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, string> _defIdToDef{
			get{
				return this._get__defIdToDef();
			}
		}
		
		
		/// <summary>
		/// The protected _get_ methods are plain, non-virtual returns of the matching field, with
		/// no checks and no copying. Since they are not virtual, a subclass cannot change what the
		/// public properties return by declaring methods of the same name.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, string> _get__defIdToDef(){
			return this.__defIdToDef;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.AchievementDef> _get_achievements(){
			return this._achievements;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ActionDef> _get_actions(){
			return this._actions;
		}
		
		
		/// <summary>
		/// Returns the AdsDef built once from the raw ads object. Repeated calls give the same
		/// instance.
		/// </summary>
		protected global::evtedor.lanvetor.defTypes.AdsDef _get_ads(){
			return this._ads;
		}
		
		
		/// <summary>
		/// Returns the advices array itself, so its length is fixed but its elements can be
		/// replaced by any holder of the reference.
		/// </summary>
		protected global::evtedor.lanvetor.defTypes.AdviceDef[] _get_advices(){
			return this._advices;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.BuffDef> _get_buffs(){
			return this._buffs;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.CaptureRewardsDef _get_captureRewards(){
			return this._captureRewards;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ChestDef> _get_chests(){
			return this._chests;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.CommonVariablesDef _get_commonVariables(){
			return this._commonVariables;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestRewardDef> _get_dailyQuestRewards(){
			return this._dailyQuestRewards;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestDef> _get_dailyQuests(){
			return this._dailyQuests;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DeployTypeDef> _get_deploy(){
			return this._deploy;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.FlagDef> _get_flags(){
			return this._flags;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.DefData_freeChestSettings _get_freeChestSettings(){
			return this._freeChestSettings;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.GlobalMapDef _get_globalMap(){
			return this._globalMap;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, string> _get_globalMapCellIndex(){
			return this._globalMapCellIndex;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.GoldTribute[] _get_goldTributesTable(){
			return this._goldTributesTable;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostDef> _get_heroBoost(){
			return this._heroBoost;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostConsumableDef> _get_heroBoostConsumables(){
			return this._heroBoostConsumables;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_heroDeathCooldowns(){
			return this._heroDeathCooldowns;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroPartSettingDef> _get_heroPartSettings(){
			return this._heroPartSettings;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroSkillDef> _get_heroSkills(){
			return this._heroSkills;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_heroTombRealRewards(){
			return this._heroTombRealRewards;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroDef> _get_heroes(){
			return this._heroes;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.DailyQuestInitDef[] _get_initialDailyQuests(){
			return this._initialDailyQuests;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.InvitesDef _get_invites(){
			return this._invites;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.LocationDef> _get_locations(){
			return this._locations;
		}
		
		
		/// <summary>
		/// Returns the one keyed table whose values came from the factory-and-cast path rather than
		/// from a constructor call.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapItemDef> _get_mapItems(){
			return this._mapItems;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapSlotDef> _get_mapSlots(){
			return this._mapSlots;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.MatchmakingCohortsDef _get_matchmakingCohorts(){
			return this._matchmakingCohorts;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.MinePower[] _get_minePowerTable(){
			return this._minePowerTable;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcBaseDef> _get_npcBases(){
			return this._npcBases;
		}
		
		
		/// <summary>
		/// Returns the dictionary whose values are arrays. Both the dictionary and each array are
		/// shared with every other caller.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcPackDef[]> _get_npcPacks(){
			return this._npcPacks;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.OfferDef> _get_offerPacks(){
			return this._offerPacks;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.OfferSettingsDef _get_offerSettings(){
			return this._offerSettings;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.PlayerLevelDef[] _get_playerLevelsTable(){
			return this._playerLevelsTable;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.PrizePackDef> _get_prizePacks(){
			return this._prizePacks;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ProductValue> _get_productValues(){
			return this._productValues;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, string> _get_products(){
			return this._products;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ResourceExchange> _get_resourceExchangeTable(){
			return this._resourceExchangeTable;
		}
		
		
		/// <summary>
		/// Returns the two-level structure as built: outer dictionary, inner dictionaries and
		/// arrays are all the original instances.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]>> _get_rewardPacks(){
			return this._rewardPacks;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.SaleDef> _get_sales(){
			return this._sales;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.SpawnEnemyDef _get_spawnSettings(){
			return this._spawnSettings;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.TournamentDef _get_tournament(){
			return this._tournament;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.TutorStage> _get_tutorial(){
			return this._tutorial;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_tutorialSessionListeners(){
			return this._tutorialSessionListeners;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.UnitDef> _get_units(){
			return this._units;
		}
		
		
		protected global::evtedor.lanvetor.defTypes.UpgradeMineDef _get_upgradeMineSettings(){
			return this._upgradeMineSettings;
		}
		
		
		/// <summary>
		/// Returns the string array converted from videoOfferPrizePacks, in input order.
		/// </summary>
		protected string[] _get_videoOfferPrizePacks(){
			return this._videoOfferPrizePacks;
		}
		
		
		/// <summary>
		/// The fields below are protected and assigned only in the constructor. A subclass can
		/// still reassign them, and whatever it stores is what the public properties then return.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, string> __defIdToDef;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.AchievementDef> _achievements;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ActionDef> _actions;
		
		protected global::evtedor.lanvetor.defTypes.AdsDef _ads;
		
		protected global::evtedor.lanvetor.defTypes.AdviceDef[] _advices;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.BuffDef> _buffs;
		
		protected global::evtedor.lanvetor.defTypes.CaptureRewardsDef _captureRewards;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ChestDef> _chests;
		
		protected global::evtedor.lanvetor.defTypes.CommonVariablesDef _commonVariables;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestRewardDef> _dailyQuestRewards;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DailyQuestDef> _dailyQuests;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.DeployTypeDef> _deploy;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.FlagDef> _flags;
		
		protected global::evtedor.lanvetor.defTypes.DefData_freeChestSettings _freeChestSettings;
		
		protected global::evtedor.lanvetor.defTypes.GlobalMapDef _globalMap;
		
		protected global::System.Collections.Generic.Dictionary<string, string> _globalMapCellIndex;
		
		protected global::evtedor.lanvetor.defTypes.GoldTribute[] _goldTributesTable;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostDef> _heroBoost;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroBoostConsumableDef> _heroBoostConsumables;
		
		/// <summary>
		/// Holds ints converted with Runtime.toInt, keyed by the raw object's field names.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, int> _heroDeathCooldowns;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroPartSettingDef> _heroPartSettings;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroSkillDef> _heroSkills;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _heroTombRealRewards;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.HeroDef> _heroes;
		
		protected global::evtedor.lanvetor.defTypes.DailyQuestInitDef[] _initialDailyQuests;
		
		protected global::evtedor.lanvetor.defTypes.InvitesDef _invites;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.LocationDef> _locations;
		
		/// <summary>
		/// Holds whatever ChildClassFactory returned, after each result passed the cast to
		/// MapItemDef.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapItemDef> _mapItems;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.MapSlotDef> _mapSlots;
		
		protected global::evtedor.lanvetor.defTypes.MatchmakingCohortsDef _matchmakingCohorts;
		
		protected global::evtedor.lanvetor.defTypes.MinePower[] _minePowerTable;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcBaseDef> _npcBases;
		
		/// <summary>
		/// Each key maps to an NpcPackDef array whose length matches the raw list for that key.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.NpcPackDef[]> _npcPacks;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.OfferDef> _offerPacks;
		
		protected global::evtedor.lanvetor.defTypes.OfferSettingsDef _offerSettings;
		
		protected global::evtedor.lanvetor.defTypes.PlayerLevelDef[] _playerLevelsTable;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.PrizePackDef> _prizePacks;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ProductValue> _productValues;
		
		protected global::System.Collections.Generic.Dictionary<string, string> _products;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.ResourceExchange> _resourceExchangeTable;
		
		/// <summary>
		/// Outer keys come from rewardPacks' field names, inner keys from each sub-object's field
		/// names, and the arrays keep the input order.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.RewardPackGroupDef[]>> _rewardPacks;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.SaleDef> _sales;
		
		protected global::evtedor.lanvetor.defTypes.SpawnEnemyDef _spawnSettings;
		
		protected global::evtedor.lanvetor.defTypes.TournamentDef _tournament;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.TutorStage> _tutorial;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _tutorialSessionListeners;
		
		protected global::System.Collections.Generic.Dictionary<string, global::evtedor.lanvetor.defTypes.UnitDef> _units;
		
		protected global::evtedor.lanvetor.defTypes.UpgradeMineDef _upgradeMineSettings;
		
		/// <summary>
		/// Plain strings converted with Runtime.toString, stored at their original indices.
		/// </summary>
		protected string[] _videoOfferPrizePacks;

	}
}
