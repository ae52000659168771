using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Documents;
using ZalneBex.Enums.Documents;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// Certificate data object, and a document origin of type STOCK_CERT keyed only by Id, so
    /// documents attached before the certificate has an Id are linked to key 0.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Number={this.Number}, CompanyId={this.CompanyId}")]
    public class Certificate : ICertificate, IDocumentOrigin, ICloneable
    {
        /// <summary>
        /// Gets or sets identifer key
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets company key
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// Gets or sets DocumentFlag value
        /// </summary>
        public int DocumentFlag { get; set; }

        /// <summary>
        /// Gets or sets Number
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets shipping Date of certificate
        /// </summary>
        public DateTime? ShippingDateTime { get; set; }

        /// <summary>
        /// Gets or sets control Date of certificate
        /// </summary>
        public DateTime? ControlDateTime { get; set; }

        /// <summary>
        /// Gets or sets Supplier
        /// </summary>
        public ISupplier Supplier { get; set; }

        /// <summary>
        /// Gets or sets Trackings
        /// </summary>
        public List<ITracking> Trackings { get; set; }

        /// <summary>
        /// Gets or sets NbTracking
        /// </summary>
        public int NbTracking { get; set; }

        /// <summary>
        /// Gets or sets Certificate type value
        /// </summary>
        public IEnumValue CertificateType { get; set; }

        /// <summary>
        /// Gets or sets Country Id
        /// </summary>
        public int? CountryId { get; set; }

        /// <summary>
        /// implements IDocumentOrigin
        /// </summary>
        public DocumentOrigins Origin => DocumentOrigins.Certificate;

        /// <summary>
        /// implements IDocumentOrigin
        /// </summary>
        public int? OriginKey1 => Id;

        /// <summary>
        /// implements IDocumentOrigin
        /// </summary>
        public int? OriginKey2 => null;

        /// <summary>
        /// implements IDocumentOrigin
        /// </summary>
        public string OriginKey3 => null;

        /// <summary>
        /// implements IDocumentOrigin
        /// </summary>
        public string OriginKey4 => null;

        /// <summary>
        /// implements IDocumentOrigin
        /// </summary>
        public string OriginKey5 => null;

        /// <summary>
        /// Documents linked to this certificate through its document origin keys.
        /// </summary>
        public List<IDocument> Documents { get; set; }

        /// <summary>
        /// When true, the documents in Documents are to be added to those already linked, and none
        /// removed.
        /// </summary>
        public bool OnlyAddDocuments { get; set; }

        /// <summary>
        /// Clone instance
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field shallowly, so the clone shares the Trackings
            // list, CertificateType and Documents with the source; changes to those lists show in
            // both.
            ICertificate clone = (ICertificate)MemberwiseClone();

            // A null Supplier stays null on the clone.
            if (Supplier != null)
            {
                // Supplier is rebuilt as a new Supplier holding only Id, Name and Description, so
                // the clone never shares the supplier instance and carries no other supplier
                // field.
                clone.Supplier = new Supplier();
                clone.Supplier.Id = Supplier.Id;
                clone.Supplier.Name = Supplier.Name;
                clone.Supplier.Description = Supplier.Description;
            }

            // Returned as object to fit ICloneable; callers cast back to ICertificate or
            // Certificate.
            return clone;
        }
    }
}
