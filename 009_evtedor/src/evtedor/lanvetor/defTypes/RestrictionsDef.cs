/*
 * Collects optional unlock conditions from a dynamic object. These are integer levels for academy,
 * clan, headquarters and player; two purchase-related strings; an open-cell condition; and a
 * tutorial stage. Every key is guarded by hasField, so an input with none of them produces an
 * object whose properties are all null. Integer conditions use Nullable<int>, so a missing
 * condition can be told apart from a requirement of zero.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class RestrictionsDef {
		public RestrictionsDef(object value) {
			if (( global::haxe.root.Reflect.hasField(value, "academyLevel") )) {
				// Runtime.toInt converts the value only when the key exists. For example,
				// {academyLevel: 3} sets academyLevel to 3 and leaves the other seven properties
				// null.
				this._academyLevel = (( (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(((object) (value) ), "academyLevel", 777664504, true))) ));
			}
			if (( global::haxe.root.Reflect.hasField(value, "clanLevel") )) {
				this._clanLevel = (( (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(((object) (value) ), "clanLevel", 1998058958, true))) ));
			}
			if (( global::haxe.root.Reflect.hasField(value, "headquarterLevel") )) {
				this._headquarterLevel = (( (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(((object) (value) ), "headquarterLevel", 1504061144, true))) ));
			}
			if (( global::haxe.root.Reflect.hasField(value, "moreExpensiveIapBought") )) {
				// The string is stored as given by Runtime.toString, without further checking.
				this._moreExpensiveIapBought = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "moreExpensiveIapBought", 1335162573, true));
			}
			if (( global::haxe.root.Reflect.hasField(value, "moreExpensiveIapNotBought") )) {
				this._moreExpensiveIapNotBought = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "moreExpensiveIapNotBought", 1043754044, true));
			}
			if (( global::haxe.root.Reflect.hasField(value, "openCell") )) {
				// The nested openCell object goes to CellRestriction's constructor, which does its
				// own parsing.
				this._openCell = new global::lanvetor.evtedor.defData.CellRestriction(( (global::haxe.lang.Runtime.getField(((object) (value) ), "openCell", 1660485260, true)) ));
			}
			if (( global::haxe.root.Reflect.hasField(value, "playerLevel") )) {
				// playerLevel follows the same pattern as the other integer conditions: null when
				// absent, converted when present.
				this._playerLevel = (( (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(((object) (value) ), "playerLevel", 2034350691, true))) ));
			}
			if (( global::haxe.root.Reflect.hasField(value, "tutorialStageDone") )) {
				// The stage is kept as a string and is not compared or validated here.
				this._tutorialStageDone = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "tutorialStageDone", 1507535586, true));
			}
		}
		
		/// <summary>
		/// A null value means no academy level condition was given.
		/// </summary>
		protected global::System.Nullable<int> _academyLevel;
		
		protected global::System.Nullable<int> _clanLevel;
		
		protected global::System.Nullable<int> _headquarterLevel;
		
		protected string _moreExpensiveIapBought;
		
		protected string _moreExpensiveIapNotBought;
		
		protected global::lanvetor.evtedor.defData.CellRestriction _openCell;
		
		protected global::System.Nullable<int> _playerLevel;
		
		protected string _tutorialStageDone;
		
		/// <summary>
		/// The properties only return what the constructor stored; this class evaluates none of the
		/// conditions.
		/// </summary>
		public string tutorialStageDone {
			get {
				return this._get_tutorialStageDone();
			}
		}
		
		public global::System.Nullable<int> playerLevel {
			get {
				return this._get_playerLevel();
			}
		}
		
		public global::lanvetor.evtedor.defData.CellRestriction openCell {
			get {
				return this._get_openCell();
			}
		}
		
		public string moreExpensiveIapNotBought {
			get {
				return this._get_moreExpensiveIapNotBought();
			}
		}
		
		public string moreExpensiveIapBought {
			get {
				return this._get_moreExpensiveIapBought();
			}
		}
		
		public global::System.Nullable<int> clanLevel {
			get {
				return this._get_clanLevel();
			}
		}
		
		public global::System.Nullable<int> headquarterLevel {
			get {
				return this._get_headquarterLevel();
			}
		}
		
		public global::System.Nullable<int> academyLevel {
			get {
				return this._get_academyLevel();
			}
		}
		
		protected string _get_tutorialStageDone() {
			return this._tutorialStageDone;
		}
		
		
		protected global::System.Nullable<int> _get_playerLevel() {
			return this._playerLevel;
		}
		
		
		protected global::lanvetor.evtedor.defData.CellRestriction _get_openCell() {
			return this._openCell;
		}
		
		
		protected string _get_moreExpensiveIapNotBought() {
			return this._moreExpensiveIapNotBought;
		}
		
		
		protected string _get_moreExpensiveIapBought() {
			return this._moreExpensiveIapBought;
		}
		
		
		protected global::System.Nullable<int> _get_clanLevel() {
			return this._clanLevel;
		}
		
		
		protected global::System.Nullable<int> _get_headquarterLevel() {
			return this._headquarterLevel;
		}
		
		
		protected global::System.Nullable<int> _get_academyLevel() {
			return this._academyLevel;
		}
		
		
	}
}
