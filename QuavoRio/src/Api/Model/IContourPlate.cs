using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// ContourPlate extends the Part and implements IContourPlate interface function.
    /// ContourPlate defines its boundary using IContour object with IcontourPoints.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IContourPlate : IPart, ITekla
    {
        /// <summary>
        /// The plate boundary is given by Contour.
        /// </summary>
        IContour Contour { get; set; }
        TContourPlate.ContourPlateTypeEnum Type { get; }
        /// <summary>
        /// AddContourPoint appends a point to the boundary.
        /// </summary>
        bool AddContourPoint(IContourPoint ContourPoint);
    }
}
