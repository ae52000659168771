using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// The Chamfer interface defines interface functions of classes Beam, BentPlate, ContourPoint, EdgeChamfer
    /// implements the  IChamfer interface.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IChamfer : ITekla
    {
        /// <summary>
        /// DZ1 and DZ2 are chamfer offsets along Z.
        /// </summary>
        double DZ1 { get; set; }
        double DZ2 { get; set; }
        TChamfer.ChamferTypeEnum Type { get; set; }
        /// <summary>
        /// X and Y are the chamfer dimensions.
        /// </summary>
        double X { get; set; }
        double Y { get; set; }
    }
}
