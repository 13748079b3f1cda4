/*
 * Holds up to five optional reward variants: chest, heroBoostConsumable, heroParts,
 * heroPartsByRarity and resource. Each is built only when the source object carries that field, so
 * absent ones stay null. Dispatch routes change paths. When the popped segment is the last one, it
 * replaces the named variant (null clears it) and raises that variant's changed event. When more
 * segments follow, it passes the rest of the path to the existing variant object. Events are
 * raised after the field is set, so handlers see the new value through the getters.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class PrizeReward_PrizeReward_choice : elravan.clientapi.IDispatcher
	{
		protected PrizeReward_PrizeReward_choice_chest _chest;
		protected PrizeReward_PrizeReward_choice_heroBoostConsumable _heroBoostConsumable;
		protected PrizeReward_PrizeReward_choice_heroParts _heroParts;
		protected PrizeReward_PrizeReward_choice_heroPartsByRarity _heroPartsByRarity;
		protected PrizeReward_PrizeReward_choice_resource _resource;
		/// <summary>
		/// Each branch checks presence with Reflect.hasField before reading, so with no field
		/// present all five stay null. Several can be set at once, since the checks are independent
		/// of each other.
		/// </summary>
		public PrizeReward_PrizeReward_choice(object value)
		{
			if (haxe.root.Reflect.hasField(value, "chest"))
			{
				this._chest = new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_chest(haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroBoostConsumable"))
			{
				this._heroBoostConsumable = new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_heroBoostConsumable(haxe.lang.Runtime.getField(value, "heroBoostConsumable", 1380487884, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroParts"))
			{
				this._heroParts = new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_heroParts(haxe.lang.Runtime.getField(value, "heroParts", 2041093830, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroPartsByRarity"))
			{
				this._heroPartsByRarity = new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_heroPartsByRarity(haxe.lang.Runtime.getField(value, "heroPartsByRarity", 1554031176, true));
			}
			if (haxe.root.Reflect.hasField(value, "resource"))
			{
				this._resource = new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_resource(haxe.lang.Runtime.getField(value, "resource", 312499406, true));
			}
		}
		public event global::System.Action<PrizeReward_PrizeReward_choice_resource> resourceChanged;
		public event global::System.Action<PrizeReward_PrizeReward_choice_heroPartsByRarity> heroPartsByRarityChanged;
		public event global::System.Action<PrizeReward_PrizeReward_choice_heroParts> heroPartsChanged;
		public event global::System.Action<PrizeReward_PrizeReward_choice_heroBoostConsumable> heroBoostConsumableChanged;
		public event global::System.Action<PrizeReward_PrizeReward_choice_chest> chestChanged;
		public PrizeReward_PrizeReward_choice_resource resource
		{
			get
			{
				return this._get_resource();
			}
		}
		public PrizeReward_PrizeReward_choice_heroPartsByRarity heroPartsByRarity
		{
			get
			{
				return this._get_heroPartsByRarity();
			}
		}
		public PrizeReward_PrizeReward_choice_heroParts heroParts
		{
			get
			{
				return this._get_heroParts();
			}
		}
		public PrizeReward_PrizeReward_choice_heroBoostConsumable heroBoostConsumable
		{
			get
			{
				return this._get_heroBoostConsumable();
			}
		}
		public PrizeReward_PrizeReward_choice_chest chest
		{
			get
			{
				return this._get_chest();
			}
		}
		protected PrizeReward_PrizeReward_choice_chest _get_chest()
		{
			return this._chest;
		}
		protected PrizeReward_PrizeReward_choice_heroBoostConsumable _get_heroBoostConsumable()
		{
			return this._heroBoostConsumable;
		}
		protected PrizeReward_PrizeReward_choice_heroParts _get_heroParts()
		{
			return this._heroParts;
		}
		protected PrizeReward_PrizeReward_choice_heroPartsByRarity _get_heroPartsByRarity()
		{
			return this._heroPartsByRarity;
		}
		protected PrizeReward_PrizeReward_choice_resource _get_resource()
		{
			return this._resource;
		}
		/// <summary>
		/// Returns true when the first segment names one of the five variants, whether that variant
		/// was replaced here or the path was forwarded to it; the forwarded call's own result is
		/// not consulted.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, global::System.Object value)
		{
			string part = path.Pop();
			// Example: a path holding only "chest" leaves Count 0, so chest is replaced. A path
			// with "chest" on top and "count" beneath leaves Count 1, so the rest goes to the
			// chest object.
			bool isFinal = path.Count > 0;
			switch (part)
			{
				case "chest":
				{
					if (!isFinal)
					{
						// A null value clears the variant instead of constructing one from it, and
						// chestChanged then receives null.
						this._chest = (value == null ? null : new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_chest(value));
						if (chestChanged != null)
						    chestChanged(this._chest);
					}
					else
					{
						// Goes through the chest property, which returns the current field, so the
						// nested object is updated in place and chestChanged is not raised here.
						this.chest.Dispatch(path, value);
					}
					break;
				}
				case "heroBoostConsumable":
				{
					if (!isFinal)
					{
						this._heroBoostConsumable = (value == null ? null : new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_heroBoostConsumable(value));
						if (heroBoostConsumableChanged != null)
						    heroBoostConsumableChanged(this._heroBoostConsumable);
					}
					else
					{
						this.heroBoostConsumable.Dispatch(path, value);
					}
					break;
				}
				case "heroParts":
				{
					if (!isFinal)
					{
						this._heroParts = (value == null ? null : new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_heroParts(value));
						if (heroPartsChanged != null)
						    heroPartsChanged(this._heroParts);
					}
					else
					{
						this.heroParts.Dispatch(path, value);
					}
					break;
				}
				case "heroPartsByRarity":
				{
					if (!isFinal)
					{
						this._heroPartsByRarity = (value == null ? null : new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_heroPartsByRarity(value));
						if (heroPartsByRarityChanged != null)
						    heroPartsByRarityChanged(this._heroPartsByRarity);
					}
					else
					{
						this.heroPartsByRarity.Dispatch(path, value);
					}
					break;
				}
				case "resource":
				{
					if (!isFinal)
					{
						this._resource = (value == null ? null : new evtedor.lanvetor.commonTypes.PrizeReward_PrizeReward_choice_resource(value));
						if (resourceChanged != null)
						    resourceChanged(this._resource);
					}
					else
					{
						this.resource.Dispatch(path, value);
					}
					break;
				}
				default:
				{
					// Restoring the segment leaves the stack exactly as the caller passed it, so
					// after a false result the same path can be offered to another dispatcher.
					path.Push(part);
					return false;
				}
			}
			return true;
		}
	}
}
