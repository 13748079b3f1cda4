/*
 * Reads one level of an action: an optional cooldown, cooldown increment and count, a required
 * damage and duration, and an optional upgrade. Optional numbers are stored as nullable ints and
 * the upgrade as a possibly null object, so each absence can be told apart from a zero.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class ActionLevelDef
	{
		public ActionLevelDef(object value)
		{
			unchecked
			{
				// Each optional number is fetched only after Reflect.hasField confirms it, then
				// converted with toInt and wrapped as a nullable int.
				if (global::haxe.root.Reflect.hasField(value, "cooldown"))
				{
					this._cooldown = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "cooldown", 2040679339, true))) );
				}
				
				if (global::haxe.root.Reflect.hasField(value, "cooldownInc"))
				{
					this._cooldownInc = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "cooldownInc", 1004393971, true))) );
				}
				
				if (global::haxe.root.Reflect.hasField(value, "count"))
				{
					// A null count means the level names no count, not a count of zero.
					this._count = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "count", 1248019663, true))) );
				}
				
				// damage and duration have no presence check and are cast to int, so 12.8 becomes
				// 12.
				this._damage = ((int) (global::haxe.lang.Runtime.getField_f(value, "damage", 501518447, true)) );
				this._duration = ((int) (global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true)) );
				if (global::haxe.root.Reflect.hasField(value, "upgrade"))
				{
					// The upgrade object is created only when present, so callers reading upgrade
					// must handle null.
					this._upgrade = new global::lanvetor.evtedor.defData.UpgradeDef(global::haxe.lang.Runtime.getField(value, "upgrade", 1664201884, true));
				}
				
			}
		}
		
		
		protected  global::System.Nullable<int> _get_cooldown()
		{
			unchecked
			{
				return this._cooldown;
			}
		}
		
		
		public  global::System.Nullable<int> cooldown
		{
			get
			{
				return this._get_cooldown();
			}
		}
		
		
		protected  global::System.Nullable<int> _get_cooldownInc()
		{
			unchecked
			{
				return this._cooldownInc;
			}
		}
		
		
		public  global::System.Nullable<int> cooldownInc
		{
			get
			{
				return this._get_cooldownInc();
			}
		}
		
		
		protected  global::System.Nullable<int> _get_count()
		{
			unchecked
			{
				return this._count;
			}
		}
		
		
		/// <summary>
		/// Returns the nullable value as stored; HasValue is false when the source omitted count.
		/// </summary>
		public  global::System.Nullable<int> count
		{
			get
			{
				return this._get_count();
			}
		}
		
		
		protected  int _get_damage()
		{
			unchecked
			{
				return this._damage;
			}
		}
		
		
		public  int damage
		{
			get
			{
				return this._get_damage();
			}
		}
		
		
		protected  int _get_duration()
		{
			unchecked
			{
				return this._duration;
			}
		}
		
		
		public  int duration
		{
			get
			{
				return this._get_duration();
			}
		}
		
		
		protected  global::lanvetor.evtedor.defData.UpgradeDef _get_upgrade()
		{
			unchecked
			{
				return this._upgrade;
			}
		}
		
		
		public  global::lanvetor.evtedor.defData.UpgradeDef upgrade
		{
			get
			{
				return this._get_upgrade();
			}
		}
		
		
		
		//end of ActionLevelDef
		protected  global::System.Nullable<int> _cooldown;
		
		/// <summary>
		/// cooldownInc is independent of cooldown: either can be present without the other.
		/// </summary>
		protected  global::System.Nullable<int> _cooldownInc;
		
		protected  global::System.Nullable<int> _count;
		
		protected  int _damage;
		
		protected  int _duration;
		
		protected  global::lanvetor.evtedor.defData.UpgradeDef _upgrade;
	}
}
