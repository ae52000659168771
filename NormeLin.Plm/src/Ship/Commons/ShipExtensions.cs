/*
 * Extension helpers for ship components. It provides a lazily built set of drawing statuses
 * (Created and Updated) and a translated label for a component kind.
 */
using System.Data.SqlClient;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cn;
using System.Net.Sockets;
using ValvoNia.Services.Cad;

namespace NormeLin.Plm.Ship.Commons
{
    /// <summary>
    /// ShipExtensions
    /// </summary>
    public static class ShipExtensions
    {
        /// <summary>
        /// DrawingStatus
        /// </summary>
        private static ValvoNia.Base.Enums.DrawingStatus[] _drawingStatus;
        /// <summary>
        /// The array is built on first read and the same instance is returned afterwards. Writing
        /// into its elements changes it for every caller.
        /// </summary>
        public static ValvoNia.Base.Enums.DrawingStatus[] DrawingStatus { get { return _drawingStatus ?? (_drawingStatus = new ValvoNia.Base.Enums.DrawingStatus[] { ValvoNia.Base.Enums.DrawingStatus.Created, ValvoNia.Base.Enums.DrawingStatus.Updated }); } }
        /// <summary>
        /// Get the Label of the sub element
        /// </summary>
        /// <param name="componentKind"></param>
        /// <returns></returns>
        public static string GetKindLabel(this IComponentKind componentKind)
        {
            if (componentKind.IsAssembly()) { return Traduction.TradWord("Intermediare"); }
            if (componentKind.IsPart()) { return Traduction.TradWord("Element fini"); }
            if (componentKind.IsPackage()) { return Traduction.TradWord("Paquet"); }
            return Traduction.TradWord("Inconnu");
        }
    }
}
