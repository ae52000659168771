/*
 * Loads the feedback equivalence tables into the manager's shared SpDatabase and fills the
 * possible-match list of the FormFixMissmatch form for a selected unmatched value.
 * LoadEquivalenceTables must run before any lookup, because ShowMatches reads the table fields it
 * fills. A list item selection flows through ShowItemMatches to ShowMatches, which picks a table
 * and code column from fbkConsolKind, queries it and passes the rows to FillPossibleMatches.
 * ShowMatches also stores the current table, column, value and group id in fields for use by the
 * form's other handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ValvoNia.UI.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Feedback.FeedbackEquivProject;
using NormeLin.Plm.Feedback.FeedbackEquivDrawing;
using NormeLin.Plm.Feedback.FeedbackEquivAssembly;
using NormeLin.Plm.Feedback.FeedbackEquivPart;
using NormeLin.Plm.Feedback.FeedbackEquivWorkstation;
using NormeLin.Plm.Feedback.FeedbackEquivProfile;
using NormeLin.Plm.Feedback.FeedbackEquivMaterial;
using NormeLin.Plm.Feedback.FeedbackEquivTreatment;
using NormeLin.Plm.Feedback.FeedbackEquivEmployee;
using NormeLin.Plm.Feedback.FeedbackEquivMef;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Base.Material_Strict;
using NormeLin.Base.Profile_Strict;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// This Form contain manager for FormFixMissmatch form.
    /// </summary>
    public partial class FormFixMissmatchManager : Jalvavel.Forms.Data.FormStandardManager<FormFixMissmatch>
    {
		#region Private methods...

        /// <summary>
        /// Reloads all thirteen tables: ten equivalence tables are read for the current company,
        /// the raw feedback rows come from GetNestingNotConsolidated, and the two strict tables are
        /// read in full. Because the old instances are taken out of SpDatabase first, calling this
        /// again replaces the registered tables instead of piling up stale copies.
        /// </summary>
        private void LoadEquivalenceTables()
        {
            // Each field is null on the first call, so the null check comes before Contains, and
            // Remove runs only for a table that is actually registered.
            if (this.equivProjectTable != null)
            {
                if (base.SpDatabase.Contains(this.equivProjectTable))
                {
                    base.SpDatabase.Remove(this.equivProjectTable);
                }
            }

            if (this.equivDrawingTable != null)
            {
                if (base.SpDatabase.Contains(this.equivDrawingTable))
                {
                    base.SpDatabase.Remove(this.equivDrawingTable);
                }
            }

            if (this.equivAssemblyTable != null)
            {
                if (base.SpDatabase.Contains(this.equivAssemblyTable))
                {
                    base.SpDatabase.Remove(this.equivAssemblyTable);
                }
            }

            if (this.equivPartTable != null)
            {
                if (base.SpDatabase.Contains(this.equivPartTable))
                {
                    base.SpDatabase.Remove(this.equivPartTable);
                }
            }

            if (this.equivWorkstationTable != null)
            {
                if (base.SpDatabase.Contains(this.equivWorkstationTable))
                {
                    base.SpDatabase.Remove(this.equivWorkstationTable);
                }
            }

            if (this.equivProfileTable != null)
            {
                if (base.SpDatabase.Contains(this.equivProfileTable))
                {
                    base.SpDatabase.Remove(this.equivProfileTable);
                }
            }

            if (this.equivMaterialTable != null)
            {
                if (base.SpDatabase.Contains(this.equivMaterialTable))
                {
                    base.SpDatabase.Remove(this.equivMaterialTable);
                }
            }

            if (this.equivTreatmentTable != null)
            {
                if (base.SpDatabase.Contains(this.equivTreatmentTable))
                {
                    base.SpDatabase.Remove(this.equivTreatmentTable);
                }
            }

            if (this.equivEmployeeTable != null)
            {
                if (base.SpDatabase.Contains(this.equivEmployeeTable))
                {
                    base.SpDatabase.Remove(this.equivEmployeeTable);
                }
            }

            if (this.equivMefTable != null)
            {
                if (base.SpDatabase.Contains(this.equivMefTable))
                {
                    base.SpDatabase.Remove(this.equivMefTable);
                }
            }

            if (this.fbkRawTable != null)
            {
                if (base.SpDatabase.Contains(this.fbkRawTable))
                {
                    base.SpDatabase.Remove(this.fbkRawTable);
                }
            }

            if (this.profileStrictTable != null)
            {
                if (base.SpDatabase.Contains(this.profileStrictTable))
                {
                    base.SpDatabase.Remove(this.profileStrictTable);
                }
            }

            if (this.materialStrictTable != null)
            {
                if (base.SpDatabase.Contains(this.materialStrictTable))
                {
                    base.SpDatabase.Remove(this.materialStrictTable);
                }
            }

            // New instances are fetched only after every old one has been removed, so SpDatabase
            // never holds two versions of the same table at once.
            this.equivProjectTable = FeedbackEquivProject_Factory.GetByCpyId(CurrentCompany.ID);
            this.equivDrawingTable = FeedbackEquivDrawing_Factory.GetByCpyID(CurrentCompany.ID);
            this.equivAssemblyTable = FeedbackEquivAssembly_Factory.GetByCpyID(CurrentCompany.ID);
            this.equivPartTable = FeedbackEquivPart_Factory.GetByCpyID(CurrentCompany.ID);
            this.equivWorkstationTable = FeedbackEquivWorkstation_Factory.GetByCpyId(CurrentCompany.ID);
            this.equivProfileTable = FeedbackEquivProfile_Factory.GetByCpyId(CurrentCompany.ID);
            this.equivMaterialTable = FeedbackEquivMaterial_Factory.GetByCpyId(CurrentCompany.ID);
            this.equivTreatmentTable = FeedbackEquivTreatment_Factory.GetByCpyId(CurrentCompany.ID);
            this.equivEmployeeTable = FeedbackEquivEmployee_Factory.GetByCpyId(CurrentCompany.ID);
            this.equivMefTable = FeedbackEquivMef_Factory.GetByCpyId(CurrentCompany.ID);
            // Unlike the tables above, these three are not filtered by company.
            this.fbkRawTable = FeedbackFbkRaw_Factory.GetNestingNotConsolidated();
            this.profileStrictTable = Profile_Strict_Factory.GetAll();
            this.materialStrictTable = Material_Strict_Factory.GetAll();

            // Registration order follows the fetch order, with the raw feedback and strict tables
            // added last.
            base.SpDatabase.Add(this.equivProjectTable);
            base.SpDatabase.Add(this.equivDrawingTable);
            base.SpDatabase.Add(this.equivAssemblyTable);
            base.SpDatabase.Add(this.equivPartTable);
            base.SpDatabase.Add(this.equivWorkstationTable);
            base.SpDatabase.Add(this.equivProfileTable);
            base.SpDatabase.Add(this.equivMaterialTable);
            base.SpDatabase.Add(this.equivTreatmentTable);
            base.SpDatabase.Add(this.equivEmployeeTable);
            base.SpDatabase.Add(this.equivMefTable);

            base.SpDatabase.Add(this.fbkRawTable);
            base.SpDatabase.Add(this.profileStrictTable);
            base.SpDatabase.Add(this.materialStrictTable);
        }

        /// <summary>
        /// Grouped items carry their group id in the group's Tag. Ungrouped items fall back to the
        /// current company in ShowMatches.
        /// </summary>
        private void ShowItemMatches(System.Windows.Forms.ListViewItem ListViewItem)
        {
            if (ListViewItem.Group != null)
            {
                // Only a positive id leads to a lookup, so a group whose tag gives zero or less
                // shows nothing new for that item.
                int workGroupID = ListViewItem.Group.Tag.ToInt32(-1);
                if (workGroupID > 0)
                {
                    ShowMatches(ListViewItem.Text, workGroupID);
                }
            }
            else
            {
                // With no group, tpaFctId keeps its default of -1, which selects the FCT_ID filter
                // on the current company.
                ShowMatches(ListViewItem.Text);
            }
        }

        /// <summary>
        /// Picks the equivalence table and code column for the current kind, then lists two sets of
        /// rows for myMatch: all equivalences, and those whose CRO_DATE equals the current time.
        /// The match controls are enabled only when a table and column were found.
        /// </summary>
        private void ShowMatches(string myMatch, int tpaFctId = -1)
        {
            // The selection state is reset and ResetMatching is called first, so a kind with no table or
            // column leaves nothing from the previous item on screen.
            this.spTable = null;
            // These fields hold the current selection for the form's other handlers, and
            // SetMultiBoxText later receives the same tpaFctId.
            this.unmatchedGroupId = tpaFctId;
            this.equivalenceColumn = "";
            this.unmatchedValue = myMatch;
            this.ResetMatching();
            base.Form.lvePossibleMatch.Columns[0].Text = string.Format(ValvoNia.Base.Traduction.TradWord("Correspondances possibles pour : {0}"), myMatch);

            // Each consolidation kind maps to its equivalence table and the code column used as
            // the prefix of every column read in FillPossibleMatches. Kinds not listed leave spTable
            // null and equivalenceColumn empty.
            switch (this.fbkConsolKind)
            {
                case FbkConsolKind.Project:
                    this.spTable = this.equivProjectTable;
                    this.equivalenceColumn = "PRJ_CODE";
                    break;

                case FbkConsolKind.Drawing:
                    this.spTable = this.equivDrawingTable;
                    this.equivalenceColumn = "DRW_CODE";
                    break;

                case FbkConsolKind.Assembly:
                    this.spTable = this.equivAssemblyTable;
                    this.equivalenceColumn = "ASM_CODE";
                    break;

                case FbkConsolKind.Part:
                    this.spTable = this.equivPartTable;
                    this.equivalenceColumn = "EPR_CODE";
                    break;

                case FbkConsolKind.Workstation:
                    this.spTable = this.equivWorkstationTable;
                    this.equivalenceColumn = "WKC_CODE";
                    break;

                case FbkConsolKind.Profile:
                    this.spTable = this.equivProfileTable;
                    this.equivalenceColumn = "EPR_CODE";
                    break;

                case FbkConsolKind.Material:
                    this.spTable = this.equivMaterialTable;
                    this.equivalenceColumn = "EMA_CODE";
                    break;

                case FbkConsolKind.Treatment:
                    this.spTable = this.equivTreatmentTable;
                    this.equivalenceColumn = "TTR_CODE";
                    break;

                case FbkConsolKind.Employee:
                    this.spTable = this.equivEmployeeTable;
                    this.equivalenceColumn = "EMP_CODE";
                    break;
                case FbkConsolKind.Mef:
                    this.spTable = this.equivMefTable;
                    this.equivalenceColumn = "EMA_CODE";
                    break;
            }

            // Both conditions must hold. A kind outside the switch leaves spTable null, which
            // leads to the reset branch instead.
            if ((this.spTable != null) && (this.equivalenceColumn != ""))
            {
                // Single quotes are doubled so the value stays inside the quoted literal of the
                // filter, for example O'Brien becomes O''Brien. A null match is interpolated as an
                // empty string, giving the test PRJ_CODE = '' for a project.
                string escapedMatch = myMatch == null ? null : myMatch.Replace("'", "''");
                System.Data.DataRow[] src = null;
                // A positive group id filters on CPY_ID = tpaFctId. Otherwise the rows are
                // filtered on FCT_ID = current company ID. With tpaFctId 12 and the project kind,
                // the filter reads PRJ_CODE = 'X' AND CPY_ID= 12.
                if (tpaFctId > 0)
                {
                    src = this.spTable.SelectDataRows($"{this.equivalenceColumn} = '{escapedMatch}' AND CPY_ID= {tpaFctId}");
                }
                else
                {
                    src = this.spTable.SelectDataRows($"{this.equivalenceColumn} = '{escapedMatch}' AND FCT_ID= {ValvoNia.Base.CurrentCompany.ID}");
                }
                // The translated group name is also the group key in FillPossibleMatches, so these
                // rows go into their own group.
                this.FillPossibleMatches(src, this.equivalenceColumn, ValvoNia.Base.Traduction.TradWord("Correspondances (Equivalence) trouvées"));

                // This query adds a CRO_DATE equality against DateTime.Now formatted in the
                // current culture, using the same CPY_ID or FCT_ID choice as above.
                if (tpaFctId > 0)
                {
                    src = this.spTable.SelectDataRows($"{this.equivalenceColumn} = '{escapedMatch}' AND CRO_DATE = '{System.DateTime.Now}' AND CPY_ID= {tpaFctId}");
                }
                else
                {
                    src = this.spTable.SelectDataRows($"{this.equivalenceColumn} = '{escapedMatch}' AND CRO_DATE = '{System.DateTime.Now}' AND FCT_ID= {ValvoNia.Base.CurrentCompany.ID}");
                }
                // A different group name keeps these rows in a second group, apart from the
                // equivalence rows.
                this.FillPossibleMatches(src, this.equivalenceColumn, ValvoNia.Base.Traduction.TradWord("Correspondances du jour"));

                // The group id is passed on so the multi box matches the same company scope as the
                // queries.
                this.SetMultiBoxText(tpaFctId);
                base.Form.lvePossibleMatch.Enabled = true;
                base.Form.dbstbMulti.Enabled = true;
                base.Form.btnAddSuggestion.Enabled = true;
            }
            else
            {
                this.ResetMatching();
            }
        }

        /// <summary>
        /// Adds one list item per row to the group named myGroupName, creating that group on first
        /// use. Column names are built from the code column prefix: with EMP_CODE, the item reads
        /// EMP_CODE_DESCRIPTION_COMMERCIAL, EMP_CODE_ADDEDIT_COUNTER and
        /// EMP_CODE_LASTUPDATE_TIMESTAMP. An empty row array adds nothing, not even the group.
        /// </summary>
        private void FillPossibleMatches(System.Data.DataRow[] myRowsMatch, string myNameColumKey, string myGroupName)
        {
            // Reassigned for every row, so no value carries over between items.
            bool @checked = false;
            System.Windows.Forms.ListViewGroup group = null;
            System.Windows.Forms.ListViewItem.ListViewSubItem item_sub;

            for (int i = 0; i < myRowsMatch.Length; i++)
            {
                // Trimming removes padding from the stored description before it is shown. A
                // DBNull value turns into an empty string.
                string str = myRowsMatch[i][string.Format("{0}_DESCRIPTION_COMMERCIAL", myNameColumKey)].ToString().Trim();
                // The item is pre-checked when the counter is above zero, so a counter of 3 gives
                // a checked item and 0 or a non-number gives an unchecked one.
                @checked = myRowsMatch[i][string.Format("{0}_ADDEDIT_COUNTER", myNameColumKey)].ToInt32(0) > 0;

                group = null;
                // Groups are looked up by Name on each row, so a later call with the same group
                // name appends to the existing group rather than creating a duplicate.
                foreach (System.Windows.Forms.ListViewGroup group3 in this.Form.lvePossibleMatch.Groups)
                {
                    if (group3.Name == myGroupName)
                    {
                        group = group3;
                        break;
                    }
                }

                // The group is created lazily with its name used as both key and header, so a
                // query that returns no rows leaves no empty group.
                if (group == null)
                {
                    group = this.Form.lvePossibleMatch.Groups.Add(myGroupName, myGroupName);
                }

                // Text is set here and again on the next line, so the caption is the trimmed
                // description either way.
                System.Windows.Forms.ListViewItem item = group.Items.Add(str);
                item.Text = str;
                item.Tag = myRowsMatch[i];
                item.Checked = @checked;
                item_sub = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                item.SubItems.Add(item_sub);
                // Membership in a group alone does not display an item, so it is also added to the
                // list view's own Items.
                this.Form.lvePossibleMatch.Items.Add(item);

                // Image index 1 marks rows that have a last-update timestamp, and index 0 marks
                // rows where it is DBNull.
                if (myRowsMatch[i][string.Format("{0}_LASTUPDATE_TIMESTAMP", myNameColumKey)] != System.DBNull.Value)
                {
                    this.Form.lvePossibleMatch.SetSubItemImage(item, item_sub, 1);
                }
                else
                {
                    this.Form.lvePossibleMatch.SetSubItemImage(item, item_sub, 0);
                }
            }
        }

		#endregion
    }
}
