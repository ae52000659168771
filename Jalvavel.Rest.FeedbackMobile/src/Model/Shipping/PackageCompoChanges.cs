using NormeLin.Plm.Ship.PackageDet;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// Change set for one package's contents. It lives in the "FeedbackMobile" namespace, unlike
    /// the "ShippingMobile" shipment types, and clients must match that namespace. DltGrsWgt and
    /// DltNetWgt are differences to apply, not totals, and may be negative when items are removed:
    /// for example, removing a 12.5 piece gives a delta of -12.5. PkgDetTable holds the rows added
    /// to and removed from the package.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "PackageCompoChanges")]
    [Description("PackageCompoChanges")]
    public class PackageCompoChanges
    {
        /// <summary>
        /// Type du colis
        /// </summary>
        [DataMember, Description("Type du colis")]
        public int? PkgCompType { get; set; }

        /// <summary>
        /// Delta du poids brut
        /// </summary>
        [DataMember, Description("Delta du poids brut")]
        public double DltGrsWgt { get; set; }

        /// <summary>
        /// Delta du poids net
        /// </summary>
        [DataMember, Description("Delta du poids net")]
        public double DltNetWgt { get; set; }

        /// <summary>
        /// Table d'ajouts et de suppressions dans un colis
        /// </summary>
        [DataMember, Description("Changements dans la table de détails d'un colis")]
        public PackageDet_Table PkgDetTable { get; set; }
    }
}
