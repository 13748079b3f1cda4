/*
 * Holds a player's resource amounts keyed by resource name and does the arithmetic and
 * affordability checks on them. Amounts live in one private dictionary, and a missing key reads as
 * 0, so absent and zero look the same to callers. Writes go through SetResource, where a null
 * value removes the key. The + and - operators build new instances from copies, so their operands
 * stay unchanged. The IsEnough overloads compare this instance against costs and report any
 * shortfall as a new instance holding only the missing amounts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evtedor.Models
{
    public class PlayerResources : IEnumerable<KeyValuePair<string, int>>
    {
        public const string Time = "time";
        public const string Real = "real";
        public const string Gold = "gold";
        public const string Wood = "wood";
        public const string Iron = "iron";
        public const string Oil = "oil";

        /// <summary>
        /// Backing store for every amount. GetData hands out this same dictionary, so changes made
        /// through it change this instance.
        /// </summary>
        private readonly Dictionary<string, int> _resources = new Dictionary<string, int>();
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

 
        private List<string> _resourceOrder;
        /// <summary>
        /// Created on first read and cached. GetDataSorted lists only names in this order, so a
        /// stored resource missing from the list is left out of the sorted view. Derived types can
        /// override it to supply their own order.
        /// </summary>
        public virtual List<string> ResourceOrder
        {
            get { return _resourceOrder ?? (_resourceOrder = new List<string> { Gold, Wood, Iron, Oil, Real, Time }); }
        }

        /// <summary>
        /// Each pair is copied into this instance's own dictionary through SetResource, so later
        /// changes to the passed dictionary do not reach the new object. A null dictionary gives an
        /// empty instance.
        /// </summary>
        protected PlayerResources(Dictionary<string, int> resources) : this()
        {
            if (resources != null)
            {
                foreach (KeyValuePair<string, int> pair in resources)
                {
                    SetResource(pair.Key, pair.Value);
                }
            }

        }
        public PlayerResources()
        {
        }

        public static PlayerResources Create(Dictionary<string, int> resources)
        {
            return new PlayerResources(resources);
        }

        public int GetResource(string resourceName)
        {
            if (!_resources.ContainsKey(resourceName)) return 0;
            return _resources[resourceName];
        }

        /// <summary>
        /// A value overwrites any existing amount, and null deletes the entry, after which
        /// GetResource returns 0 for that name.
        /// </summary>
        public void SetResource(string resourceName, int? value)
        {
            if (value.HasValue)
            {
                _resources[resourceName] = value.Value;
            }
            else
            {
                _resources.Remove(resourceName);
            }
        }

        public int this[string resourceName]
        {
            get
            {
                return GetResource(resourceName);
            }
        }

        /// <summary>
        /// Returns the entry at position i in the dictionary's own enumeration order, not in
        /// ResourceOrder. An i at or past Count throws IndexOutOfRangeException, and a negative i
        /// throws ArgumentException. The walk is linear, so reading every index costs quadratic
        /// time.
        /// </summary>
        public KeyValuePair<string, int> this[int i]
        {
            get
            {
                if (i >= _resources.Count) throw new IndexOutOfRangeException();

                if (i < 0) throw new ArgumentException("i < 0");

                int j = 0;
                foreach (KeyValuePair<string, int> kvp in _resources)
                {
                    if (j == i)
                    {
                        return kvp;
                    }

                    ++j;
                }
                return new KeyValuePair<string, int>();
            }
        }

        public List<KeyValuePair<string, int>> GetDataSorted()
        {
            List<KeyValuePair<string, int>> result = new List<KeyValuePair<string, int>>();
            foreach (string res in ResourceOrder)
            {
                if (_resources.ContainsKey(res))
                {
                    result.Add(new KeyValuePair<string, int>(res, _resources[res]));
                }
            }
            return result;
        }

        /// <summary>
        /// Checks each required amount on its own against the current amounts. The deficit object
        /// is created only on the first shortfall, so a true result always comes with a null
        /// deficit. Example: holding gold 50 and requiring gold 80 and wood 0 gives false and a
        /// deficit of gold 30.
        /// </summary>
        public bool IsEnough(PlayerResources requireResources, out PlayerResources deficitResources)
        {
            deficitResources = null;
            foreach (var requireResPair in requireResources)
            {
                int curValue = GetResource(requireResPair.Key);
                if (curValue < requireResPair.Value)
                {
                    deficitResources = deficitResources ?? new PlayerResources();
                    deficitResources.SetResource(requireResPair.Key, requireResPair.Value - curValue);
                }
            }
            return deficitResources == null;
        }

        /// <summary>
        /// Pays the costs one after another from a working copy of the current amounts, so each
        /// cost sees only what the earlier ones left. Example: gold 100 with costs [gold 70, gold
        /// 50] leaves 30 after the first; the second is short by 20, the copy drops to 0, and the
        /// result is false with deficit gold 20. Deficits from several costs are summed with +.
        /// </summary>
        public bool IsEnough(PlayerResources[] costs, out PlayerResources deficitResources)
        {
            PlayerResources playerResources = Create(_resources);
            deficitResources = null;
            foreach (PlayerResources costRes in costs)
            {
                PlayerResources deficit = null;
                foreach (var costResPair in costRes)
                {
                    int cur = playerResources.GetResource(costResPair.Key);
                    if (cur < costResPair.Value)
                    {
                        deficit = deficit ?? new PlayerResources();
                        deficit.SetResource(costResPair.Key, costResPair.Value - cur);
                    }
                    // Clamps at zero so a shortfall in one cost is not counted again against later
                    // costs.
                    playerResources.SetResource(costResPair.Key, Math.Max(cur - costResPair.Value, 0));
                }
                if (deficit != null)
                {
                    if (deficitResources == null)
                    {
                        deficitResources = deficit;
                    }
                    else
                    {
                        deficitResources = deficitResources + deficit;
                    }
                }
            }
            return deficitResources == null;
        }

        /// <summary>
        /// Same test as the first overload but gives no deficit and stops at the first shortfall.
        /// </summary>
        public bool IsEnough(PlayerResources resources)
        {
            return resources.All(resPair => GetResource(resPair.Key) >= resPair.Value);
        }

        public bool IsEnough(string resource, int value)
        {
            return GetResource(resource) >= value;
        }

        /// <summary>
        /// Returns a new instance, leaving this one unchanged.
        /// </summary>
        public PlayerResources AddResources(PlayerResources resToAdd)
        {
            return this + resToAdd;
        }

        public int Count()
        {
            return _resources.Count;
        }

        public Dictionary<string, int> GetData()
        {
            return _resources;
        }

        public IEnumerator<KeyValuePair<string, int>> GetEnumerator()
        {
            return _resources.GetEnumerator();
        }

        /// <summary>
        /// Produces text such as {gold: 5, wood: 3}, in dictionary enumeration order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            bool isFirst = true;
            foreach (KeyValuePair<string, int> res in _resources)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    sb.Append(", ");
                }
                sb.Append(res.Key);
                sb.Append(": ");
                sb.Append(res.Value);
            }
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Copies the first operand's amounts and adds each amount of the second, so names found in
        /// only one operand pass through as they are. Example: {gold: 10} + {gold: 5, wood: 2}
        /// gives {gold: 15, wood: 2}.
        /// </summary>
        public static PlayerResources operator +(PlayerResources res1, PlayerResources res2)
        {
            Dictionary<string, int> result = new Dictionary<string, int>(res1._resources);
            foreach (KeyValuePair<string, int> res in res2)
            {
                if (result.ContainsKey(res.Key))
                {
                    result[res.Key] += res.Value;
                }
                else
                {
                    result.Add(res.Key, res.Value);
                }
            }

            return Create(result);
        }

        /// <summary>
        /// There is no clamping, so results can go negative, and a name found only in the second
        /// operand is stored as its negation. Example: {gold: 10} - {gold: 15, wood: 3} gives
        /// {gold: -5, wood: -3}.
        /// </summary>
        public static PlayerResources operator -(PlayerResources res1, PlayerResources res2)
        {
            Dictionary<string, int> result = new Dictionary<string, int>(res1._resources);
            foreach (KeyValuePair<string, int> res in res2)
            {
                if (result.ContainsKey(res.Key))
                {
                    result[res.Key] -= res.Value;
                }
                else
                {
                    result.Add(res.Key, -res.Value);
                }
            }
            return Create(result);
          
        }
    }
}
