/*
 * Save form of a supplier. It holds identity and descriptive text, a supplier type, an optional
 * subcontractor company with two feedback flags, and an external id, unit system and code.
 */
#region Using

using System;
using System.Diagnostics;
using ZalneBex.Enums.Stock;
using ValvoNia.Base.Enums;

#endregion Using

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}")]
    public class SupplierSave : ISupplierSave
    {
        #region Public Properties

        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Comment1 { get; set; }

        public string Comment2 { get; set; }
        public SupplierType SupplierType { get; set; }

        /// <summary>
        /// Nullable, unlike the two SubContractor flags below, which default to false whether or
        /// not a company is set.
        /// </summary>
        public int? SubContractorCompanyId { get; set; }

        public Boolean SubContractorIsDetailedFeedback { get; set; }

        public Boolean SubContractorIsAutoFeedback { get; set; }

        public string ExternalId { get; set; }

        public Unite UnitSystem { get; set; }

        public string Code { get; set; }
        #endregion
        
    }
}
