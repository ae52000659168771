/*
 * Wraps nesting data objects in view models that a list holds for display only.
 * ToViewModelObjectList builds the list from the data objects, and InsertItem links each added
 * item back to its list. Each item then checks the list's event switch before it raises property
 * notifications. Every item reports no error, no deletion and every property as read-only.
 */
using System.Collections.Generic;
using Jalvavel.Forms.Plm.Nesting;
using ZalneBex.Nesting;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Data;
using ValvoNia.Base.Attributes;
using System.ComponentModel;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	internal class NestingViewModelList : ViewModelObjectList<NestingViewModel, INestingDto>
	{
		public bool IsReadOnly { get; }

		internal List<string> mandatoryFields = new List<string>();

		public NestingViewModelList(bool readOnly = false)
		{
			IsReadOnly = readOnly;
		}

		public void ClearMandatoryFields()
		{
			mandatoryFields.Clear();
		}

		/// <summary>
		/// Links the item to this list before the base insert; RaisePropertyChanged later reads
		/// RaiseListChangedEvents through this link.
		/// </summary>
		protected override void InsertItem(int index, NestingViewModel item)
		{
			item.ViewModelList = this;
			base.InsertItem(index, item);
		}

		/// <summary>
		/// A null source gives null rather than an empty list, so callers must check the result.
		/// Each data object becomes one view model, in source order.
		/// </summary>
		internal static NestingViewModelList ToViewModelObjectList(IEnumerable<INestingDto> nestingsList, bool readOnly = false)
		{
			NestingViewModelList resultList = null;

			if (nestingsList != null)
			{
				resultList = new NestingViewModelList(readOnly);

				foreach (var nesting in nestingsList)
				{
					resultList.Add(new NestingViewModel(nesting));
				}
			}

			return resultList;
		}
	}

	[DebuggerDisplay("Id={this.Id}, Number={this.Number}")]
	internal class NestingViewModel : ViewModelObjectBase<INestingDto>, IReadOnlyPropertyObject
    {
		internal NestingViewModelList ViewModelList { get; set; }

		public bool HasError
		{
			get
			{
				return false;
			}
		}

		public override int Id
		{
			get
			{
				return this.ModelObject.Id;
			}
		}

		public int Number
		{
			get
			{
				return this.ModelObject.Number;
			}
		}

		public string Description
		{
			get
			{
				return ModelObject.Description;
			}
		}

		public override INestingDto ModelObject { get; }

		[TradKeyWord("Nesting")]
		public override string DisplayName
		{
			get
			{
				// Shows the number as text; for example, Number 42 gives "42".
				return Number.ToString();
			}
		}

		public NestingViewModel(INestingDto nesting)
		{
			if (nesting == null)
			{
				throw new ArgumentNullException(nameof(nesting));
			}

			this.ModelObject = nesting;
		}

		public bool CanDeleteObject()
		{
			return false;
		}

		/// <summary>
		/// Returns true for every property name, whether or not the item is in a list and whether
		/// or not that list is read-only.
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

			return true;
		}

		/// <summary>
		/// Notifications are dropped while the owning list has list-changed events turned off; an
		/// item that is in no list always notifies.
		/// </summary>
		public override void RaisePropertyChanged([CallerMemberName]string propertyName = null)
		{
			if (ViewModelList != null)
			{
				if (ViewModelList.RaiseListChangedEvents == false)
				{
					return;
				}
			}

			base.RaisePropertyChanged(propertyName);
		}

		// Property names to register for editing (e.g. for validation, grid switch to edit mode, cell changed signal processing etc)
		public static readonly string[] EditableProperties = new string[]
		{
			// nothing because read-only
		};
	}
}
