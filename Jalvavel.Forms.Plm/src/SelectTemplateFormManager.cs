/*
 * Runs a selection dialog that lets the user pick one file from a template list, a workstation
 * list or a connection list, and exposes the chosen file's bytes as a stream. A constructor
 * receives either a tooling row or only a workstation id and calls HandleCombosByTolInfo, which
 * fills the lists and shows only one of the workstation and connection tabs. Selection changes and
 * tab changes keep the OK button enabled only while the active list has exactly one selected item.
 * OK, double-click or Return stores the stream in SelectedStream and sets the dialog result.
 */
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using ValvoNia.Base.Enums;
using NormeLin.Base.Tooling;
using DevComponents.DotNetBar;
using NormeLin.Plm.WsPath;
using NormeLin.Plm.WsTool;
using NormeLin.Plm.Xls_Template;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm
{
    public class SelectTemplateFormManager : FormManager<SelectTemplateForm>
    {
        #region Attributes

        /// <summary>
        /// Template rows loaded for the (remapped) tool code; each row is also stored as the Tag of
        /// its template list item.
        /// </summary>
        private Xls_Template_Table xls = null;

        /// <summary>
        /// Set only by HandleFormPropertyOk, so it stays null when the dialog is cancelled or
        /// closed without a single selection.
        /// </summary>
        private Stream fileStream = null;
        public Stream SelectedStream
        {
            get { return this.fileStream; }
        }
        #endregion

        #region Members
        /// <summary>
        /// Workstation whose own entries are left out of the workstation or connection list; -1
        /// means nothing is excluded.
        /// </summary>
        private int currentWsId = -1;
        #endregion
        #region Constructors
        public SelectTemplateFormManager(int cpyId, int currentWsId, Tooling_Row toolingRow)
        {
            this.currentWsId = currentWsId;
            // A null or DBNull TOL_COR falls back to -1, which is then cast to Usinage.
            int tolCordB = -1;
            if (toolingRow.TOL_COR != System.DBNull.Value)
            {
                if (toolingRow.TOL_COR != null)
                {
                    tolCordB = Convert.ToInt32(toolingRow.TOL_COR);
                }
            }
            // If the resulting code is Usinage.AssemblyUnknow, HandleCombosByTolInfo throws unless
            // TOL_ID is -1.
            this.HandleCombosByTolInfo(
                                        (Usinage)tolCordB,
                                        Convert.ToInt32(toolingRow.TOL_ID));
        }
        /// <summary>
        /// Used when no tooling row exists; passes AssemblyUnknow with tool id -1, so only the
        /// connection tab is shown.
        /// </summary>
        public SelectTemplateFormManager(int cpyId, int currentWspId)
        {
            this.currentWsId = currentWspId;
            //le -1 remplace le toolingSpId que l'on a pas lors de la creation du flux (pas créé dans CADdataBase)
            this.HandleCombosByTolInfo(
                                        Usinage.AssemblyUnknow,
                                        -1);

        }
        #endregion

        #region Main methode

        #endregion
        #region Initialization

        #endregion

        #region Handle - Unhandle

        /// <summary>
        /// Every list's SelectedIndexChanged and the tab strip's SelectedTabChanged go to
        /// ValidStateFormProperty, and every list's DoubleClick goes to the OK handler.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.form.lvTemplateFileList.SelectedIndexChanged += new System.EventHandler(this.HandleFormSelectedTabChanged);
            this.form.btnOk.Click += new System.EventHandler(HandleFormPropertyOk);
            this.form.btnCancel.Click += new System.EventHandler(HandleFormPropertyCancel);
            this.form.tabStrip1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.HandleFormSelectedTabChanged);
            this.form.lvWorkstationFileList.SelectedIndexChanged += new System.EventHandler(this.HandleFormSelectedTabChanged);
            this.form.lvConnectionFileList.SelectedIndexChanged += new System.EventHandler(this.HandleFormSelectedTabChanged);
            this.form.lvTemplateFileList.DoubleClick += new System.EventHandler(this.HandleFormItemDoubleClick);
            this.form.lvWorkstationFileList.DoubleClick += new System.EventHandler(this.HandleFormItemDoubleClick);
            this.form.lvConnectionFileList.DoubleClick += new System.EventHandler(this.HandleFormItemDoubleClick);
            this.form.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleFormKeyDown);
        }

        /// <summary>
        /// Detaches exactly the handlers attached in HandleEvents; a freshly created delegate still
        /// removes the earlier one because delegates compare equal by target and method.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.form.lvTemplateFileList.SelectedIndexChanged -= new System.EventHandler(this.HandleFormSelectedTabChanged);
            this.form.btnOk.Click -= new System.EventHandler(HandleFormPropertyOk);
            this.form.btnCancel.Click -= new System.EventHandler(HandleFormPropertyCancel);
            this.form.tabStrip1.SelectedTabChanged -= new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.HandleFormSelectedTabChanged);
            this.form.lvWorkstationFileList.SelectedIndexChanged -= new System.EventHandler(this.HandleFormSelectedTabChanged);
            this.form.lvConnectionFileList.SelectedIndexChanged -= new System.EventHandler(this.HandleFormSelectedTabChanged);
            this.form.lvConnectionFileList.DoubleClick -= new System.EventHandler(this.HandleFormItemDoubleClick);
            this.form.lvTemplateFileList.DoubleClick -= new System.EventHandler(this.HandleFormItemDoubleClick);
            this.form.lvWorkstationFileList.DoubleClick -= new System.EventHandler(this.HandleFormItemDoubleClick);
            this.form.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.HandleFormKeyDown);
        }

		#endregion

		#region Traductions
		/// <summary>
		/// Translates the window title after the base translation step.
		/// </summary>
		protected override void Trad()
		{
			base.Trad();

			form.Text = Traduction.TradWord(form.Text);
		}
		#endregion

		#region Events
		/// <summary>
		/// Reads only the list on the active tab and acts only when it has exactly one selected
		/// item, otherwise the dialog stays open with no stream set. Template rows produce their
		/// own stream, while workstation and connection rows wrap their file column's bytes through
		/// GetFileStream.
		/// </summary>
		private void HandleFormPropertyOk(object sender, EventArgs e)
        {
            if (this.form.tabStrip1.SelectedTab == this.form.tiTemplate)
            {
                if (this.form.lvTemplateFileList.SelectedItems.Count == 1)
                {
                    this.fileStream = ((Xls_Template_Row)this.form.lvTemplateFileList.SelectedItems[0].Tag).GetFileStream();
                    // Setting DialogResult on a modally shown form closes it and returns this
                    // value to the caller.
                    this.form.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else if (this.form.tabStrip1.SelectedTab == this.form.tiWorkstation)
            {
                if (this.form.lvWorkstationFileList.SelectedItems.Count == 1)
                {
                    this.fileStream = this.GetFileStream(((DataRow)this.form.lvWorkstationFileList.SelectedItems[0].Tag)[NormeLin.Plm.WsTool.WsTool_Base.WSTOL_FIL]);
                    this.form.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else if (this.form.tabStrip1.SelectedTab == this.form.tiConnection)
            {
                if (this.form.lvConnectionFileList.SelectedItems.Count == 1)
                {
                    this.fileStream = this.GetFileStream(((DataRow)this.form.lvConnectionFileList.SelectedItems[0].Tag)[WsPath_Base.WSPATH_FIL]);
                    this.form.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        }

        private void HandleFormPropertyCancel(object sender, EventArgs e)
        {
            this.form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void HandleFormKeyDown(object sender, KeyEventArgs e)
        {
            // KeyData carries modifier keys, so Shift+Enter or Ctrl+Escape do not match these
            // tests.
            if (e.KeyData == Keys.Return)
            {
                // Return follows the OK button's enabled state, so it cannot accept a selection
                // that ValidStateFormProperty has rejected.
                if (this.form.btnOk.Enabled)
                {
                    this.HandleFormPropertyOk(this, new EventArgs());
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (this.form.btnCancel.Enabled)
                {
                    this.HandleFormPropertyCancel(this, new EventArgs());
                }
            }
        }

        #endregion
        #region Private methods

        #endregion
        #region Methodes
        private System.Data.DataTable dtbTolWs = null;
        private System.Data.DataTable dtbWsWs = null;

        /// <summary>
        /// Validates the tool code, fills either the connection or the workstation list, maps tool
        /// variants to their family code, then loads the templates for that code and pre-selects
        /// the first item of each non-empty list.
        /// </summary>
        private void HandleCombosByTolInfo(Usinage tolCor_b, int tolID)
        {
            // AssemblyUnknow is only valid with tool id -1; any other id throws.
            if (tolCor_b == Usinage.AssemblyUnknow)
            {
                if (tolID != -1)
                {
                    throw new System.Exception("Error tol_id not valid");
                }
            }

            if (tolCor_b == Usinage.AssemblyUnknow)
            {
                // Connections between workstations are listed for the current company, excluding
                // rows whose second workstation is the current one; each item is labelled "first
                // <-> second".
                this.form.tiWorkstation.Visible = false;
                this.form.tiConnection.Visible = true;
                this.dtbWsWs = NormeLin.Plm.WsPath.WsPath_Factory.GetWspIdWs1NamWs2NamWspPrmByCpyId(ValvoNia.Base.CurrentCompany.ID);
                foreach (System.Data.DataRow row in this.dtbWsWs.Rows)
                {
                    if (this.currentWsId == -1 || (this.currentWsId != -1 && this.currentWsId != Convert.ToInt32((row)[WsPath_Base.WSPIDWS2])))
                    {
                        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
                        string name = row[WsPath_Base.WS1_NAM].ToString().Trim() + " <-> " + row[WsPath_Base.WS2_NAM].ToString().Trim();
                        item.Name = name;
                        item.Text = name;
                        item.Tag = row;
                        this.form.lvConnectionFileList.Items.Add(item);
                    }
                }
            }
            else
            {
                // Workstations linked to the given tool are listed, excluding the current
                // workstation.
                this.form.tiWorkstation.Visible = true;
                this.form.tiConnection.Visible = false;
                this.dtbTolWs = NormeLin.Plm.WsTool.WsTool_Factory.GetWsIdWsNamWsTolPrmByCpyIdAndTolId(ValvoNia.Base.CurrentCompany.ID, tolID);
                foreach (System.Data.DataRow row in this.dtbTolWs.Rows)
                {
                    if (this.currentWsId == -1 || (this.currentWsId != -1 && this.currentWsId != Convert.ToInt32((row)[WsTool_Base.WSID])))
                    {
                        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
                        string name = row[WsTool_Base.WSTOL_NAM].ToString().Trim();
                        item.Name = name;
                        item.Text = name;
                        item.Tag = row;
                        this.form.lvWorkstationFileList.Items.Add(item);
                    }
                }
            }
            // Maps each variant code to its Abb family code before the template lookup. For
            // example, Feeder_Robot_Weld2 becomes Abb_Weld2, so it shares Abb_Weld2's templates.
            // Codes not listed here are used unchanged.
            switch (tolCor_b)
            {
                case Usinage.ToolChanger_Handling_Weld1:
                case Usinage.Feeder_Robot_Weld1:
                case Usinage.Workshop_Door_Weld1:
                    {
                        tolCor_b = Usinage.Abb_Weld1;
                    }
                    break;
                case Usinage.ToolChanger_Handling_Weld2:
                case Usinage.Feeder_Robot_Weld2:
                case Usinage.Auto_feeder_Weld2:
                case Usinage.Workshop_Door_Weld2:
                case Usinage.Gunchanger_Weld2:
                case Usinage.MainMovmentRobot_Weld2:
                case Usinage.PartsManipulator_Weld2:
                case Usinage.PositioningFixture_Weld2:
                case Usinage.Servomotor_Weld2:
                case Usinage.Servogun_Weld2:
                case Usinage.Group_Tool_changer_Weld2:
                case Usinage.Other_Weld2:
                    {
                        tolCor_b = Usinage.Abb_Weld2;
                    }
                    break;
                case Usinage.ToolChanger_Handling_Weld3:
                case Usinage.Feeder_Robot_Weld3:
                case Usinage.Auto_feeder_Weld3:
                case Usinage.Workshop_Door_Weld3:
                case Usinage.Gunchanger_Weld3:
                    {
                        tolCor_b = Usinage.Abb_Weld3;
                    }
                    break;
                case Usinage.ToolChanger_Handling_OtherOperation:
                case Usinage.Feeder_Robot_OtherOperation:
                case Usinage.Auto_feeder_OtherOperation:
                case Usinage.Workshop_Door_OtherOperation:
                    {
                        tolCor_b = Usinage.Abb_OtherOperation;
                    }
                    break;
            }
            //List file template
            this.xls = Xls_Template_Factory.GetByTolCor((int)tolCor_b);
            foreach (Xls_Template_Row row in this.xls)
            {
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
                string name = ((object)row.XLS_NAM).ToString().Trim();
                // Template names are translated only for rows whose TOL_COR is -1; other names are
                // shown as stored.
                if (Convert.ToInt32(row.TOL_COR) == -1)
                {
                    name = Traduction.TradWord(name);
                }
                item.Name = name;
                item.Text = name;
                // The tooltip is set only when the description is neither DBNull nor null.
                if (row.XLS_DES != DBNull.Value)
                {
                    if (row.XLS_DES != null)
                    {
                        item.ToolTipText = ((object)row.XLS_DES).ToString().Trim();
                    }
                }
                item.Tag = row;
                this.form.lvTemplateFileList.Items.Add(item);
            }
            // Selecting the first item in each list means the active tab's list starts with one
            // selected entry.
            if (this.form.lvTemplateFileList.Items.Count > 0)
            {
                this.form.lvTemplateFileList.Items[0].Selected = true;
            }
            if (this.form.lvConnectionFileList.Items.Count > 0)
            {
                this.form.lvConnectionFileList.Items[0].Selected = true;
            }
            if (this.form.lvWorkstationFileList.Items.Count > 0)
            {
                this.form.lvWorkstationFileList.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Casts the value to byte[], so anything else, including DBNull, throws
        /// InvalidCastException. The MemoryStream wraps the array directly and has a fixed size.
        /// </summary>
        public System.IO.Stream GetFileStream(object bufferObject)
        {
            return new System.IO.MemoryStream((byte[])bufferObject);
        }

		/// <summary>
		/// OK is enabled only when the active tab's list has exactly one selected item. If no tab
		/// matches, the button keeps its current state.
		/// </summary>
		private void ValidStateFormProperty()
		{
			if (this.form.tabStrip1.SelectedTab == this.form.tiTemplate)
			{
				this.form.btnOk.Enabled = this.form.lvTemplateFileList.SelectedItems.Count == 1;
			}
			else
			if (this.form.tabStrip1.SelectedTab == this.form.tiWorkstation)
			{
				this.form.btnOk.Enabled = this.form.lvWorkstationFileList.SelectedItems.Count == 1;
			}
			else
			if (this.form.tabStrip1.SelectedTab == this.form.tiConnection)
			{
				this.form.btnOk.Enabled = this.form.lvConnectionFileList.SelectedItems.Count == 1;
			}
		}
		#endregion
		#region Events implementation
		/// <summary>
		/// A double-click goes through the same checks as the OK button, so it accepts only a
		/// single selection.
		/// </summary>
		private void HandleFormItemDoubleClick(object sender, EventArgs e)
		{
			this.HandleFormPropertyOk(sender, e);
		}

        /// <summary>
        /// Overload matching the EventHandler signature used by the list views.
        /// </summary>
        private void HandleFormSelectedTabChanged(object sender, EventArgs e)
        {
            this.ValidStateFormProperty();
        }

		/// <summary>
		/// Overload matching the DotNetBar TabStrip SelectedTabChanged delegate signature.
		/// </summary>
		private void HandleFormSelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
		{
			this.ValidStateFormProperty();
		}
		#endregion
	}
}
