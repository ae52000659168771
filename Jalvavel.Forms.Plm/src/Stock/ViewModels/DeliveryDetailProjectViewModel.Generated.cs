/*
 * Wraps one delivery-detail/project DTO as a row in which only the delivered quantity can be
 * edited. Identifiers, names and QuantityToDeliver are read from the DTO, while DeliveredQuantity
 * reads and writes its Quantity through SetPropertyValue. When that call returns true, a
 * notification for the pseudo-column "ErrorCell" follows, so anything bound to the indexer looks
 * again at the bounds check. Read-only state comes from the owning
 * DeliveryDetailProjectViewModelList, which links itself in when the row is inserted.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.ProjectManager;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [System.Diagnostics.DebuggerDisplay("DeliveryDetailId={this.DeliveryDetailId}, ProjectId={this.ProjectId}, ContractId={this.ContractId}, NestingId={this.NestingId}, QuantityToDeliver={this.QuantityToDeliver}, DeliveredQuantity={this.DeliveredQuantity}")]
    class DeliveryDetailProjectViewModel : ViewModelObjectBase<IDeliveryDetailProjectDto>, IReadOnlyPropertyObject, SolveVanDataErrorInfo
    {
        /// <summary>
        /// Set by DeliveryDetailProjectViewModelList.InsertItem. While null, IsReadOnlyProperty
        /// uses only the per-property rule.
        /// </summary>
        internal DeliveryDetailProjectViewModelList ViewModelList { get; set; }        
        
        public override IDeliveryDetailProjectDto ModelObject { get { return _model; } }
        private readonly IDeliveryDetailProjectDto _model;

		/// <summary>
		/// Every instance reports Id -1, so Id does not tell rows apart.
		/// </summary>
		public override int Id => -1;		
        
        public int DeliveryDetailId => ModelObject.DeliveryDetailId;        
        
        public int? ContractId => ModelObject.ContractId;            
        
        /// <summary>
        /// Null-conditional, so this gives null rather than throwing when the DTO has no contract
        /// attached.
        /// </summary>
        public string ContractName => ModelObject.Contract?.Name;
        
        public int? ProjectId => ModelObject.ProjectId;     
        
        /// <summary>
        /// Null when the DTO carries no project object, even if ProjectId has a value.
        /// </summary>
        public string ProjectName => ModelObject.Project?.Name;

        public int? NestingId => ModelObject.NestingId;

        public int? NestingNumber => ModelObject.NestingNumber;

        public double DeliveredQuantity
        {
            get { return this.ModelObject.Quantity; } 
            set
            {
                string propertyName = nameof(DeliveredQuantity);
                // The name is captured once so the setter factory and the change check use the
                // same property name. ErrorCell is notified only when SetPropertyValue returns
                // true.
                if (SetPropertyValue(() => new PropertySetter<IDeliveryDetailProjectDto>(this, propertyName), value, propertyName, false))
                    RaisePropertyChanged("ErrorCell");
            }
        }

        public double QuantityToDeliver => ModelObject.QuantityToDeliver;

        public override string DisplayName => string.Empty;

        public bool AllowSavingIfError => false;

        public string Error => this[nameof(DeliveredQuantity)];

        public string this[string columnName]
        {
            get
            {
                if (columnName == "ErrorCell")
                {
                    // Flags a quantity above QuantityToDeliver or below 0, the bounds named
                    // in the message.
                    if (HasErrorCell())
                        return Traduction.TradWord("Ce champ doit être compris entre 0  et Quantité à livrer");
                }

                return null;
            }
        }

        /// <summary>
        /// Both bounds are inclusive. With QuantityToDeliver 10, the values 12 and -1 are errors,
        /// while 0 and 10 pass.
        /// </summary>
        private bool HasErrorCell()
        {
            if (DeliveredQuantity > QuantityToDeliver || DeliveredQuantity < 0)
                return true;

            return false;
        }

        /// <summary>
        /// Rejects a null DTO, since every property dereferences ModelObject.
        /// </summary>
        public DeliveryDetailProjectViewModel(IDeliveryDetailProjectDto deliveryDetailProject)
        {           
	        if (deliveryDetailProject == null)  
	        {
		        throw new ArgumentNullException("deliveryDetailProject");
	        }
  
            _model = deliveryDetailProject;
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// DeliveredQuantity is the only editable property, and only when the owning list is not
        /// read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null)
            {
                if (ViewModelList.IsReadOnly)
                    return true;                
            }

			if (propertyName == nameof(DeliveredQuantity))
				return false;

			return true;
        }
    }
}
