using System.Collections.Generic;

namespace Elravan.Resources
{
    /// <summary>
    /// The bundles a provider made, found by their name or by the name of a resource in them
    /// (a resource in two bundles belongs to the first added).
    /// </summary>
    public class BundleCollection
    {
        private readonly Dictionary<string, Bundle> _byName = new Dictionary<string, Bundle>();
        private readonly Dictionary<string, Bundle> _byResource = new Dictionary<string, Bundle>();

        public void Add(Bundle bundle)
        {
            _byName[bundle.Name] = bundle;
            foreach (string resource in bundle.Resources)
            {
                if (!_byResource.ContainsKey(resource))
                {
                    _byResource.Add(resource, bundle);
                }
            }
        }

        public Bundle GetByName(string name)
        {
            Bundle bundle;
            _byName.TryGetValue(name, out bundle);
            return bundle;
        }

        public Bundle GetByResource(string resourceName)
        {
            Bundle bundle;
            _byResource.TryGetValue(resourceName, out bundle);
            return bundle;
        }

        public IEnumerable<Bundle> All
        {
            get { return _byName.Values; }
        }
    }
}
