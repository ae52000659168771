/*
 * Dialog that copies the selected element of each source contract element definition into one
 * destination contract element, then may recompute and save the destination assembly's master
 * part. The constructor checks the sources and sets up the name box and copy count from the shared
 * source level. The Create button passes the name, copy count and ParamAuto choice to a background
 * worker, which copies each source through Contract_Factory.CopieContractElements. The completion
 * handler either closes with OK or shows the error and lets the user retry. InsertElement reports
 * how many sources were processed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.UI;
using ValvoNia.Base;
using NormeLin.Plm.Assembly;
using NormeLin.Base.Contract;
using NormeLin;
using ValvoNia.Base.Module;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Part;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Collections;
using NormeLin.Plm;
using Core = ValvoNia;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex
{
	public class FrmContractCopie : SpOffice2007Form
	{

		// Attributs
		ContractElementDefCollection _defeltsSource;
		ContractElement _eltDest;
		/// <summary>
		/// Reset to 0 by the constructor and incremented on the worker thread once each copy call
		/// for a source returns; read through InsertElement.
		/// </summary>
		int _insertelement;
		//
		//  Composants
		//
		private System.ComponentModel.IContainer components = null;
		private ElnoRa.SPTextBox tbName;
		private DevComponents.DotNetBar.LabelX labelX2;
		/// <summary>
		/// Starts at 1 with a minimum of 1; the constructor raises the maximum to 9999 for Assembly
		/// and Greenware sources.
		/// </summary>
		private SpIntegerInput iiCopies;
		private DevComponents.DotNetBar.PanelEx panel1;
		private DevComponents.DotNetBar.LabelX lbName;
		private System.ComponentModel.BackgroundWorker bwCopie;
		private DevComponents.DotNetBar.Bar bCopie;
		private DevComponents.DotNetBar.ButtonItem bCreate;
		private DevComponents.DotNetBar.ButtonItem bClose;
        private DevComponents.DotNetBar.CheckBoxItem ckParamAuto;

		//
		//  Propriétés
		//
		public int InsertElement
		{
			get{return _insertelement;}
		}

		/// <summary>
		/// Copies into the element currently selected in the destination definition.
		/// </summary>
		public FrmContractCopie(ContractElementDefCollection elementsSource, ContractElementDef elementDest) : this(elementsSource,elementDest.GetSelectedElement())
		{
		}

		/// <summary>
		/// Because &amp;&amp; binds before ||, the copy count is disabled for every Package source,
		/// but for a Collective source only when Param.bQuantitePlan is false.
		/// </summary>
		public FrmContractCopie(ContractElementDefCollection elementsSource, ContractElement elementDest)
		{
			// Must run first, because the setup below changes iiCopies and tbName.
			InitializeComponent();

			//
			// Check parameters
			//
			if(elementsSource==null || elementsSource.Count == 0)
				throw new Exception("FrmContractCopie : elements source must be not null and must contain elements");
			if(elementDest==null)
				throw new Exception("FrmContractCopie : destination element can't be null");
			if(!elementsSource.HaveSameLevel())
				throw new Exception("FrmContractCopie : source elements can't be different from level");
			// Checking only the first element is enough because all sources were verified to share
			// one level.
			if(elementsSource[0].GetSelectedElement().Level == Level.None || elementsSource[0].GetSelectedElement().Level == Level.Undefine)
				throw new Exception("FrmContractCopie : source elements can't have a level none or undefine");

			// Init source and copy ref
			if(elementsSource[0].GetSelectedElement().Level == Level.Package || elementsSource[0].GetSelectedElement().Level == Level.Collective && !Param.bQuantitePlan)
				iiCopies.Enabled=false;

			// Other levels keep whatever maximum the control already has.
			if(elementsSource[0].GetSelectedElement().Level==Level.Assembly)
				iiCopies.MaxValue=9999;
			else if(elementsSource[0].GetSelectedElement().Level==Level.Greenware)
				iiCopies.MaxValue=9999;
			// With several sources the box stays disabled and empty, which makes
			// CreateButton_Click skip its empty-name check.
			if(elementsSource.Count>1)
				tbName.Enabled=false;
			else
				tbName.Text=elementsSource[0].GetSelectedElement().Name;

			//
			// Translate
			SP_Traduction.Trad_Form(this);
			// The form title is translated separately from the controls.
			this.Text=Traduction.TradWord(this.Text);

			// Fields are set only after every check has passed, so a constructor that throws has
			// stored no sources or destination.
			_defeltsSource=elementsSource;
			_eltDest=elementDest;
			_insertelement=0;
		}


		/// <summary >
		/// Release ressource
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Code généré par le Concepteur Windows Form
		/// <summary >
		/// Initialise les composants d'interface graphique
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmContractCopie));
			this.bwCopie = new System.ComponentModel.BackgroundWorker();
			this.bCopie = new DevComponents.DotNetBar.Bar();
			this.bCreate = new DevComponents.DotNetBar.ButtonItem();
			this.bClose = new DevComponents.DotNetBar.ButtonItem();
			this.ckParamAuto = new DevComponents.DotNetBar.CheckBoxItem();
			this.tbName = new ElnoRa.SPTextBox();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.iiCopies = new ElnoRa.SpIntegerInput();
			this.panel1 = new DevComponents.DotNetBar.PanelEx();
			this.lbName = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.iiCopies)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bCopie)).BeginInit();
			this.bCopie.SuspendLayout();
			this.SuspendLayout();
			// 
			// bwCopie
			// 
			this.bwCopie.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCopie_DoWork);
			this.bwCopie.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCopie_RunWorkerCompleted);
			// 
			// bCopie
			// 
			this.bCopie.AntiAlias = true;
			this.bCopie.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.bCopie.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bCopie.Font = new System.Drawing.Font("Escrow", 9F);
			this.bCopie.IsMaximized = false;
			this.bCopie.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ckParamAuto,
            this.bCreate,
            this.bClose});
			this.bCopie.Location = new System.Drawing.Point(0, 72);
			this.bCopie.Name = "bCopie";
			this.bCopie.Size = new System.Drawing.Size(289, 42);
			this.bCopie.Stretch = true;
			this.bCopie.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bCopie.TabIndex = 7;
			this.bCopie.TabStop = false;
			// 
			// bCreate
			// 
			this.bCreate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bCreate.Icon = ((System.Drawing.Icon)(resources.GetObject("bCreate.Icon")));
			this.bCreate.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.bCreate.Name = "bCreate";
			this.bCreate.Text = "Copier";
			this.bCreate.Click += new System.EventHandler(this.CreateButton_Click);
			// 
			// bClose
			// 
			this.bClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bClose.Icon = ((System.Drawing.Icon)(resources.GetObject("bClose.Icon")));
			this.bClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.bClose.Name = "bClose";
			this.bClose.Text = "&Fermer";
			this.bClose.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ckParamAuto
			// 
			this.ckParamAuto.Name = "ckParamAuto";
			this.ckParamAuto.Text = "Copier le ParamAuto";
			// 
			// tbName
			// 
			this.tbName.Border.Class = "TextBoxBorder";
			this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbName.Location = new System.Drawing.Point(126, 14);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(151, 20);
			this.tbName.TabIndex = 0;
			// 
			// labelX2
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(13, 38);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(104, 23);
			this.labelX2.TabIndex = 3;
			this.labelX2.Text = "Nombre des copies ";
			// 
			// iiCopies
			// 
			this.iiCopies.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiCopies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiCopies.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.iiCopies.Location = new System.Drawing.Point(126, 40);
			this.iiCopies.MinValue = 1;
			this.iiCopies.Name = "iiCopies";
			this.iiCopies.ShowUpDown = true;
			this.iiCopies.Size = new System.Drawing.Size(100, 20);
			this.iiCopies.TabIndex = 2;
			this.iiCopies.Value = 1;
			// 
			// panel1
			// 
			this.panel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panel1.Controls.Add(this.lbName);
			this.panel1.Controls.Add(this.tbName);
			this.panel1.Controls.Add(this.labelX2);
			this.panel1.Controls.Add(this.iiCopies);
			this.panel1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(289, 72);
			this.panel1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panel1.Style.GradientAngle = 90;
			this.panel1.TabIndex = 6;
			// 
			// lbName
			// 
			this.lbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lbName.Location = new System.Drawing.Point(13, 11);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(104, 23);
			this.lbName.TabIndex = 6;
			this.lbName.Text = "Désignation";
			// 
			// FrmContractCopie
			// 
			this.ClientSize = new System.Drawing.Size(289, 114);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.bCopie);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmContractCopie";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Copier";
			this.KeyDown += new KeyEventHandler(KeySpace_Click);
			((System.ComponentModel.ISupportInitialize)(this.iiCopies)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bCopie)).EndInit();
			this.bCopie.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		//
		// UI Events functions
		//
		private void CreateButton_Click(object sender, EventArgs e)
		{
			// An empty name blocks the copy only when the name box is in use, which is the
			// single-source case.
			if(string.IsNullOrEmpty(tbName.Text) && tbName.Enabled)
				return;

			// disable create button
			this.bCreate.Enabled=false;
			// Restored to the arrow in bwCopie_RunWorkerCompleted, on success and on failure.
			this.Cursor=Cursors.WaitCursor;

			// launch
			bwCopie.RunWorkerAsync(new object[] { tbName.Text, iiCopies.Value, ckParamAuto.Checked });

		}
		private void CloseButton_Click(object sender, EventArgs e)
		{
			// Lets the caller tell a closed dialog apart from the OK set after a successful copy.
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}
		private void KeySpace_Click(object sender, KeyEventArgs e)
		{
			// KeyPreview is on, so these keys reach the form even when a child control has focus;
			// Return checks IsBusy because the disabled button does not block this path.
			if(e.KeyData==Keys.Escape)
				this.CloseButton_Click(this, new EventArgs());
			else if(e.KeyData==Keys.Return && !bwCopie.IsBusy)
				this.CreateButton_Click(this, new EventArgs());
		}

        /// <summary>
        /// Runs on the worker thread and reads no form controls, only the captured arguments and
        /// the fields set by the constructor.
        /// </summary>
        private void bwCopie_DoWork(object sender, DoWorkEventArgs e)
        {
            int iCount = 0;
            Part_Table oTable = null;
            Profile_Table oPrTable = null;
            Material_Table oMtTable = null;
            // Read on the UI thread when the copy was started, so later edits to the form do not
            // change what is copied.
            object[] args = (object[])e.Argument;
            string sName = (string)args[0];
			
		// Each source element is copied with the same copy count and auto-setting choice;
		// _insertelement ends equal to the number of source elements processed, not the number of
		// copies made.
		while (iCount < _defeltsSource.Count)
            {
                // With several sources the name box is disabled, so each copy keeps its own source
                // name; with one source the user's text is used.
                if (_defeltsSource.Count > 1)
                    sName = _defeltsSource[iCount].GetSelectedElement().Name;

				// args[1] arrives boxed from iiCopies.Value, so it is converted back to an int
				// before each call.
				Contract_Factory.CopieContractElements(_defeltsSource[iCount].GetSelectedElement(), _eltDest, sName, System.Convert.ToInt32(args[1]),(bool)args[2],null,-1);
                _insertelement++;
                iCount++;
            }


			// Entity assembly
			if(_eltDest.Level == Level.Assembly)
			{
				// True means the master part of the destination assembly may be recomputed.
				Boolean bAuto = true;

				// Without the production module an assembly is always treated as not in
				// production, so its master part is always recomputed.
				if(ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager))
				{
					bAuto = !Assembly_Factory.IsAssemblyInProduction(_eltDest.ID);
				}

				if(bAuto)
				{
					// Loaded whenever bAuto holds, but used only when oTable was also filled
					// below.
					var aRows = Assembly_Factory.GetById(_eltDest.ID, false);
				
					// Only if param Part auto
					if(Param.MasterAuto == Core.Base.Enums.PartMasterAuto.Auto)
					{
						// oTable stays null unless master part is automatic, which skips the
						// recompute below even when the assembly row exists.
						oTable = Part_Factory.GetByAssId(_eltDest.ID, true, false, false, false, null, false, false, CheckPartFilter.None);
						// Fills the part table for the destination assembly before it is handed to
						// the recompute.
						Part_Factory.FillPartTableWithKeyrQty(oTable, _eltDest.ID);
						oPrTable = Profile_Factory.GetAll(null);
						oMtTable = Material_Factory.GetAll(null);
					}
					// Only one line assembly
					if (aRows != null && aRows.Count == 1)
					{
						// And some part
						if (oTable != null && oTable.Count > 0)
						{
							// The master part is recomputed only when the assembly lookup returns
							// exactly one row.
							Assembly_Row area = aRows.GetFirst();
							List<SOLVEVAN_MasterPartRow> partList = new List<SOLVEVAN_MasterPartRow>();
							foreach (Part_Row row in oTable)
							{
								// A part row that is not an SOLVEVAN_MasterPartRow is added as null.
								partList.Add(row as SOLVEVAN_MasterPartRow);
							}
							// Given a table of 3 parts where 2 are SOLVEVAN_MasterPartRow, the
							// list passed here holds 3 entries, one of them null; the changed row
							// is then saved with Assembly_Factory.Save.
							area.SetMasterPartAuto(null, partList, oPrTable, oMtTable);
							Assembly_Factory.Save(aRows);
						}
					}
				}
			}
		}
		/// <summary>
		/// Runs on the UI thread; any exception thrown in bwCopie_DoWork arrives here as e.Error
		/// instead of being raised.
		/// </summary>
		private void bwCopie_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.Cursor = Cursors.Arrow;

			// On failure the create button is re-enabled so the copy can be retried; copies
			// already made are not undone.
			if (e.Error != null)
			{
				this.bCreate.Enabled = true;
				// The worker's exception is wrapped in SP_SQLDatabaseException before it is shown.
				MessageBox.Show(new SP_SQLDatabaseException(e.Error));

				return;
			}
			// OK is returned only after every source was copied and any master part update was
			// saved.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

}
