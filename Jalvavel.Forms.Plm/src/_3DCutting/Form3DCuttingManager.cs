/*
 * Lists the nest-detail rows of one mef id in a read-only grid, shows a 3D preview of the current
 * row's part, and exports eligible parts to the Tube generator, storing the produced files in the
 * nest-detail file table. Open loads every table for the mef id and registers nestdetTable and
 * nestdetFileTable with SpDatabase, linked on NED_ID. When the form becomes visible a
 * validation-only pass runs, and after each save a full generation runs. The full pass groups
 * eligible rows by WS_ID, writes a DSTV or STEP file per part, runs an amperage check (which may
 * prompt the user), then the Export3DCut run, and saves the returned .rsmod files before saving
 * the form again. Error callbacks fill drafterError and nestingDraftErrorDict, which the calling
 * methods read after each run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ElnoRa.Graphics.Preview;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Plm.Nesting.Tube;
using Jalvavel.Processes.Plm.Tube;
using Jalvavel.Graphics;
using Jalvavel.Processes.Plm.CadFile;
using ValvoNia.Cad.Graphics;
using ValvoNia.Services.Cad.Modeler;
using DevComponents.DotNetBar;
using NestdetStatus = Jalvavel.Processes.Plm.Met.NestdetStatus;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ValvoNia.Cad;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa.Graphics;
using ValvoNia.Base.Remoting.Interfaces;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Profile;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Data;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Processes;

namespace Jalvavel.Forms.Plm._3DCutting
{
    /// <summary>
    /// Screen manager for Form3DCutting: owns the data tables, the preview dock panel and the
    /// generation and drafter actions wired to the form's buttons.
    /// </summary>
    public class Form3DCuttingManager : FormStandardManager<Form3DCutting>
	{
		/// <summary>
		/// Table des postes de travail (machines)
		/// </summary>
		private NormeLin.Plm.Ws.Ws_Table wsTable;
		/// <summary>
		/// Table "WSPARAM"
		/// </summary>
		private NormeLin.Plm.WSPARAM.WSPARAM_Table wsPARAM;
		/// <summary>
		/// Table des profiles utilisée pour récupérer l'épaisseur du profiles
		/// </summary>
		private Profile_Table profileTable;
		/// <summary>
		/// Table des codes matériaux
		/// </summary>
		private NormeLin.Base.Material_Cod.Material_Cod_Table materialCodeTable;
		
		/// <summary>
		/// Table des nests détail utilisée pour générer les DSTV et envoyer ceux-ci à la drafter et au tube
		/// </summary>
		private Nestdet_Table nestdetTable;
		/// <summary>
		/// Table des nests
		/// </summary>
		private NormeLin.Plm.Nesting.Nesting_Table nestingTable;
		/// <summary>
		/// Ligne contenant le bon de ficelage actuel
		/// </summary>
		private NormeLin.Plm.Nesting.Nesting_Row nestingRow;
		
		#region Gestion du fichier RSMOD	
		// Informations de la table des fichiers nests détail
		private NestdetFile_Table nestdetFileTable;

		/// <summary>
		/// Re-entry guard: while true, SendPlansToTube does nothing, so the Action_Save issued at
		/// the end of a generation cannot start a second generation if that save leads back to
		/// AfterSave.
		/// </summary>
		private bool isDrafterAction;
		
		#endregion

		#region Objets utilisés à l'exécution

		/// <summary>
		/// Filled by OnGetDrafterError during a drafter run; it is reset before each run and again
		/// after its content has been shown.
		/// </summary>
		private string drafterError = string.Empty;
		
		/// <summary>
		/// Filled by OnErrorDetail during an Export3DCut run and keyed by the reported index.
		/// SendPlansToTube and FillNestingDraftErrorCell look that key up as a NED_ID. Only the
		/// first message per key is kept, and the dictionary is cleared before each run.
		/// </summary>
		private Dictionary<int, string> nestingDraftErrorDict = new Dictionary<int, string>();
		/// <summary>
		/// Created in the constructor before InitializeUI because the grid's DataSource is bound to
		/// it there. Its DataSource only becomes nestdetTable in AfterOpenAndNew.
		/// </summary>
		private BindingSource nestdetBindingSource;
		
		#endregion
		/// <summary>
		/// Stays -1 when the parameterless constructor is used, and Open then queries every table
		/// with -1.
		/// </summary>
		private int mefId = -1;
		/// <summary>
		/// Order matters: the binding source and the graphics delegate must exist before
		/// InitializeUI binds the grid and before any preview thread calls back.
		/// </summary>
		public Form3DCuttingManager() : base()
		{
			this.nestdetBindingSource = new BindingSource();
			
			// Used by the preview worker thread to hand the loaded graphics back to the UI thread
			// through Invoke.
			this.graphicsSetter = new SetPreviewGraphicsHandler(SetPreviewGraphics);
			
			this.InitializeUI();	
			
			this.LockStandard = new NormeLin.Base.Lock.LockStandard(this.Name, Traduction.TradWord("Piece en 3D"));
		}
        /// <summary>
        /// The chained constructor runs first, so mefId is still -1 during InitializeUI. It is read
        /// only later, in Open.
        /// </summary>
        public Form3DCuttingManager(int mefId) : this()
		{
			this.mefId = mefId;
		}

        /// <summary>
        /// Loads everything keyed by mefId. Opening is cancelled through CancelOpenException when
        /// no nesting row exists for that id, because nestingRow supplies the NES_BON number used
        /// in CreateMaterialData.
        /// </summary>
        protected override void Open(string Key)
		{
			base.Open(Key);

			this.nestingTable = NormeLin.Plm.Nesting.Nesting_Factory.GetByMefId(mefId);
			this.nestingRow = this.nestingTable.GetFirst();

			if (this.nestingRow == null)
				throw new Jalvavel.Forms.Data.CancelOpenException("");

			// Workstations for the Tripman nesting type. CreateMaterialData drops a whole
			// workstation group when its WS_ID is not found here.
			this.wsTable = NormeLin.Plm.Ws.Ws_Factory.GetForFormNesting(CurrentCompany.ID, NestingType.Tripman);
			// An empty table replaces a null result, so the Any() test in CreateMaterialData
			// simply finds no workstation using the DSTV path and every part goes the STEP way.
			this.wsPARAM = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetParamNam(NormeLin.Plm.WSPARAM.WsParamGetter.Ws3DCutting);
			if (this.wsPARAM == null)
				this.wsPARAM = new WSPARAM_Table();
			this.profileTable = NormeLin.Base.Profile.Profile_Factory.GetAll();
			this.materialCodeTable = NormeLin.Base.Material_Cod.Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);
			// Nest-detail rows shown in the grid and used for DSTV generation. The second argument
			// is passed as true to the factory.
			this.nestdetTable = NormeLin.Plm.Nestdet.Nestdet_Factory.GetByMefIdFor3DCutting(mefId, true);
			this.nestdetFileTable = NormeLin.Plm.NestdetFile.NestdetFile_Factory.GetByMefId(mefId);
			// Registering both tables with SpDatabase and linking nestdetFileTable to nestdetTable
			// on NED_ID ties the stored .rsmod and log rows to their nest detail when the form
			// saves.
			SpDatabase.Add(this.nestdetTable);
			SpDatabase.Add(this.nestdetFileTable);
			SpDatabase.AddDependency(this.nestdetFileTable, new string[] { "NED_ID" }, this.nestdetTable, new string[] { "NED_ID" }, "");
		}
		/// <summary>
		/// Dock panels and the preview control are built only here, after the data is loaded, and
		/// the grid gets its rows when the binding source is pointed at nestdetTable.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();

			this.InitializeDockPanels();

			this.nestdetBindingSource.DataSource = this.nestdetTable;
		}
		/// <summary>
		/// Fills the preview for the initial current row, then runs a validation-only pass that
		/// resets row error flags without exporting anything.
		/// </summary>
		protected override void FormVisible()
		{
			base.FormVisible();

			this.SetPreviewGraphics();
			this.GenerateNPA(true);
		}
		/// <summary>
		/// Persists the dock layout and preview settings while the panel and preview still exist,
		/// before Dispose clears them.
		/// </summary>
		protected override void BeforeClose()
		{
			base.BeforeClose();

			this.SaveConfigFile();
		}
		/// <summary>
		/// Extra cleanup runs only when the base disposal succeeds; DisposeControls saves the
		/// preview options before disposing the control.
		/// </summary>
		public override bool Dispose()
		{
			if (base.Dispose())
			{
				if (this.previewControlDockPanel != null)
					this.previewControlDockPanel = null;
				
				this.DisposeControls();
				
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Each handler attached here is detached in UnhandleEvents.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			
			this.form.btnDrafter.Click += this.btnDrafter_Click;
			
			this.form.btnShowPreview.Click += this.btnShowPreview_Click;
			this.form.btnGenerer.Click += this.btnGenerer_Click;
			this.nestdetBindingSource.CurrentChanged += this.nestdetBindingSource_CurrentChanged;
			this.form.btnReinitialize.Click += this.btnReinitialize_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			
			this.form.btnGenerer.Click -= this.btnGenerer_Click;
			this.form.btnShowPreview.Click -= this.btnShowPreview_Click;
			this.nestdetBindingSource.CurrentChanged -= this.nestdetBindingSource_CurrentChanged;
			this.form.btnReinitialize.Click -= this.btnReinitialize_Click;
			this.form.btnDrafter.Click -= this.btnDrafter_Click;
		}

		/// <summary>
		/// Each successful save triggers a full generation of every eligible row. The
		/// isDrafterAction guard stops the save issued by the generation itself from generating
		/// again.
		/// </summary>
		protected override void AfterSave()
		{
			base.AfterSave();
			
			this.GenerateNPA(false);
		}

		#region Méthodes de base ( Initialize, Open, Load, OnClosed, ...)

		/// <summary>
		/// The bar manager definition is applied before LoadDockPanels creates the panel. The
		/// preview configuration is loaded only after CreateDockControls has created preview, since
		/// LoadPreviewControlConfiguration does nothing while preview is null.
		/// </summary>
		private void InitializeDockPanels()
		{
			this.LoadForm3DCuttingDockConfig();
			this.LoadDockPanels();
			this.CreateDockControls();
			this.LoadPreviewControlConfiguration();
		}

		/// <summary>
		/// Nothing is saved when the panel was never built, for example when opening was cancelled.
		/// </summary>
		protected virtual void SaveConfigFile()
		{
			if (this.previewControlDockPanel != null)
			{
				// Stores the panel size as "width,height" text in the local configuration.
				this.SaveDockSize(Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.ConfigurationPartName3DCutting, this.previewControlDockPanel.Size);
				this.SavePreviewConfiguration();
				this.SaveForm3DCuttingDockConfig();
			}
		}

		/// <summary>
		/// A stored definition that the bar manager rejects is ignored, and the default layout
		/// built by LoadDockPanels is used instead.
		/// </summary>
		private void LoadForm3DCuttingDockConfig()
		{
			if (this.GetBarManager() != null)
			{
				string strXMLDef = SpConfiguration.GetAttribute(Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.Configuration3DCuttingName, true);
				if(string.IsNullOrEmpty(strXMLDef) == false)
					try {
						this.GetBarManager().Definition = strXMLDef;
					} catch {
					}
			}
		}
		private void SaveForm3DCuttingDockConfig()
		{
			if (this.GetBarManager() != null)
				SpConfiguration.SetAttribute(Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.Configuration3DCuttingName, this.GetBarManager().Definition, true);
		}
		/// <summary>
		/// On a first run (panel not reloaded from the definition) the preview is docked at the
		/// bottom and shown, and the method returns before any stored size is applied. A reloaded
		/// panel keeps its docking and only gets its saved size.
		/// </summary>
		protected virtual void LoadDockPanels()
		{
			this.previewControlDockPanel = new DockPanel(this.GetBarManager(), "previewControlDockPanel", Traduction.TradWord("Aperçu"));
			this.previewControlDockPanel.Initialize(0, eOrientation.Horizontal);		// PreviewPanel
			this.previewControlDockPanel.CanDockFullScreen = true;
			if (this.previewControlDockPanel.HasBeenReloaded == false)
			{
				previewControlDockPanel.CanDockLeft = true;
				previewControlDockPanel.CanDockRight = true;
				previewControlDockPanel.CanDockTop = true;
				previewControlDockPanel.CanDockBottom = true;
				previewControlDockPanel.CanDockDocument = false;
				previewControlDockPanel.DockBottom();
				previewControlDockPanel.SetVisibility(true);
				// Keeps the toggle button in step with the panel's real visibility.
				this.form.btnShowPreview.Checked = previewControlDockPanel.DockItem.Visible;
				return;
			}
			this.form.btnShowPreview.Checked = previewControlDockPanel.DockItem.Visible;
			this.previewControlDockPanel.SetDockPanelSize(GetPanelSize("previewControlDockPanelNest3DCutting_size"));
		}
		/// <summary>
		/// Parses a "width,height" setting: "800,300" gives Size(800,300). A missing value, a value
		/// without exactly two parts such as "800", or a part that is not an integer all give
		/// Size(0,0).
		/// </summary>
		protected Size GetPanelSize(string panelParameterName)
		{
			string strSize = SpConfiguration.GetAttribute(panelParameterName, true);
			if (!string.IsNullOrEmpty(strSize))
			{// size
				string[] str = strSize.Split(new char[]{','});
				if (str.Length == 2)
					try
					{
						int x = Convert.ToInt32(str[0]);
						int y = Convert.ToInt32(str[1]);
						return new Size(x,y);
					}
					catch{}
			}
			return new Size(0,0);
		}
		private void SaveDockSize(string panelParameterName, Size size)
		{
			// Written in the same "width,height" form that GetPanelSize parses.
			string strSize = size.Width + "," + size.Height;
			SpConfiguration.SetAttribute(panelParameterName, strSize, true);
		}

		/// <summary>
		/// Any existing child controls are removed first, so a rebuild leaves only the new preview
		/// control in the panel.
		/// </summary>
		protected virtual void CreateDockControls()
		{
			this.previewControlDockPanel.DockItem.Control.Controls.Clear();
			
			Control control = null;
			
			// Control de l'aperçu 3D des pièces
			control = this.CreatePreviewControl();
			
			this.previewControlDockPanel.DockItem.Control.Controls.Add(control);
		}
		
		/// <summary>
		/// Création du control d'aperçu 3D de la pièce sélectionnée
		/// </summary>
		private Control CreatePreviewControl()
		{
			// Options are loaded from local settings before Initialize, and the 3D graphics
			// manager is added before the viewport is created so the single viewport can use it.
			this.preview = new PreviewControl();
			this.preview.Options.LoadFromLocalSettings(Jalvavel.Forms.Plm.Nesting.FieldBindingList.PreviewControlOptionsConfigurationNest3DCutting, true, true, true);
			this.preview.Initialize();
			this.preview.AddManager(ManagerType.Graphics3DManager);
			this.preview.CreateViewports(ViewportType.OneViewport, ManagerType.All);
			return this.preview;
		}
		
		/// <summary>
		/// Saves the preview options to the same settings key they were loaded from, then disposes
		/// the control and clears the field so later calls see null.
		/// </summary>
		private void DisposeControls()
		{
			if (this.preview != null)
			{
				this.preview.Options.SaveToLocalSettings(Jalvavel.Forms.Plm.Nesting.FieldBindingList.PreviewControlOptionsConfigurationNest3DCutting, true, true, true);
				this.preview.Dispose();
				this.preview = null;
			}
		}
		/// <summary>
		/// Runs from the constructor: the grid is read-only for row adding, deleting and resizing,
		/// and each column is bound by field name with a translatable header key.
		/// </summary>
		private void InitializeUI()
		{
			this.form.dgv3DCuttingParts.AllowUserToAddRows = false;
			this.form.dgv3DCuttingParts.AllowUserToDeleteRows = false;
			this.form.dgv3DCuttingParts.AllowUserToResizeRows = false;
			this.form.dgv3DCuttingParts.ShowColumnContextMenu = false;
			this.form.dgv3DCuttingParts.DataSource = nestdetBindingSource;
			DataGridViewColumn column = null;
			// The export status icon column stays frozen on the left while the other columns
			// scroll.
			column = SP_DataGridViewColumn.AddImageColumn("GRP_MAT_NAM_ICO", SP_ImageColumnType.Product, true, ValvoNia.Base.Traduction.TradWord("Status export CN"));
			column.Frozen = true;
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("MEF_NUM", "NUM_AFF", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("NED_NAM", "NED_NAM", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("NED_LEN", "NED_LEN", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("NED_WED", "NED_WED", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("NED_HGH", "NED_HGH", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("NED_FCT", "NED_FCT", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("NED_QTY", "NED_QTY", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("NED_EPR", "NED_EPR", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("NED_STA", "NED_STA", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("WS_NAM", "WS_NAM", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
			column = SP_DataGridViewColumn.AddTextBoxColumn("MAT_NAM", "MAT_NAM", true);
			this.form.dgv3DCuttingParts.Columns.Add(column);
		}
		
		#endregion
		
		#region Méthodes liées à la configuration de l'aperçu
		
		/// <summary>
		/// Reads the saved viewport configuration; an empty value or one the control rejects leaves
		/// the defaults in place.
		/// </summary>
		private void LoadPreviewControlConfiguration()
		{
			if (this.preview != null)
			{
				string configuration = SpConfiguration.GetAttribute(Jalvavel.Forms.Plm.Nesting.FieldBindingList.PreviewControlConfigurationNest3DCutting, true);
				if (String.IsNullOrEmpty(configuration) == false)
					try
					{
						this.preview.LoadConfiguration(configuration);
					}
					catch {}
			}
		}

		/// <summary>
		/// The preview is deactivated before its configuration is read. An empty configuration is
		/// not written, so the previously stored one is kept.
		/// </summary>
		private void SavePreviewConfiguration()
		{
			if (this.preview != null)
			{
				this.preview.Deactivate();
				
				string configuration = this.preview.GetConfiguration();
				if (String.IsNullOrEmpty(configuration) == false)
					SpConfiguration.SetAttribute(Jalvavel.Forms.Plm.Nesting.FieldBindingList.PreviewControlConfigurationNest3DCutting, configuration, true);
			}
		}
		
		#endregion
		
		#region Méthodes liées au PreviewControl
		
		/// <summary>
		/// Show or hide preview
		/// </summary>
		private void btnShowPreview_Click(object sender, System.EventArgs e)
		{
			// The button's checked state has already toggled when this runs, so it gives the
			// wanted visibility.
			this.ShowPreview(this.form.btnShowPreview.Checked);
		}

		/// <summary>
		/// Show or hide preview
		/// </summary>
		private void ShowPreview(bool value)
		{
			// After changing visibility the bar layout is recalculated, the preview is refreshed
			// (or deactivated when hidden), and focus goes back to the grid.
			this.previewControlDockPanel.SetVisibility(value);

			Bar bar = this.GetBarManager().GetItemBar(this.previewControlDockPanel.DockItem);
			if (bar != null)
				bar.RecalcLayout();
			
			this.SetPreviewGraphics();
			
			this.form.dgv3DCuttingParts.Focus();
		}

		/// <summary>
		/// Chargement des données à visualiser en 3D
		/// </summary>
		private void SetPreviewGraphics()
		{
			// A hidden panel deactivates the preview. Otherwise the current row's part is loaded
			// on a worker thread; a row without PCE_ID, or no current row, also deactivates it.
			if (this.previewControlDockPanel.DockItem.Visible == false)
				preview.Deactivate();
			else
			{
				Nestdet_Row currentRow = this.nestdetBindingSource.Current as Nestdet_Row;
				
				if (currentRow != null && currentRow.PCE_ID != System.DBNull.Value)
				{
					try
					{
						//Il est nécessaire de créer un thread afin d'éviter le freeze du TubeForm lors de l'appel de la méthode getGraphic en cas de pièce solidworks
						System.Threading.Thread thread = new System.Threading.Thread(this.ThreadSetNesdetPreviewGraphics);
						// The 3D manager is activated on the UI thread before the worker starts,
						// so the graphics it delivers have an active viewport.
						preview.Activate(ManagerType.Graphics3DManager, true);
						thread.Start(currentRow);
					}
					catch
					{
						
					}
				}
				else
					this.preview.Deactivate();
			}
		}

		/// <summary>
		///Méthode utilisée pour instancier un thread lors du chargement de l'aperçu 3D 
		/// <param name="row">Ligne de la table nestdet</param>
		/// </summary>
		protected virtual void ThreadSetNesdetPreviewGraphics(object row)
		{
			// Runs on the worker thread. The application culture is applied first because new
			// threads do not take it from the UI thread. Any failure is swallowed, leaving the
			// preview as it was.
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = ValvoNia.Base.Variables.Culture;
				
				PartObject graphics = null;
				
				// Nest détail sélectionné
				Nestdet_Row nestdetRow = row as Nestdet_Row;
				
				if (nestdetRow != null)
				{
					// Pièce de la ligne sélectionnée
					Part_Row partRow = NormeLin.Plm.Part.Part_Factory.GetById(Convert.ToInt32(nestdetRow.PCE_ID)).GetFirst();
					
					// Nothing is shown when the PCE_ID does not match a part.
					if (partRow != null)
					{
						// Fichier CAD de la pièce
						ValvoNia.Cad.Cam3D.ProjectStructure.Part cam3DRow = partRow.GetCam3DRowManager().GetCam3D(Cam3DUpdateLevel.Data).ProjectStructure.Parts.GetFirst();
						// The part's CAD file is attached to the first Cam3D project part before
						// GetGraphics is called.
						PartCadFile partCadFile = new PartCadFile(cam3DRow.Id);
						cam3DRow.AddCadFile(partCadFile);
						graphics = cam3DRow.GetGraphics(false);
				
						// preview belongs to the UI thread, so the graphics are passed through
						// Invoke and the graphicsSetter delegate rather than set directly.
						if(this.preview != null)
							this.preview.Invoke(this.graphicsSetter, new object[] { graphics });
					}
				}
			}
			catch {}
		}
		
		/// <summary>
		/// Méthode utilisée pour assigner le graphic en ayant accès aux membres du thread parent
		/// Cette méthode sert à charger l'aperçu 3D en plusieurs threads
		/// <param name="graphics">Données à visualiser</param>
		/// </summary>
		protected void SetPreviewGraphics(GraphicsObject graphics)
		{
			// Runs on the UI thread through graphicsSetter; an assignment the control rejects is
			// ignored.
			try
			{
				this.preview.Graphics = graphics;
			}
			catch{}
		}
		#endregion
		
		#region MyRegion
		/// <summary>
    	/// Lancement du Tube
    	/// </summary>
		private void btnGenerer_Click(object sender, System.EventArgs e)
		{
			// Full generation over every row of the grid, using the same eligibility rules as
			// AfterSave.
			this.SendPlansToTube(false, false);
		}
		/// <summary>
    	/// Lancement de la Drafter
    	/// </summary>
		private void btnDrafter_Click(object sender, System.EventArgs e)
		{
    		// Runs the drafter for the current row only, and only when that row has a workstation.
    		Nestdet_Row currentRow = this.nestdetBindingSource.Current as Nestdet_Row;

			if (currentRow != null && currentRow.WS_ID != System.DBNull.Value)
			{
    			try
    			{
					// The proxy is disposed at the end of the block; the drafter instance is
					// chosen by the row's workstation name.
					using (DrafterApplicationProxy drafterApplication = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance(currentRow.WS_NAM.ToString())))
					{
						drafterApplication.Obj.SetCurrentMachine(currentRow.WS_NAM.ToStringValue(), true);

						// The drafter is given the file name NED_ID + ".rsnpa", for example
						// "42.rsnpa" for NED_ID 42.
						string fileName = currentRow.NED_ID.ToString() + ".rsnpa";

						drafterError = string.Empty;

						// Both handlers are attached only for this run: errors accumulate in
						// drafterError and conversion results may show warnings.
						drafterApplication.PartConverted += new PartConvertedEventHandler(this.OnPartConverted);
						drafterApplication.Error += new Error(this.OnGetDrafterError);

						// A 32-bit process runs the drafter directly. A 64-bit process goes
						// through WaitRunSolrozoProcess with the file name quoted.
						if (System.Environment.Is64BitProcess == false)
						{
							drafterApplication.Obj.Run(fileName, - 1, true, false);
						}
						else
						{
							Jalvavel.Solrozo.Base.Helpers.ActcutManager.WaitRunSolrozoProcess<IDrafterApplication>(StringExtensions.DoubleQuotes(fileName), true, drafterApplication);
						}

						drafterApplication.Error -= new Error(this.OnGetDrafterError);
						drafterApplication.PartConverted -= new PartConvertedEventHandler(this.OnPartConverted);

						// Every error collected during the run is shown in one message box, then
						// the buffer is emptied.
						if (drafterError != string.Empty)
						{
							ElnoRa.MessageBox.Show(drafterError, Traduction.TradWord("Erreur"));
    						drafterError = string.Empty;
						}
					}
    			}
    			catch (Exception ee)
    			{
    				ElnoRa.MessageBox.Show(ee);
    			}
			}
		}
				
		/// <summary>
    	/// Action réaliser si la ligne courante de la table nest détail change 
    	/// </summary>
		private void nestdetBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			// Preview reloads are skipped while the grid reports it is processing, to avoid
			// starting a preview thread for each intermediate current row.
			if (this.form.dgv3DCuttingParts.IsProcessing == false)
				this.SetPreviewGraphics();
		}

		/// <summary>
    	/// Réinitialise le statut des pièces sélectionnées
    	/// </summary>
		private void btnReinitialize_Click(object sender, EventArgs e)
		{
			// Changes are made in memory only and reach the database on the next save, which then
			// regenerates these rows because their NED_STA is NotTraited again.
			// PCE_3D_STATUS_EXPORT is set to the value 2.
			Nestdet_Row row;
			
			for (int i = 0; i < form.dgv3DCuttingParts.Rows.Count; i++)
			{
				if (form.dgv3DCuttingParts.Rows[i].Selected == true)
				{
					row = form.dgv3DCuttingParts.Rows[i].DataBoundItem as Nestdet_Row;
					if (row != null)
					{
						// Only saved rows (NED_ID greater than 0) are reset. NotTraited makes them
						// eligible again for the next generation.
						if (row.NED_ID.ToInt32(0) > 0)
						{
							row.NED_STA = (int) NestdetStatus.NotTraited;
							row.PCE_3D_STATUS_EXPORT = 2;
						}
					}
				}
			}
		}
		#endregion

		#region Events
		
		private void OnGetDrafterError(string s)
		{
			// Each message is preceded by a line break, so a non-empty buffer starts with one and
			// btnDrafter_Click compares it with string.Empty.
			drafterError += Environment.NewLine + s;
			Console.WriteLine(s);
		}
		/// <summary>
		/// Only two results are handled: a part without a DSTV child logs a warning and always
		/// shows a box naming the part, while a bad Tek file logs and shows a box only when no
		/// drafter error has been collected yet. Other results are ignored.
		/// </summary>
		private void OnPartConverted(string plmId, string partName, ExportPartResult result, List<RemoteTool> remoteToolists)
		{
			if (result == ExportPartResult.PartWithoutDSTVChild)
			{
				ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Création du DSTV sur la pièce dont l'identifiant est " + plmId + " impossible car elle ne contient pas de trous (Elle ne possède pas de fichier Tek et n'aura pas d'exportation avancé.)", "Génération", "");

				ElnoRa.MessageBox.Show(Traduction.TradWord("Exportation avancé du DSTV impossible sur certaine(s) pièces.") + Environment.NewLine
				                            + partName + Environment.NewLine
				                            + Traduction.TradWord("ne possède pas de fichier Tek et n'aura pas d'exportation avancé."), Traduction.TradWord("ATTENTION"), ValvoNia.Base.Enums.SP_Message_Image.Warning);

				return;
			}
			if (result == ExportPartResult.BadTekFile)
			{	
				ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Création du DSTV sur la pièce dont l'identifiant est " + plmId + " : fichier Tek invalide.", "Génération", "");

				if (drafterError == string.Empty)
				{
					ElnoRa.MessageBox.Show(Traduction.TradWord("Exportation avancé du DSTV impossible sur certaine(s) pièces.") + Environment.NewLine
					                            + Traduction.TradWord("Le fichier Tek est invalide."), Traduction.TradWord("ATTENTION"), ValvoNia.Base.Enums.SP_Message_Image.Warning);
				}
			}
		}
    	private void OnErrorDetail(int index, string message)
    	{
			// Duplicate indexes keep their first message, but every message is still written to
			// the console and the error log.
			if (nestingDraftErrorDict.ContainsKey(index) == false)
				nestingDraftErrorDict.Add(index, message);
				
			Console.WriteLine(message);
			ValvoNia.Base.Log.WriteLog(LogEventType.Error, message, "", "");
    	}
		
		/// <summary>
		/// Shows each collected export error as the tooltip of every cell of its row. Cells that
		/// already have a tooltip keep it, and tooltips from an earlier run are not cleared here.
		/// </summary>
		private void FillNestingDraftErrorCell()
		{

			foreach (DataGridViewRow row in this.form.dgv3DCuttingParts.Rows)
			{
				Nestdet_Row nestDetRow = row.DataBoundItem as Nestdet_Row;
				if (nestDetRow != null)
				{
					string tooltip;
					if (this.nestingDraftErrorDict.TryGetValue(nestDetRow.NED_ID.ToInt32(0), out tooltip))
					{
						foreach (DataGridViewCell cell in row.Cells)
						{
							if (string.IsNullOrEmpty(cell.ToolTipText))
								cell.ToolTipText = tooltip;
						}
					}
				}
			}

		}

        /// <summary>
        /// Builds one MaterialData per workstation and profile. An empty map returns null, which
        /// SendPlansToTube treats as nothing to export. All DSTV and STEP files go to the PLM temp
        /// directory, created when missing.
        /// </summary>
        private List<MaterialData> GetMaterialDataInfos(Dictionary<int, HashSet<int>> wsIdsAndPart3DIds)
		{
			List<MaterialData> materialDataList = null;
			
			if (wsIdsAndPart3DIds.Count > 0)
			{
				//init
				UnitConverter unitConverter = new UnitConverter();
				
				string dstvDirectory = Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.GetPlmTempRootDir();
				
				if (System.IO.Directory.Exists(dstvDirectory) == false)
					System.IO.Directory.CreateDirectory(dstvDirectory);
				
				// Création de la liste des matériaux
				materialDataList = new List<MaterialData>();

				// Incremented for every workstation and profile pair, even when CreateMaterialData
				// adds nothing. Workstation 5 with profiles 10 and 20 and workstation 7 with
				// profile 10 get indexes 1, 2 and 3.
				int matIndex = 1;
				foreach (KeyValuePair<int, HashSet<int>> wsIdAndPart3DId in wsIdsAndPart3DIds)
				{
					// Part
					Part_Table partTable = NormeLin.Plm.Part.Part_Factory.GetByIdList(wsIdAndPart3DId.Value);
					
					if (partTable != null && partTable.Count > 0)
					{
						// The distinct PRF_ID list is taken before any filter is set. The table is
						// then filtered to one PRF_ID at a time for CreateMaterialData, and the
						// filter is cleared after the last profile.
						foreach(int profileId in partTable.Select(prt => prt.PRF_ID.ToInt32(0)).Distinct().ToList())
						{
							partTable.Filter = string.Format("PRF_ID = {0}", profileId);
							this.CreateMaterialData(materialDataList, unitConverter, dstvDirectory, matIndex, wsIdAndPart3DId.Key, partTable);
							matIndex++;
						}
						// Clear filter
						partTable.Filter = "";
					}
				}
			}
			
			return materialDataList;
		}
        
        /// <summary>
        /// Builds one material group for a workstation and the rows of partTable. A part gets a
        /// DSTV file when it is not a solid and its workstation has a WSPARAM entry; otherwise it
        /// gets a STEP file. The group is added to materialDataList only when at least one part
        /// made it in.
        /// </summary>
        private void CreateMaterialData(List<MaterialData> materialDataList, UnitConverter unitConverter, string dstvDirectory, int matIndex, int wsId, Part_Table partTable)
		{
			MaterialData materialData;
			
		    // An unknown workstation drops the whole group.
		    var machine = wsTable.FindById(wsId);
			if (machine == null)
				return;

            materialData = new MaterialData(unitConverter)
                {
					WsId = wsId,
					Index = matIndex,
					WsName = machine.WS_NAM.ToString(),
					NestParts = new List<NestPart>(),
				};

			ConvertToStepFileOptions stepFileOptions = new ConvertToStepFileOptions();
			ViewportOptions viewportOptions = new ViewportOptions() { RepresentationLevel = RepresentationLevel.Full };
			// Taken from the first part with a non-zero PRF_ID; parts with PRF_ID 0 before it are
			// skipped.
			int profileId = 0;

			foreach (Part_Row part in partTable)
			{
				if (profileId == 0)
				{
					profileId = part.PRF_ID.ToInt32(0);
					if (profileId == 0)
						continue;
				}

				string filePath = "";
				Solrozo3DFileType fileType = Solrozo3DFileType.Undefined;
				bool dstvFileGenerated = false;

				// DSTV path: the part must have a nest-detail row, and when that row is missing or
				// GenerateDSTVFile returns -1 the part is skipped entirely instead of falling back
				// to STEP.
				if (part.PCE_ANL.ToEnumType<PartAnalysis>() != PartAnalysis.Solid && this.wsPARAM.Any(ws3D => ws3D.WS_ID.ToInt32(0) == wsId))
				{
					Nestdet_Row nestdetRow = this.nestdetTable.Where(ned => ned.PCE_ID.ToInt32(0) == part.PCE_ID.ToInt32(0)).FirstOrDefault();
					if (nestdetRow == null)
						continue;

					filePath = Path.Combine(dstvDirectory, part.Name + ".nc1");
					fileType = Solrozo3DFileType.Dstv;

					if (Part3DCuttingHelper.GenerateDSTVFile(nestdetRow, filePath, null) == -1)
						continue;

					dstvFileGenerated = true;
				}

				if (dstvFileGenerated == false)
				{
					// The STEP converter takes a table, so the part is wrapped in a one-row table
					// of its own.
					Part_Table singlePartTable = new Part_Table(new SP_DataTable());
					singlePartTable.Add(part);

					using (MemoryStream stream = new MemoryStream())
					{
						// Solid parts go through ConvertPartToStepFile. Other parts get a shaded
						// STEP preview from the modeler, built from their first Cam3D part, and
						// get no file when they have none.
						if (part.PCE_ANL.ToEnumType<PartAnalysis>() == PartAnalysis.Solid)
						{
							using (ConvertPartToStepFile converter = new ConvertPartToStepFile(singlePartTable, stepFileOptions))
							{
								converter.Run(stream);
							}
						}
						else
						{
							ValvoNia.Cad.Cam3D.ProjectStructure.Part cam3DPart = part.Cam3D.ProjectStructure.Parts.FirstOrDefault();
							if (cam3DPart != null)
								Modeler3D.GetInstance().GetNewPartPreview(cam3DPart, PreviewStyle.Shaded, PreviewStreamFormat.STEP, RepresentationMode.Solid, stream, viewportOptions);
						}

						// An empty stream means no STEP output, and the part is skipped. Otherwise
						// any existing file with the same name is replaced.
						if (stream.Length > 0)
						{
							filePath = Path.Combine(dstvDirectory, part.Name + ".step");
							if (File.Exists(filePath))
								File.Delete(filePath);

							using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
							{
								stream.WriteTo(fileStream);
								fileStream.Close();
							}
							stream.Close();
						}
						else
						{
							continue;
						}

						fileType = Solrozo3DFileType.Step;
					}
				}

				// DprFilePath is the generated DSTV or STEP file, which SendPlansToTube later
				// requires to still exist before it stores the result.
				var nestPart = new NestPart()
				{
					PartName = part.Name,
					DprFilePath = filePath,
					PartId = part.PCE_ID.ToInt32(0),
					FileType = fileType,
				};
				
				// A part with several nest-detail rows uses only the first one's NED_ID and
				// quantity 1. A part with none is left out of the group.
				List<Nestdet_Row> nestdetRows = this.nestdetTable.Where(ned => ned.PCE_ID.ToInt32(0) == part.PCE_ID.ToInt32(0)).ToList();
				
				if (nestdetRows != null && nestdetRows.Count > 0)
				{
					// La matière du premier est utilisée pour le profile name & thickness
					if (string.IsNullOrEmpty(materialData.ProfileName))
					{
						materialData.NestingNumber = this.nestingRow.NES_BON.ToInt32(0);
				
						Profile_Row profileRow = this.profileTable.FindPrimaryKey(profileId);
						
						// A PRF_ID missing from the profile table skips this part and leaves
						// ProfileName empty, so the next part tries to fill the header again.
						if (profileRow == null)
							continue; // Profile inexistant au matériaux de la pièce
						
						materialData.ProfileName = profileRow.PRF_NAM.ToString();
						
						materialData.MaterialId = nestdetRows[0].MAT_ID.ToInt32(0);
						materialData.MaterialName = nestdetRows[0].MAT_NAM.ToString();

						materialData.MaterialCodeId = nestdetRows[0].CALC_MAT_COD_ID != null ? nestdetRows[0].CALC_MAT_COD_ID.ToInt32(0) : 0;

						materialData.AutoMaterialCode = true;
						// Material code resolution order: the row's MAT_COD_NAM when present, then
						// a lookup of CALC_MAT_COD_ID in the company's material codes, then
						// MAT_COD_NAM as is.
						if (nestdetRows[0].MAT_COD_NAM != null && nestdetRows[0].MAT_COD_NAM != System.DBNull.Value)
						{
							materialData.MaterialCode = nestdetRows[0].MAT_COD_NAM.ToString();
						}
						else if (materialData.MaterialCodeId > 0)
						{
							materialData.MaterialCode = this.materialCodeTable?.FirstOrDefault(m => m.MAT_COD_ID.ToInt32(0) == materialData.MaterialCodeId)?.MAT_COD_NAM.ToString();
						}
						else
						{
							materialData.MaterialCode = nestdetRows[0].MAT_COD_NAM?.ToString();
						}

						// Thickness comes from the profile's PRF_A field, and is -1 when it cannot
						// be converted.
						materialData.Thickness = profileRow.PRF_A.ToDouble(-1);
					}
					
					nestPart.Quantity = 1;
					nestPart.NestdetId = nestdetRows[0].NED_ID.ToInt32(0);
					materialData.NestParts.Add(nestPart);
				}
			}
			
			if (materialData.NestParts != null && materialData.NestParts.Count > 0)
				materialDataList.Add(materialData);
		}// Fin méthode CreateMaterialData

		/// <summary>
		/// Demande le choix de l'ampérage lorsque plusieurs sont possibles
		/// </summary>
		private static bool SelectAmperages(ref List<MaterialData> materialDataList, SolrozoTubeCreatorResult result)
		{
			// The dialog is shown only when some group has more than one possible amperage; groups
			// with a single option are resolved by the loop below.
			if (result.MaterialDataAmperageCheck.Any(chk => chk.Value.Count > 1))
			{
				FormTubeNestingAmperageManager manager = new FormTubeNestingAmperageManager(result.MaterialDataAmperageCheck, result.MaterialDataList);
				manager.Load();
				DialogResult dialogResult = manager.ShowDialog();

				// Cancel returns false, and SendPlansToTube then stops without exporting or
				// saving.
				if (dialogResult == DialogResult.Cancel)
					return false;

				if (dialogResult == DialogResult.OK && manager.SelectedAmperageIds != null && manager.SelectedAmperageIds.Count > 0)
				{
					// Choices are matched back by GetName because the dialog works on the check
					// result's MaterialData objects, not on the ones in materialDataList.
					foreach (KeyValuePair<MaterialData, int> selectedAmperage in manager.SelectedAmperageIds)
						materialDataList.FirstOrDefault(md => md.GetName() == selectedAmperage.Key.GetName()).Amperage = selectedAmperage.Value;
				}

				// Groups excluded in the dialog are removed. The new list goes back to the caller
				// through ref.
				materialDataList = materialDataList.Except(manager.ExcludedMaterialGroups).ToList();

				if (materialDataList.Count == 0)
				{
					ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Aucun groupe de matière à générer", "Ampérage", "");
					ElnoRa.MessageBox.Show(Traduction.TradWord("Tous les groupes de matière ont été exclus.") + Environment.NewLine + Traduction.TradWord("Aucune génération ne sera effectuée."), Traduction.TradWord("Avertissement"), ValvoNia.Base.Enums.SP_Message_Image.Warning);
					// Returns true even though nothing is left; the caller checks for an empty
					// list and stops.
					return true;
				}
			}

			// Any group still at -1 takes its first listed option: options (3,"A") and (5,"B")
			// with Amperage -1 give 3.
			foreach (KeyValuePair<MaterialData, List<Tuple<int, string>>> selectedAmperage in result.MaterialDataAmperageCheck)
			{
				MaterialData materialData = materialDataList.FirstOrDefault(md => md.GetName() == selectedAmperage.Key.GetName());
				if (materialData != null && materialData.Amperage == -1 && selectedAmperage.Value.Count > 0)
					materialData.Amperage = selectedAmperage.Value[0].Item1;
			}

			return true;
		}

		/// <summary>
		/// Nom de l'ampérage retenu pour un groupe de matière
		/// </summary>
		private string GetAmperageName(MaterialData materialData, Dictionary<MaterialData, List<Tuple<int, string>>> amperageCheck)
		{
			// Looks the group up in the check result. With Amperage -1 the first option's name is
			// used; otherwise the name matching the id, or an empty string when the id is absent
			// or the group has no options.
			string amperageName = string.Empty;
			List<Tuple<int, string>> amperages;

			if (amperageCheck != null && amperageCheck.Count > 0 && amperageCheck.TryGetValue(materialData, out amperages) && amperages != null && amperages.Count > 0)
			{
				if (materialData.Amperage == -1)
					amperageName = amperages.First().Item2;
				else
					amperageName = amperages.FirstOrDefault(amp => amp.Item1 == materialData.Amperage)?.Item2 ?? string.Empty;
			}

			return amperageName;
		}

		/// <summary>
		/// Enregistre le contenu d'un fichier généré dans la table des fichiers nests détail puis supprime le fichier
		/// </summary>
		private bool SaveNestdetFile(int nestdetId, string filePath, NestdetFileType fileType, string amperageName)
		{
			bool added = false;
			// Rows are keyed by nest detail and file type, so each nest detail holds at most one
			// nest file and one log file, and a new run overwrites them.
			NestdetFile_Row nestdetFileRow = this.nestdetFileTable?.FindPrimaryKey(nestdetId, fileType);
			// The amperage name is stored as a single XML element, for example
			// <Amperage>A</Amperage>; null is stored as an empty element.
			string option = new XElement("Amperage", amperageName ?? string.Empty).ToString(SaveOptions.DisableFormatting);

			if (nestdetFileRow == null)
			{
				nestdetFileRow = new NestdetFile_Row(this.nestdetFileTable.GetTable())
				{
					NED_ID = nestdetId,
					NEF_TYPE = fileType,
					NEF_VALUE = File.ReadAllText(filePath),
					NEF_DATE = File.GetLastWriteTimeUtc(filePath),
					NEF_OPTION = option,
				};
				// Returns true only when a new row was created; an updated row returns false.
				this.nestdetFileTable.NewRow(nestdetFileRow);
				added = true;
			}
			else
			{
				nestdetFileRow.NEF_VALUE = File.ReadAllText(filePath);
				nestdetFileRow.NEF_DATE = File.GetLastWriteTimeUtc(filePath);
				nestdetFileRow.NEF_OPTION = option;
			}

			try
			{
				// The temp file is deleted once its text is read; a delete failure is ignored.
				File.Delete(filePath);
			}
			catch {}

			return added;
		}
        
        /// <summary>
        /// Progress reporting wraps the whole run, and the finally block always reports 100 even
        /// after an error has been shown.
        /// </summary>
        private void GenerateNPA(bool validationOnly)
		{
			base.ReportLoadingProgress(0, "Génération en cours...");
			try
			{
				// Generation runs first; DeleteInvalidTube then removes, from Tube and from the
				// file table, the parts whose nest-detail rows were deleted.
				this.SendPlansToTube(false, validationOnly);
				
				// Remove all nestprocessing incomplet files
				this.DeleteInvalidTube();
			}
			catch (Exception exc)
			{
				ElnoRa.MessageBox.Show(exc);
			}
			finally
			{
				base.ReportLoadingProgress(100, "Génération terminée");
			}
		}
		
		#endregion
		
		#region Private Methods

    	/// <summary>
    	/// With selectedOnly false every grid row is checked. With validationOnly true, rows are
    	/// only collected and get their error flag cleared, and no export or save happens.
    	/// </summary>
    	private void SendPlansToTube(bool selectedOnly, bool validationOnly)
    	{
			ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Génération", "", "");
    		
			// Nothing happens during the save issued by a generation, or when the detected version
			// is not Version2010.
			if (this.isDrafterAction == false && ActcutManager.DetectedVersion == ActcutVersion.Version2010)
			{
				Dictionary<int, HashSet<int>> wsIdsAndPartIds = new Dictionary<int, HashSet<int>>();
				
				for (int i = 0; i < form.dgv3DCuttingParts.Rows.Count; i++)
				{
					if (selectedOnly && this.form.dgv3DCuttingParts.Rows[i].Selected == false)
						continue;

					Nestdet_Row nestDetRow = this.form.dgv3DCuttingParts.Rows[i].DataBoundItem as Nestdet_Row;
					
					if (nestDetRow == null)
						continue; // pas un ped
					
					// Rows not yet saved (NED_ID 0 or less) are never exported, because results
					// are stored against NED_ID.
					if (nestDetRow.NED_ID.ToInt32(0) <= 0)
						continue; // pas une pièce
						
					// A part qualifies when it is explicitly selected, when its status is still
					// NotTraited, or, failing both, when it has no stored nest file yet. Traited
					// parts are skipped until they are reinitialized or their file row is gone.
					bool eligibility = selectedOnly || nestDetRow.NED_STA.ToInt32(0) == (int)NestdetStatus.NotTraited;

					if (eligibility == false)
					{
						// Looks for the stored nest file of this nest detail.
						NestdetFile_Row rsmodRow = this.nestdetFileTable?.FindPrimaryKey(nestDetRow.NED_ID.ToInt32(0), NormeLin.Plm.NestdetFile.NestdetFileType.NestFile);
						eligibility = rsmodRow == null;
					}
					
					if (eligibility == false)
						continue;

					// During validation, rows whose export is disabled are left untouched.
					if (validationOnly && nestDetRow.PCE_3D_STATUS_EXPORT.ToInt32(0) == (int)ValvoNia.Base.PartSetup.Part3DStatusExport.Disable)
						continue;

					// Rows are grouped by workstation, and the HashSet keeps each part once per
					// workstation even when several rows share a PCE_ID.
					int wsId = nestDetRow.WS_ID.ToInt32(0);
					if (wsIdsAndPartIds.ContainsKey(wsId) == false)
						wsIdsAndPartIds.Add(wsId, new HashSet<int>());
					wsIdsAndPartIds[wsId].Add(nestDetRow.PCE_ID.ToInt32(0));

					// Marked Corrupted before export, and set to Exported only when its .rsmod
					// file is stored, so a part that fails keeps the Corrupted status.
					if (validationOnly == false)
						nestDetRow.PCE_3D_STATUS_EXPORT = (int)ValvoNia.Base.PartSetup.Part3DStatusExport.Corrupted;

					// In a full run the status was just set to Corrupted, so every collected row
					// gets DSTVError here until a stored result clears it. Validation sets None.
					if (validationOnly || nestDetRow.PCE_3D_STATUS_EXPORT.ToInt32(0) == (int)ValvoNia.Base.PartSetup.Part3DStatusExport.Exported)
						nestDetRow.NED_ERR = NestdetError.None;
					else
						nestDetRow.NED_ERR = NestdetError.DSTVError;
				}
				
				if (wsIdsAndPartIds.Count > 0)
				{
					// Stays false in validation mode and when no file is stored, so the form is
					// not saved again.
					bool validated = false;
                        
                    if (validationOnly == false)
					{
						try
						{
							List<MaterialData> materialDataList = GetMaterialDataInfos(wsIdsAndPartIds);
						
							base.ReportLoadingProgress(50, null);
							
							if (materialDataList == null || materialDataList.Count == 0)
							{
								ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Variable materialDataList nul ou vide", "Génération", "");
							}
							else
							{
								SolrozoTubeCreator solrozoTubeCreator = new SolrozoTubeCreator();
								// A first AmperageCheck run lists the possible amperages per
								// material group before any export.
								SolrozoTubeCreatorRunArgs runArgs = new SolrozoTubeCreatorRunArgs(SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.AmperageCheck)
									{
										MaterialDataList = materialDataList
									};

								SolrozoTubeCreatorResult checkResult = solrozoTubeCreator.Run(runArgs);

								if (checkResult != null && checkResult.MaterialDataAmperageCheck != null && checkResult.MaterialDataAmperageCheck.Any(chk => chk.Value.Count > 0))
								{
									foreach (MaterialData md in checkResult.MaterialDataAmperageCheck.Keys)
									{
										// Groups that have a code name but no id get the id from
										// the company's material code table.
										if (md.MaterialCodeId == 0 && string.IsNullOrEmpty(md.MaterialCode) == false)
										{
											Material_Cod_Row materialCodeRow = this.materialCodeTable.Select(row => row.MAT_COD_NAM.ToString() == md.MaterialCode).FirstOrDefault();
											if (materialCodeRow != null)
												md.MaterialCodeId = materialCodeRow.MAT_COD_ID.ToInt32(0);
										}
									}

									// After a cancel the rows keep their Corrupted status and
									// DSTVError in memory, and nothing is saved.
									if (SelectAmperages(ref materialDataList, checkResult) == false)
									{
										ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Génération Dstv", "Génération", "");
										return;
									}

									if (materialDataList == null || materialDataList.Count == 0)
										return;
								}

								using (FormProcess formProcess = new FormProcess(solrozoTubeCreator, false, true, false))
								{
									runArgs = new SolrozoTubeCreatorRunArgs(SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.Export3DCut)
									{
										MaterialDataList = materialDataList
									};

									formProcess.LogEnabled = true;
									formProcess.WorkerSupportsCancellation = false;

									// Errors from the previous run are cleared, and the handler is
									// attached only for the duration of this run.
									this.nestingDraftErrorDict.Clear();
									solrozoTubeCreator.ErrorDetail += this.OnErrorDetail;
									
									SolrozoTubeCreatorResult results = (SolrozoTubeCreatorResult)formProcess.RunWorkerAsync(runArgs);
							
									solrozoTubeCreator.ErrorDetail -= this.OnErrorDetail;

									List<int> nestdetIds = materialDataList?.SelectMany(data => data.NestParts ?? new List<NestPart>()).Select(np => np.NestdetId).ToList();

									// When every exported nest detail reported an error, or there
									// is none, Action_Cancel is called, the errors are shown as
									// tooltips and nothing is stored.
									if (nestdetIds == null || nestdetIds.Count == 0 || nestdetIds.All(id => this.nestingDraftErrorDict.ContainsKey(id)))
									{
										base.Action_Cancel();
										this.FillNestingDraftErrorCell();
										return;
									}

									this.FillNestingDraftErrorCell();

									if (results != null && results.MaterialDataList != null && results.MaterialDataList.Count > 0)
									{
										// Each part's result is read from the Solrozo temp
										// directory as its Guid + ".rsmod", with an optional log
										// at the same path + ".log".
										string tempDirectory = Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.GetSolrozoTempRootDir();

										foreach (MaterialData materialData in results.MaterialDataList)
										{
											string amperageName = this.GetAmperageName(materialData, checkResult != null ? checkResult.MaterialDataAmperageCheck : null);

											foreach (NestPart nestPart in materialData.NestParts)
											{
												Nestdet_Row nestdetRow = this.nestdetTable.Select(row => row.NED_ID.ToInt32(0) == nestPart.NestdetId).FirstOrDefault();

												if (nestdetRow == null)
													continue;

												// A part is stored only when its DSTV or STEP input
												// file and its .rsmod output both exist; otherwise
												// its row keeps DSTVError.
												if (string.IsNullOrWhiteSpace(nestPart.DprFilePath) || File.Exists(nestPart.DprFilePath) == false)
													continue;

												string nestFilePath = Path.Combine(tempDirectory, nestPart.Guid) + ".rsmod";

												if (File.Exists(nestFilePath) == false)
													continue;

												// Storing the file marks the row Traited and
												// Exported and clears its error, so the next pass
												// skips it until it is reinitialized.
												validated |= this.SaveNestdetFile(nestdetRow.NED_ID.ToInt32(0), nestFilePath, NormeLin.Plm.NestdetFile.NestdetFileType.NestFile, amperageName);

												nestdetRow.NED_STA = (int)NestdetStatus.Traited;
												nestdetRow.PCE_3D_STATUS_EXPORT = (int)ValvoNia.Base.PartSetup.Part3DStatusExport.Exported;
												validated = true;
												nestdetRow.NED_ERR = (int)NestdetError.None;

												// The log file is stored under the same amperage
												// name when present; its return value does not
												// affect validated.
												nestFilePath += ".log";
												if (File.Exists(nestFilePath))
													this.SaveNestdetFile(nestdetRow.NED_ID.ToInt32(0), nestFilePath, NormeLin.Plm.NestdetFile.NestdetFileType.NestLogFile, amperageName);
											}
										}
									}
								}
								
								// Reported after the whole export, whether or not files were
								// stored.
								base.ReportLoadingProgress(95, null);
							}
						}
						catch (OperationCanceledException exc)
						{
							// Exception ignorée
							ValvoNia.Base.Log.WriteLog(exc,"Génération Dstv","",false);
						}
						catch (Exception exc)
						{
							// Unexpected errors are shown but do not stop the save below when some
							// files were already stored.
							ElnoRa.MessageBox.Show(exc);
						}
					}

					// The guard is set around the save so that a generation reached from that save
					// returns at once.
					if (validated)
					{
						this.isDrafterAction = true;
						this.Action_Save();
						this.isDrafterAction = false;
					}
				}
			}
    	}
    	
		/// <summary>
		/// Finds nest-detail rows deleted in memory and removes their parts from Tube and their
		/// stored files. It does nothing on versions other than Version2010.
		/// </summary>
		private void DeleteInvalidTube()
		{
			ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Suppression des pièces retirées du Tube", "", "");
    		
			if (ActcutManager.DetectedVersion == ActcutVersion.Version2010)
			{
				DataRow[] deletedRows = this.nestdetTable.SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Deleted);

				if (deletedRows.Length > 0)
				{
					List<int> ids = new List<int>();
					
					// Deleted rows only expose their original values, so NED_ID is read from
					// DataRowVersion.Original.
					foreach (DataRow delrow in deletedRows)
						ids.Add(Convert.ToInt32(delrow["NED_ID",DataRowVersion.Original]));

					if (ids.Count > 0)
					{
						DeleteTube(ids);

						// Stored file rows of the removed nest details are marked deleted too, so
						// the next save removes them with their parent.
						this.nestdetFileTable.Where(row => ids.Contains(row.NED_ID.ToInt32(0))).ToList().ForEach(row => row.DataRow.Delete());
					}
				}
			}
		}
		/// <summary>
		///  Delete invalid Nestdet from Tube
		///  <param name="removeNestdetList">Nestdets list</param>
		/// </summary>
		private void DeleteTube(List<int> removeNestdetList)
		{
			// Runs the Delete3DPart command through a FormProcess without cancellation. A failure
			// is only logged and does not stop the caller.
			using (FormProcess form = new FormProcess(new SolrozoTubeDestructor(), false, true, false))
			{
				SolrozoTubeDestructorRunArgs runArgs = new SolrozoTubeDestructorRunArgs(SolrozoTubeDestructorRunArgs.SolrozoTubeDestructorCommand.Delete3DPart)
				{
					RemovedPartIdList = removeNestdetList,
				};
				
				form.LogEnabled = true;
				
				form.WorkerSupportsCancellation = false;
				
				try
				{
					SolrozoTubeDestructorResult results = (SolrozoTubeDestructorResult)form.RunWorkerAsync(runArgs);
				}
				catch (Exception exc)
				{
                    ValvoNia.Base.Log.WriteLog(exc, "Erreur à l'envoi des plans sur Tube", "", false);
				}
			}
		}

		#endregion

		#region UI
		// Panneau d'aperçu 3D
		protected DockPanel previewControlDockPanel;
		// Fichiers CN à visualiser en 3D
		protected PreviewControl preview;
		
		/// <summary>
		///Déclaration du delegate utilisée pour assigner graphics à preview en des threads différents 
		/// </summary>
		protected delegate void SetPreviewGraphicsHandler(GraphicsObject graphics);
		/// <summary>
		///Variable dont le type est le delegate qui signale la méthode à appliquer si ce delegate est invoqué 
		/// </summary>
		protected SetPreviewGraphicsHandler graphicsSetter;
		#endregion
	}
}
