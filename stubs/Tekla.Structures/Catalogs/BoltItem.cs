// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    public class BoltItem
    {
        public enum BoltItemTypeEnum { BOLT_UNKNOWN, BOLT, STUD }

        public string Standard { get; set; } = string.Empty;
        public double Size { get; set; }
        public BoltItemTypeEnum Type { get; set; } = BoltItemTypeEnum.BOLT;
        public List<double> Lengths { get; set; } = new List<double>();

        /// <summary>Adds the bolt to the catalog.</summary>
        public bool Insert()
        {
            if (CatalogStore.Bolts.Exists(b => b.Standard == Standard && b.Size == Size))
                return false;
            CatalogStore.Bolts.Add(this);
            return true;
        }

        /// <summary>Writes the catalog's bolts of this standard, one "standard size length..." line each, to the file.</summary>
        public bool ExportBoltStandard(ref string filename)
        {
            List<string> lines = new List<string>();
            foreach (BoltItem bolt in CatalogStore.Bolts)
                if (bolt.Standard == Standard)
                {
                    List<string> fields = new List<string> { bolt.Standard, bolt.Size.ToString(System.Globalization.CultureInfo.InvariantCulture) };
                    foreach (double length in bolt.Lengths)
                        fields.Add(Convert.ToString(length, System.Globalization.CultureInfo.InvariantCulture));
                    lines.Add(string.Join(" ", fields.ToArray()));
                }
            if (lines.Count == 0)
                return false;
            System.IO.File.WriteAllLines(filename, lines.ToArray());
            return true;
        }
    }
}
