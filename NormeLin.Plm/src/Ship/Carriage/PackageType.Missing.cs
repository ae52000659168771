using System;

namespace NormeLin.Plm.Ship.Carriage
{
    /// <summary>
    /// The package type id of another version that Carriage_Factory filters client-material packages on (TPP_ID);
    /// nothing in the tree shows its value.
    /// </summary>
    internal static class PackageType
    {
        public static int ClientMaterial
        {
            get { throw new NotSupportedException("PackageType.ClientMaterial: its body did not come with the commit"); }
        }
    }
}
