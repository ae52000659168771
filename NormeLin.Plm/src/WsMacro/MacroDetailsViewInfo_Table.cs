/*
 * Builds a sortable, bindable list with one view row per distinct pair of macro name and profile
 * found in the company's workstation macro data, joined with that macro's definition, its detail
 * rows and a default workstation id. The constructor loads the three source tables and then fills
 * the rows, and RejectChanges rebuilds them the same way. A property change on any row is raised
 * again as RowChanged, carrying the row and the property name. Save and RemoveFromDataBase act on
 * the workstation macro table, and the list also answers lookups by macro name and category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using NormeLin.Base.MacroTechnologies;

namespace NormeLin.Plm.WsMacro
{
	public class MacroDetailsViewInfo_Table : SortableBindingList<MacroDetailsViewInfo_Row>, IMacroTechnologiesList
	{
		#region Fields

		#region TABLE

		public const string TABLE_NAME = "MACRO_DETAILS_VIEW_INFO";
		public const string MADW_ID = "MADW_ID";
		public const string WSMACD_CAT = "WSMACD_CAT";
		public const string MACF_ID = "MACF_ID";
		public const string MACF_NAM = "MACF_NAM";
		public const string WSMACT_DELTA = "WSMACT_DELTA";
		public const string WS_ID = "WS_ID";
		public const string TECH_OXYCUTTING_ENABLED = "TECH_OXYCUTTING_ENABLED";
		public const string TECH_OXYCUTTING_DEFAULT = "TECH_OXYCUTTING_DEFAULT";
		public const string TECH_OXYCUTTING_POSSIBLE = "TECH_OXYCUTTING_POSSIBLE";
		public const string TECH_PLASMA_ENABLED = "TECH_PLASMA_ENABLED";
		public const string TECH_PLASMA_DEFAULT = "TECH_PLASMA_DEFAULT";
		public const string TECH_PLASMA_POSSIBLE = "TECH_PLASMA_POSSIBLE";
		public const string TECH_MILLING_ENABLED = "TECH_MILLING_ENABLED";
		public const string TECH_MILLING_DEFAULT = "TECH_MILLING_DEFAULT";
		public const string TECH_MILLING_POSSIBLE = "TECH_MILLING_POSSIBLE";
		public const string TECH_NOTCH_ENABLED = "TECH_NOTCH_ENABLED";
		public const string TECH_NOTCH_DEFAULT = "TECH_NOTCH_DEFAULT";
		public const string TECH_NOTCH_POSSIBLE = "TECH_NOTCH_POSSIBLE";

		#endregion
		private SP_Database normeLinBase;
		private WsMacroViewInfo_Table wsMacroViewInfoTable;
		private MacroDetailsWsViewLink_Table macroDetailsWsViewLink_Table;
		private DataTable defaultWsPerMacfNam;
		public event EventHandler<MacroDetailsRowChangedEventArgs> RowChanged;

		#endregion

		#region Construktoren

		public MacroDetailsViewInfo_Table(SP_Database normeLinBase, int cpyId)
		{
			// All three source tables must be loaded before FillRows runs, because it reads each
			// of them.
			this.wsMacroViewInfoTable = WsMacroViewInfo_Factory.GetWsMacroViewInfoForCompany(normeLinBase, cpyId, false, true, false);
			this.macroDetailsWsViewLink_Table = MacroDetailsWsViewLink_Factory.GetMacroDetailsWsLinkViewTable(normeLinBase, cpyId);
			this.defaultWsPerMacfNam = WsMacroDetails_Factory.GetDefaultWsPerMacfNam(cpyId, null);
			this.normeLinBase = normeLinBase;
			this.FillRows();
		}
		#endregion construktoren

		#region Methoden
        private void FillRows()
        {
            Log.WriteLog(LogEventType.Information, "MacroDetailsViewInfo_Table", "FillRows", "");

            try
            {
                this.BeginProcess();

                // Handlers are detached before Clear so that discarded rows no longer raise
                // RowChanged through this list.
                foreach (var row in this)
                {
                    row.PropertyChanged -= row_PropertyChanged;
                }
                this.Clear();

                var rowId = 1;
                // The set removes duplicate name and profile pairs, so each pair yields at most
                // one view row. HashSet enumeration order is unspecified, so row ids follow the
                // set's order rather than the source order.
                var uniquePairs = new HashSet<(string macfNam, string profil)>();
                uniquePairs.UnionWith(this.wsMacroViewInfoTable.Select(wsMacViewInfoRow => (
                    wsMacViewInfoRow.MACF_NAM.ToString(),
                    wsMacViewInfoRow.PROFIL.ToString())));

                foreach (var pr in uniquePairs)
                {
                    var macfNam = pr.macfNam;
                    var profil = pr.profil;
                    var macroDefRow =
                                macroDetailsWsViewLink_Table.MacroDefTable.FirstOrDefault(row => row.MACF_NAM.ToString() == macfNam);

                    // A pair with no macro definition is skipped without using up an id, so with
                    // three pairs where the second has no definition, the rows get ids 1 and 2.
                    if (macroDefRow == null)
                    {
                        continue;
                    }
                    var wsRows = this.wsMacroViewInfoTable.Where(wsMacViewInfoRow => wsMacViewInfoRow.MACF_NAM.ToString() == macfNam &&
                                                        wsMacViewInfoRow.WSMACD_CAT.ToString() == profil).ToArray();
                    var macroDetailRows = this.macroDetailsWsViewLink_Table.MacroDetailsTable.Where(macDetRow => macDetRow.MACF_ID.ToInt32() == macroDefRow.MACF_ID.ToInt32() &&
                                                        macDetRow.MACD_CAT.ToString() == profil).ToArray();
                    // In the DataTable.Select filter, single quotes are doubled so that a name
                    // such as O'Neil stays inside its literal, and a null name or profile is
                    // matched as an empty string.
                    var defaultWsArr = this.defaultWsPerMacfNam.Select("MACF_NAM='" + (macfNam ?? string.Empty).Replace("'", "''") + "' AND PROFIL='" + (profil ?? string.Empty).Replace("'", "''") + "' ");
                    // The value stays -1 when no default row matches; when several match, only the
                    // first is used.
                    var defaultWs = -1;
                    if (defaultWsArr.Count() > 0)
                    {
                        defaultWs = defaultWsArr[0]["SELECTED_MW_ID"].ToInt32(0);
                    }

                    var viewRow = new MacroDetailsViewInfo_Row(rowId, macroDefRow.MACF_ID.ToInt32(),
                                macroDefRow.MACF_NAM.ToString(), defaultWs, wsRows, macroDetailRows, this.macroDetailsWsViewLink_Table);
                    // The handler is attached before Add, so changes are forwarded from the moment
                    // the row joins the list.
                    viewRow.PropertyChanged += row_PropertyChanged;
                    this.Add(viewRow);

                    rowId++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "MacroDetailsViewInfo_Table", "FillRows", false);
                // The exception is logged and rethrown, so the closing log entry is written only
                // when the fill succeeds.
                throw;
            }
            finally
            {
                // Running EndProcess in finally keeps it paired with BeginProcess even when the
                // fill throws.
                this.EndProcess();
            }
            Log.WriteLog(LogEventType.Information, "MacroDetailsViewInfo_Table", "FillRows", "");
        }

        /// <summary>
        /// Senders that are not view rows are ignored; every other change is passed on as
        /// RowChanged.
        /// </summary>
        void row_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var row = sender as MacroDetailsViewInfo_Row;
			if (row == null)
			{
				return;
			}
			this.OnRowChanged(row, e.PropertyName);
		}

		/// <summary>
		/// Throws once normeLinBase is null, so a second call fails. If the database is already
		/// disposed, it returns without touching the tables.
		/// </summary>
		public void RemoveFromDataBase()
		{
			if (object.ReferenceEquals(this.normeLinBase, null))
			{
				throw new InvalidOperationException();
			}
			if (this.normeLinBase.IsDisposed)
			{
				return;
			}
			if (!object.ReferenceEquals(this.wsMacroViewInfoTable, null) ||
				!object.ReferenceEquals(this.macroDetailsWsViewLink_Table, null))
			{
				this.wsMacroViewInfoTable.RemoveFromDataBase();
			}
			this.normeLinBase = null;
		}

		/// <summary>
		/// Only the workstation macro table is saved here.
		/// </summary>
		public void Save()
		{
			this.wsMacroViewInfoTable.Save();
		}

		public void RejectChanges()
		{
			// The detail changes are rolled back first, and the rows are then rebuilt from the
			// restored data, with new handlers attached.
			this.macroDetailsWsViewLink_Table.MacroDetailsTable.RejectChanges();
			this.FillRows();
		}

		protected virtual void OnRowChanged(MacroDetailsViewInfo_Row row, string propertyName)
		{
			// Copying the delegate to a local keeps the null check and the call on the same value,
			// even if the last subscriber detaches in between.
			var callBack = this.RowChanged;
			if (object.ReferenceEquals(callBack, null))
			{
				return;
			}

			callBack(this, new MacroDetailsRowChangedEventArgs(row, propertyName));
		}

		/// <summary>
		/// This is a linear search that returns the first row whose name and category both match,
		/// or null when no row matches.
		/// </summary>
		IMacroTechnologies IMacroTechnologiesList.Find(string macfNam, string cat)
		{
			foreach (MacroDetailsViewInfo_Row row in this)
			{
				if (row.MACF_NAM.ToString() == macfNam &&
					row.WSMACD_CAT.ToString() == cat)
				{
					return row;
				}
			}
			return null;
		}

		#endregion
	}
}
