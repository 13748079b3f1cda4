/*
 * Holds a clan's resource amounts, adding isotope and chip types to the player resource set, with
 * a fixed display order covering both. Instances come only from the static factory.
 */
using System.Collections.Generic;

namespace Evtedor.Models
{
    public class ClanResources : PlayerResources
    {
        public const string Isotope = "iso";
        public const string Chip = "chip";

        /// <summary>
        /// Only these four basic types are listed as donatable. The clan-only isotope and chip are
        /// left out.
        /// </summary>
        public List<string> DonateableResources = new List<string> { "gold", "wood", "iron", "oil" };

        private List<string> _resourceOrder;

        private ClanResources(Dictionary<string, int> resources) : base(resources)
        {
        }

        public static ClanResources Create(Dictionary<string, int> resources)
        {
            return new ClanResources(resources);
        }

        public override List<string> ResourceOrder
        {
            get
            {
                // The order list is built on the first read and cached, so later reads return the
                // same list instance.
                return _resourceOrder ?? (_resourceOrder = new List<string>
                {
                    Gold,
                    Wood,
                    Iron,
                    Oil,
                    Isotope,
                    Chip,
                    Real,
                    Time,
                });
            }
        }
    }
}
