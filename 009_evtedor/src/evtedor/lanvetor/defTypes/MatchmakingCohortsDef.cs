/*
 * Reads matchmaking settings made of two lists of CohortWinrateDef, one list of
 * CohortSelectionSettingDef and two int counters. Each list field must hold a haxe.root.Array, and
 * each element is passed to the matching definition constructor while the array is filled from its
 * last index down to 0. Attack and defence data use the same element type and the same copy steps,
 * read from attackCohorts and defenceCohorts respectively. Properties return the stored arrays
 * themselves, so a caller's edits change what every later reader sees.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class MatchmakingCohortsDef {
		public MatchmakingCohortsDef(object value) {
			unchecked {
				global::lanvetor.evtedor.defData.CohortWinrateDef[] tmp;
				// For three cohorts the loop builds the entries at indexes 2, 1 and 0 in that
				// order. Final positions match the source even though construction order is
				// reversed, and an empty list yields an empty array.
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "attackCohorts", ((int) (1681627318)), true)) );
				int tmp2 = tmp1.length;
				global::lanvetor.evtedor.defData.CohortWinrateDef[] tmp3 = new global::lanvetor.evtedor.defData.CohortWinrateDef[tmp2];
				while (tmp2-- > 0) {
					tmp3[tmp2] = new global::lanvetor.evtedor.defData.CohortWinrateDef(tmp1.__get(tmp2));
				}
				
				tmp = ((global::lanvetor.evtedor.defData.CohortWinrateDef[]) (tmp3) );
				this._attackCohorts = tmp;
				// attackCounter is truncated toward zero by the int cast, so 4.5 becomes 4;
				// defenceCounter below is read the same way.
				this._attackCounter = ((int) (global::haxe.lang.Runtime.getField_f(value, "attackCounter", ((int) (1607033876)), true)) );
				global::lanvetor.evtedor.defData.CohortSelectionSettingDef[] tmp4;
				// The selection settings are copied the same way with CohortSelectionSettingDef,
				// so an exception from any element constructor aborts the whole
				// MatchmakingCohortsDef.
				haxe.root.Array tmp5 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "cohortSelectionSettings", ((int) (367609434)), true)) );
				int tmp6 = tmp5.length;
				global::lanvetor.evtedor.defData.CohortSelectionSettingDef[] tmp7 = new global::lanvetor.evtedor.defData.CohortSelectionSettingDef[tmp6];
				while (tmp6-- > 0) {
					tmp7[tmp6] = new global::lanvetor.evtedor.defData.CohortSelectionSettingDef(tmp5.__get(tmp6));
				}
				
				tmp4 = ((global::lanvetor.evtedor.defData.CohortSelectionSettingDef[]) (tmp7) );
				this._cohortSelectionSettings = tmp4;
				global::lanvetor.evtedor.defData.CohortWinrateDef[] tmp8;
				// defenceCohorts repeats the attackCohorts steps on its own list; the two arrays
				// are separate objects and may differ in length.
				haxe.root.Array tmp9 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "defenceCohorts", ((int) (1309360622)), true)) );
				int tmp10 = tmp9.length;
				global::lanvetor.evtedor.defData.CohortWinrateDef[] tmp11 = new global::lanvetor.evtedor.defData.CohortWinrateDef[tmp10];
				while (tmp10-- > 0) {
					tmp11[tmp10] = new global::lanvetor.evtedor.defData.CohortWinrateDef(tmp9.__get(tmp10));
				}
				
				tmp8 = ((global::lanvetor.evtedor.defData.CohortWinrateDef[]) (tmp11) );
				this._defenceCohorts = tmp8;
				this._defenceCounter = ((int) (global::haxe.lang.Runtime.getField_f(value, "defenceCounter", ((int) (1234767180)), true)) );
			}
		}
		
		/// <summary>
		/// Same element type as _defenceCohorts, but nothing in this class ties their lengths or
		/// contents together.
		/// </summary>
		protected global::lanvetor.evtedor.defData.CohortWinrateDef[] _attackCohorts;
		
		protected int _attackCounter;
		
		protected global::lanvetor.evtedor.defData.CohortSelectionSettingDef[] _cohortSelectionSettings;
		
		protected global::lanvetor.evtedor.defData.CohortWinrateDef[] _defenceCohorts;
		
		protected int _defenceCounter;
		
		public int defenceCounter {
			get {
				return this._get_defenceCounter();
			}
		}
		
		public global::lanvetor.evtedor.defData.CohortWinrateDef[] defenceCohorts {
			get {
				return this._get_defenceCohorts();
			}
		}
		
		public global::lanvetor.evtedor.defData.CohortSelectionSettingDef[] cohortSelectionSettings {
			get {
				return this._get_cohortSelectionSettings();
			}
		}
		
		public int attackCounter {
			get {
				return this._get_attackCounter();
			}
		}
		
		public global::lanvetor.evtedor.defData.CohortWinrateDef[] attackCohorts {
			get {
				return this._get_attackCohorts();
			}
		}
		
		protected global::lanvetor.evtedor.defData.CohortWinrateDef[] _get_attackCohorts() {
			unchecked {
				return ((global::lanvetor.evtedor.defData.CohortWinrateDef[]) (this._attackCohorts) );
			}
		}
		
		
		protected int _get_attackCounter() {
			unchecked {
				return this._attackCounter;
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.CohortSelectionSettingDef[] _get_cohortSelectionSettings() {
			unchecked {
				return ((global::lanvetor.evtedor.defData.CohortSelectionSettingDef[]) (this._cohortSelectionSettings) );
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.CohortWinrateDef[] _get_defenceCohorts() {
			unchecked {
				return ((global::lanvetor.evtedor.defData.CohortWinrateDef[]) (this._defenceCohorts) );
			}
		}
		
		
		protected int _get_defenceCounter() {
			unchecked {
				return this._defenceCounter;
			}
		}
		
	}
}
