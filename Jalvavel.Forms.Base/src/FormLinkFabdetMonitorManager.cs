/*
 * Opens the manufacturing link monitoring dialog for one link id. The constructor loads that
 * link's rows through LinkFabdetMonitor_Factory, builds the grid columns by hand, binds the table
 * to the form's binding source and then lets users resize columns. HandleEvents and UnhandleEvents
 * attach and detach the OK button's click, and that click closes the dialog. Text columns go into
 * the grid first, followed by the date columns and then the integer columns. Each header is a
 * translation of its field name.
 */
using System;
using System.Windows.Forms;

using NormeLin.Base.Feedback.LinkFabdetMonitor;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using DateTimeInputColumn = DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn;

namespace Jalvavel.Forms.Base
{
	/// <summary>
	/// Manager du monitoring d'un lien de fabrication
	/// </summary>
	public sealed class FormLinkFabdetMonitorManager : FormBaseDialogManager<FormLinkFabdetMonitor>
	{
        public FormLinkFabdetMonitorManager(int id)
        {
            // The id is passed as-is to the query that loads the link's rows along with their
            // fabdet details.
            LinkFabdetMonitor_Table ftable = LinkFabdetMonitor_Factory.GetByLnkIdWithFabDetDetails(id);

            // Columns are added before the table is bound because the designer turned off
            // AutoGenerateColumns. Any field without a matching DataPropertyName here stays
            // hidden.
            DefineGridColumns();

            Form.bsLinkfabdetMonitor.DataSource = ftable;
            // This overrides the designer setting, which blocks column resizing.
            Form.dgvLinkFabdetMonitor.AllowUserToResizeColumns = true;
        }

        #region ********** HandleEvents ***********

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing a new delegate works because delegates with the same target and method are
            // equal. Each subscription from HandleEvents is undone this way.
            Form.btnOk.Click -= new System.EventHandler(this.btnOk_Click);
        }

        #endregion

        #region  ********* Méthodes *******************

            private void DefineGridColumns()
            {
                // Champs de la table des temps des linkfabdets
                DataGridViewTextBoxColumn dgvTypeCol = CreateTextBoxColumn("LKFT_TYPE", Traduction.TradWord ("LKFT_TYPE"), 110);
                // The header is left empty here and set just before the column is added to the
                // grid.
                DateTimeInputColumn dgvTpsStdCol = SP_DataGridViewColumn.AddDateTimeInputColumn("LKFT_STD", "", true, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Hidden);
                DateTimeInputColumn dgvDoneCol = SP_DataGridViewColumn.AddDateTimeInputColumn("LKFT_DONE", "", true, false, false, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Hidden);


                // Champs des linkfabdets affectés
                DataGridViewTextBoxColumn dgvFabCol = CreateTextBoxColumn("LKFD_OF", Traduction.TradWord("LKFD_OF"), 110);
                IntegerInputColumn dgvOpeCol = SP_DataGridViewColumn.AddIntegerInputColumn("QQ_LIB", "", false);
                IntegerInputColumn dgvPRNumCol = SP_DataGridViewColumn.AddIntegerInputColumn("LKFT_PRNUM", "", false);

                DataGridViewTextBoxColumn dgvObsCol = CreateTextBoxColumn("LKFD_OBS", Traduction.TradWord("LKFD_OBS"), 110);
                DataGridViewTextBoxColumn dgvDRelCol = CreateTextBoxColumn("LKFD_DREL", Traduction.TradWord("LKFD_DREL"), 110);

                DataGridViewTextBoxColumn dgvDateFinPrev = CreateTextBoxColumn("DATE_FIN_PREV", Traduction.TradWord("DATE_FIN_PREV"), 110);
                DataGridViewTextBoxColumn dgvTimeConsumed = CreateTextBoxColumn("TIME_CONSUMED", Traduction.TradWord("TIME_CONSUMED"), 110);


                // The grid shows columns in the order they are added, not the order they were
                // created. Here that is TYPE, OF, OBS, DREL, DATE_FIN_PREV, TIME_CONSUMED, STD,
                // DONE, QQ_LIB and PRNUM.
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvTypeCol);
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvFabCol);
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvObsCol);
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvDRelCol);
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvDateFinPrev);
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvTimeConsumed);
                // The factory-built columns get their translated headers here, since they were
                // created with empty ones.
                dgvTpsStdCol.HeaderText = Traduction.TradWord("LKFT_STD");
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvTpsStdCol);
                dgvDoneCol.HeaderText = Traduction.TradWord("LKFT_DONE");
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvDoneCol);
                dgvOpeCol.HeaderText = Traduction.TradWord("QQ_LIB");
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvOpeCol);
                dgvPRNumCol.HeaderText = Traduction.TradWord("LKFT_PRNUM");
                Form.dgvLinkFabdetMonitor.Columns.Add(dgvPRNumCol);
            }

            /// <summary>
            /// Name and DataPropertyName share one field name, so a column can be found by its
            /// bound field. Every column made here is read-only, and the width is in pixels.
            /// </summary>
            private DataGridViewTextBoxColumn CreateTextBoxColumn(string dataPropertyName, string headerText, int width)
            {
                return new DataGridViewTextBoxColumn
                {
                    DataPropertyName = dataPropertyName,
                    HeaderText = headerText,
                    Name = dataPropertyName,
                    Width = width,
                    ReadOnly = true
                };
            }
        #endregion

            #region ********* Events **************

            private void btnOk_Click(object sender, EventArgs e)
            {
                // OK only closes the dialog; nothing in the grid is saved.
                Close();
            }

            #endregion
        }
}
