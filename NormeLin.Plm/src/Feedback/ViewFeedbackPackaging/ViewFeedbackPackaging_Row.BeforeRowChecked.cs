/*
 * Wraps a feedback packaging view row, exposing its columns as raw objects through the base
 * indexer. It adds UI state kept outside the columns: a check state, enabled and regrouped flags,
 * and assigned drawing and assembly ids. Only enabled rows whose FBK_TYP is "part" can change
 * their check state, and a move to Checked first raises BeforeRowChecked so that handlers can
 * cancel it. IsReadOnlyProperty reports these rules to editors, and CanDeleteObject always refuses
 * deletion.
 */
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Plm.Production;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace NormeLin.Plm.Feedback.ViewFeedbackPackaging
{
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public partial class ViewFeedbackPackaging_Row : Row, IReadOnlyPropertyObject
	{
	#region Events
		
		/// <summary>
		/// Raised only when an enabled part row is about to become Checked; setting Cancel keeps
		/// the old state and sets HasCancelChecked on the owning table.
		/// </summary>
		public event CancelEventHandler BeforeRowChecked;
	
	#endregion		
		
	#region Propriétés
		private string DebuggerDisplay
		{
			get
			{
				const string strDebuggerDisplayFormat = "FBK_TYP = {0} ; MEF_NAM = {1} ; FBK_NEST = {2} ; WS_NAM = {3} ; COM_ID = {4} ; COM_NAM = {5} ; PCE_NAM = {6} ; PRF_NAM = {7} ; PCE_PDS = {8}";

				return string.Format(strDebuggerDisplayFormat
							, FBK_TYP, MEF_NAM, FBK_NEST, WS_NAM, COM_ID, COM_NAM, PCE_NAM, PRF_NAM, PCE_PDS);
			}
		}
		
		public object FBK_ORG
		{
			get
			{
				return this["FBK_ORG"];
			}
		}

		public object FBK_ORG_INT
		{
			get
			{
				return this["FBK_ORG_INT"];
			}
		}

		public object FBK_ID
		{
			get
			{
				return this["FBK_ID"];
			}
		}

		public object FBK_DAT_TIM
		{
			get
			{
				return this["FBK_DAT_TIM"];
			}
		}

		public object FBK_DATETIME
		{
			get
			{
				return this["FBK_DATETIME"];
			}
		}

		public object FBK_TYP
		{
			get
			{
				return this["FBK_TYP"];
			}
		}

		public object FBK_GUID
		{
			get
			{
				return this["FBK_GUID"];
			}
		}

		public object CPY_ID
		{
			get
			{
				return this["CPY_ID"];
			}
		}

		public object WS_ID
		{
			get
			{
				return this["WS_ID"];
			}
		}

		/// <summary>
		/// The only column property with a setter, and it is reachable only from within the
		/// assembly.
		/// </summary>
		public object COM_ID
		{
			get
			{
				return this["COM_ID"];
			}
			internal set 
			{
				this["COM_ID"] = value;
			}
		}

		public object DWG_ID
		{
			get
			{
				return this["DWG_ID"];
			}
		}

		public object ASS_ID
		{
			get
			{
				return this["ASS_ID"];
			}
		}

		public object PCE_ID
		{
			get
			{
				return this["PCE_ID"];
			}
		}

		public object PRF_ID
		{
			get
			{
				return this["PRF_ID"];
			}
		}

		public object MEF_ID
		{
			get
			{
				return this["MEF_ID"];
			}
		}

		public object BAR_ID
		{
			get
			{
				return this["BAR_ID"];
			}
		}

		public object MEF_NAM
		{
			get
			{
				return this["MEF_NAM"];
			}
		}

		public object FBK_NEST
		{
			get
			{
				return this["FBK_NEST"];
			}
		}

		public object WS_NAM
		{
			get
			{
				return this["WS_NAM"];
			}
		}

		public object COM_NAM
		{
			get
			{
				return this["COM_NAM"];
			}
		}

		public object DWG_NAM
		{
			get
			{
				return this["DWG_NAM"];
			}
		}

		public object ASS_NAM
		{
			get
			{
				return this["ASS_NAM"];
			}
		}

		public object PCE_NAM
		{
			get
			{
				return this["PCE_NAM"];
			}
		}

		public object PRF_NAM
		{
			get
			{
				return this["PRF_NAM"];
			}
		}

		public object FBK_LEN
		{
			get
			{
				return this["FBK_LEN"];
			}
		}

		public object FBK_WDT
		{
			get
			{
				return this["FBK_WDT"];
			}
		}

		public object PCE_PDS
		{
			get
			{
				return this["PCE_PDS"];
			}
		}

		public object FBK_UNI
		{
			get 
			{
				return this["FBK_UNI"];
			}
		}
		
		/// <summary>
		/// Rows for which IsBar() is true, and disabled rows, always read as Indeterminate whatever
		/// _checkState holds. A row disabled while checked shows its stored state again once it is
		/// re-enabled.
		/// </summary>
		public CheckState CheckState
		{
			get
			{
				if (IsBar() || !Enabled)
				{
					return CheckState.Indeterminate;
				}

				return _checkState;
			}
			set
			{
				if (Enabled && IsPart())
				{
					if (_checkState == value)
					{
						return;
					}
					else if (value == CheckState.Indeterminate)
					{
						// Indeterminate becomes the opposite of the stored state: Unchecked (0)
						// gives |0 - 1| = 1, Checked, and Checked (1) gives |1 - 1| = 0,
						// Unchecked, so _checkState never stores Indeterminate.
						value = (CheckState)Math.Abs((int)_checkState - 1);
					}
					
					CancelEventArgs arg = new CancelEventArgs();
					
					if (value == CheckState.Checked)
					{
						// The handler is copied to a local so that a subscriber removed between
						// the null check and the call cannot cause a null reference.
						CancelEventHandler handler = BeforeRowChecked;
						
						if (handler != null)
						{
							handler(this, arg);
						}
					}
					
					if (!arg.Cancel)
					{
						_checkState = value;						
						NotifyPropertyChanged("CheckState");
					}
					else if (Table != null)
					{
						(Table as ViewFeedbackPackaging_Table).HasCancelChecked = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Disabling makes CheckState read as Indeterminate, makes its setter ignore writes, and
		/// makes every property read-only through IsReadOnlyProperty.
		/// </summary>
		public bool Enabled 
			{
				get 
				{
					return _enabled;
				}
				set 
				{
					if (_enabled != value)
					{
						_enabled = value;	
					}
				}
			}
		
		public bool Regrouped
		{
			get 
			{
				return _regrouped;
			}
			set 
			{
				if (_regrouped != value)
				{
					_regrouped = value;	
				}
			}
		}
		
		public int? AssignedDwgId
		{
			get 
			{
				return _AssignedDwgId;
			}
			set 
			{
				_AssignedDwgId = value;
			}
		}
		
		public int? AssignedAssId
		{
			get 
			{
				return _AssignedAssId;
			}
			set 
			{
				_AssignedAssId = value;
			}
		}
	#endregion		
		
	#region Constructor
		
		public ViewFeedbackPackaging_Row(DataRow dtRow)
			: base(dtRow) {}
		
		public ViewFeedbackPackaging_Row(DataTable dt)
			: base(dt) {}

	#endregion
		
	#region Méthodes
		
		/// <summary>
		/// Retourne la valeur de Com id 
		/// En mode mix, COM_Id contient toutes les valeurs Com id concaténées séparées par des virgules
		/// </summary>
		public int GetComId()
		{
			// A COM_ID that converts to a number above zero is returned as is. Otherwise the text
			// from the second character up to the first comma is converted, so "x12,15" gives 12,
			// and -1 is returned when no comma sits past the first character.
			if (COM_ID.ToInt32(0) > 0) 
				return COM_ID.ToInt32(0);

			var v = COM_ID.ToStringValue(string.Empty).IndexOf(",");

			if (v > 0)
				return COM_ID.ToStringValue(string.Empty).Substring(1, v - 1).ToInt32(0);

			return -1;
		}
		
		/// <summary>
		/// A DWG_ID from the view wins; AssignedDwgId is used only when the column is null or
		/// DBNull, and GetAssId below follows the same rule.
		/// </summary>
		public int GetDwgId()
		{
			if (!DWG_ID.IsNullOrDbNull())
			{
				return DWG_ID.ToInt32(0);
			}

			return AssignedDwgId.ToInt32(0);
		}
		
		public int GetAssId()
		{
			if (!ASS_ID.IsNullOrDbNull())
			{
				return ASS_ID.ToInt32(0);
			}

			return AssignedAssId.ToInt32(0);
		}
		
		/// <summary>
		/// Goes through the CheckState setter, so the event, the cancellation and the enable rules
		/// all apply; an Indeterminate row is left as it is.
		/// </summary>
		public void ToggleCheckState()
		{
			if (CheckState == CheckState.Checked)
			{
				CheckState = CheckState.Unchecked;
			}
			else if (CheckState == CheckState.Unchecked)
			{
				CheckState = CheckState.Checked;
			}
		}
		
		public bool IsChecked()
		{
			return CheckState == CheckState.Checked;
		}
		
		public bool IsPart()
		{
			return FBK_TYP.ToStringValue() == "part";
		}
		
	#endregion
		
	#region Implements IReadOnlyPropertyObject
			
			/// <summary>
			/// CheckState is read-only for any row that is not an enabled part; every other
			/// property is read-only only while the row is disabled.
			/// </summary>
			public bool IsReadOnlyProperty(string PropertyName)
			{
				if (PropertyName == "CheckState")
				{
					return !IsPart() || !Enabled;
				}
				else 
				{
					return !Enabled;
				}
			}

			public bool CanDeleteObject()
			{
				return false;
			}
			
			/// <summary>
			/// Rows start enabled, not regrouped, Unchecked (the enum default) and with no assigned
			/// ids.
			/// </summary>
			private bool _enabled = true;
			private CheckState _checkState;
			private bool _regrouped = false;
			private int? _AssignedDwgId = null;
			private int? _AssignedAssId = null;	
		
	#endregion

	}
}
