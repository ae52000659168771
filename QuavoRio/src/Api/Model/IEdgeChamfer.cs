using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// EdgeChamfer object defines the chamfer to any edge of Part extending Boolean and implementing IEdgeChamfer interface class function.
    /// This interface is implemented in TeklaStructuresModel.
    /// </summary>
    public interface IEdgeChamfer : IBoolean, ITekla
    {
        /// <summary>
        /// FirstEnd and SecondEnd are the two ends of the chamfered edge.
        /// </summary>
        IChamfer Chamfer { get; set; }
        double FirstBevelDimension { get; set; }
        /// <summary>
        /// Each end has its own end type and bevel dimension.
        /// </summary>
        TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType { get; set; }
        Geometry3d.IPoint FirstEnd { get; set; }
        string Name { get; set; }
        double SecondBevelDimension { get; set; }
        TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType { get; set; }
        Geometry3d.IPoint SecondEnd { get; set; }
    }
}
