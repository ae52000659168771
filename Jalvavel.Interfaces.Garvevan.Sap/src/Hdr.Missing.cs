namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System.Data.Services.Client;
    using System.Data.Services.Common;

    /// <summary>
    /// A handling unit (package) of the warehouse-management gateway (service reference type), with the members its caller,
    /// the package feedback export, sets.
    /// </summary>
    [EntitySet("HdrSet")]
    [DataServiceKey("Exidv2")]
    public class Hdr
    {
        /// <summary>Division.</summary>
        public string Werks { get; set; }

        /// <summary>External id of the handling unit (the package id).</summary>
        public string Exidv2 { get; set; }

        /// <summary>Content (the package's countable items).</summary>
        public string Inhalt { get; set; }

        /// <summary>Storage location (the workshop sector).</summary>
        public string Lgort { get; set; }

        /// <summary>Packaging material (the package reference).</summary>
        public string Vhilm { get; set; }

        /// <summary>Length.</summary>
        public decimal Laeng { get; set; }

        /// <summary>Width.</summary>
        public decimal Breit { get; set; }

        /// <summary>Height.</summary>
        public decimal Hoehe { get; set; }

        /// <summary>Gross weight.</summary>
        public decimal Brgew { get; set; }

        /// <summary>Weight unit.</summary>
        public string Gewei { get; set; }

        /// <summary>Unit of the sizes.</summary>
        public string Meabm { get; set; }

        /// <summary>The unit's positions (its parts).</summary>
        public DataServiceCollection<Pos> HdrToPosNav { get; set; } = new DataServiceCollection<Pos>(null, TrackingMode.None);
    }
}
