namespace Jalvavel.Interfaces.Plm.Autocad2D.Import
{
    using ValvoNia.Cad.Cam3D;

    /// <summary>
    /// Another version's ICam3DItem.GetView, which the DXF import's ImportHelper calls on a base-data row's ToCam3D (a
    /// Profile, Material, Treatment or Painting): this version's ICam3DItem holds none, each of those items holds its own
    /// GetView; this hands the call on to the item's own.
    /// </summary>
    internal static class Cam3DItemExtensions
    {
        internal static dynamic GetView(this ICam3DItem item)
        {
            return ((dynamic)item).GetView();
        }
    }
}
