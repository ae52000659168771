/*
 * Event handlers and helpers for the project manager form. They reset the employee selector to
 * account managers, offer earlier revisions for comparison, react to the material and profile
 * upgrade switches, and build the project summary tree and pie chart. The revision popup and its
 * sub-buttons share the lastIndex field: the popup sets it from the selected revision row, and a
 * sub-button click passes it to the comparison form as the upper bound. LoadSummaryTree fetches
 * per-category and per-profile summary rows and turns each row into a tree node through FillNode.
 * GeneratePieChart reuses the per-category table that LoadSummaryTree cached, so it reflects the
 * last tree load.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Solrozo;
using ElnoRa;
using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Employee;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.SummaryView;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NormeLin.Base.Equivalence;
using ElnoRa.Cad;
using NormeLin.Plm.Revision;
using TeldaRia;
using Traduction = ValvoNia.Base.Traduction;
using ChartControl = ElnoRa.Chart.ChartControl;

namespace Jalvavel.Forms.Plm
{
    public partial class FormProjectManager : FormStandardManager<FormProject>,ILockField
    {
        #region Private Methods


        #region Implement Manager
      
        /// <summary>
        /// Puts the employee selector in query mode and replaces its command with the account
        /// managers of the current company, then empties its query text.
        /// </summary>
        private void btnChangeResponsible_Change(object pSender, EventArgs pE)
        {
            // On expande le filtre si il est réduit
            Form.dbstbEmployee.ModeRequete = true;

            // On recharge les responsables en filtrant dessus
            Form.dbstbEmployee.Command = Employee_Factory.GetCommandAccountManagers(CurrentCompany.ID);

            Form.dbstbEmployee.Requete = string.Empty;
        }

        /// <summary>
        /// Only a change of the TextLocalEn property marks the form as modified; every other
        /// property notification is ignored.
        /// </summary>
        private void btnChangeManagersItem_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TextLocalEn")
                m_HasChanged = true;
        }

        /// <summary>
        /// Rebuilds the revision sub-buttons each time the popup opens. If a row is selected but
        /// its bound item is not a Revision_Row, no buttons are built and lastIndex keeps its
        /// previous value. With no selected row, the list stays empty and lastIndex is set to -1.
        /// </summary>
        private void btnBaseRevision_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            Revision_Row revRow;

            // Clearing first stops buttons from earlier openings from piling up as duplicates.
            Form.btnBaseRevision.SubItems.Clear();

            // On controle que la ligne du grid soit remplie
            if (Form.dgvRevision.SelectedRow.Count > 0)
            {

                // On recupere le revision_row par rapport au grid
                revRow = Form.dgvRevision.CurrentRow.DataBoundItem as Revision_Row;

                if (revRow != null)
                {
                    // REV_NUM is both the upper bound of the sub-button loop and the value kept as
                    // the max revision, so only revisions strictly below the selected one are
                    // offered. With REV_NUM 3, buttons 0, 1 and 2 are built and lastIndex
                    // becomes 3.
                    lastIndex = Convert.ToInt32(revRow.REV_NUM);

                    // On crée les boutons de revision
                    for (int i = 0; i < Convert.ToInt32(revRow.REV_NUM); i++)
                    {
                        // The revision number is stored in the button's Tag, and
                        // BtnSubBaseRevision_Click reads it back as the lower bound.
                        ButtonItem btnSubBaseRevision = new ButtonItem();

                        // Text du bouton
                        btnSubBaseRevision.Text = Traduction.TradWord("Révision") + " :  " + i.ToString();
                        btnSubBaseRevision.Tag = i; // index de la revision

                        // Event
                        btnSubBaseRevision.Click += new EventHandler(BtnSubBaseRevision_Click);
                        // Ajout du bouton en sous bouton de btnBaseRevison
                        Form.btnBaseRevision.SubItems.Add(btnSubBaseRevision);
                    }
                }
            }
            else
            {
                // Valeur nulle correpondant a la version initiale
                lastIndex = -1;
            }
        }

        /// <summary>
        /// Ouverture de la fenêtre modale de comparaison de révision
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSubBaseRevision_Click(object sender, EventArgs e)
        {
            // The clicked revision is the minimum and lastIndex, set when the popup opened, is the
            // maximum. With REV_NUM 3 and the button for revision 1 clicked, the form compares
            // revision 1 with revision 3. The project ID and name come from projectRow, and the
            // name is also used in the window title.
            var frmCompareRevision = new FormCompareRevisionManager();
            frmCompareRevision.RevNumMin = Convert.ToInt32(((ButtonItem)sender).Tag);

            // Valeur de la revision max
            frmCompareRevision.RevNumMax = lastIndex;

            //Id du projet
            frmCompareRevision.ComId = Convert.ToInt32(projectRow.COM_ID);

            //Nom du projet
            frmCompareRevision.ComNam = ((Project_Base_Row)projectRow).COM_NAM.ToString();

            OpenModalManagedForm(frmCompareRevision, false, Traduction.TradWord("Comparer la Révision du Projet") + " : " + ((Project_Base_Row)projectRow).COM_NAM.ToString());
        }

        /// <summary>
        /// Acts only when the editor's ID is not -1. The material upgrade tab is shown only if the
        /// checkbox is checked and Param.EquivNuance is on. Unchecking the box calls Delete(false)
        /// on equivalenceTable when that table exists.
        /// </summary>
        private void materialUpgradeEditor_MaterialUpgradeChanged(object sender, EventArgs e)
        {
            if (Form.materialUpgradeEditor.ID != -1)
            {
                Form.tiMaterialUpgrade.Visible = Form.chbMaterialUpgrade.Checked && Param.EquivNuance;
                if (!Form.chbMaterialUpgrade.Checked && equivalenceTable != null)
                    equivalenceTable.Delete(false);
            }
        }

        /// <summary>
        /// Same logic for profiles. It reads profileUpgradeEditor, chbProfileUpgrade and
        /// Param.EquivProfile, and calls Delete on secondEquivalenceTable.
        /// </summary>
        private void profileUpgradeEditor_MaterialUpgradeChanged(object sender, EventArgs e)
        {
            if (Form.profileUpgradeEditor.ID != -1)
            {
                Form.tiProfileUpgrade.Visible = Form.chbProfileUpgrade.Checked && Param.EquivProfile;
                if (!Form.chbProfileUpgrade.Checked && secondEquivalenceTable != null)
                    secondEquivalenceTable.Delete(false);
            }
        }


        /// <summary>
        /// Create new node with summaryViewRow
        /// </summary>
        public void LoadSummaryTree()
        {
            // Both node lists are emptied first, so reloading the tree does not duplicate nodes.
            this.Form.nodeProfileCat.Nodes.Clear();
            this.Form.nodeProfile.Nodes.Clear();

            DevComponents.AdvTree.Node nodeChild;
            SummaryView_Table summaryViewTableProfile;

            // The per-category result is kept in the summaryViewTable field because
            // GeneratePieChart reads it later; the per-profile table below stays local.
            // fromArchive is passed through to both queries.
            this.summaryViewTable = SummaryView_Factory.GetForProjectByProfileCategory((int)this.projectRow.COM_ID, this.fromArchive);

            if (this.summaryViewTable != null && this.summaryViewTable.Count > 0)
            {
                foreach (SummaryView_Row summaryViewRow in this.summaryViewTable)
                {
                    nodeChild = this.GetProfileCatNode(summaryViewRow);

                    this.Form.nodeProfileCat.Nodes.Add(nodeChild);
                }
            }

            summaryViewTableProfile = SummaryView_Factory.GetForProject((int)this.projectRow.COM_ID, this.fromArchive);
            if (summaryViewTableProfile != null && summaryViewTableProfile.Count > 0)
            {
                foreach (SummaryView_Row summaryViewRow in summaryViewTableProfile)
                {
                    nodeChild = this.GetProfileNode(summaryViewRow);

                    this.Form.nodeProfile.Nodes.Add(nodeChild);
                }
            }

            // After the tree is filled, the chart selector goes back to quantity and the bar chart
            // is redrawn.
            this.Form.cbChart.SelectedItem = this.Form.cbiQty;
            this.Form.barChartProfil.Refresh();
        }

        /// <summary>
        /// Create node 
        /// </summary>
        /// <param name="summaryViewRow"></param>
        public DevComponents.AdvTree.Node GetProfileCatNode(SummaryView_Row summaryViewRow)
        {
            // Labelled with the profile category; GetProfileNode does the same but uses the
            // profile name.
            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();

            node.Text = summaryViewRow.PRF_CAT.ToString();

            this.FillNode(node, summaryViewRow);

            return node;
        }

        /// <summary>
        /// Create node 
        /// </summary>
        /// <param name="summaryViewRow"></param>
        public DevComponents.AdvTree.Node GetProfileNode(SummaryView_Row summaryViewRow)
        {
            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();

            node.Text = summaryViewRow.PRF_NAM.ToString();

            this.FillNode(node, summaryViewRow);

            return node;
        }

        /// <summary>
        /// The shared unitConverter is stateful. SP_Type must be set before each SetVal and
        /// sLibUnit pair so the converted value and the unit label refer to the same measurement:
        /// length first, then weight. Quantity is shown as the raw count with no conversion.
        /// </summary>
        public void FillNode(DevComponents.AdvTree.Node node, SummaryView_Row summaryViewRow)
        {
            DevComponents.AdvTree.Cell cellCountLength,cellCountPds,cellCountQty;
            System.Drawing.Image icon16x16;
            Double quantity;
            this.unitConverter.SP_Type = MeasurementType.Length;

            // The cell text shows the converted value with its unit, while Tag keeps the raw
            // CUM_PCE_LEN value.
            cellCountLength = new DevComponents.AdvTree.Cell(this.unitConverter.SetVal(summaryViewRow.CUM_PCE_LEN.ToDouble()) + " " + this.unitConverter.sLibUnit(), this.Form.elementStyleFar);
            cellCountLength.Tag = summaryViewRow.CUM_PCE_LEN;

            this.unitConverter.SP_Type = MeasurementType.Poids;

            cellCountPds = new DevComponents.AdvTree.Cell(this.unitConverter.SetVal(summaryViewRow.CUM_PCE_PDS.ToDouble()) + " " + this.unitConverter.sLibUnit(), this.Form.elementStyleFar);
            cellCountPds.Tag = summaryViewRow.CUM_PCE_PDS;

            quantity = summaryViewRow.CUM_PCE_QTY.ToDouble();
            cellCountQty = new DevComponents.AdvTree.Cell(quantity.ToString(), this.Form.elementStyleFar);

            // The order in which cells are added sets the column order: quantity, weight, length.
            node.Cells.Add(cellCountQty);
            node.Cells.Add(cellCountPds);
            node.Cells.Add(cellCountLength);

            // PRF_CAT is converted to a char and cast to Profile_Category to look up the icon for
            // its type.
            icon16x16 = this.GetIcon((Profile_Category)Convert.ToChar(summaryViewRow.PRF_CAT));
            
            if (icon16x16!=null)
                node.Image = icon16x16;
        }

        /// <summary>
        /// Loads the profile types once, on first use, and caches them in profileTypes. The 24x20
        /// icon is scaled to 16x16. Any failure, such as a category missing from the collection, is
        /// rethrown as a new Exception that wraps the original, so it reaches FillNode and
        /// LoadSummaryTree.
        /// </summary>
        private System.Drawing.Image GetIcon(Profile_Category cat)
        {
            try
            {
                if (this.profileTypes == null)
                {
                    this.profileTypes = ProfileTypeCollection.GetAll();
                }

                return new Bitmap(this.profileTypes[cat].Icon24x20.ToBitmap(), new Size(16, 16));
            }
            catch (Exception ex)
            {
                throw new Exception("Le lecteur des icons n'a pas pu trouver l'icon de la catégorie de profile", ex);
            }
        }

        /// <summary>
        /// Generate pie chart.
        /// </summary>
        private void GeneratePieChart()
        {
            // Builds one pie slice per category row in summaryViewTable. If cbChart is on
            // quantity, slices use CUM_PCE_QTY with the default measure formatter; otherwise they
            // use CUM_PCE_PDS formatted as kilograms. The title includes the selected chart item's
            // text.
            ChartMeasure chartMeasure = default;
            Double pieValue; 
            // Build pie control.
            profileTypesChart.Title = string.Format("Répartition détaillée du {0} par {1}",ValvoNia.Base.Traduction.TradWord("Projet"),Form.cbChart.SelectedItem.ToString());
            var pies = new List<PiePoint>();
            if (this.summaryViewTable != null && this.summaryViewTable.Count > 0)
            {
                foreach (SummaryView_Row item in this.summaryViewTable)
                {
                    // teste si cliqué sur qté
                    if (this.Form.cbChart.SelectedItem == this.Form.cbiQty)
                    {
                        // Reset on every row so a quantity slice never keeps the kilogram
                        // formatter.
                        chartMeasure = default;
                        pieValue = item.CUM_PCE_QTY.ToDouble();
                    }
                    else
                    {
                        chartMeasure = ChartMeasure.WeightKilo;
                        pieValue = item.CUM_PCE_PDS.ToDouble();
                    }

                    var pie = new PiePoint(item.PRF_CAT.ToString(), pieValue);
                    pie.Formatter = ChartControl.GetFormatter(chartMeasure);
                    pies.Add(pie);
                }
            }

            // With a null or empty table the list is empty, so the chart is given no points.
            profileTypesChart.SetPoints(pies);
        }
        #endregion Implement Manager

        #endregion Private Methods

       
    }
}
