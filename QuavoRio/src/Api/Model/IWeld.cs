/*
 * Adds a weld position and a call that fills a ref logical weld, returning bool.
 */
namespace QuavoRio.Api.Model;

public interface IWeld : IBaseWeld
{
    TWeld.WeldPositionEnum Position { get; set; }

    bool GetLogicalWeld(ref ILogicalWeld LogicalWeld);
}
