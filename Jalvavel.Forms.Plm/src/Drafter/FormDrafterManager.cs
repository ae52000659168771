/*
 * Manages a drafting form that edits the toolings of one part in a 2D and a 3D viewport, keeping a
 * tooling grid, the part data and the viewport in step. Loading runs in order: the constructor
 * keeps the part id, Open takes a lock, AfterOpenAndNew loads the part and part-tool tables and
 * builds the edited PartView, and FormVisible then sets up the viewport on its own thread.
 * Sketches validated or erased in the viewport become curve changes on the toolings of partView,
 * and each view change is turned into a history snapshot, a grid reload and a partial redraw by
 * OnPartPropertyChanged. Selection is mirrored both ways between the grid and the viewport
 * selector, each side detaching the other's handler while it selects. Undo and redo restore a view
 * taken from history, and BeforeSave writes a clone of the edited Cam3D back through the part row
 * manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Tools;
using ValvoNia.Base.Configuration;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using NormeLin.Base.Company;
using NormeLin.Base.Lock;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartTool_Rev;
using Jalvavel.Forms.Data;
using Jalvavel.Graphics;

namespace Jalvavel.Forms.Plm.Drafter
{
	/// <summary>
	/// Manager of FormDrafter; the PropertyChanged event it exposes is raised only through
	/// OnPropertyChanged.
	/// </summary>
	public class FormDrafterManager : FormStandardManager<FormDrafter>, INotifyPropertyChanged
	{

		#region Private members

		/// <summary>
		/// Part table loaded by id in AfterOpenAndNew and registered with SpDatabase; its first row
		/// is the edited part, and it stays null when no id above zero was given.
		/// </summary>
		private Part_Table partTable;
		/// <summary>
		/// Part-tool rows of the part; BeforeSave attaches them to the first part row.
		/// </summary>
		private PartTool_Table partToolTable;
		/// <summary>
		/// Lock record filled by LockFonction.AddVerrou in Open.
		/// </summary>
		private Lock partLock;

		/// <summary>
		/// Row manager of the first part row; CreateNewPart reads the Cam3D from it and BeforeSave
		/// writes the edited Cam3D back through it.
		/// </summary>
		private Cam3DPartRowManager partRowManager;
		/// <summary>
		/// Edited view; assign it only through Part so the PropertyChanged handler moves with it.
		/// </summary>
		private PartView partView;

		/// <summary>
		/// Graphics taken as shown; OnPartPropertyChanged uses it as the base for differential
		/// graphics, and SetGraphics replaces it with a clone of what the viewport holds.
		/// </summary>
		private PartObject partObject;

		private DrafterOptions drafterOptions;

		/// <summary>
		/// -1 means no part; the constructor keeps only ids above zero, and Open and
		/// AfterOpenAndNew do their part-specific work only when it is above zero.
		/// </summary>
		private int currentPartId = -1;
		/// <summary>
		/// Checked drafting button whose mode is enabled, kept so a cancelled draft mode can
		/// uncheck it.
		/// </summary>
		private ButtonDraft activeDraftButton = null;

		/// <summary>
		/// These three fields hold the same active viewport object under three interfaces, set
		/// together in OnViewportVisibleChanged when it is a 2D drafter; they stay null until then.
		/// </summary>
		private IGraphicDrafter2D drafter2D = null;
		private IGraphicSelector selector = null;
		private IGraphicDraft draft = null;

		#endregion


		#region Public members

		/// <summary>
		/// Obtient ou définit la pièce à composer.
		/// </summary>
		public PartView Part
		{
			get
			{
				return partView;
			}
			set
			{
				// Moving the handler from the old view to the new one leaves only one view
				// subscribed; assigning the same view does nothing, so the handler is never
				// attached twice.
				if (partView != value)
				{
					if (partView != null)
						partView.PropertyChanged -= new PropertyChangedEventHandler(OnPartPropertyChanged);
					partView = value;
					if (partView != null)
						partView.PropertyChanged += new PropertyChangedEventHandler(OnPartPropertyChanged);
				}
			}
		}

		/// <summary>
		/// Deserialized from the current company in AfterOpenAndNew, replaced by the options
		/// dialog, and serialized back to the company in BeforeClose.
		/// </summary>
		public DrafterOptions DrafterOptions
		{
			get
			{
				return drafterOptions;
			}
			set
			{
				drafterOptions = value;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Enables threaded loading in the base manager and starts with no part.
		/// </summary>
		public FormDrafterManager()
		{
			threadLoadingEnabled = true;

			this.drafterOptions = new DrafterOptions();

			currentPartId = -1;
		}

		/// <summary>
		/// Chains to the parameterless constructor; a partId of zero or less leaves currentPartId
		/// at -1, so no tables are loaded, partObject stays null and FormVisible deactivates the
		/// viewport.
		/// </summary>
		public FormDrafterManager(int partId)
			: this()
		{
			this.drafterOptions = new DrafterOptions();

			if (partId > 0)
			{
				currentPartId = partId;
			}
		}
		#endregion


		#region Override Methods


		#region Modify

		/// <summary>
		/// Turns undo/redo on and new/delete off; when Param.ContourAnalysis is false
		/// UpdateEditState gets true, which disables drawing, selection and the save, cancel, undo
		/// and redo buttons.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			base.ActivateUndoRedo = true;

			ActivateNewDelete = false;

			UpdateEditState(!ValvoNia.Base.Param.ContourAnalysis);

			// Each stored grouping flag is applied to the grid only when present; a value TryParse
			// cannot read yields false, so the flag is then set to false.
			string sAttr = SpConfiguration.GetAttribute(global::aps.aicm(131147), true);
			if (string.IsNullOrEmpty(sAttr) == false)
			{
				bool bAttr;
				bool.TryParse(sAttr, out bAttr);
				form.partToolings.GroupByFace = bAttr;
			}
			string s1 = SpConfiguration.GetAttribute(global::aps.aicm(131235), true);
			if (string.IsNullOrEmpty(s1) == false)
			{
				bool byT;
				bool.TryParse(s1, out byT);
				form.partToolings.GroupByTooling = byT;
			}
		}

		/// <summary>
		/// With a part, the form is set to close when another entry is opened and a lock keyed on
		/// the part id is taken; the result goes to Verrou and the lock record to partLock.
		/// </summary>
		protected override void Open(string Key)
		{
			base.Open(Key);

			if (currentPartId > 0)
			{
				this.FermetureSurAutreSaisie = true;

				Verrou = LockFonction.AddVerrou(form.Name, global::aps.aicm(131262), LockKey.Key(currentPartId.ToString()), out partLock);
			}
		}

		/// <summary>
		/// Loads drafter options, the tables and the part before the form is shown, since
		/// FormVisible relies on partObject and the viewport setup reads the profile of partView.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();

			ReportLoadingProgress(-1, global::aps.aicm(131212));

			// charger les options du drafter
			drafterOptions = ElnoRa.Graphics.Options.DrafterOptions.Deserialize(ValvoNia.Base.CurrentCompany.DrafterOptions);

			if (currentPartId > 0)
			{
				partTable = NormeLin.Plm.Part.Part_Factory.GetById(currentPartId, false, false, false);
				SpDatabase.Add(partTable);

				partToolTable = PartTool_Factory.GetByPceId(currentPartId, false, false);
				SpDatabase.Add(partToolTable);

				// With revision management, every part-tool row takes the revision number of the
				// first part row, and an empty revision table is attached and registered with the
				// database.
				if (ValvoNia.Base.Param.GestionRevision)
				{
					foreach (PartTool_Row item in partToolTable)
					{
						item.ComNbRev = partTable.GetFirst().ComNbRev;
					}

					partToolTable.ParttoolRevTable = PartTool_Rev_Factory.GetPartToolRevEmpty();
					SpDatabase.Add(partToolTable.ParttoolRevTable);
				}

				//Creation du part
				CreateNewPart();
			}
		}
		#endregion

		#region show

		/// <summary>
		/// Each setup step is passed to MultiThreading.InvokeMethod on the viewport control, in
		/// this order: grid and info panel get the part, the first history entry is saved, the
		/// viewport is initialized with the part's profile, then its stored layout is loaded. With
		/// no partObject the viewport is deactivated; otherwise the drafter manager is activated,
		/// the 2D viewport selected and the graphics shown.
		/// </summary>
		protected override void FormVisible()
		{
			base.FormVisible();

			ValvoNia.UI.MultiThreading.InvokeMethod(form.vptDrafter, new MethodInvoker(SetToolingsPart));
			ValvoNia.UI.MultiThreading.InvokeMethod(form.vptDrafter, new MethodInvoker(SaveFirstHistory));
			ValvoNia.UI.MultiThreading.InvokeMethod(form.vptDrafter, new MethodInvoker(InitializeViewportAction));
			ValvoNia.UI.MultiThreading.InvokeMethod(form.vptDrafter, new MethodInvoker(LoadViewportConfigurationAction));

			if (partObject == null)
			{
				form.vptDrafter.Deactivate();
			}
			else
			{
				ValvoNia.UI.MultiThreading.InvokeMethod(form.vptDrafter, new MethodInvoker(ActivateDrafterManager));
				ValvoNia.UI.MultiThreading.InvokeMethod(form.vptDrafter, new MethodInvoker(Select2DViewport));

				SetGraphics(partObject);
			}
			ReportLoadingProgress(100, global::aps.aicm(131292));
		}
		#endregion

		#region close

		/// <summary>
		/// Persists settings in this order: the 2D style and viewport options to local settings,
		/// the grid grouping flags, the drafter options to the company row, and last the viewport
		/// layout, whose save first deactivates the viewport.
		/// </summary>
		protected override void BeforeClose()
		{
			base.BeforeClose();

			this.form.vptDrafter.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style = ValvoNia.Cad.LocalSettings.GraphicOptions.Style2D;
			this.form.vptDrafter.Options.SaveToLocalSettings(global::aps.aicm(135006), false, true, true);

			SpConfiguration.SetAttribute(global::aps.aicm(135032), form.partToolings.GroupByFace.ToString(), true);
			SpConfiguration.SetAttribute(global::aps.aicm(135082), form.partToolings.GroupByTooling.ToString(), true);

			// Sauvegarder les options de dessin
			Company_Table cpe = Company_Factory.GetById(ValvoNia.Base.CurrentCompany.ID, null);

			// When the company row is not found, the options are not stored on CurrentCompany
			// either, so the next open deserializes the previous value.
			if (cpe != null && cpe.FirstOrDefault() != null)
			{
				ValvoNia.Base.CurrentCompany.DrafterOptions = ElnoRa.Graphics.Options.DrafterOptions.Serialize(drafterOptions);
				cpe.First().CPY_DRAFTER_OPT = ValvoNia.Base.CurrentCompany.DrafterOptions;
				Company_Factory.Save(cpe);
			}

			// Sauvegarde de la configuration du drafter
			SaveViewportConfiguration();
		}
		#endregion
		#region cancel

		/// <summary>
		/// Reverts unsaved part-table changes and re-enables the edit controls according to the
		/// history state.
		/// </summary>
		protected override void Cancel()
		{
			partTable.RejectChanges();
			UpdateEditState(false);
		}

		/// <summary>
		/// Saving is refused with a warning while the grid reports any check result other than
		/// None. Otherwise a clone of the edited Cam3D is passed to the row manager in
		/// main-profile-only mode with toolings taken from the drafter, and the part-tool rows are
		/// attached to the part row.
		/// </summary>
		protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
		{
			if (form.partToolings != null && form.partToolings.HasError() != CheckingErrorType.None)
			{
				ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(global::aps.aicm(135045)), "", ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OK);
				e.Cancel = true;
				return;
			}

			if (partRowManager != null && partView != null)
			{
				var item = partView.ItemCam3D.Clone() as ValvoNia.Cad.Cam3D.Cam3D;
				if (item != null && item.Type == Cam3DType.Part)
				{
					partRowManager.Context.Mode = NormeLin.Cam3DUpdateMode.OnlyMainProfile;
					partRowManager.Context.ToolingsSource = NormeLin.Cam3DUpdateToolingsSource.Drafter;
					partRowManager.UpdateFromCam3D(item);
				}
			}
			if (partTable != null && partTable.GetFirst() != null)
			{
				partTable.GetFirst().AddParttool(partToolTable);
			}
		}
		#endregion
		#region dispose

		/// <summary>
		/// Returns false, keeping the form open, while the grid reports any check result other than
		/// None; the user is warned and must resolve the check first.
		/// </summary>
		public override bool Dispose()
		{
			if (this.form != null)
			{
				if (this.form.partToolings != null && this.form.partToolings.HasError() != CheckingErrorType.None)
				{
					ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(global::aps.aicm(134682)), "", ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OK);
					return false;
				}
			}

			return base.Dispose();
		}
		#endregion



		#region History

		/// <summary>
		/// Records a view built from a clone of the PartView's Cam3D, taken from its first part,
		/// rather than partView itself. Other objects, and clones whose type is not Part, are not
		/// recorded.
		/// </summary>
		protected override void SaveHistory(object obj, string label = "")
		{
			if (obj != null)
			{
				if (obj is PartView)
				{
					PartView pv = obj as PartView;
					if (pv != null)
					{
						var item = pv.ItemCam3D.Clone() as ValvoNia.Cad.Cam3D.Cam3D;
						if (item != null && item.Type == Cam3DType.Part)
						{
							var part = item.ProjectStructure.Parts.GetFirst();
							base.SaveHistory(part.GetView(), label);
						}
					}
				}
			}
		}

		/// <summary>
		/// After the base moves the history position, the stored view is cloned again and becomes
		/// Part, which moves the change handler to it; the grid is pointed at it and full graphics
		/// are rebuilt with GetGraphics(true) and shown.
		/// </summary>
		protected override void UndoRedo()
		{
			base.UndoRedo();

			Tuple<object, string, DateTime> history = this.GetCurrentHistoryPosition();
			if (history != null)
			{
				PartView view = history.Item1 as PartView;
				if (view != null)
				{
					var item = view.ItemCam3D.Clone() as ValvoNia.Cad.Cam3D.Cam3D;
					if (item != null && item.Type == Cam3DType.Part)
					{
						var part = item.ProjectStructure.Parts.GetFirst();
						Part = part.GetView();
						form.partToolings.Part = partView;
						partObject = part.GetGraphics(true);

						SetGraphics(partObject);
					}
				}
			}
		}
		#endregion

		#region Event

		/// <summary>
		/// Circle, arc and corner option buttons have their own handlers that choose the mode on
		/// the parent button; every other drawing button and the eraser go through
		/// OnDraftButtonClick. UnhandleEvents must list the same handlers.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			// BUTTONS
			form.btnOptions.Click += new EventHandler(OnOptionsClick);
			form.btnView3D.Click += new EventHandler(OnView3DClick);

			form.partToolings.PartToolingsValueChanged += new ElnoRa.PropertyGridValueChangedEventHandler(OnPartToolingsValueChanged);

			form.vptDrafter.ViewportVisibleChanged += new ViewportEventHandler(OnViewportVisibleChanged);

			form.btnSelection.Click += new EventHandler(OnSelectionClick);
			form.btnEraser.Click += new EventHandler(OnDraftButtonClick);

			// 2D 
			form.btnDrawLine.Click += new EventHandler(OnDraftButtonClick);
			form.btnDrawRectangle.Click += new EventHandler(OnDraftButtonClick);
			form.btnDrawPerpendicular.Click += new EventHandler(OnDraftButtonClick);
			form.btnDrawOffset.Click += new EventHandler(OnDraftButtonClick);
			form.btnDrawOrigin.Click += new EventHandler(OnDraftButtonClick);
			form.btnDrawCircle.Click += new EventHandler(OnDraftButtonClick);
			form.btnDrawCircleCenterRadius.Click += new EventHandler(OnCircleButtonClick);
			form.btnDrawCircle3Points.Click += new EventHandler(OnCircleButtonClick);
			form.btnDrawArc.Click += new EventHandler(OnDraftButtonClick);
			form.btnDrawArcCenterStartEnd.Click += new EventHandler(OnArcButtonClick);
			form.btnDrawArc3Points.Click += new EventHandler(OnArcButtonClick);
			form.btnCorner.Click += new EventHandler(OnDraftButtonClick);
			form.btnCornerAngle.Click += new EventHandler(OnCornerButtonClick);
			form.btnCornerTangent.Click += new EventHandler(OnCornerButtonClick);
			form.btnCornerRounded.Click += new EventHandler(OnCornerButtonClick);
			form.btnCornerIndent.Click += new EventHandler(OnCornerButtonClick);

			form.partToolings.PartToolingsSelectionChanged += new PartToolingsSelectionEventHandler(OnPartToolingsSelectionChanged);
		}

		/// <summary>
		/// A new delegate removes the matching subscription because delegates compare equal by
		/// target and method.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			// BUTTONS
			form.btnOptions.Click -= new EventHandler(OnOptionsClick);
			form.btnView3D.Click -= new EventHandler(OnView3DClick);

			form.partToolings.PartToolingsValueChanged -= new ElnoRa.PropertyGridValueChangedEventHandler(OnPartToolingsValueChanged);

			form.vptDrafter.ViewportVisibleChanged -= new ViewportEventHandler(OnViewportVisibleChanged);

			form.btnSelection.Click -= new EventHandler(OnSelectionClick);
			form.btnEraser.Click -= new EventHandler(OnDraftButtonClick);

			// 2D
			form.btnDrawLine.Click -= new EventHandler(OnDraftButtonClick);
			form.btnDrawRectangle.Click -= new EventHandler(OnDraftButtonClick);
			form.btnDrawPerpendicular.Click -= new EventHandler(OnDraftButtonClick);
			form.btnDrawOffset.Click -= new EventHandler(OnDraftButtonClick);
			form.btnDrawOrigin.Click -= new EventHandler(OnDraftButtonClick);
			form.btnDrawCircle.Click -= new EventHandler(OnDraftButtonClick);
			form.btnDrawCircleCenterRadius.Click -= new EventHandler(OnCircleButtonClick);
			form.btnDrawCircle3Points.Click -= new EventHandler(OnCircleButtonClick);
			form.btnDrawArc.Click -= new EventHandler(OnDraftButtonClick);
			form.btnDrawArcCenterStartEnd.Click -= new EventHandler(OnArcButtonClick);
			form.btnDrawArc3Points.Click -= new EventHandler(OnArcButtonClick);
			form.btnCorner.Click -= new EventHandler(OnDraftButtonClick);
			form.btnCornerAngle.Click -= new EventHandler(OnCornerButtonClick);
			form.btnCornerTangent.Click -= new EventHandler(OnCornerButtonClick);
			form.btnCornerRounded.Click -= new EventHandler(OnCornerButtonClick);
			form.btnCornerIndent.Click -= new EventHandler(OnCornerButtonClick);

			form.partToolings.PartToolingsSelectionChanged -= new PartToolingsSelectionEventHandler(OnPartToolingsSelectionChanged);
		}

		#endregion

		#region Property changed pattern implementation

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName supplies the calling member's name when no name is passed.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#endregion


		#region Menu

		/// <summary>
		/// The dialog edits a clone, so cancelling leaves drafterOptions untouched; on OK the
		/// representation for the part's profile type is applied and the viewports redrawn. It
		/// reads partView, so a part must be loaded.
		/// </summary>
		private void OnOptionsClick(object sender, EventArgs e)
		{
			// Dialog d'options 2D
			FormDrafterOptionsManager fm = new FormDrafterOptionsManager(partView.Item.GetProfile().Type);

			fm.Options = drafterOptions.Clone() as DrafterOptions;
			fm.Load();

			if (fm.ShowDialog() == DialogResult.OK)
			{
				drafterOptions = fm.Options;

				// Type d'affichage de pièce
				form.vptDrafter.Options.RepresentationOptions = drafterOptions.RepresentationOptions.GetByProfil(partView.Item.GetProfile().Type);
				form.vptDrafter.RefreshViewports(true, true);
			}
		}

		/// <summary>
		/// The checked state of the 3D button decides whether the 3D or 2D viewport is selected.
		/// </summary>
		private void OnView3DClick(object sender, EventArgs e)
		{
			SelectActiveViewport();
		}

		private void OnSelectionClick(object sender, EventArgs e)
		{
			SetSelectionMode(this.form.btnSelection.Checked);
		}

		/// <summary>
		/// Selection is cleared first, then enabled or disabled; nothing happens before a 2D
		/// drafter viewport has been captured.
		/// </summary>
		private void SetSelectionMode(bool selection)
		{
			if (this.selector != null)
			{
				this.selector.ClearSelection();

				if (selection == true)
				{
					this.selector.ActivateSelection();
				}
				else
				{
					this.selector.DeactivateSelection();
				}
			}
		}

		/// <summary>
		/// The selection button is usable only once a 2D drafter viewport has been captured.
		/// </summary>
		private void UpdateSelectionButton()
		{
			this.form.btnSelection.Enabled = (this.drafter2D != null);

			if (this.drafter2D != null)
				((Control)form).Refresh();
		}
		#endregion

		#region Action Add Select Draft
		/// <summary>
		/// mode true means read-only: drawing and selection groups and all four toolbar buttons are
		/// disabled. mode false enables the groups and sets the toolbar from history: save and
		/// cancel need any history, undo needs a position after the first entry, redo one before
		/// the last.
		/// </summary>
		private void UpdateEditState(bool mode)
		{
			this.form.icDraw.Enabled = !mode;
			this.form.icSelect.Enabled = !mode;

			if (mode == true)
			{
				this.form.tsBtnSave.Enabled = false;
				this.form.tsBtnCancel.Enabled = false;
				this.form.tsBtnUndo.Enabled = false;
				this.form.tsBtnRedo.Enabled = false;
				return;
			}
			this.form.tsBtnSave.Enabled = HasHistory();

			this.form.tsBtnCancel.Enabled = HasHistory();

			this.form.tsBtnUndo.Enabled = (HasHistory() == true && IsFirstHistory() == false);
			this.form.tsBtnRedo.Enabled = (HasHistory() == true && IsLastHistory() == false);
		}

		/// <summary>
		/// Reads the button's Checked state after the click: checked enables its DraftMode and
		/// records it as active, unchecked returns to DraftMode.None. Ignored before a draft
		/// viewport exists or when the sender is not a ButtonDraft.
		/// </summary>
		private void OnDraftButtonClick(object sender, EventArgs e)
		{
			if (this.draft != null)
			{
				if (sender is ButtonDraft)
				{
					if (((ButtonDraft)sender).Checked == true)
					{
						this.draft.EnableDraft(((ButtonDraft)sender).DraftMode);
						this.activeDraftButton = sender as ButtonDraft;
					}
					else
					{
						this.draft.EnableDraft(DraftMode.None);
						this.activeDraftButton = null;
					}
				}
			}
		}

		#endregion
		#region Circle
		/// <summary>
		/// Makes the two circle options mutually exclusive and stores the chosen mode on
		/// btnDrawCircle. An unchecked parent gets its click raised so OnDraftButtonClick enables
		/// the mode; a parent already checked has the new mode enabled directly.
		/// </summary>
		private void OnCircleButtonClick(object sender, EventArgs e)
		{
			if (sender == this.form.btnDrawCircleCenterRadius)
			{
				this.form.btnDrawCircle3Points.Checked = false;
				this.form.btnDrawCircleCenterRadius.Checked = true;
				this.form.btnDrawCircle.DraftMode = DraftMode.CircleCenterRadius;
			}
			else if (sender == this.form.btnDrawCircle3Points)
			{
				this.form.btnDrawCircle3Points.Checked = true;
				this.form.btnDrawCircleCenterRadius.Checked = false;
				this.form.btnDrawCircle.DraftMode = DraftMode.Circle3Points;
			}

			if (this.form.btnDrawCircle.Checked == false)
			{
				this.form.btnDrawCircle.RaiseClick();
			}
			else
			{
				this.draft.EnableDraft(this.form.btnDrawCircle.DraftMode);
				this.form.btnDrawCircle.Checked = true;
			}
		}
		#endregion

		#region Arc
		/// <summary>
		/// Same pattern as the circle handler for the two arc options on btnDrawArc.
		/// </summary>
		private void OnArcButtonClick(object sender, EventArgs e)
		{
			if (sender == this.form.btnDrawArcCenterStartEnd)
			{
				this.form.btnDrawArcCenterStartEnd.Checked = true;
				this.form.btnDrawArc3Points.Checked = false;
				this.form.btnDrawArc.DraftMode = DraftMode.ArcCenterStartEnd;
			}
			else if (sender == this.form.btnDrawArc3Points)
			{
				this.form.btnDrawArcCenterStartEnd.Checked = false;
				this.form.btnDrawArc3Points.Checked = true;
				this.form.btnDrawArc.DraftMode = DraftMode.Arc3Points;
			}

			if (this.form.btnDrawArc.Checked == false)
			{
				this.form.btnDrawArc.RaiseClick();
			}
			else
			{
				this.draft.EnableDraft(this.form.btnDrawArc.DraftMode);
				this.form.btnDrawArc.Checked = true;
			}
		}
		#endregion
		#region Corner
		/// <summary>
		/// Same pattern for the four corner options: the clicked one is checked, the other three
		/// unchecked, and its mode goes to btnCorner.
		/// </summary>
		private void OnCornerButtonClick(object sender, EventArgs e)
		{
			if (sender == this.form.btnCornerAngle)
			{
				this.form.btnCornerAngle.Checked = true;
				this.form.btnCornerIndent.Checked = false;
				this.form.btnCornerRounded.Checked = false;
				this.form.btnCornerTangent.Checked = false;
				this.form.btnCorner.DraftMode = DraftMode.CornerAngle;
			}
			else if (sender == this.form.btnCornerIndent)
			{
				this.form.btnCornerAngle.Checked = false;
				this.form.btnCornerIndent.Checked = true;
				this.form.btnCornerRounded.Checked = false;
				this.form.btnCornerTangent.Checked = false;
				this.form.btnCorner.DraftMode = DraftMode.CornerIndent;
			}
			else if (sender == this.form.btnCornerRounded)
			{
				this.form.btnCornerAngle.Checked = false;
				this.form.btnCornerIndent.Checked = false;
				this.form.btnCornerRounded.Checked = true;
				this.form.btnCornerTangent.Checked = false;
				this.form.btnCorner.DraftMode = DraftMode.CornerRounded;
			}
			else if (sender == this.form.btnCornerTangent)
			{
				this.form.btnCornerAngle.Checked = false;
				this.form.btnCornerIndent.Checked = false;
				this.form.btnCornerRounded.Checked = false;
				this.form.btnCornerTangent.Checked = true;
				this.form.btnCorner.DraftMode = DraftMode.CornerTangent;
			}

			if (this.form.btnCorner.Checked == false)
			{
				this.form.btnCorner.RaiseClick();
			}
			else
			{
				this.draft.EnableDraft(this.form.btnCorner.DraftMode);
				this.form.btnCorner.Checked = true;
			}
		}
		#endregion

		#region Method Custom

		/// <summary>
		/// Builds the editable part from the first part row; only a Part-type Cam3D loaded down to
		/// tooling level is used. A missing, Custom or Undefined profile closes the form on the
		/// viewport's thread and leaves partObject null. Otherwise graphics are built and editing
		/// is locked when PCE_ANL converts to 0, or the part is complex or has a custom profile.
		/// </summary>
		private void CreateNewPart()
		{
			if (this.partTable != null && this.partTable.Count > 0)
			{
				Part_Row p = partTable.GetFirst();
				this.partRowManager = p.GetManager(false);
				var result = this.partRowManager.GetCam3D(NormeLin.Cam3DUpdateLevel.Toolings);

				if (result != null && result.Type == Cam3DType.Part)
				{
					var part = result.ProjectStructure.Parts.GetFirst();
					// Set through Part so changes of the view reach OnPartPropertyChanged.
					this.Part = part.GetView();

					// Le drafter ne peut pas afficher ce type de pièce
					if (part.GetProfile() == null || part.GetProfile().Type == SectionType.Custom || part.GetProfile().Type == SectionType.Undefined)
					{
						ValvoNia.UI.MultiThreading.InvokeMethod(this.form.vptDrafter, new MethodInvoker(CloseDrafter));
						return;
					}

					partObject = part.GetGraphics(false);

					UpdateEditState(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.partRowManager.PartRow.PCE_ANL, 0) == 0 || this.partRowManager.PartRow.IsComplex || this.partRowManager.PartRow.IsCustomProfile);
				}
			}
		}

		/// <summary>
		/// Assigns the graphics on the viewport's thread, then keeps a clone of what the viewport
		/// holds as partObject, so the next differential update starts from the displayed state.
		/// Any exception is caught, and partObject then keeps its previous value.
		/// </summary>
		private void SetGraphics(Jalvavel.Graphics.GraphicsObject go)
		{
			try
			{
				ValvoNia.UI.MultiThreading.InvokeMethod(form.vptDrafter, new MethodInvoker(delegate
				{
					form.vptDrafter.Graphics = go;
				}));
				partObject = this.form.vptDrafter.Graphics.Clone() as Jalvavel.Graphics.PartObject;
			}
			catch
			{ }
		}

		/// <summary>
		/// Runs on each change of the edited view when the grid result is not Error, so other
		/// results pass here while BeforeSave needs None. The snapshot is saved before the row is
		/// marked modified and the grid reloads. For tooling changes only the affected toolings are
		/// redrawn from partObject.
		/// </summary>
		private void OnPartPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.form.partToolings != null)
			{
				if (this.form.partToolings.HasError() != CheckingErrorType.Error)
				{
					// Sauvegarde des modifications dans L'historique
					this.SaveHistory(this.partView, e.PropertyName);

					// une modification a ete faite au niveau de la piece
					ModificationRow();

					this.form.partToolings.LoadPartToolings();

					if (e is Cam3DItemViewPropertyChangedEventArgs)
					{
						// Groups changed items by tooling type, then tooling id, keeping the first
						// operation of duplicates; example: (Leadcut, 5, A) then (Leadcut, 5, B)
						// give Leadcut → {5: A}.
						Dictionary<ToolingType, Dictionary<int, GraphicsItemOperation>> dicGraphic = new Dictionary<ToolingType, Dictionary<int, GraphicsItemOperation>>();
						foreach (ItemViewPropertyChanged it in ((Cam3DItemViewPropertyChangedEventArgs)e).ItemsChanged)
						{
							if (dicGraphic.ContainsKey(it.ToolingType) == false)
								dicGraphic.Add(it.ToolingType, new Dictionary<int, GraphicsItemOperation>());

							if (dicGraphic[it.ToolingType].ContainsKey(it.ToolingId) == false)
								dicGraphic[it.ToolingType].Add(it.ToolingId, it.OperationType);
						}

						PartObject differentialGraphics = partView.Item.GetDifferentialGraphics(partObject, dicGraphic);
						SetGraphics(differentialGraphics);
					}
				}
			}
		}
		#endregion

		#region Viewport

		/// <summary>
		/// Loads local viewport options, forces analysis, selection, drafting and dimensioning on,
		/// hides tabs and menu, and sets the representation for the part's profile type, all before
		/// Initialize; then one PartDrafter manager with a 2D and a 3D viewport is created.
		/// </summary>
		private void InitializeViewport()
		{
			// Option sur le drawOptions
			this.form.vptDrafter.Options.LoadFromLocalSettings(global::aps.aicm(184378), false, true, true);

			this.form.vptDrafter.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Analysis = true;
			this.form.vptDrafter.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSelection = true;
			this.form.vptDrafter.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateDraft = true;
			this.form.vptDrafter.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Dimensioning = true;
			this.form.vptDrafter.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Dimensioning = true;

			this.form.vptDrafter.Options.ControlOptions.TabOptions.IsVisible = false;
			this.form.vptDrafter.Options.ControlOptions.MenuOptions.IsVisible = false;

			// Display Representation
			this.form.vptDrafter.Options.RepresentationOptions = this.drafterOptions.RepresentationOptions.GetByProfil(partView.Item.GetProfile().Type);

			// Initialisation des points de vue et des managers
			this.form.vptDrafter.Initialize();

			this.form.vptDrafter.AddManager(ManagerType.PartDrafter);
			this.form.vptDrafter.CreateViewports(
				ViewportType.ViewportEyeshot2D | ViewportType.ViewportEyeshot3D,
				ManagerType.PartDrafter,
				string.Empty);
		}

		/// <summary>
		/// Restores the stored viewport layout when one exists; a layout that fails to load is
		/// ignored and the layout created by InitializeViewport stays.
		/// </summary>
		private void LoadViewportConfiguration()
		{
			if (this.form.vptDrafter != null)
			{
				string sConf = SpConfiguration.GetAttribute(global::aps.aicm(184519), true);
				if (string.IsNullOrEmpty(sConf) == false)
				{
					try
					{
						this.form.vptDrafter.LoadConfiguration(sConf);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Deactivates the viewport before reading its configuration string, then stores it as a
		/// configuration attribute.
		/// </summary>
		private void SaveViewportConfiguration()
		{
			if (this.form.vptDrafter != null)
			{
				DeactivateViewport();

				String configuration = this.form.vptDrafter.GetConfiguration();

				SpConfiguration.SetAttribute(global::aps.aicm(188209), configuration, true);
			}
		}

		private void DeactivateViewport()
		{
			if (this.form.vptDrafter != null)
				ValvoNia.UI.MultiThreading.InvokeMethod(form.vptDrafter, new MethodInvoker(DeactivateViewportAction));
		}


		private void SelectActiveViewport()
		{
			if (this.form.vptDrafter != null)
			{
				IGraphicViewport v = null;

				if (this.form.btnView3D.Checked == true)
					v = this.form.vptDrafter.GetViewport(ViewportType.ViewportEyeshot3D);
				else
					v = this.form.vptDrafter.GetViewport(ViewportType.ViewportEyeshot2D);

				if (v != null)
					this.form.vptDrafter.SelectViewport(v);
			}
		}

		private void SetToolingsPart()
		{
			this.form.partToolings.Part = partView;
			this.form.partInfo.Part = partView;
		}

		private void SaveFirstHistory()
		{
			SaveHistory(partView, "");
		}

		/// <summary>
		/// These parameterless wrappers let each step be passed as a MethodInvoker to InvokeMethod.
		/// </summary>
		private void InitializeViewportAction()
		{
			InitializeViewport();
		}

		private void LoadViewportConfigurationAction()
		{
			LoadViewportConfiguration();
		}

		private void ActivateDrafterManager()
		{
			this.form.vptDrafter.Activate(ManagerType.PartDrafter, true);
		}

		private void Select2DViewport()
		{
			IGraphicViewport v = this.form.vptDrafter.GetViewport(ViewportType.ViewportEyeshot2D);
			if (v != null)
				this.form.vptDrafter.SelectViewport(v);
		}

		private void CloseDrafter()
		{
			CloseAction();
		}

		private void DeactivateViewportAction()
		{
			this.form.vptDrafter.Deactivate();
		}
		#endregion

		#region Drafter events

		/// <summary>
		/// Subscribes to the current selector and draft; UnhandleDrafterEvents must run before
		/// these fields are replaced, or the old viewport keeps calling these handlers.
		/// </summary>
		private void HandleDrafterEvents()
		{
			if (this.selector != null)
			{
				this.selector.OnSelectionChanged += new BindingEntityListSelectionChangedEventHandler(OnSelectorSelectionChanged);
				this.selector.OnEntityMouseDoubleClick += new MouseEventHandler(OnEntityMouseDoubleClick);
				this.selector.ContextMenuButtonClic += new ViewportContextMenuButtonEventHandler(OnContextMenuButtonClick);
				this.selector.SelectionByBoxCancelled += new EventHandler(OnSelectionByBoxCancelled);
				this.selector.ContextMenuOpen += new EventHandler(OnContextMenuOpen);
			}

			if (this.draft != null)
			{
				this.draft.DraftModeCancelled += new DraftModeCancelledHandleEvent(OnDraftModeCancelled);
				this.draft.DraftValidated += new GraphicDraftValidatingHandleEvent(OnDraftValidated);
				this.draft.EntitiesDeleted += new EventHandler(OnEntitiesDeleted);
			}
		}

		private void UnhandleDrafterEvents()
		{
			if (this.selector != null)
			{
				this.selector.OnSelectionChanged -= new BindingEntityListSelectionChangedEventHandler(OnSelectorSelectionChanged);
				this.selector.OnEntityMouseDoubleClick -= new MouseEventHandler(OnEntityMouseDoubleClick);
				this.selector.ContextMenuButtonClic -= new ViewportContextMenuButtonEventHandler(OnContextMenuButtonClick);
				this.selector.SelectionByBoxCancelled -= new EventHandler(OnSelectionByBoxCancelled);
				this.selector.ContextMenuOpen -= new EventHandler(OnContextMenuOpen);
			}

			if (this.draft != null)
			{
				this.draft.DraftModeCancelled -= new DraftModeCancelledHandleEvent(OnDraftModeCancelled);
				this.draft.DraftValidated -= new GraphicDraftValidatingHandleEvent(OnDraftValidated);
				this.draft.EntitiesDeleted -= new EventHandler(OnEntitiesDeleted);
			}
		}

		#region OnViewportVisibleChanged
		/// <summary>
		/// When a viewport becomes visible the drafter handlers are removed; only a 2D drafter
		/// replaces the three fields and reattaches them, so showing another viewport leaves the
		/// fields on the previous drafter with its handlers detached.
		/// </summary>
		private void OnViewportVisibleChanged(object sender, ViewportEventArgs e)
		{
			if (sender != null)
			{
				if (e.ActiveViewport != null && e.ActiveViewport.IsVisible)
				{
					if (this.drafter2D != null)
						UnhandleDrafterEvents();

					if (e.ActiveViewport is IGraphicDrafter2D)
					{
						this.drafter2D = e.ActiveViewport as IGraphicDrafter2D;
						this.selector = e.ActiveViewport as IGraphicSelector;
						this.draft = e.ActiveViewport as IGraphicDraft;

						HandleDrafterEvents();
					}
					UpdateSelectionButton();
				}
			}
		}
		#endregion

		/// <summary>
		/// Left double-click on an entity opens node editing in the grid.
		/// </summary>
		private void OnEntityMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				this.form.partToolings.EditNodes();
		}

		#region SelectionEntities

		/// <summary>
		/// Entities carry their tooling id and curve index in EntityData as Tuple&lt;int, int&gt;.
		/// When all tagged entities belong to one tooling, its distinct curve indices are selected
		/// in the grid with the grid's selection event detached so it is not echoed back; otherwise
		/// the grid selection is cleared. Example: (3,0),(3,2) select curves 0 and 2 of tooling 3,
		/// while (3,0),(4,1) or no tagged entity clear it.
		/// </summary>
		private void OnSelectorSelectionChanged(object sender, BindingEntityListSelectionChangedEventArgs e)
		{
			if (selector != null)
			{
				devDept.Eyeshot.EntityList selectedEntities = selector.GetSelectedEntities();
				if (selectedEntities != null)
				{
					List<Tuple<int, int>> selectedCurves = selectedEntities.Where(x => x.EntityData != null && x.EntityData is Tuple<int, int>).Select(x => x.EntityData as Tuple<int, int>).ToList();
					if (selectedCurves != null)
					{
						List<int> toolingIds = selectedCurves.Select(i => i.Item1).Distinct().ToList();
						if ((toolingIds != null) && (toolingIds.Count == 1))
						{
							List<int> curveIds = selectedCurves.Select(i => i.Item2).Distinct().ToList();

							this.form.partToolings.PartToolingsSelectionChanged -= new PartToolingsSelectionEventHandler(OnPartToolingsSelectionChanged);
							form.partToolings.SelectCurvesNodes(toolingIds.First(), curveIds);
							this.form.partToolings.PartToolingsSelectionChanged += new PartToolingsSelectionEventHandler(OnPartToolingsSelectionChanged);
						}
						else
							form.partToolings.SelectCurvesNodes(-1, null);
					}
				}

				this.form.vptDrafter.GetActivatedViewport().RefreshViewport(false);
			}
		}

		/// <summary>
		/// Menu contextuel
		/// </summary>
		private void OnContextMenuButtonClick(object sender, ViewportContextMenuButtonActionEventArgs e)
		{
			// Dispatches on the enum type given in ActionType: viewport actions edit or delete
			// nodes only when entities were passed, drafter actions convert to a leadcut or
			// reverse the leadcut path; other values do nothing.
			if (e.ActionType == typeof(ViewportActionRequest))
			{
				switch ((ViewportActionRequest)e.ActionEnum)
				{
					case ViewportActionRequest.EditEntity:
						if (e.Entities != null && e.Entities.Count > 0)
							form.partToolings.EditNodes();
						return;
					case ViewportActionRequest.DeleteEntitiesAndLinkedEntities:
						if (e.Entities != null && e.Entities.Count > 0)
							form.partToolings.RemoveSelectedNodes();
						return;
				}
			}
			else if (e.ActionType == typeof(DrafterActionRequest))
			{
				switch ((DrafterActionRequest)e.ActionEnum)
				{
					case DrafterActionRequest.ConvertToLeadcut:
						form.partToolings.ConvertTooling(ToolingType.Leadcut);
						return;
					case DrafterActionRequest.ReversePath:
						form.partToolings.ReverseLeadcut();
						return;
				}
			}
		}

		/// <summary>
		/// Offers one drafter action for the tooling under the clicked entity: ConvertToLeadcut for
		/// any tooling that is not a leadcut, ReversePath for a leadcut. Entities without a
		/// Tuple&lt;int, int&gt; tag get neither.
		/// </summary>
		private void OnContextMenuOpen(object sender, EventArgs e)
		{
			Entity entity = sender as Entity;
			if (entity != null && entity.EntityData != null && entity.EntityData is Tuple<int, int>)
			{
				int id = ((Tuple<int, int>)entity.EntityData).Item1;
				ToolingType tt = partView.Toolings.GetItemById(id).ToolingType;

				if (tt != ToolingType.Leadcut)
					selector.AddContextMenuAction(typeof(DrafterActionRequest), DrafterActionRequest.ConvertToLeadcut, true);
				if (tt == ToolingType.Leadcut)
					selector.AddContextMenuAction(typeof(DrafterActionRequest), DrafterActionRequest.ReversePath, true);
			}
		}

		/// <summary>
		/// A cancelled box selection unchecks the selection button.
		/// </summary>
		private void OnSelectionByBoxCancelled(object sender, EventArgs e)
		{
			this.form.btnSelection.Checked = false;
		}

		/// <summary>
		/// Keeps the active button in step when the viewport cancels drafting.
		/// </summary>
		private void OnDraftModeCancelled(object sender, DraftModeCancelledEventArgs e)
		{
			if (this.activeDraftButton != null)
				this.activeDraftButton.Checked = false;
		}

		#endregion

		#region Draft validated
		/// <summary>
		/// Turns a validated sketch into tooling geometry. The face maps to a part plane, and any
		/// other face gives None. With updated entities, all changes go to the tooling of the first
		/// updated entity; otherwise the new entities form a new draft tooling.
		/// </summary>
		private void OnDraftValidated(object sender, GraphicDraftValidatingEventArgs e)
		{
			PartPlane plane = PartPlane.None;
			switch (e.Face)
			{
				case ElementFace.Front:
					plane = PartPlane.Front;
					break;
				case ElementFace.Back:
					plane = PartPlane.Back;
					break;
				case ElementFace.Top:
					plane = PartPlane.Top;
					break;
				case ElementFace.Bottom:
					plane = PartPlane.Bottom;
					break;
			}

			// This branch returns at its end, so new entities drawn together with updates are
			// spliced into the existing tooling and never start a separate one.
			if (e.UpdatedEntityList != null && e.UpdatedEntityList.Count > 0)
			{
				// Modification d'un outil existant
				int toolingId = ((Tuple<int, int>)e.UpdatedEntityList[0].EntityData).Item1;
				PartToolingView partTooling = partView.Toolings.GetItemById(toolingId);

				foreach (Entity entity in e.UpdatedEntityList)
				{
					int curveIndex = ((Tuple<int, int>)entity.EntityData).Item2;
					ICurve3D curve = EyeshotHelper.FromICurve((ICurve)entity);

					// Calcul du vecteur de translation en fonction du point d'origine
					Point3D pointIn = Cam3DHelper.GetCam3DPoint(new Point3D(), partView.Item.GetProfile(), false, plane);
					Vector3D translation = new Vector3D(new Segment3D(curve.StartPoint, pointIn));
					if (plane == PartPlane.Front || plane == PartPlane.Back)
					{
						translation.X = 0;
						translation.Y = 0;
					}
					else if (plane == PartPlane.Top || plane == PartPlane.Bottom)
					{
						translation.X = 0;
						translation.Z = 0;
					}

					curve.Translate(translation);

					// When both ends are more than 0.01 from the old curve's ends, the curve is
					// taken as drawn backwards and reversed to keep the path direction; circles
					// and arcs keep their orientation.
					if (Point3D.Distance(curve.StartPoint, partTooling.Path3D.Curves[curveIndex].StartPoint, 8) > 0.01 && Point3D.Distance(curve.EndPoint, partTooling.Path3D.Curves[curveIndex].EndPoint, 8) > 0.01)
					{
						if (!(curve is Circle3D) && !(curve is Arc3D))
							curve.Reverse();
					}

					partTooling.Path3D.Curves[curveIndex] = curve;
				}

				// Ajout des nouvelles courbes dans l'outil
				foreach (Entity entity in e.NewEntityList)
				{
					ICurve3D curve = EyeshotHelper.FromICurve((ICurve)entity);

					Point3D pointIn = Cam3DHelper.GetCam3DPoint(new Point3D(), partView.Item.GetProfile(), false, plane);
					Vector3D translation = new Vector3D(new Segment3D(curve.StartPoint, pointIn));
					if (plane == PartPlane.Front || plane == PartPlane.Back)
					{
						translation.X = 0;
						translation.Y = 0;
					}
					else if (plane == PartPlane.Top || plane == PartPlane.Bottom)
					{
						translation.X = 0;
						translation.Z = 0;
					}

					curve.Translate(translation);

					// Splices the curve next to the first path curve sharing an endpoint within
					// 0.0001, tested in this order: start on an end (insert after), end on a start
					// (insert before), start on a start (reverse, insert before), end on an end
					// (reverse, insert after); indexTr records the new index.
					int indexTr = -1;
					// If no curve touches, the curve is appended at the end of the path, so no
					// chamfer index moves.
					for (int i = 0; i < partTooling.Path3D.Curves.Count; i++)
					{
						ICurve3D icT = partTooling.Path3D.Curves[i];
						if (Point3D.Distance(curve.StartPoint, icT.EndPoint, 8) < 0.0001)
						{
							partTooling.Path3D.Curves.Insert(i + 1, curve);
							indexTr = i + 1;
							break;
						}
						if (Point3D.Distance(curve.EndPoint, icT.StartPoint, 8) < 0.0001)
						{
							partTooling.Path3D.Curves.Insert(i, curve);
							indexTr = i;
							break;
						}
						if (Point3D.Distance(curve.StartPoint, icT.StartPoint, 8) < 0.0001)
						{
							if (!(curve is Circle3D) && !(curve is Arc3D))
								curve.Reverse();
							partTooling.Path3D.Curves.Insert(i, curve);
							indexTr = i;
							break;
						}
						if (Point3D.Distance(curve.EndPoint, icT.EndPoint, 8) < 0.0001)
						{
							if (!(curve is Circle3D) && !(curve is Arc3D))
								curve.Reverse();
							partTooling.Path3D.Curves.Insert(i + 1, curve);
							indexTr = i + 1;
							break;
						}
					}

					if (indexTr == -1)
					{
						partTooling.Path3D.Curves.Add(curve);
						indexTr = partTooling.Path3D.Curves.Count - 1;
					}

					// Chamfers reference curves by index, so every index at or after the insertion
					// point moves up by one before being written back; example: inserting at 2
					// turns {1,2,4} into {1,3,5}.
					if (partTooling.ToolingType == ToolingType.Leadcut)
					{
						List<PartChamferView> chamferSource = ((PartLeadcutView)partTooling).Chamfers;

						foreach (PartChamferView selectedChamfer in chamferSource)
						{
							for (int i = 0; i < selectedChamfer.Chamfer.CurvesId.Count; i++)
							{
								if (selectedChamfer.Chamfer.CurvesId[i] >= indexTr)
									selectedChamfer.Chamfer.CurvesId[i] += 1;
							}
						}

						((PartLeadcutView)partTooling).SetChamfers(chamferSource, false);
					}
				}

				// The tooling is pushed to the view once, after all its curves are changed.
				this.partView.UpdateToolingView(partTooling);
				return;
			}

			// Converted curves that are not null form a path moved as a whole by the offset of its
			// first curve's start, then wrapped in a PartDraft on the plane and added to the view;
			// with no convertible curve nothing is added.
			if (e.NewEntityList != null && e.NewEntityList.Count > 0)
			{
				// Dessin d'un nouvel outil
				Path3D path = new Path3D();
				foreach (Entity entity in e.NewEntityList)
				{
					ICurve3D icc = EyeshotHelper.FromICurve((ICurve)entity);
					if (icc != null)
						path.Curves.Add(icc);
				}

				if (path != null)
				{
					List<ICurve3D> umc = path.Curves;
					int? iCountC = umc?.Count;
					int noUsedIC = 0;
					if (iCountC > noUsedIC)
					{
						Point3D pointIn = Cam3DHelper.GetCam3DPoint(new Point3D(), partView.Item.GetProfile(), false, plane);
						Vector3D translation = new Vector3D(new Segment3D(path.Curves.First().StartPoint, pointIn));
						if (plane == PartPlane.Front || plane == PartPlane.Back)
						{
							translation.X = 0;
							translation.Y = 0;
						}
						else if (plane == PartPlane.Top || plane == PartPlane.Bottom)
						{
							translation.X = 0;
							translation.Z = 0;
						}

						path.Translate(translation);

						PartDraftView toolView = new PartDraftView(new PartDraft(plane, path));
						partView.AddTooling(toolView);
					}
				}
			}
		}

		#endregion

		#region Effacer
		/// <summary>
		/// Groups the selected tagged entities by tooling id and removes each tooling's curve
		/// indices through the grid, passing true only for the last tooling, with the grid's
		/// selection event detached throughout. Example: (3,0),(3,2),(5,1) give {3:[0,2], 5:[1]},
		/// removed with false, then true.
		/// </summary>
		private void OnEntitiesDeleted(object sender, EventArgs e)
		{
			Dictionary<int, List<int>> toolDic;

			var selectedEntities = selector.GetSelectedEntities();
			this.form.partToolings.PartToolingsSelectionChanged -= new PartToolingsSelectionEventHandler(OnPartToolingsSelectionChanged);
			if (selectedEntities != null)
			{
				List<Tuple<int, int>> selectedCurves = selectedEntities.Where(x => x.EntityData != null && x.EntityData is Tuple<int, int>).Select(x => x.EntityData as Tuple<int, int>).ToList();
				if (selectedCurves != null && selectedCurves.Count > 0)
				{
					toolDic = new Dictionary<int, List<int>>();

					foreach (Tuple<int, int> item in selectedCurves)
					{
						if (toolDic.ContainsKey(item.Item1))
							toolDic[item.Item1].Add(item.Item2);
						else
							toolDic.Add(item.Item1, new List<int>(new int[] { item.Item2 }));
					}

					foreach (var item in toolDic.Keys)
					{
						var last = item == toolDic.Keys.Last();
						form.partToolings.RemoveNodes(item, toolDic[item], last);
					}
				}
			}

			this.form.partToolings.PartToolingsSelectionChanged += new PartToolingsSelectionEventHandler(OnPartToolingsSelectionChanged);
		}

		#endregion

		#endregion

		#region PartToolingpropertyChanged
		/// <summary>
		/// An error message from the grid makes the form read-only until a change without error
		/// enables editing again.
		/// </summary>
		private void OnPartToolingsValueChanged(object sender, ElnoRa.PropertyGridValueChangedEventArgs e)
		{
			bool isError = String.IsNullOrEmpty(e.ErrorMessage) == false;
			UpdateEditState(isError);
		}
		#endregion

		#region PartToolingsSelectionEventArgs
		/// <summary>
		/// Mirrors a grid selection into the viewport. A single view selects all entities of its
		/// tooling when no curve list is given, otherwise only the listed curve indices; among
		/// several views only those without a curve list add their entities. The selector event is
		/// detached meanwhile so OnSelectorSelectionChanged does not echo the selection back.
		/// </summary>
		private void OnPartToolingsSelectionChanged(object sender, PartToolingsSelectionEventArgs e)
		{
			List<Entity> entities = null;
			if (this.selector != null)
			{
				// With neither a single view nor a set of views, the viewport selection is left as
				// it is.
				if (e.Views == null && e.View == null)
					return;

				entities = new List<Entity>();
				if (e.View != null && e.View.Item1 != null)
				{
					int toolID = e.View.Item1.GetToolingId();
					if (e.View.Item2 == null)
					{
						foreach (Entity entity in ((IGraphicEyeshotModeler)this.drafter2D).GetEntities().Where(en => en.EntityData != null))
						{
							if (entity.EntityData != null)
							{
								if (entity.EntityData is Tuple<int, int> && ((Tuple<int, int>)entity.EntityData).Item1 == toolID)
								{
									entities.Add(entity);
								}
							}
						}
					}
					else
					{
						foreach (Entity entity in ((IGraphicEyeshotModeler)this.drafter2D).GetEntities().Where(en => en.EntityData != null))
						{
							if (entity.EntityData != null)
							{
								if (entity.EntityData is Tuple<int, int>)
								{
									int id1 = ((Tuple<int, int>)entity.EntityData).Item1;
									int entityId = ((Tuple<int, int>)entity.EntityData).Item2;

									if (id1 == toolID)
									{
										if (e.View.Item2.Contains(entityId))
											entities.Add(entity);
									}
								}
							}
						}
					}
				}
				else if (e.Views != null)
				{
					foreach (var item in e.Views)
					{
						if (item.Value == null)
						{
							int toolID = item.Key.GetToolingId();
							foreach (Entity entity in ((IGraphicEyeshotModeler)this.drafter2D).GetEntities().Where(en => en.EntityData != null))
							{
								if (entity.EntityData != null)
								{
									if (entity.EntityData is Tuple<int, int> && ((Tuple<int, int>)entity.EntityData).Item1 == toolID)
									{
										entities.Add(entity);
									}
								}
							}
						}
					}
				}

				this.selector.OnSelectionChanged -= new BindingEntityListSelectionChangedEventHandler(OnSelectorSelectionChanged);
				this.selector.SelectEntity(entities);
				this.selector.OnSelectionChanged += new BindingEntityListSelectionChangedEventHandler(OnSelectorSelectionChanged);
			}
		}
		#endregion
	}
}
