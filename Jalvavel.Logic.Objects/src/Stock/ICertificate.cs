/*
 * Describes a certificate with its number, company, dates, supplier, type, country and trackings;
 * it is also cloneable and a document origin.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Documents;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface ICertificate : ILogicObject, ICloneable, IDocumentOrigin
    {
        int Id { get; set; }
        string Number { get; set; }
        int CompanyId { get; set; }
        int DocumentFlag { get; set; }
        DateTime? ShippingDateTime { get; set; }

        DateTime? ControlDateTime { get; set; }

        ISupplier Supplier { get; set; }

        List<ITracking> Trackings { get; set; }

        /// <summary>
        /// NbTracking is a separate property from Trackings, so the interface does not keep the two
        /// equal.
        /// </summary>
        int NbTracking { get; set; }

        IEnumValue CertificateType { get; set; }

        int? CountryId { get; set; }

    }
}
