namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    // Members of BaseAngle's other piece, which did not come with the commit: written from its callers and its
    // sibling sections (BaseBar, BaseChannel).
    public partial class BaseAngle
    {
        public BaseAngle(string name) : base(name)
        {
        }

        /// <summary>
        /// Every dimension must be positive, and the thickness smaller than both legs.
        /// </summary>
        public override bool HasValidDimensions()
        {
            return Height > 0 && Width > 0 && Thickness > 0 && Thickness < Height && Thickness < Width;
        }
    }
}
