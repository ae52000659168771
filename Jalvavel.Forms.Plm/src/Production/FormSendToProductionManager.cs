/*
 * Drives the preview area of the send-to-production screen. InitPreview registers part, plate
 * nesting and bar nesting managers on previewControl and gives each its viewports. RefreshPreview
 * looks at the active dock and entity tab and calls one of the two Show methods. Each Show method
 * activates the matching manager and starts a worker thread whose Build method gathers graphics
 * and passes them back through previewControl.Invoke to DisplayGraphics. LoadPreviewLayout and
 * SavePreviewLayout keep the preview layout in the user configuration, and InitPreview has to run
 * before the Build methods, which read representationOptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Nestdet;
using Jalvavel.Graphics;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;
namespace Jalvavel.Forms.Plm.Production
{
	public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
	{
		
		private NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Table grpWsWayTable;
		
		private NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable;
		
		private NormeLin.Plm.Nesting.Nesting_Table mefNestingTable;
		
		private NormeLin.Plm.PartTool.PartTool_Table partToolTable;
		
		private NormeLin.Plm.WsHoleParamset.WsHoleParamset_Table wsHoleParamsetTable;
		
		private NormeLin.Plm.Fabdet.Fabdet_Table fabdetTable;
		
		private NormeLin.Plm.NestBar.NestBar_Table nestBarTable;
		
		private NormeLin.Plm.NestItem.NestItem_Table nestItemTable;
		
		private NormeLin.Plm.FabjobPi.FabjobPi_Table fabjobPiTable;
		
		private NormeLin.Plm.ProcessingTtsTime.ProcessingTtsTime_Table processingTtsTimeTable;
		
		private NormeLin.Plm.Cam3D.Cam3DNestdetTableManager cam3DNestdetTableManager;
		
		private NormeLin.Plm.Handling.Handling_Table handlingTable;
		
		private NormeLin.Plm.Ws.Ws_Table cutting3DWsTable;
		
		private NormeLin.Plm.NestdetFile.NestdetFile_Table nestdetFileTable;
		
		private NormeLin.Plm.Nestdet.NestDetViewTable nestDetViewTable;
		
		private ElnoRa.DockPanel previewDockPanel;
		
		private ElnoRa.DockPanel entityDockPanel;
		
		private ElnoRa.DockPanel processDockPanel;
		
		private ElnoRa.DockPanel layoutDockPanel;
		
		private ValvoNia.Base.Function linearNestingFunction;
		
		private ValvoNia.Base.Function plateNestingFunction;
		
		private ValvoNia.Base.Function fabJobFunction;
		
		private ValvoNia.Base.Function packageFunction;
		
		private ValvoNia.Base.Function productionPlanFunction;
		
		private ValvoNia.Base.Function cutting3DFunction;
		
		/// <summary>
		/// Set by the mefId constructor, and only when the id passed to it is positive.
		/// </summary>
		private int currentMefId;
		
		private bool automaticScrap;
		
		private bool updatingFromLayout;
		
		private bool bundleEnabled;
		
		/// <summary>
		/// Reentry guard owned by RefreshPreview. It is true only while a refresh is running.
		/// </summary>
		private bool refreshingPreview;
		
		private bool wrj;
		
		private bool timesCalculated;
		
		/// <summary>
		/// The node ShowSelectedNestingPreview hands to its worker thread. Its NestingType picks
		/// the plate or the bar manager.
		/// </summary>
		private Jalvavel.Forms.Plm.Nesting.NodeBarreTole currentOptimizeCuttingNode;
		
		private Jalvavel.Forms.Plm.Nesting.NodeItemBarreTole currentOptimizeCuttingItemNode;
		
		/// <summary>
		/// The worker-thread builders call this through previewControl.Invoke, always with one
		/// GraphicsObject argument, which may be null.
		/// </summary>
		private FormSendToProductionManager.aaa displayGraphicsHandler;
		
		private NormeLin.Plm.Fabjob.Fabjob_Table fabjobTable;
		
		private NormeLin.Plm.Fabjob.Fabjob_Row fabjobRow;
		
		/// <summary>
		/// RefreshPreview records the active dock container here each time it runs past its guard,
		/// even when previewControl is null.
		/// </summary>
		private DevComponents.DotNetBar.DockContainerItem activeDockItem;
		
		/// <summary>
		/// The row ShowSelectedCutDetailPreview passes to BuildCutDetailGraphics. The thread gets
		/// the row object that was selected when it started.
		/// </summary>
		private NormeLin.Plm.Nestdet.NestDetViewRow selectedNestDetViewRow;
		
		private ManagedForm formFunction;
		
		private ButtonExport exportButton;
		
		private Jalvavel.Processes.Plm.TimeCalculation.TimeCalculationProcess timeCalculationProcess;
		
		private BackGroundWorkerForm wrv;
		
		private NormeLin.Base.Lock.Lock mefLock;
		
		private NormeLin.Plm.Feedback.ViewWsWorkload.ViewWsWorkload_Table viewWsWorkloadTable;
		
		private bool wry;
		
		private string baseTabText;
		
		private bool wsa;
		
		private bool wsb;
		
		private bool wsc;
		
		private NormeLin.Plm.Production.ProcessProductionManager processProductionManager;
		
		private List<NormeLin.Plm.Production.ProductionEntity> selectedProductionEntities;
		
		private bool cuttingNodeDragStarted;
		
		private bool needReinitTtsTime;
		
		private bool wsh;
		
		/// <summary>
		/// Base options that GetByProfil narrows to a profile section before each preview is drawn.
		/// InitPreview ensures the field is not null once it has run.
		/// </summary>
		private ValvoNia.Cad.Graphics.Options.Representation2DOptions representationOptions;
		
		private readonly bool wsj;
		
		private bool? allSubcontracted;
		
		private bool? partlySubcontracted;
		
		/// <summary>
		/// Read-only view of wsj. Because wsj is readonly, its value is fixed once construction
		/// ends.
		/// </summary>
		private bool aiiq
		{
			get
			{
				return this.wsj;
			}
		}
		
		/// <summary>
		/// Only a positive mefId switches the screen to this mode: it shows the time calculation
		/// button (enabled unless timesCalculated is set), rebinds the quantity, time and weight columns and
		/// sets help id 111. Zero or a negative id leaves the defaults from the parameterless
		/// constructor.
		/// </summary>
		public FormSendToProductionManager(int mefId) : this()
		{
			if (mefId > 0)
			{
				this.currentMefId = mefId;
				((BaseItem)base.Form.btnTempCalc).Visible = true;
				((BaseItem)base.Form.btnTempCalc).Enabled = !this.timesCalculated;
				base.Form.tvProductionWorkflow.QtyColumn.DataFieldName = global::aps.aicm(342600);
				base.Form.tvProductionWorkflow.QtyTotalColumn.DataFieldName = global::aps.aicm(342623);
				base.Form.tvProductionWorkflow.TimColumn.DataFieldName = global::aps.aicm(342701);
				base.Form.tvProductionWorkflow.TimTotalColumn.DataFieldName = global::aps.aicm(342709);
				base.Form.tvProductionWorkflow.PdsColumn.DataFieldName = global::aps.aicm(342659);
				base.Form.HelpId = 111;
			}
		}
		
		/// <summary>
		/// Does nothing when previewControl is null. Otherwise it initializes the control, then
		/// adds the three managers before creating any viewport for them. Each manager gets exactly
		/// two viewports: a main one (Solid3D for parts, CAM2D for plates, Mesh3D for bars) and a
		/// 2D one chosen by PreviewEyeshot2D. For example, with PreviewEyeshot2D true the control
		/// ends with six viewports, three of them EyeshotCam2D.
		/// </summary>
		private void InitPreview()
		{
			if (base.Form.previewControl != null)
			{
				// Local display settings are loaded before the company representation options are
				// read, so the two sources stay separate.
				base.Form.previewControl.Options.LoadFromLocalSettings(global::aps.aicm(342667), true, true, true);
				// The company setting wins when it gives representation options. If it is missing
				// or holds none, a RealSide default is used, so representationOptions is never null after this
				// method runs.
				Preview2DOptions previewOptions = Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
				if (previewOptions != null)
				{
					this.representationOptions = previewOptions.RepresentationOptions;
				}
				if (this.representationOptions == null)
				{
					this.representationOptions = new Representation2DOptions(ValvoNia.Base.Enums.RepresentationMode.RealSide);
				}
				base.Form.previewControl.Initialize();
				base.Form.previewControl.AddManager(ManagerType.PartPreview);
				base.Form.previewControl.AddManager(ManagerType.PlateNestingPreview);
				base.Form.previewControl.AddManager(ManagerType.BarNestingPreview);
				base.Form.previewControl.CreateViewports(ViewportType.Solid3D, ManagerType.PartPreview, "", DataType.None, "", "");
				if (ValvoNia.Base.Param.PreviewEyeshot2D)
				{
					base.Form.previewControl.CreateViewports(ViewportType.EyeshotCam2D, ManagerType.PartPreview, "", DataType.None, "", "");
				}
				else
				{
					base.Form.previewControl.CreateViewports(ViewportType.Solid2D, ManagerType.PartPreview, "", DataType.None, "", "");
				}
				base.Form.previewControl.CreateViewports(ViewportType.CAM2D, ManagerType.PlateNestingPreview, "", DataType.None, "", "");
				if (ValvoNia.Base.Param.PreviewEyeshot2D)
				{
					base.Form.previewControl.CreateViewports(ViewportType.EyeshotCam2D, ManagerType.PlateNestingPreview, "", DataType.None, "", "");
				}
				else
				{
					base.Form.previewControl.CreateViewports(ViewportType.Solid2D, ManagerType.PlateNestingPreview, "", DataType.None, "", "");
				}
				base.Form.previewControl.CreateViewports(ViewportType.Mesh3D, ManagerType.BarNestingPreview, "", DataType.None, "", "");
				if (ValvoNia.Base.Param.PreviewEyeshot2D)
				{
					base.Form.previewControl.CreateViewports(ViewportType.EyeshotCam2D, ManagerType.BarNestingPreview, "", DataType.None, "", "");
					// This return only skips the Solid2D fallback below and ends the method just
					// as the else branch would.
					return;
				}
				base.Form.previewControl.CreateViewports(ViewportType.Solid2D, ManagerType.BarNestingPreview, "", DataType.None, "", "");
			}
		}
		
		/// <summary>
		/// Refreshes the preview for whatever dock and tab are now active. The refreshingPreview flag blocks
		/// reentry while the refresh runs, for example when activating or deactivating the preview
		/// raises dock events that call back here.
		/// </summary>
		private void RefreshPreview()
		{
			if (!this.refreshingPreview)
			{
				this.refreshingPreview = true;
				this.activeDockItem = base.Form.barManager.ActiveDockContainerItem;
				if (base.Form.previewControl != null)
				{
					// The entity and process docks are handled alike: the tiBar tab shows the
					// selected nesting, the tiPart tab shows the selected cut detail, and any
					// other tab deactivates the preview.
					if (base.Form.barManager.ActiveDockContainerItem == this.entityDockPanel.DockItem || base.Form.barManager.ActiveDockContainerItem == this.processDockPanel.DockItem)
					{
						if (base.Form.tabStripEntity.SelectedTab == base.Form.tiBar)
						{
							this.ShowSelectedNestingPreview();
						}
						else
						{
							if (base.Form.tabStripEntity.SelectedTab == base.Form.tiPart)
							{
								this.ShowSelectedCutDetailPreview();
							}
							else
							{
								base.Form.previewControl.Deactivate();
							}
						}
					}
					else
					{
						// The previewDockPanel and layoutDockPanel docks keep their current preview state. Every other dock
						// deactivates the preview.
						if (base.Form.barManager.ActiveDockContainerItem != this.previewDockPanel.DockItem && base.Form.barManager.ActiveDockContainerItem != this.layoutDockPanel.DockItem)
						{
							base.Form.previewControl.Deactivate();
						}
					}
				}
				this.refreshingPreview = false;
			}
		}
		
		/// <summary>
		/// Shows the selected cut detail (selectedNestDetViewRow) with the Cam3D manager. The preview is deactivated
		/// when the previewDockPanel dock is neither visible nor full screen, or when no row is selected.
		/// </summary>
		private void ShowSelectedCutDetailPreview()
		{
			// Both conditions must fail before the preview is dropped. For example, a hidden but
			// full-screen dock still goes on to show the row.
			if (!this.previewDockPanel.Visible && !this.previewDockPanel.IsFullScreen)
			{
				base.Form.previewControl.Deactivate();
				return;
			}
			// The thread start is built before the null check but is used only when a row is
			// selected.
			ParameterizedThreadStart start = new ParameterizedThreadStart(this.BuildCutDetailGraphics);
			if (this.selectedNestDetViewRow != null)
			{
				try
				{
					// The part manager is activated before the thread starts, so the graphics the
					// thread returns land in the PartPreview viewports.
					base.Form.previewControl.Activate(ManagerType.PartPreview, true);
					// Building the graphics runs on a worker thread so the UI does not stall. The
					// result comes back through displayGraphicsHandler.
					new Thread(start).Start(this.selectedNestDetViewRow);
					return;
				}
				catch (Exception)
				{
					return;
				}
			}
			base.Form.previewControl.Deactivate();
		}
		
		/// <summary>
		/// Plays the same role as ShowSelectedCutDetailPreview for currentOptimizeCuttingNode. It
		/// needs the same dock visibility and picks the manager from the node's nesting type.
		/// </summary>
		private void ShowSelectedNestingPreview()
		{
			if (!this.previewDockPanel.Visible && !this.previewDockPanel.IsFullScreen)
			{
				base.Form.previewControl.Deactivate();
			}
			else
			{
				ParameterizedThreadStart start = new ParameterizedThreadStart(this.BuildNestingGraphics);
				if (this.currentOptimizeCuttingNode != null)
				{
					try
					{
						// TwoD activates the plate manager and ThreeD the bar manager, and each
						// starts a thread with the node. Any other nesting type deactivates the
						// preview and starts no thread.
						switch (this.currentOptimizeCuttingNode.NestingType)
						{
							case ValvoNia.Base.Enums.NestingType.TwoD:
								base.Form.previewControl.Activate(ManagerType.PlateNestingPreview, true);
								new Thread(start).Start(this.currentOptimizeCuttingNode);
								return;
							case ValvoNia.Base.Enums.NestingType.ThreeD:
								base.Form.previewControl.Activate(ManagerType.BarNestingPreview, true);
								new Thread(start).Start(this.currentOptimizeCuttingNode);
								return;
							default:
								base.Form.previewControl.Deactivate();
								break;
						}
						return;
					}
					catch (Exception)
					{
						return;
					}
				}
				base.Form.previewControl.Deactivate();
			}
		}
		
		/// <summary>
		/// Runs on a worker thread started by ShowSelectedNestingPreview. Anything other than a
		/// NodeBarreTole produces no display call.
		/// </summary>
		private void BuildNestingGraphics(object node)
		{
			try
			{
				// A new thread does not take the UI thread's culture, so it is set here before any
				// formatting happens on this thread.
				System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
				GraphicsObject graphicsObject = null;
				if (node != null && node is Jalvavel.Forms.Plm.Nesting.NodeBarreTole)
				{
					NormeLin.Plm.NestBar.NestBar_Row r = ((Jalvavel.Forms.Plm.Nesting.NodeBarreTole)node).NestbarRow;
					if (r != null)
					{
						// Graphics from the OptimizeCuttingViewTable entry with the same BAR_ID
						// take priority. When FindByBAR_ID returns null, the bar row's own
						// Graphics is used instead.
						NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting = processProductionManager.ProcessProductionData.OptimizeCuttingViewTable.FindByBAR_ID(r.BAR_ID.ToInt32(0));
						if (optimizeCutting != null)
						{
							graphicsObject = optimizeCutting.GetManager().Graphics;
						}
						else
						{
							graphicsObject = r.Graphics;
						}
						// The representation follows the profile category of the first Neststk row
						// for NST_ID. A null NST_ID or an empty table keeps the options already on
						// previewControl. These options are set from the worker thread before
						// Invoke is called.
						if (!r.NST_ID.IsNullOrDbNull())
						{
							NormeLin.Plm.Neststk.Neststk_Table neststk_Table = NormeLin.Plm.Neststk.Neststk_Factory.GetById(r.NST_ID.ToInt32(0));
							if (neststk_Table.Count > 0)
							{
								NormeLin.Plm.Neststk.Neststk_Row neststk_Row = neststk_Table[0];
								base.Form.previewControl.Options.RepresentationOptions = this.representationOptions.GetByProfil(CamConverter.ToProfileSection(neststk_Row.PRF_CAT, SectionType.Real));
							}
						}
					}
					// When the node has no NestbarRow, graphicsObject stays null. DisplayGraphics
					// then ignores it and the previous drawing stays.
					if (base.Form.previewControl != null)
					{
						// Invoke marshals the result onto the UI thread that owns previewControl.
						// This call blocks until DisplayGraphics finishes.
						base.Form.previewControl.Invoke(this.displayGraphicsHandler, new object[]{graphicsObject});
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Works like BuildNestingGraphics for a cut detail row. The representation follows the profile category of
		/// the first child row, and a row with no children keeps the current options.
		/// </summary>
		private void BuildCutDetailGraphics(object row)
		{
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
				GraphicsObject graphicsObject = null;
				if (row != null && row is NormeLin.Plm.Nestdet.NestDetViewRow)
				{
					// Unlike the nesting case, the graphics come straight from the row, with no
					// lookup in another table.
					graphicsObject = ((NormeLin.Plm.Nestdet.NestDetViewRow)row).Graphics;
					ValvoNia.Base.Collections.SortableBindingList<NormeLin.Plm.Nestdet.Nestdet_Row> childRows = ((NormeLin.Plm.Nestdet.NestDetViewRow)row).ChildRows;
					if (childRows != null && childRows.Count > 0)
					{
						base.Form.previewControl.Options.RepresentationOptions = this.representationOptions.GetByProfil(CamConverter.ToProfileSection(((NormeLin.Plm.Nestdet.NestDetViewRow)row).ChildRows[0].PRF_CAT, SectionType.Real));
					}
					if (base.Form.previewControl != null)
					{
						base.Form.previewControl.Invoke(this.displayGraphicsHandler, new object[]{graphicsObject});
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Runs on the UI thread through Invoke. A null argument leaves the current graphics in
		/// place, and an exception from the Graphics setter is swallowed.
		/// </summary>
		private void DisplayGraphics(GraphicsObject graphics)
		{
			try
			{
				if (graphics != null)
				{
					base.Form.previewControl.Graphics = graphics;
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Restores the preview layout from the user configuration. An empty value or a failed load
		/// keeps the layout built by InitPreview. The log entry is written only after a successful load.
		/// </summary>
		private void LoadPreviewLayout()
		{
			if (base.Form.previewControl != null)
			{
				// The stored attribute goes through gVarInfoProduction before the empty check, so
				// the check applies to the processed value.
				string attribute = this.gVarInfoProduction(SpConfiguration.GetAttribute(global::aps.aicm(342722), true));
				if (!string.IsNullOrEmpty(attribute))
				{
					try
					{
						base.Form.previewControl.LoadConfiguration(attribute);
						ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, global::aps.aicm(342318), global::aps.aicm(342326), "");
					}
					catch (Exception)
					{
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// Deactivates the preview before reading its configuration, so the saved layout is taken
		/// with no manager active. Does nothing when previewControl is null.
		/// </summary>
		private void SavePreviewLayout()
		{
			if (base.Form.previewControl != null)
			{
				base.Form.previewControl.Deactivate();
				string value = base.Form.previewControl.GetConfiguration();
				SpConfiguration.SetAttribute(global::aps.aicm(342291), value, true);
			}
		}
	}
}
