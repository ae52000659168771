namespace NormeLin.Base.Nesting
{
    /// <summary>
    /// A contour of a plate in stock (NormeLin.Plm.PlateNesting.PlateContour is one); callers read it
    /// through that class.
    /// </summary>
    public interface IPlateContour
    {
    }
}
