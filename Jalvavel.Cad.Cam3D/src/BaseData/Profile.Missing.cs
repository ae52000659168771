namespace Jalvavel.Cad.Cam3D.BaseData
{
    // A routine of Profile's other piece, which did not come with the commit: written from its callers (BaseC's setters)
    // and the setters of the sibling sections.
    public abstract partial class Profile
    {
        /// <summary>
        /// Stores a dimension: an equal value is not written; the key is added on first set and overwritten after that.
        /// </summary>
        protected void DimensionsSetter(string dimensionKey, double value)
        {
            if (value == TryGetDim(dimensionKey, 0))
                return;

            if (dimensions.ContainsKey(dimensionKey))
                dimensions[dimensionKey] = value;
            else
                dimensions.Add(dimensionKey, value);
        }
    }
}
