/*
 * Wraps links between an order detail and either a contract or a project, with a quantity, as
 * editable view models held in a list. The list's rights come either from a function's creation,
 * deletion and modification flags or from a read-only switch. Items read that switch through a
 * back-reference set on insert. The Contract and Project setters keep the two links mutually
 * exclusive, and RaisePropertyChanged copies the chosen link's Id into the matching Id field of
 * the data object. The data-error indexer flags a negative Quantity.
 */
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Attributes;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	internal class OrderDetailProjectViewModelList : ViewModelObjectList<OrderDetailProjectViewModel, IOrderDetailProjectDto>
	{
		public bool IsReadOnly { get; }

		/// <summary>
		/// Counts only the items loaded by ToViewModelObjectList; items added later leave it
		/// unchanged.
		/// </summary>
		public int InitialItemCount { get; internal set; }

		private int orderDetailId = -1;


		public OrderDetailProjectViewModelList(bool readOnly = true)
		{
			IsReadOnly = readOnly;
		}

		/// <summary>
		/// A null function allows everything. The list is read-only only when all three rights are
		/// denied; for example, denying creation and deletion but allowing modification leaves
		/// IsReadOnly false.
		/// </summary>
		public OrderDetailProjectViewModelList(int orderDetailId, ValvoNia.Base.Function function)
		{
			this.orderDetailId = orderDetailId;
			this.AllowNew = function?.bCreation ?? true;
			this.AllowRemove = function?.bDelete ?? true;
			this.AllowEdit = function?.bModification ?? true;

			IsReadOnly = !(this.AllowEdit || this.AllowNew || this.AllowRemove);
		}


		protected override void InsertItem(int index, OrderDetailProjectViewModel item)
		{
			item.ViewModelList = this;
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
		}

		/// <summary>
		/// A null source gives an empty list with InitialItemCount 0. Each data object adds one
		/// item and adds one to the count.
		/// </summary>
		internal static OrderDetailProjectViewModelList ToViewModelObjectList(IEnumerable<IOrderDetailProjectDto> dtoList, bool readOnly)
		{
			var resultList = new OrderDetailProjectViewModelList(readOnly);

			if (dtoList != null)
			{
				foreach (var dto in dtoList)
				{
					resultList.Add(new OrderDetailProjectViewModel(dto));
					resultList.InitialItemCount++;
				}
			}

			return resultList;
		}
	}

	[DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
	internal class OrderDetailProjectViewModel : ViewModelObjectBase<IOrderDetailProjectDto>, IReadOnlyPropertyObject, IViewModelObjectSettableId, SolveVanDataErrorInfo
	{
		internal OrderDetailProjectViewModelList ViewModelList { get; set; }

		public override IOrderDetailProjectDto ModelObject { get; }

		public override string DisplayName
		{
			get
			{
				return String.Empty;
			}
		}

		[TradKeyWord("Identifiant")]
		public override int Id
		{
			get
			{
				return ModelObject.Id;
			}
		}

		public int OrderDetailId
		{
			get
			{
				return ModelObject.OrderDetailId;
			}
			set
			{
				SetPropertyValue(() => new PropertySetter<IOrderDetailProjectDto>(this, nameof(ModelObject.OrderDetailId)), value);
			}
		}
		
		private ContractViewModel contractViewModel;
		public ContractViewModel Contract
		{
			get
			{
				// Wraps the data object's contract once and caches it. A later change to
				// ModelObject.Contract made elsewhere is not picked up while the cache is set.
				if (contractViewModel == null)
				{
					if (ModelObject.Contract != null)
					{
						contractViewModel = new ContractViewModel(ModelObject.Contract);
					}
				}

				return contractViewModel;
			}
			set
			{
				// Compares view model references. The cache is updated first, and then the
				// contract data object is taken from it; a model object that is not a ContractDto
				// is written as null.
				if (this.contractViewModel != value)
				{
					ContractDto contract = null;

					this.contractViewModel = value;

					if (this.contractViewModel != null)
					{
						contract = this.contractViewModel.ModelObject as ContractDto;
					}

					// A contract and a project are mutually exclusive. A contract stored by a write
					// that reports a change clears the project; clearing one leaves the other alone.
					if (SetPropertyValue(() => new PropertySetter<IOrderDetailProjectDto>(this, nameof(ModelObject.Contract)), contract) && contract != null)
					{
						// The recursion stops here: the Project setter then writes null, and a
						// null write never clears the contract.
						this.Project = null;
					}
				}
			}
		}


		private ProjectViewModel projectViewModel;
		public ProjectViewModel Project
		{
			get
			{
				// Cached lazily in the same way as Contract.
				if (projectViewModel == null)
				{
					if (ModelObject.Project != null)
					{
						projectViewModel = new ProjectViewModel(ModelObject.Project);
					}
				}

				return projectViewModel;
			}
			set
			{
				if (this.projectViewModel != value)
				{
					ProjectDto project = null;

					this.projectViewModel = value;

					if (this.projectViewModel != null)
					{
						project = this.projectViewModel.ModelObject as ProjectDto;
					}

					// Mirror of the Contract setter: a changed, non-null project clears the contract.
					if (SetPropertyValue(() => new PropertySetter<IOrderDetailProjectDto>(this, nameof(ModelObject.Project)), project) && project != null)
					{
						this.Contract = null;
					}
				}
			}
		}


		[TradKeyWord("Contrat")]
		public string ContractName
		{
			get
			{
				var contract = ModelObject.Contract;
				if(contract == null)
				{
					return null;
				}

				return contract.Name;
			}
		}

		[TradKeyWord("Affaire")]
		public string ProjectName
		{
			get
			{
				var project = ModelObject.Project;
				if (project == null)
				{
					return null;
				}

				return project.Name;
			}
		}

		[TradKeyWord("Bon de débit")]
		public int? NestingNumber
		{
			get
			{
				return ModelObject.NestingNumber ;
			}
		}

		[TradKeyWord("Quantité")]
		public double Quantity
		{
			get
			{
				return ModelObject.Quantity;
			}
			set
			{
				SetPropertyValue(() => new PropertySetter<IOrderDetailProjectDto>(this, nameof(ModelObject.Quantity)), value);
			}
		}

		public OrderDetailProjectProductionChange ProductionChange
		{
			get
			{
				return ModelObject.ProductionChange;
			}
		}

		public bool HasError => InternalHasError();

		public bool AllowSavingIfError => false;

		public string Error
		{
			get
			{
				return this[null];
			}
		}

		public string this[string columnName]
		{
			get
			{
				// Only Quantity carries a message. Any other column, and the null name that Error
				// passes, yields null.
				if (columnName == nameof(ModelObject.Quantity))
				{
					if (this.InternalHasError())
					{
						return Traduction.TradWord("Invalide");
					}
				}

				return null;
			}
		}


		/// <summary>
		/// Zero is valid; for example, a quantity of -0.5 is an error and shows the translated
		/// "Invalide" text.
		/// </summary>
		private bool InternalHasError()
		{
			if (Quantity < 0)
			{
				return true;
			}

			return false;
		}


		public OrderDetailProjectViewModel()
		{
			this.ModelObject = new OrderDetailProjectDto();
		}

		public OrderDetailProjectViewModel(IOrderDetailProjectDto orderDetailProject)
		{
			if (orderDetailProject == null)
			{
				throw new ArgumentNullException(nameof(orderDetailProject));
			}

			this.ModelObject = orderDetailProject;
		}

		/// <summary>
		/// Ids of zero or below are ignored. A new positive Id is written straight to the data
		/// object, with no change notification.
		/// </summary>
		public void SetId(int newId)
		{
			if (newId > 0)
			{
				if (ModelObject.Id != newId)
				{
					ModelObject.Id = newId;
				}
			}
		}

		/// <summary>
		/// An item that is in no list cannot be deleted.
		/// </summary>
		public bool CanDeleteObject()
		{
			if (ViewModelList != null)
			{
				if (ViewModelList.IsReadOnly == false)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// A read-only list makes every property read-only; otherwise only ProductionChange reports
		/// as editable.
		/// </summary>
		public bool IsReadOnlyProperty(string propertyName)
		{
			if (ViewModelList != null)
			{
				if (ViewModelList.IsReadOnly)
				{
					return true;
				}
			}

			if (propertyName == nameof(ModelObject.ProductionChange))
			{
				return false;
			}

			return true;
		}

		public override void RaisePropertyChanged([CallerMemberName]string propertyName = null)
		{
			if (ViewModelList != null)
			{
				if (ViewModelList.RaiseListChangedEvents == false)
				{
					return;
				}
			}

			// The list check comes first, so while list events are off the Id fields are not
			// synced either. For Contract or Project, the matching Id takes the linked object's
			// Id, or null when the link was cleared.
			if (propertyName == nameof(Contract) || propertyName == nameof(Project))
			{
				if (propertyName == nameof(Contract))
				{
					ModelObject.ContractId = ModelObject?.Contract?.Id; 
				}
				else
				{
					ModelObject.ProjectId = ModelObject?.Project?.Id;
				}
			}

			base.RaisePropertyChanged(propertyName);
		}
	}
}
