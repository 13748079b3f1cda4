/*
 * Builds a perk from a dynamic object. type is required. value and the three target fields are set
 * only when the source has them, and the rest stay null; nothing here checks how many targets are
 * set.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// A perk: what it changes (type), by how much, and on which unit, map item or resource.
	/// </summary>
	public class PerkDef
	{
		public PerkDef(object value) {
			this._type = Runtime.toString(Runtime.getField(value, "type", 1292432058, true));
			if (haxe.root.Reflect.hasField(value, "value")) {
				// Nullable, so a missing value reads as null and stays distinct from an explicit
				// 0.
				this._value = (double?) Runtime.toDouble(Runtime.getField(value, "value", 834174833, true));
			}

			if (haxe.root.Reflect.hasField(value, "targetUnit")) {
				// Each target is null unless the source has that field.
				this._targetUnit = Runtime.toString(Runtime.getField(value, "targetUnit", 668624501, true));
			}

			if (haxe.root.Reflect.hasField(value, "targetMapItem")) {
				this._targetMapItem = Runtime.toString(Runtime.getField(value, "targetMapItem", 1642736254, true));
			}

			if (haxe.root.Reflect.hasField(value, "targetResource")) {
				this._targetResource = Runtime.toString(Runtime.getField(value, "targetResource", 608978239, true));
			}
		}

		public string type
		{
			get { return this._get_type(); }
		}

		public double? value
		{
			get { return this._get_value(); }
		}

		public string targetUnit
		{
			get { return this._get_targetUnit(); }
		}

		public string targetMapItem
		{
			get { return this._get_targetMapItem(); }
		}

		public string targetResource
		{
			get { return this._get_targetResource(); }
		}

		protected string _get_type() {
			return this._type;
		}

		protected double? _get_value() {
			return this._value;
		}

		protected string _get_targetUnit() {
			return this._targetUnit;
		}

		protected string _get_targetMapItem() {
			return this._targetMapItem;
		}

		protected string _get_targetResource() {
			return this._targetResource;
		}

		/// <summary>
		/// Set only by the constructor and returned as stored.
		/// </summary>
		protected string _type;
		protected double? _value;
		protected string _targetUnit;
		protected string _targetMapItem;
		protected string _targetResource;
	}
}
