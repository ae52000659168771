/*
 * Drives the supervisor form's setup and its preview panel, choosing between a part preview and a
 * bar or plate nesting preview. The constructor sets up the preview control, the bookmark grid,
 * the workflow tree columns and the part grid, and loads the workstation table for the current
 * company. previewControlActivationInvoker reads the active dock item and entity tab, then calls
 * loadPartPreview or previewNestingType. Each of these activates a preview manager and starts a
 * worker thread with nodePart or nestingManager. The worker builds the graphics and returns them
 * to the UI thread through the loadPreview delegate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cn;
using ValvoNia.UI;
using NormeLin.Base.Lock;
using NormeLin.Plm.Feedback.ViewWsWorkload;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsBench;
using NormeLin.Plm.WsHoleParamset;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Graphics;
using Jalvavel.Processes.Plm.TimeCalculation;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using NestingType = ValvoNia.Base.Enums.NestingType;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
	{
		#region Attributes

        private NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Table wsTable;
        private NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable;
        private NormeLin.Plm.Nesting.Nesting_Table nestingTable;
        private NormeLin.Plm.PartTool.PartTool_Table partToolTable;
        private NormeLin.Plm.WsHoleParamset.WsHoleParamset_Table wsHoleParamsetTable;
        private NormeLin.Plm.NestBar.NestBar_Table nestBarTable;
        private NormeLin.Plm.NestItem.NestItem_Table nestItemTable;
        private NormeLin.Plm.Nestdet.NestDetViewTable nestDetViewTable;
        /// <summary>
        /// Re-entry guard for previewControlActivationInvoker: while it is true, a further call
        /// does nothing and returns.
        /// </summary>
        private bool fRActive;
        /// <summary>
        /// Holds the dock item that was active when preview activation last ran.
        /// </summary>
        private DockContainerItem dockContainerItemMaximized;
        private GridCellWithToolTip cellWithToolTip;
        private System.Timers.Timer timerLoadingModel;
        private System.Threading.Tasks.Task loadingTask;
        private CancellationTokenSource loadingCancellationTokenSource;
        private CancellationToken loadingCancellationToken;
        private GridCell selectedBookmarkCell;
        private ObservableCollection<WorkstationItem> workstationItems;
        private bool isProcessLoading;
        private MultiThreading multiThreading;
        private bool isPartLoading;
        private bool isBarLoading;
        private bool isBookmarkLoading;
        /// <summary>
        /// Current nesting node; previewNestingType reads its NestingType to pick the plate or bar
        /// manager, and the worker thread gets it as its argument.
        /// </summary>
        private NodeBarreTole nestingManager;
        private NodeItemBarreTole nodeItemBarreTole;
        /// <summary>
        /// Set to SetGraphics in the constructor; worker threads call it through
        /// previewControl.Invoke so the graphics are applied on the UI thread.
        /// </summary>
        private GraphicsObjectHandler loadPreview;
        /// <summary>
        /// Part row handed to the GetPopulatePreview thread; when it is null, loadPartPreview turns
        /// the preview off instead.
        /// </summary>
        private NestDetViewRow nodePart;
        private TimeCalculationProcess timeCalculationProcess;
        private NormeLin.Base.Lock.Lock currentLock;
        private ViewWsWorkload_Table wsWorkloadTable;
        private bool isWorkloadLoaded;
        private bool isLayoutLoaded;
        private ProcessProductionManager processProductionManager;
        private List<ProductionEntity> ProductionEntities;
        /// <summary>
        /// Filled in InitializeSupervisorManager, either from the company's options or as a
        /// Default-mode fallback; the nesting worker narrows it per profile.
        /// </summary>
        private Representation2DOptions m_RepresentationOptions;
        private bool isSynthesisLoaded;
        private bool isAlertLoaded;
        private Dictionary<int, WsBench_Table> wsBenchTables;
        private Dictionary<int, SortableBindingList<WSBenchData>> wsBenchDatas;

		public int csWorkstationInitId { get; set; } = -1;

        private System.Windows.Forms.Timer timerDisplay = new System.Windows.Forms.Timer();

        #region Attributes Grid Bookmark Software and HMI

        private GridRow grRWorkCenterDescription = new GridRow();
        private GridRow grRWorkCenterCode = new GridRow();
        private GridRow grRMachineNumber = new GridRow();
        private GridRow grRWorkCenterType = new GridRow();
        private GridRow grRWorkCenterSubType = new GridRow();
        private GridRow grRExternalArticle = new GridRow();
        private GridRow grRExternalSetUp = new GridRow();
        private GridRow grRExternalLaunch = new GridRow();
        private GridRow grIdn_ListingProgramExecution = new GridRow();
        private GridRow grRIdn_PrecisionMarking = new GridRow();
        private GridRow grRIdn_TypePrecisionMarking = new GridRow();
        private GridRow grRIdn_MarkingSetInformations = new GridRow();

        private bool usernameOK = true;

        #endregion Attributes Grid Bookmark Software and HMI

        private SuperTooltip superTooltip = new SuperTooltip();
        #endregion Attributes

        public FormSupervisorManager() : base()
        {
            this.threadLoadingEnabled = true;
            this.SetTradControlRecursifException(Form.previewControl);
            // Assigned before any preview thread can start, because both workers call this
            // delegate.
            loadPreview = SetGraphics;
			// Runs before the grid and layout setup below; it builds the managers and viewports
			// that later activation calls depend on.
			InitializeSupervisorManager();

			// Makes the bookmark grid display-only: 150-pixel row headers, fixed row height, no
			// editing, no selection and no sorting.
			Form.sgBookmark.PrimaryGrid.RowHeaderWidth = 150;
			Form.sgBookmark.PrimaryGrid.AllowRowResize = false;
			Form.sgBookmark.PrimaryGrid.GridLines = GridLines.Both;

			Form.sgBookmark.PrimaryGrid.ShowColumnHeader = true;
			Form.sgBookmark.PrimaryGrid.ColumnHeader.MinRowHeight = 80;
			
			Form.sgBookmark.PrimaryGrid.ShowRowHeaders = true;
			Form.sgBookmark.PrimaryGrid.AllowEdit = false;
			Form.sgBookmark.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
			Form.sgBookmark.PrimaryGrid.AllowSelection = false;
			Form.sgBookmark.PrimaryGrid.InitialSelection = RelativeSelection.None;
			Form.sgBookmark.PrimaryGrid.SortLevel = SortLevel.None;

			// Loads the workstation table for the current company only.
			wsTable = NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Factory.GetByCpyId(CurrentCompany.ID);

            // The per-row and total columns use the same field, so quantity is shown as net
            // quantity with loss and time as Fna_Time at every tree level.
            Form.tvProductionWorkflow.QtyColumn.DataFieldName = "Fna_NetQuantityWithLoss";
            Form.tvProductionWorkflow.QtyTotalColumn.DataFieldName = "Fna_NetQuantityWithLoss";
            Form.tvProductionWorkflow.TimColumn.DataFieldName = "Fna_Time";
            Form.tvProductionWorkflow.TimTotalColumn.DataFieldName = "Fna_Time";
            Form.tvProductionWorkflow.PdsColumn.DataFieldName = "Fna_Weight";

            ProductionEntities = new List<ProductionEntity>();

            Form.HelpId = 125;

            layoutManager.CalledBySupervisor = true;

            // Created with a 1000 ms interval but not started here.
            timerLoadingModel = new System.Timers.Timer(1000);

            this.InitializeDGV();
            Form.supervisorLayout.SelectedDockTab = 0;
            dctSiteBookmark = new Dictionary<string, string>();

            this.InitializeDisplay();

            // Turns off creation, modification and deletion in the part grid, so it only displays
            // rows.
            this.Form.dgvPart.Function = new Function()
            {
                bCreation = false,
                bModification = false,
                bDelete = false
            };

            this.SuspendBindingNormeLinBase = true;
        }
        private void InitializeSupervisorManager()
		{
            #region Preview 2D

            // If the preview control is missing, no preview setup runs at all.
            if (this.Form.previewControl != null)
			{
				this.Form.previewControl.Options.LoadFromLocalSettings("Preview2D", true, true, true);
				
				// Option fallback: company options are used when they deserialize and carry
				// representation options; if either is null, a Default-mode instance is used.
				Preview2DOptions preview2DOptions = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
				if (preview2DOptions != null)
				{
					m_RepresentationOptions = preview2DOptions.RepresentationOptions;
				}
				if (m_RepresentationOptions == null)
				{
					m_RepresentationOptions = new Representation2DOptions(RepresentationMode.Default);
				}
				
				// Initialize is called before the managers are added and the viewports created.
				this.Form.previewControl.Initialize();
				
				this.Form.previewControl.AddManager(ManagerType.PartPreview);
				this.Form.previewControl.AddManager(ManagerType.PlateNestingPreview);
				this.Form.previewControl.AddManager(ManagerType.BarNestingPreview);

				// Part and plate previews each get a 3D solid viewport plus a 2D one: Solid2D when
				// PreviewEyeshot2D is set, CAD otherwise. Bar nesting gets a single CAD viewport.
				this.Form.previewControl.CreateViewports(ViewportType.Solid3D, ManagerType.PartPreview);
				if (Param.PreviewEyeshot2D)
				{
                    this.Form.previewControl.CreateViewports(ViewportType.Solid2D, ManagerType.PartPreview);
                }
				else
				{
					this.Form.previewControl.CreateViewports(ViewportType.CAD, ManagerType.PartPreview);
                }
				this.Form.previewControl.CreateViewports(ViewportType.Solid3D, ManagerType.PlateNestingPreview);
				if (Param.PreviewEyeshot2D)
				{
                    this.Form.previewControl.CreateViewports(ViewportType.Solid2D, ManagerType.PlateNestingPreview);
                }
				else
				{
					this.Form.previewControl.CreateViewports(ViewportType.CAD, ManagerType.PlateNestingPreview);
                }
				this.Form.previewControl.CreateViewports(ViewportType.CAD, ManagerType.BarNestingPreview);
            }

            #endregion Preview 2D
        }

        private void previewControlActivationInvoker()
		{
			// The flag is set at entry and cleared at the end, so only one pass runs at a time.
			if (!fRActive)
			{
				fRActive = true;
				dockContainerItemMaximized = this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout.ActiveDockContainerItem;
				if (this.Form.previewControl != null)
				{
					if (this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout.ActiveDockContainerItem != null)
					{
						// With the Entity or Process dock active, the entity tab decides: Bar tab
						// gives a nesting preview, Part tab gives a part preview, any other tab
						// deactivates.
						if (this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout.ActiveDockContainerItem.Name == this.Form.supervisorLayout.dciEntity.Name ||
							this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout.ActiveDockContainerItem.Name == this.Form.supervisorLayout.dciProcess.Name)
						{
							//Model
							if (this.Form.tabStripEntity.SelectedTab == this.Form.tiBar)
							{
								previewNestingType();
							}
							else if (this.Form.tabStripEntity.SelectedTab == this.Form.tiPart)
							{
								loadPartPreview();
							}
							else
							{
								this.Form.previewControl.Deactivate();
							}
						}
						else if (this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout.ActiveDockContainerItem.Name != this.Form.supervisorLayout.dciPreview.Name &&
							this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout.ActiveDockContainerItem.Name != this.Form.supervisorLayout.dciLayout.Name)
						{
							this.Form.previewControl.Deactivate();
						}
					}
				}
				fRActive = false;
			}
			return;
		}
		private void HidePreviewInvoker(object sender, EventArgs e)
		{
			DevComponents.DotNetBar.Bar itemContainer;
			
			// The preview must be parented, because the dock site and bar are found by walking up
			// its parent chain.
			if (this.form.previewControl.Parent == null)
			{
				ElnoRa.MessageBox.Show("Le contrôle est vide !", Traduction.TradWord("Erreur"), SP_Message_Image.Information);
				return;
			}

			// The dock site is assumed four parents up and the bar three; the as casts give null
			// if the control tree is laid out differently.
			DevComponents.DotNetBar.DockSite dockSite = this.form.previewControl.Parent.Parent.Parent.Parent as DevComponents.DotNetBar.DockSite;

			itemContainer = this.form.previewControl.Parent.Parent.Parent as DevComponents.DotNetBar.Bar;
			// Bar visibility follows the show-preview toggle button.
			itemContainer.Visible = this.form.btnShowPreview.Checked;

			if (this.form.btnShowPreview.Checked)
			{
				// A dock site collapsed to zero height or width is given 300 pixels on that side,
				// so the reopened preview can be seen.
				if (dockSite != null && dockSite.Height <= 0)
				{
					dockSite.Size = new System.Drawing.Size(dockSite.Width, 300);
				}
				if (dockSite != null && dockSite.Width <= 0)
				{
					dockSite.Size = new System.Drawing.Size(300, dockSite.Height);
				}
				// When the preview is shown again, its content is refreshed for the current dock
				// and tab.
				previewControlActivationInvoker();
				return;
			}

			// Only the hide path recalculates the bar's size and layout.
			itemContainer.RecalcSize();
			itemContainer.RecalcLayout();
		}

		private void loadPartPreview()
		{
			// Preview work happens only while the preview dock site is visible; otherwise the
			// preview is deactivated.
			if (this.Form.supervisorLayout.dockSitePreview.Visible)
			{
				// The thread is created up front but started only when nodePart is set, with
				// nodePart passed to GetPopulatePreview.
				Thread loadPartPreview = new Thread(new ParameterizedThreadStart(GetPopulatePreview));
				if (nodePart != null)
				{
					try
					{
						// The part manager is activated before the thread starts, so it is current
						// when the graphics arrive. An exception from either call is swallowed.
						this.Form.previewControl.Activate(ManagerType.PartPreview,true);
						loadPartPreview.Start(nodePart);
					}
					catch { }
				}
				else
				{
					this.Form.previewControl.Deactivate();
					return;
				}
			}
			else
			{
				this.Form.previewControl.Deactivate();
			}
		}

		private void previewNestingType()
		{
			if (this.Form.supervisorLayout.dockSitePreview.Visible)
			{
				Thread previewByNestingType = new Thread(new ParameterizedThreadStart(previewByNestingTypeInvoker));
				if (nestingManager != null)
				{
					try
					{
						ValvoNia.Base.Enums.NestingType nestingType = nestingManager.NestingType;
						// Tole activates the plate manager and Barre the bar manager, and both
						// start the same worker with nestingManager. None or any other value only
						// deactivates, and no thread is started.
						switch (nestingType)
						{
							case NestingType.Tole:
								this.Form.previewControl.Activate(ManagerType.PlateNestingPreview, true);
								previewByNestingType.Start(nestingManager);
								break;
							case NestingType.Barre:
								this.Form.previewControl.Activate(ManagerType.BarNestingPreview, true);
								previewByNestingType.Start(nestingManager);
								break;

							case NestingType.None:
							default:
								this.Form.previewControl.Deactivate();
								break;
						}
					}
					catch { }
				}
				else
				{
					this.Form.previewControl.Deactivate();
					return;
				}
			}
			else
			{
				this.Form.previewControl.Deactivate();
			}

			return;
		}

		private void previewByNestingTypeInvoker(object o)
		{
			GraphicsObject go = null;
			Neststk_Row neststkRow;

			try
			{
				// Gives the worker thread the application culture so that values are parsed and
				// formatted as on the UI thread.
				Thread.CurrentThread.CurrentCulture = Variables.Culture;
				if (o != null)
				{
					// Only a NodeBarreTole argument produces a preview; any other object leaves
					// the preview unchanged.
					if (o is NodeBarreTole)
					{
						NestBar_Row NestbarRow = ((NodeBarreTole)o).NestbarRow;
						if (NestbarRow != null)
						{
							// go stays null when the node has no NestBar row, and that null is
							// still passed to loadPreview below.
							go = NestbarRow.Graphics;
							if (!NestbarRow.NST_ID.IsNullOrDbNull())
							{
								// When the bar row carries a stock ID, the first matching stock
								// row provides the profile used to select representation options.
								Neststk_Table neststkTable = Neststk_Factory.GetById(NestbarRow.NST_ID.ToInt32(0));
								if (neststkTable.Count > 0)
								{
									neststkRow = neststkTable[0];
									// Narrows the representation options to the stock row's
									// profile section. This is set from the worker thread before
									// the graphics are passed to the UI thread.
									this.Form.previewControl.Options.RepresentationOptions = m_RepresentationOptions.GetByProfil(neststkRow.PRF_CAT.ToProfileSection(SectionType.Profile));
								}
							}
						}

						if (this.Form.previewControl != null)
						{
							// Control.Invoke runs SetGraphics on the UI thread and blocks this
							// worker until it returns. Exceptions anywhere in the worker are
							// swallowed.
							this.Form.previewControl.Invoke(loadPreview, go);
						}
					}
				}
			}
			catch { }
		}

	}
}
