namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    // Members of BentZ's other piece, which did not come with the commit: its name constructor (the parameterless one
    // and BentZz's chain to it) and the top flange thickness that GetTopFlangeThickness reads, in the style of its
    // other dimensions.
    public partial class BentZ
    {
        public BentZ(string name) : base(name)
        {
        }

        public double TopFlangeThickness { get { return TryGetDim(nameof(TopFlangeThickness)) ?? 0.0; } set { if (TopFlangeThickness != value) { if (!dimensions.ContainsKey(nameof(TopFlangeThickness))) dimensions.Add(nameof(TopFlangeThickness), value); else dimensions[nameof(TopFlangeThickness)] = value; } } }
    }
}
