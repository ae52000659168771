namespace QuavoRio.Api.Model;

/// <summary>
/// Wrapper over Tekla.Structures.Model.PolygonWeld
/// </summary>
public interface IPolygonWeld : IBaseWeld
{
    IPolygon Polygon { get; set; }

    /// <summary>
    /// LogicalWeld is filled in through the ref argument; check the return value first.
    /// </summary>
    bool GetLogicalWeld(ref ILogicalWeld LogicalWeld);
}
