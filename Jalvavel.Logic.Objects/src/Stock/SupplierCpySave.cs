/*
 * Save form pairing one supplier with one company by their ids; it holds no other data and has no
 * behaviour.
 */
#region Using

using System.Diagnostics;

#endregion Using

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("SupplierId={this.SupplierId},CompanyId={this.CompanyId}")]
    public class SupplierCpySave : ISupplierCpySave
    {
        #region Public Properties
        
        public int SupplierId { get; set; }

        public int CompanyId { get; set; }

        #endregion
        

    }
}
