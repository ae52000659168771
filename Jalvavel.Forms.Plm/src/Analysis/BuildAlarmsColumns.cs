/*
 * Sets up the columns and behaviour of two SP_DataGridView grids for the analysis screens: a
 * workstation list and an alarms-and-messages list. Each method adds its columns in display order,
 * with headers passed through Traduction.TradWord. Each then applies the same grid settings:
 * read-only, no new rows, filtering on, configuration saved, and a column context menu. Finally
 * each calls SetColumnRecherche, naming the workstation grid's button column and the alarms grid's
 * site column. A grid should get only one of these setups, because both methods add columns
 * without clearing existing ones.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Analysis
{
    class BuildAlarmsColumns
    {
        #region Variables
        internal const String pmcWsAlarmsAndMessagesRepartitionName = "pmcWsAlarmsAndMessages";
        #endregion

        #region Fonctions

        internal static void WorkstationFilter(SP_DataGridView dgv)
        {
            DataGridViewColumn col = null;
            ProgressMonitorColumn pmc = null;
            // The search button column is added first and frozen, so it stays visible while the
            // other columns scroll horizontally.
            DataGridViewColumn cRecherche = SP_DataGridViewColumn.AddTextBoxColumn("Btn", "cRecherche");
            {
                cRecherche.Frozen = true;
                dgv.Columns.Add(cRecherche);
            }
            {
                // The progress column shows the Nom text while drawing its progress from IND_Oee.
                // It is named IND_Oee, so code looking the column up by name must use that name
                // rather than Nom.
                pmc = new ProgressMonitorColumn();
                pmc.HeaderText = Traduction.TradWord("TRS");
                pmc.DataPropertyName = "Nom";
                pmc.ProgressDataPropertyName = "IND_Oee";
                pmc.Name = "IND_Oee";
                dgv.Columns.Add(pmc);
            }
            {
                col = SP_DataGridViewColumn.AddTextBoxColumn("Nom", "cRecherche");
                col.HeaderText = Traduction.TradWord("Poste");
                dgv.Columns.Add(col);
            }

            // Site and department columns appear only when site/department management is on, so
            // column count and order depend on Param.GestionSiteDept.
            if (Param.GestionSiteDept)
            {
                col = SP_DataGridViewColumn.AddTextBoxColumn("Site_NOM", "cRecherche");
                col.HeaderText = Traduction.TradWord("Site");
                dgv.Columns.Add(col);

                col = SP_DataGridViewColumn.AddTextBoxColumn("Dept_NOM", "cRecherche");
                col.HeaderText = Traduction.TradWord("Département");
                dgv.Columns.Add(col);
            }

            // Disabling header height resizing keeps the header row at a fixed height.
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = false;
            dgv.SaveConfig = true;
            dgv.SupportFiltering = true;
            dgv.AllowUserToAddRows = false;
            // The frozen button column built above is registered as the grid's search column.
            dgv.SetColumnRecherche(cRecherche);
        }

        internal static void AlarmsAndMessages(SP_DataGridView dgv)
        {
            // The image column shows an alarm-or-message icon. It is created first but, like the
            // other columns, only added once all of them are built.
            SP_ImageColumn imgC = SP_DataGridViewColumn.AddImageColumn("IMG", ElnoRa.SP_ImageColumnType.AlarmOrMessage, true);
            DataGridViewColumn colSite, colEntity, colType, colLibelle, colMessage, colCursor;
            {
                colSite = SP_DataGridViewColumn.AddTextBoxColumn("Site_NOM", "cRecherche");
                colSite.HeaderText = Traduction.TradWord("Site");
            }
            {
                colEntity = SP_DataGridViewColumn.AddTextBoxColumn("ENTITY_TITRE", "cRecherche");
                colEntity.HeaderText = Traduction.TradWord("Entité");
            }
            {
                colType = SP_DataGridViewColumn.AddTextBoxColumn("TYPE_NOM", "cRecherche");
                colType.HeaderText = Traduction.TradWord("Type");
            }
            {
                // Libellé, Message and Curseur pass true as a third argument, which the Site,
                // Entité and Type columns do not.
                colLibelle = SP_DataGridViewColumn.AddTextBoxColumn("SAM_Libelle", "cRecherche", true);
                colLibelle.HeaderText = Traduction.TradWord("Libellé");
            }
            {
                colMessage = SP_DataGridViewColumn.AddTextBoxColumn("SAM_Message", "cRecherche", true);
                colMessage.HeaderText = Traduction.TradWord("Message");
            }
            {
                colCursor = SP_DataGridViewColumn.AddTextBoxColumn("SAM_EnumCursorTypeMessage_NULL", "cRecherche", true);
                colCursor.HeaderText = Traduction.TradWord("Curseur");
            }

            // The order of these Add calls sets the display order: icon, site, entity, type,
            // label, message, cursor.
            dgv.Columns.Add(imgC);
            dgv.Columns.Add(colSite);
            dgv.Columns.Add(colEntity);
            dgv.Columns.Add(colType);
            dgv.Columns.Add(colLibelle);
            dgv.Columns.Add(colMessage);
            dgv.Columns.Add(colCursor);
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = false;
            dgv.SaveConfig = true;
            dgv.SupportFiltering = true;
            dgv.AllowUserToAddRows = false;
            // Unlike WorkstationFilter, this grid has no button column, so the site column is
            // registered as its search column.
            dgv.SetColumnRecherche(colSite);

        }

        #endregion
    }
}
