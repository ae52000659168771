namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System.Data.Services.Common;

    /// <summary>
    /// A position (part) of a handling unit of the warehouse-management gateway (service reference type), with the members
    /// its caller, the package feedback export, sets.
    /// </summary>
    [EntitySet("PosSet")]
    [DataServiceKey("Exidv2", "Vepos")]
    public class Pos
    {
        /// <summary>Division.</summary>
        public string Werks { get; set; }

        /// <summary>Sales order.</summary>
        public string Kdauf { get; set; }

        /// <summary>Sales order item (the bill-of-materials position).</summary>
        public string Kdpos { get; set; }

        /// <summary>Position in the handling unit (the sub-nesting id).</summary>
        public string Vepos { get; set; }

        /// <summary>External id of the handling unit the position belongs to.</summary>
        public string Exidv2 { get; set; }

        /// <summary>Storage location (the workshop sector).</summary>
        public string Lgort { get; set; }

        /// <summary>Material (the profile class).</summary>
        public string Matnr { get; set; }

        /// <summary>Packed quantity.</summary>
        public decimal Vemng { get; set; }

        /// <summary>Weight unit.</summary>
        public string Gewei { get; set; }
    }
}
