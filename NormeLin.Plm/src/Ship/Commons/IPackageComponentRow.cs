/*
 * Capability contracts for shipment components: weight and AssPri checks, a kind test (assembly,
 * part, package, product, free product), and a detail row exposing untyped ids, names and quantity
 * plus availability and a display name; IPackage_Table gives a Ws_Table.
 */
using NormeLin.Plm.Ws;

namespace NormeLin.Plm.Ship.Commons
{
    public interface IWeightCheckable
    {
        bool IsWeightNull();
    }

    public interface IAssPriCheckable : IComponentKind
    {
        bool HasAssPri();
    }

    public interface IComponentKind
    {
        bool IsAssembly();
        bool IsPart();
        bool IsPackage();
        bool IsProduct();
        bool IsFreeProduct();
    }

    public interface IDetRow : IComponentKind
    {
        object COM_ID { get; }
        object COM_NAM { get; }
        object DWG_ID { get; }
        object DWG_NAM { get; }
        object ASS_ID { get; }
        object DET_ID { get; }
        object DET_NAM { get; }
        object QTY { get; }
        object REAL_PCE_NAM { get; }

        bool IsAvailable();
        string GetDisplayedName();
    }

    internal interface IPackage_Table
    {
        Ws_Table WsTable { get; }
    }
}
