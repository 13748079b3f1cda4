/*
 * Reads one ad content option from a loosely typed object: provider and placement strings,
 * eligibility thresholds, a paying-user switch, a priority and a revenue figure. It also reads
 * reward details and a free-form string parameter map. The constructor reads every field without
 * presence checks. It copies the parameters object field by field into a Dictionary, converting
 * each value to a string. Nothing in the class changes the stored values afterwards; the
 * properties only return them.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class AdContentOptionDef
	{
		public AdContentOptionDef(object value)
		{
			unchecked
			{
				// adProvider and id are required strings with no presence check.
				this._adProvider = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "adProvider", 1064312116, true));
				// The flag goes through the runtime's bool conversion rather than a cast.
				this._enableForPayingUsers = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "enableForPayingUsers", 1360553544, true));
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
				// The three minimum thresholds are cast to int, dropping any fraction, so 2.5 is
				// stored as 2.
				this._minHeadquartersLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "minHeadquartersLevel", 1931506219, true)) );
				this._minSessionNumber = ((int) (global::haxe.lang.Runtime.getField_f(value, "minSessionNumber", 1789419981, true)) );
				this._minUserLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "minUserLevel", 935579463, true)) );
				global::System.Collections.Generic.Dictionary<string, string> __temp_NR2635 = default(global::System.Collections.Generic.Dictionary<string, string>);
				// A fresh Dictionary is filled here. If the parameters object has no fields, the
				// map ends up empty rather than null.
				global::System.Collections.Generic.Dictionary<string, string> __temp_map452 = new global::System.Collections.Generic.Dictionary<string, string>();
				{
					// The parameters field is read once and reused both for the name list and for
					// every value lookup.
					object __temp_mfield453 = global::haxe.lang.Runtime.getField(value, "parameters", 1367260842, true);
					{
						int __temp_i456 = 0;
						// Reflect.fields lists the field names of the parameters object, and the
						// loop visits them in the order returned.
						global::haxe.root.Array __temp_keys457 = global::haxe.root.Reflect.fields(__temp_mfield453);
						{
							while (( ( __temp_i456 < __temp_keys457.length ) ))
							{
								string __temp_k458 = global::haxe.lang.Runtime.toString(__temp_keys457.__get(__temp_i456));
									
								__temp_i456 = ( __temp_i456 + 1 );
								// Each value is looked up again by name and stored as the result
								// of the runtime's string conversion, whatever its type.
								// Dictionary.Add throws on a repeated key, so the listed names
								// must be distinct.
								__temp_map452.Add(__temp_k458, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.@field(__temp_mfield453, __temp_k458)));
							}
							
						}
						
					}
					
				}
				
				__temp_NR2635 = __temp_map452;
				this._parameters = __temp_NR2635;
				// placementType, rewardResource and rewardType are plain strings read without any
				// presence check.
				this._placementType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "placementType", 1801199423, true));
				this._priority = ((int) (global::haxe.lang.Runtime.getField_f(value, "priority", 993950564, true)) );
				// revenue is the only number kept as a double, so fractions such as 0.75 survive,
				// unlike the int fields around it.
				this._revenue = global::haxe.lang.Runtime.getField_f(value, "revenue", 452538844, true);
				// rewardCount is truncated to int, so 1.9 becomes 1.
				this._rewardCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "rewardCount", 1485948640, true)) );
				this._rewardResource = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rewardResource", 237747037, true));
				this._rewardType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rewardType", 320871881, true));
			}
		}
		
		
		protected  string _get_adProvider()
		{
			unchecked
			{
				return this._adProvider;
			}
		}
		
		
		public  string adProvider
		{
			get
			{
				return this._get_adProvider();
			}
		}
		
		
		protected  bool _get_enableForPayingUsers()
		{
			unchecked
			{
				return this._enableForPayingUsers;
			}
		}
		
		
		public  bool enableForPayingUsers
		{
			get
			{
				return this._get_enableForPayingUsers();
			}
		}
		
		
		protected  string _get_id()
		{
			unchecked
			{
				return this._id;
			}
		}
		
		
		public  string id
		{
			get
			{
				return this._get_id();
			}
		}
		
		
		protected  int _get_minHeadquartersLevel()
		{
			unchecked
			{
				return this._minHeadquartersLevel;
			}
		}
		
		
		public  int minHeadquartersLevel
		{
			get
			{
				return this._get_minHeadquartersLevel();
			}
		}
		
		
		protected  int _get_minSessionNumber()
		{
			unchecked
			{
				return this._minSessionNumber;
			}
		}
		
		
		public  int minSessionNumber
		{
			get
			{
				return this._get_minSessionNumber();
			}
		}
		
		
		protected  int _get_minUserLevel()
		{
			unchecked
			{
				return this._minUserLevel;
			}
		}
		
		
		public  int minUserLevel
		{
			get
			{
				return this._get_minUserLevel();
			}
		}
		
		
		protected  global::System.Collections.Generic.Dictionary<string, string> _get_parameters()
		{
			unchecked
			{
				return this._parameters;
			}
		}
		
		
		/// <summary>
		/// Returns the Dictionary itself, so a caller that adds or removes entries changes this
		/// option's parameters for every other reader.
		/// </summary>
		public  global::System.Collections.Generic.Dictionary<string, string> parameters
		{
			get
			{
				return this._get_parameters();
			}
		}
		
		
		protected  string _get_placementType()
		{
			unchecked
			{
				return this._placementType;
			}
		}
		
		
		public  string placementType
		{
			get
			{
				return this._get_placementType();
			}
		}
		
		
		protected  int _get_priority()
		{
			unchecked
			{
				return this._priority;
			}
		}
		
		
		public  int priority
		{
			get
			{
				return this._get_priority();
			}
		}
		
		
		protected  double _get_revenue()
		{
			unchecked
			{
				return this._revenue;
			}
		}
		
		
		public  double revenue
		{
			get
			{
				return this._get_revenue();
			}
		}
		
		
		protected  int _get_rewardCount()
		{
			unchecked
			{
				return this._rewardCount;
			}
		}
		
		
		public  int rewardCount
		{
			get
			{
				return this._get_rewardCount();
			}
		}
		
		
		protected  string _get_rewardResource()
		{
			unchecked
			{
				return this._rewardResource;
			}
		}
		
		
		public  string rewardResource
		{
			get
			{
				return this._get_rewardResource();
			}
		}
		
		
		protected  string _get_rewardType()
		{
			unchecked
			{
				return this._rewardType;
			}
		}
		
		
		public  string rewardType
		{
			get
			{
				return this._get_rewardType();
			}
		}
		
		
		
		//end of AdContentOptionDef
		protected  string _adProvider;
		
		protected  bool _enableForPayingUsers;
		
		protected  string _id;
		
		protected  int _minHeadquartersLevel;
		
		protected  int _minSessionNumber;
		
		protected  int _minUserLevel;
		
		protected  global::System.Collections.Generic.Dictionary<string, string> _parameters;
		
		protected  string _placementType;
		
		protected  int _priority;
		
		/// <summary>
		/// Kept as double to match the read in the constructor, which is not cast.
		/// </summary>
		protected  double _revenue;
		
		protected  int _rewardCount;
		
		protected  string _rewardResource;
		
		protected  string _rewardType;
	}
}
