// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Linq;
using Actcut.ResourceModel;

namespace Actcut.ResourceManager
{
    /// <summary>The simple parameters declared in a resource model (the user's customised ones): added and removed by key.</summary>
    public class SimpleParameterList
    {
        private readonly List<KeyValuePair<Functionnality, ResourceSimpleParameter>> items = new List<KeyValuePair<Functionnality, ResourceSimpleParameter>>();

        internal ResourceSimpleParameter Find(string key) => items.Select(i => i.Value).FirstOrDefault(p => p.Key == key);

        public bool AddStringCustomizeSimpleParameter(string key, object value, IFunctionnality functionnality, ref string errorMessage) => Add(key, value, functionnality, ref errorMessage);
        public bool AddDoubleCustomizeSimpleParameter(string key, object value, IFunctionnality functionnality, string unit, string format, ref string errorMessage) => Add(key, value, functionnality, ref errorMessage);
        public bool AddLongCustomizeSimpleParameter(string key, object value, IFunctionnality functionnality, ref string errorMessage) => Add(key, value, functionnality, ref errorMessage);
        public bool AddBoolCustomizeSimpleParameter(string key, object value, IFunctionnality functionnality, ref string errorMessage) => Add(key, value, functionnality, ref errorMessage);

        public void RemoveCustomizeSimpleParameter(string key)
        {
            foreach (var item in items.Where(i => i.Value.Key == key).ToList())
            {
                items.Remove(item);
                item.Key?.Parameters.Remove(item.Value);
            }
        }

        private bool Add(string key, object value, IFunctionnality functionnality, ref string errorMessage)
        {
            if (Find(key) != null) { errorMessage = key + " already exists"; return false; }
            var parameter = new ResourceSimpleParameter(key, value);
            var f = functionnality as Functionnality;
            f?.Parameters.Add(parameter);
            items.Add(new KeyValuePair<Functionnality, ResourceSimpleParameter>(f, parameter));
            return true;
        }
    }
}
