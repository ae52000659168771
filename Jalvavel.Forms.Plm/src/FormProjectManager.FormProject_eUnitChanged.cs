/*
 * Handles a unit change by rewriting the distance and length texts in the profile trees, and
 * builds the length and weight summaries, where each data row gives both an AdvTree node and a pie
 * chart point. It also sets field fonts to show whether project values are assigned. Contacts and
 * document links are loaded into SpDatabase and then bound to their editors. A ListChanged handler
 * keeps the project's COM_DOC_FLG in line with how many document links there are. The single
 * unitConverter is shared and keeps state, so its type must be set before each value is formatted.
 */
using ElnoRa.Chart.Pie;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NormeLin.Base.Contact;
using ValvoNia.Base.Enums;
using NormeLin.Base.Project_Contact;
using Jalvavel.Forms.Data;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ElnoRa.Data;
using NormeLin.Base.Project;
using NormeLin.Base.DocLink;
using ElnoRa.Chart;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin.Plm.SummaryView;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm
{
    public partial class FormProjectManager : Jalvavel.Forms.Data.FormStandardManager<FormProject>, ILockField
    {
        void FormProject_eUnitChanged(object sender, EventArgs e)
        {
            // Conversion runs only when nodeProfile has nodes and the converter's unit differs
            // from the selected default unit. In every other case the method only switches to the
            // profile summary tab at the end.
            if (Form.nodeProfile.Nodes.Count > 0)
            {
                if (unitConverter.SP_Unite != (ValvoNia.Base.Enums.Unite)Form.upDefautUnit.SP_Unite)
                {
                    // These calls run while unitConverter still holds the previous unit, because
                    // the new unit is assigned only after them.
                    ejr();
                    ejs();

                    unitConverter.SP_Unite = (ValvoNia.Base.Enums.Unite)Form.upDefautUnit.SP_Unite;

                    // Each cell text is rebuilt from the raw value in its Tag, so repeated unit
                    // changes never convert an already converted number. A missing or non-numeric
                    // Tag gives 0. Column 1 is formatted as Distance and column 3 as Length,
                    // giving text such as "(value) unit".
                    foreach (Node node in Form.nodeProfileCat.Nodes)
                    {
                        // SP_Type must be reset before each SetVal and sLibUnit pair, because the
                        // converter keeps the type from the previous cell.
                        unitConverter.SP_Type = MeasurementType.Distance;
                        node.Cells[1].Text = string.Format("({0}) {1}", unitConverter.SetVal(node.Cells[1].Tag.ToDouble(0)), unitConverter.sLibUnit());
                        unitConverter.SP_Type = MeasurementType.Length;
                        node.Cells[3].Text = string.Format("({0}) {1}", unitConverter.SetVal(node.Cells[3].Tag.ToDouble(0)), unitConverter.sLibUnit());
                    }

                    // This loop gives nodeProfile the same two-column treatment as nodeProfileCat
                    // above.
                    foreach (Node node in Form.nodeProfile.Nodes)
                    {
                        unitConverter.SP_Type = MeasurementType.Distance;
                        node.Cells[1].Text = string.Format("({0}) {1}", unitConverter.SetVal(node.Cells[1].Tag.ToDouble(0)), unitConverter.sLibUnit());
                        unitConverter.SP_Type = MeasurementType.Length;
                        node.Cells[3].Text = string.Format("({0}) {1}", unitConverter.SetVal(node.Cells[3].Tag.ToDouble(0)), unitConverter.sLibUnit());
                    }
                }
            }
            // The tab switch runs whether or not any conversion took place.
            Form.tsSynthese.SelectedTab = Form.tiSyntheseProfil;
        }
        void FormProject_ePkgUnitChanged(object sender, EventArgs e)
        {
            elg();
        }

        /// <summary>
        /// Clears the length tree and fills it and the pie chart from a single query keyed by
        /// project id and unit, so each tree node matches one chart slice with the same label.
        /// </summary>
        public void LoadSummaryLengths()
        {
            ((AdvTree)Form.tvSyntheseLongueur).Nodes.Clear();

            lengthsChart.Title = ValvoNia.Base.Traduction.TradWord("Longueur/Quantité");
            // If COM_UNI is missing it becomes 0 before the cast to Unite.
            ValvoNia.Base.Enums.Unite unit = (ValvoNia.Base.Enums.Unite)projectRow.COM_UNI.ToInt32(0);
            System.Data.DataTable dt = NormeLin.Plm.SummaryView.SummaryView_Factory.GetPartQuantitiesByLengthRange(projectRow.COM_ID.ToInt32(0), unit, fromArchive, Level.Direct);

            List<PiePoint> pieChartPoints = new List<PiePoint>();
            // With a null or empty table no nodes are added, but SetPoints is still called with
            // the empty list.
            if (dt != null && dt.Rows.Count > 0)
            {
                Node node;
                PiePoint point;
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    int iIndexRange = dr["_RangeIndex"].ToInt32(0);
                    // Range index i is labelled from i-1 to i. For example, index 3 gives "2 à 3
                    // m" in Metric and "2 à 3 inch" for any other unit.
                    string sLabel = string.Format("{0} à {1} {2}", iIndexRange - 1, iIndexRange, unit == ValvoNia.Base.Enums.Unite.Metric ? "m" : "inch");
                    long lngQtyTypeBatiment = dr["QtyTypeBatiment"].ToInt64(0);
                    // The amount is rounded to two decimals for the tree cell only. The chart
                    // value is the quantity, not the amount.
                    double dfAmountMeters = System.Math.Round(dr["AmountMeters"].ToDouble(0), 2);

                    // LengthChart
                    point = new PiePoint($"{sLabel}", lngQtyTypeBatiment, null);

                    // TreeView
                    node = new Node();
                    node.Text = $"{sLabel}";
                    node.Cells.Add(new Cell(lngQtyTypeBatiment.ToString(), Form.elementStyleFar));
                    node.Cells.Add(new Cell(dfAmountMeters.ToString() + ValvoNia.Base.Localization.StringResources.Ml, Form.elementStyleFar));
                    ((AdvTree)Form.tvSyntheseLongueur).Nodes.Add(node);
                    pieChartPoints.Add(point);
                }
            }
            lengthsChart.SetPoints(pieChartPoints);
        }
        /// <summary>
        /// Uses the same pattern as LoadSummaryLengths, but with weight bands and the kg amount
        /// column.
        /// </summary>
        public void LoadSummaryWeight()
        {
            ((AdvTree)Form.tvSyntheseWeight).Nodes.Clear();
            weightsChart.Title = ValvoNia.Base.Traduction.TradWord("Masse/Quantité");
            ValvoNia.Base.Enums.Unite unit = (ValvoNia.Base.Enums.Unite)projectRow.COM_UNI.ToInt32(0);
            System.Data.DataTable dt = NormeLin.Plm.SummaryView.SummaryView_Factory.GetPartQuantitiesByWeightRange(projectRow.COM_ID.ToInt32(0), unit, fromArchive, Level.Direct);

            List<PiePoint> pieChartPoints = new List<PiePoint>();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    int iIndexRange = dr["_RangeIndex"].ToInt32(0);

                    // Metric bands are 5 kg wide, so index 3 gives "10 à 15 kg".
                    string sLabel = string.Format("{0} à {1} {2}", 5 * (iIndexRange - 1), 5 * iIndexRange, "kg");
                    // Any non-Metric unit switches to 10 lb bands, so index 3 gives "20 à 30 lbs".
                    if (unit != ValvoNia.Base.Enums.Unite.Metric)
                        sLabel = string.Format("{0} à {1} {2}", 10 * (iIndexRange - 1), 10 * iIndexRange, "lbs");

                    long lngQtyTypeBatiment = dr["QtyTypeBatiment"].ToInt64(0);
                    double dfAmountKg = System.Math.Round(dr["AmountKg"].ToDouble(0), 2);

                    // Chart
                    PiePoint point = new PiePoint(sLabel, lngQtyTypeBatiment, null);

                    // TreeView
                    Node node = new Node();
                    node.Text = $"{sLabel}";
                    node.Cells.Add(new Cell(lngQtyTypeBatiment.ToString(), Form.elementStyleFar));
                    node.Cells.Add(new Cell(dfAmountKg.ToString() + ValvoNia.Base.Localization.StringResources.Kg, Form.elementStyleFar));
                    ((AdvTree)Form.tvSyntheseWeight).Nodes.Add(node);
                    pieChartPoints.Add(point);
                }
            }
            weightsChart.SetPoints(pieChartPoints);
        }

        void UpdatePrepDegreeFont()
        {
            // The new Font copies the current one and changes only its style, so family and size
            // stay the same. Bold marks an assigned value and Italic marks an unassigned one.
            Form.dbstbPrepDegree.Font = new System.Drawing.Font(Form.dbstbPrepDegree.Font, projectRow.IsAssignedPreparationDegree() ? FontStyle.Bold : FontStyle.Italic);
        }

        void UpdateExecutionClassFont()
        {
            Form.dbstbExcCls.Font = new System.Drawing.Font(Form.dbstbExcCls.Font, projectRow.IsAssignedExecutionClassId() ? FontStyle.Bold : FontStyle.Italic);
        }

        void UpdateWeightCoefFont()
        {
            Form.iiCoefPoids.Font = new System.Drawing.Font(Form.iiCoefPoids.Font, projectRow.IsAssignedShpWeightCoef() ? FontStyle.Bold : FontStyle.Italic);
        }
        void UpdateAreaCoefFont()
        {
            Form.iiCoefSurf.Font = new System.Drawing.Font(Form.iiCoefSurf.Font, projectRow.IsAssignedShpAreaCoef() ? FontStyle.Bold : FontStyle.Italic);
        }
        void UpdateFunctionalFamilyFont(bool forceBold = false)
        {
            // Bold needs both the assigned flag and a real key; a missing key counts as -1.
            // forceBold overrides both tests.
            if ((projectRow.IsAssignedProjectFunctionalFamily() && base.Form.dbstbFunctionalFamily.ValeurCleInt.ToInt32(-1) != -1) || forceBold)
            {
                base.Form.dbstbFunctionalFamily.Font = new Font(base.Form.dbstbFunctionalFamily.Font, FontStyle.Bold);
                return;
            }
            // Unlike the other font helpers, the unassigned state here is Regular, not Italic.
            base.Form.dbstbFunctionalFamily.Font = new Font(base.Form.dbstbFunctionalFamily.Font, FontStyle.Regular);
        }
        void UpdateMajoCoefFont()
        {
            Form.iiCoefMajo.Font = new System.Drawing.Font(Form.iiCoefMajo.Font, projectRow.IsAssignedProjectMajoCoef() ? FontStyle.Bold : FontStyle.Italic);
        }

        void LoadContacts()
        {
            // Both tables must be loaded before BindContacts. The project lookup uses -1 when
            // COM_ID is missing and passes whether the ShippingManagement module is present.
            contactTable = NormeLin.Base.Contact.Contact_Factory.GetAll();
            projectContactTable = Project_Contact_Factory.GetByComId(projectRow.COM_ID.ToInt32(-1), ModuleManager.Manager.HaveModule(Features.ShippingManagement));
        }

        void BindContacts()
        {
            // If either table failed to load, the contact editor is disabled and nothing is
            // registered in SpDatabase.
            if (contactTable != null && projectContactTable != null)
            {
                // The contact list is narrowed to the project's client, or to CLI_ID=-1 when the
                // client id is missing.
                FilterContacts();
                projectContactTable.ContactTable = contactTable;
                SpDatabase.Add(contactTable);
                SpDatabase.Add(projectContactTable);
                // These dependencies tie each project contact row to the project table on COM_ID
                // and to the contact table on CON_ID.
                SpDatabase.AddDependency(projectContactTable, new string[] { "COM_ID" }, projectTable, new string[] { "COM_ID" }, "");
                SpDatabase.AddDependency(projectContactTable, new string[] { "CON_ID" }, contactTable, new string[] { "CON_ID" }, "");
                Form.contactEditor.DataSource = projectContactTable;
                Form.contactEditor.Enabled = true;
            }
            else
                Form.contactEditor.Enabled = false;
        }

        void FilterContacts()
        {
            string sFilter = string.Format("CLI_ID={0}", projectRow.CLI_ID.ToInt32(-1));
            contactTable.Filter = sFilter;
        }

        void LoadDocLinks()
        {
            if (docLinkTable != null)
            {
                // Reload only when the cached list belongs to a different key: outside creation
                // the key is selectedProject, during creation it is the project's COM_ID. Otherwise keep the
                // current table and its subscriptions.
                bool otherEntity = docLinkTable.ColKey1.ToInt32(0) != selectedProject && !base.bEnCreation;
                bool otherProject = docLinkTable.ColKey1.ToInt32(0) != projectRow.COM_ID.ToInt32(0) && base.bEnCreation;
                if (!otherEntity && !otherProject)
                    return;

                // The handler is detached before the old table is removed, so a stale table can no
                // longer change COM_DOC_FLG.
                docLinkTable.ListChanged -= new ListChangedEventHandler(DocLink_ListChanged);
                SpDatabase.Remove(docLinkTable);
            }
            // In creation mode links are fetched for the project row with a DOK_DESIGNATION filter
            // and keyed by COM_ID; otherwise no row or filter is passed and the key is selectedProject.
            docLinkTable = NormeLin.Base.DocLink.DocLink_Factory.GetForEntity(base.bEnCreation ? projectRow : null, base.bEnCreation ? new Dictionary<string, string>() { { "DOK_DESIGNATION", "Fournisseur" } } : null,
                "Designation", base.bEnCreation ? projectRow.COM_ID.ToInt32(0) : selectedProject);
            // The table is registered in SpDatabase before the attachments control gets it. The
            // handler is attached last, so it is attached exactly once for each table that is
            // loaded.
            SpDatabase.Add(docLinkTable);
            Form.dlAttachments.SpDatabase = SpDatabase;
            Form.dlAttachments.DocLinkTable = docLinkTable;
            docLinkTable.ListChanged += new ListChangedEventHandler(DocLink_ListChanged);
        }

        void DocLink_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Change types other than added and deleted are ignored.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemDeleted:
                    // The flag is cleared only when the last link is deleted, and it is written
                    // only if it is not already 0.
                    if (docLinkTable.Count == 0 && projectRow.COM_DOC_FLG.ToInt32(0) != 0)
                        projectRow.COM_DOC_FLG = 0;
                    break;

                case ListChangedType.ItemAdded:
                    // Any added link sets the flag to 1, and the write is skipped when it is
                    // already 1.
                    if (projectRow.COM_DOC_FLG.ToInt32(0) != 1)
                        projectRow.COM_DOC_FLG = 1;
                    break;
            }
        }

    }
}
