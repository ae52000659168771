/*
 * Wraps one package type data row with typed accessors that read and write PackageType_Table
 * columns through the row indexer. The PKG_MOD column holds transport modes as a string of '0' and
 * '1' characters, one for each position from 0 to 4, and the five PKG_MOD_* properties read and
 * set single positions through GetPkgMod and SetPkgMod. A changed flag is written back through the
 * PKG_MOD setter, which raises change notifications for all five flag properties so that bound
 * views refresh. SetDefaultValue fills a new row with empty, zero, current-user and current-time
 * values.
 */
using ValvoNia.Base;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NormeLin.Plm.Ship.PackageType
{
	[System.Diagnostics.DebuggerDisplay("PKG_TYP_ID={this.PKG_TYP_ID}, PKG_TYP_NAM={this.PKG_TYP_NAM}")]
	public class PackageType_Row : Row
	{
		public object PKG_TYP_ID
		{
			get { return this[PackageType_Table.PKG_TYP_ID]; }
			set { this[PackageType_Table.PKG_TYP_ID] = value; }
		}

		public object CPY_ID
		{
			get { return this[PackageType_Table.CPY_ID]; }
			set { this[PackageType_Table.CPY_ID] = value; }
		}

		public object PKG_TYP_NAM
		{
			get { return this[PackageType_Table.PKG_TYP_NAM]; }
			set { this[PackageType_Table.PKG_TYP_NAM] = value; }
		}

		public object PKG_TAR_WGT
		{
			get { return this[PackageType_Table.PKG_TAR_WGT]; }
			set { this[PackageType_Table.PKG_TAR_WGT] = value; }
		}

		public object PKG_MAX_WGT
		{
			get { return this[PackageType_Table.PKG_MAX_WGT]; }
			set { this[PackageType_Table.PKG_MAX_WGT] = value; }
		}

		public object PKG_NET_LEN
		{
			get { return this[PackageType_Table.PKG_NET_LEN]; }
			set { this[PackageType_Table.PKG_NET_LEN] = value; }
		}

		public object PKG_GRS_LEN
		{
			get { return this[PackageType_Table.PKG_GRS_LEN]; }
			set { this[PackageType_Table.PKG_GRS_LEN] = value; }
		}

		public object PKG_NET_WDT
		{
			get { return this[PackageType_Table.PKG_NET_WDT]; }
			set { this[PackageType_Table.PKG_NET_WDT] = value; }
		}

		public object PKG_GRS_WDT
		{
			get { return this[PackageType_Table.PKG_GRS_WDT]; }
			set { this[PackageType_Table.PKG_GRS_WDT] = value; }
		}

		public object PKG_NET_HGT
		{
			get { return this[PackageType_Table.PKG_NET_HGT]; }
			set { this[PackageType_Table.PKG_NET_HGT] = value; }
		}

		public object PKG_GRS_HGT
		{
			get { return this[PackageType_Table.PKG_GRS_HGT]; }
			set { this[PackageType_Table.PKG_GRS_HGT] = value; }
		}

		public object PKG_MOD
		{
			get { return this[PackageType_Table.PKG_MOD]; }
			set
			{
				// Old and new values are compared as text, so assigning the same mode string again
				// writes nothing and raises no notifications.
				if (this[PackageType_Table.PKG_MOD].ToString() != value.ToString())
				{
					this[PackageType_Table.PKG_MOD] = value;

					NotifyPropertyChanged("PKG_MOD_AIR");
					NotifyPropertyChanged("PKG_MOD_FER");
					NotifyPropertyChanged("PKG_MOD_FLEUVE");
					NotifyPropertyChanged("PKG_MOD_MER");
					NotifyPropertyChanged("PKG_MOD_ROUTE");
				}
			}
		}

		public PackageType_Row(DataRow dtRow) : base(dtRow) { }
		public PackageType_Row(DataTable dt) : base(dt) { }

		public object PKG_MOD_ROUTE
		{
			get
			{
				return GetPkgMod(0); // 0:Route
			}
			set
			{
				SetPkgMod(0, ObjectExtensions.ToBoolean(value)); // 0:Route
			}
		}

		public object PKG_MOD_FER
		{
			get
			{
				return GetPkgMod(1); // 1:Fer
			}
			set
			{
				SetPkgMod(1, ObjectExtensions.ToBoolean(value)); // 1:Ferouaire
			}
		}

		public object PKG_MOD_FLEUVE
		{
			get
			{
				return GetPkgMod(2); // 2:Fleuve
			}
			set
			{
				SetPkgMod(2, ObjectExtensions.ToBoolean(value)); // 2:Fleuve
			}
		}

		public object PKG_MOD_MER
		{
			get
			{
				return GetPkgMod(3); // 3:Mer
			}
			set
			{
				SetPkgMod(3, ObjectExtensions.ToBoolean(value)); // 3:Mer
			}
		}

		public object PKG_MOD_AIR
		{
			get
			{
				return GetPkgMod(4); // 4:Air
			}
			set
			{
				SetPkgMod(4, ObjectExtensions.ToBoolean(value)); // 4:Air
			}
		}



		/// <summary>
		/// Pads a too-short string with '0' up to pos, then swaps the character at pos when the
		/// flag differs. Padding alone counts as a change, so setting position 4 on "10" to false
		/// writes "10000", and setting it to true writes "10001". Negative positions are ignored.
		/// </summary>
		void SetPkgMod(int pos, bool value)
		{
			var bIsModified = false;
			if (pos < 0)
				return;

			string modString = PKG_MOD.ToString();

			if (modString.Length <= pos)
			{
				modString = modString.PadRight(pos + 1, '0');
				bIsModified = true;
			}

			if (modString[pos].ToBoolean() != value)
			{


				modString = modString.Remove(pos, 1);
				modString = modString.Insert(pos, value?"1":"0");

				bIsModified = true;
			}

			if (bIsModified)
				this.PKG_MOD = modString;
		}

		/// <summary>
		/// Positions past the end of the string, or negative ones, read as false, so an empty mode
		/// string reports no transport mode. Only the character '1' counts as set.
		/// </summary>
		bool GetPkgMod(int pos)
		{
			if (PKG_MOD.ToString().Length > pos && pos >=0)
				return PKG_MOD.ToString()[pos] == '1';

			return false;
		}

		/// <summary>
		/// The creation and update users come from CurrentUser, and both dates come from the local
		/// clock at the moment the row is defaulted.
		/// </summary>
		public override void SetDefaultValue()
		{
			this[PackageType_Table.PKG_NUM] = "";
			this[PackageType_Table.PKG_NET_WGT] = 0;
			this[PackageType_Table.PKG_TYP_NAM] = "";
			this[PackageType_Table.PKG_GRS_WGT] = 0;
			this[PackageType_Table.PKG_CRE_USR] = CurrentUser.ID;
			this[PackageType_Table.PKG_NET_LEN] =0 ;
			this[PackageType_Table.PKG_GRS_LEN] = 0;
			this[PackageType_Table.PKG_NET_WDT] = 0;
			this[PackageType_Table.PKG_CRE_DAT] = DateTime.Now;
			this[PackageType_Table.PKG_UPD_USR] = CurrentUser.ID;
			this[PackageType_Table.PKG_UPD_STA] = 0;
			this[PackageType_Table.PKG_UPD_DAT] = DateTime.Now;
			this[PackageType_Table.PKG_RES_PGM] = 0;
			this[PackageType_Table.PKG_USR_SID] = 0;
			
		}
	}
}
