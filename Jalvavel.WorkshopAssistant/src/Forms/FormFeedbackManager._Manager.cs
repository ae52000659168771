/*
 * Sets up and refreshes the part and bar previews of the feedback form, and loads feedback data
 * into the form's three binding sources. Each Initialize method configures its preview control
 * only while that control still lacks its manager, then calls the matching Refresh method. Each
 * Refresh method returns early unless the form exists, its tab is selected, its preview panel is
 * visible and the entity type matches. If those checks pass, it reads the current bound row, picks
 * representation options from the profile category and shows the stored graphics. LoadFeedbackData
 * runs DataActualisation in the background while pumping UI messages, then builds and binds the
 * views and refreshes the dependent controls.
 */
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Part;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback,Jalvavel.WorkshopAssistant.Modules.Context>,IWorkstationSwitch
    {
        private void InitializePartPreview()
        {
            // A missing PartPreview manager marks a control not yet set up, so this block runs
            // once per control and later calls only refresh.
            if (base.Form.partPreview.GetManager(ManagerType.PartPreview) == null)
            {
                // Options are loaded and tab and menu support are switched off before Initialize,
                // so the control starts as a bare preview.
                base.Form.partPreview.Options.LoadFromLocalSettings(dv.ceo(7232), true, false, false);
                base.Form.partPreview.Options.ControlOptions.TabOptions.Enabled = false;
                base.Form.partPreview.Options.ControlOptions.MenuOptions.Enabled = false;
                OnLoadRepresentation();
                base.Form.partPreview.Initialize();
                base.Form.partPreview.AddManager(ManagerType.PartPreview);
                // Param.PreviewEyeshot2D selects the viewport type, and the viewports are created
                // for ManagerType.All.
                if (Param.PreviewEyeshot2D)
                {
                    base.Form.partPreview.CreateViewports(ViewportType.EyeshotCam2D, ManagerType.All, "", DataType.None, "", "");
                }
                else
                {
                    base.Form.partPreview.CreateViewports(ViewportType.CAM2D, ManagerType.All, "", DataType.None, "", "");
                }
                // Activation happens only at setup; RefreshPartPreview never re-activates this
                // control.
                base.Form.partPreview.Activate(ManagerType.PartPreview, true);
            }
            this.RefreshPartPreview();
        }

        private void InitializeBarPreview()
        {
            // The bar preview holds two managers, and RefreshBarPreview switches between them for
            // each row.
            if (base.Form.barPreview.GetManager(ManagerType.BarNestingPreview) == null)
            {
                base.Form.barPreview.Options.LoadFromLocalSettings(dv.ceo(7244), true, false, false);
                base.Form.barPreview.Options.ControlOptions.TabOptions.Enabled = false;
                base.Form.barPreview.Options.ControlOptions.MenuOptions.Enabled = false;
                OnLoadRepresentation();
                base.Form.barPreview.Initialize();
                base.Form.barPreview.AddManager(ManagerType.BarNestingPreview);
                base.Form.barPreview.AddManager(ManagerType.NestingPartPreview);
                if (Param.PreviewEyeshot2D)
                {
                    base.Form.barPreview.CreateViewports(ViewportType.EyeshotCam2D, ManagerType.BarNestingPreview, "", DataType.None, "", "");
                }
                else
                {
                    base.Form.barPreview.CreateViewports(ViewportType.CAM2D, ManagerType.BarNestingPreview, "", DataType.None, "", "");
                }
                // The nesting part viewport is always CAM2D, whatever Param.PreviewEyeshot2D says.
                base.Form.barPreview.CreateViewports(ViewportType.CAM2D, ManagerType.NestingPartPreview, "", DataType.None, "", "");
            }
            RefreshBarPreview();
        }

        private void RefreshPartPreview()
        {
            if (this.form == null || base.Form.partPreview == null)
            {
                return;
            }

            // Returning here while the parts tab or panel is hidden skips the profile and part
            // factory lookups on every row change.
            if (!ReferenceEquals(base.Form.tsModeChoser.SelectedTab, this.form.tiParts) || !this.form.pnlPartPreview.Visible)
            {
                return;
            }

            if (GetType() != ProductionEntityType.Part)
            {
                return;
            }

            // The cast gives null when there is no current row, and the preview is then left as it
            // was.
            View_Feedback_Man_Row feedbackRow = base.Form.viewFeedbackManPce_TableBindingSource.Current as View_Feedback_Man_Row;
            if (feedbackRow == null)
            {
                return;
            }

            // Both the common id and the piece name are needed for the part lookup below.
            if (feedbackRow.PART_COM_ID.IsNullOrDbNull() || feedbackRow.PART_PCE_NAM.IsNullOrDbNull())
            {
                return;
            }

            // Representation options change only when the profile has a category, so a row without
            // one keeps the previous options.
            Profile_Row profile = ((Table<Profile_Row>)Profile_Factory.GetById(feedbackRow.PART_PRF_ID.ToInt32(0), null)).GetFirst();
            if (!profile.PRF_CAT.IsNullOrDbNull())
            {
                base.Form.partPreview.Options.RepresentationOptions = _representationOptions.GetByProfil(CamConverter.ToProfileSection(profile.PRF_CAT, ValvoNia.Cad.Cam3D.SectionType.I));
            }

            int comId = feedbackRow.PART_COM_ID.ToInt32(0);
            // The piece name is trimmed before the lookup, so a padded value such as "P12   "
            // matches "P12".
            Part_Row part = ((Table<Part_Row>)Part_Factory.GetByPceNamAndComId(feedbackRow.PART_PCE_NAM.ToString().Trim(), comId, null)).GetFirst();
            if (part != null)
            {
                if (((NormeLin.Plm.Part.Part_Base_Row)part).Graphics != null)
                {
                    base.Form.partPreview.Graphics = ((NormeLin.Plm.Part.Part_Base_Row)part).Graphics;
                    // Only this return skips ClearGraphics, so a part that is missing or has no
                    // graphics shows an empty preview instead of the previous part.
                    return;
                }
            }

            base.Form.partPreview.ClearGraphics();
        }

        private void RefreshBarPreview()
        {
            if (this.form == null || base.Form.barPreview == null)
            {
                return;
            }

            if (!ReferenceEquals(base.Form.tsModeChoser.SelectedTab, this.form.tiBars) || !this.form.pnlBarPreview.Visible)
            {
                return;
            }

            if (GetType() != ProductionEntityType.Nesting)
            {
                return;
            }

            View_Feedback_Man_Row feedbackRow = base.Form.viewFeedbackManBar_TableBindingSource.Current as View_Feedback_Man_Row;
            if (feedbackRow == null)
            {
                return;
            }

            // Without a nesting bar id there is nothing to look up, and the preview stays
            // unchanged.
            if (feedbackRow.NESTING_BAR_ID.IsNullOrDbNull())
            {
                return;
            }

            NestBar_Row nestBarRow = ((Table<NestBar_Row>)NestBar_Factory.GetById(feedbackRow.NESTING_BAR_ID.ToInt32(0), true, null)).GetFirst();
            // Representation options come from the first stock row of the bar's nesting, and they
            // stay unchanged when there is no nesting id or no stock row.
            if (nestBarRow != null && !((NormeLin.Plm.NestBar.NestBar_Base_Row)nestBarRow).NST_ID.IsNullOrDbNull())
            {
                Collection<Neststk_Row> nestStockRows = Neststk_Factory.GetById(((NormeLin.Plm.NestBar.NestBar_Base_Row)nestBarRow).NST_ID.ToInt32(0));
                if (nestStockRows.Count > 0)
                {
                    Neststk_Row neststk_Row = nestStockRows[0];
                    base.Form.barPreview.Options.RepresentationOptions = _representationOptions.GetByProfil(CamConverter.ToProfileSection(neststk_Row.PRF_CAT, ValvoNia.Cad.Cam3D.SectionType.I));
                }
            }

            // The nesting part view is chosen only when the row has a bar GUID and PDE_TYP is 1;
            // PDE_TYP 1 without a GUID still shows the bar nesting.
            ManagerType managerType = ManagerType.BarNestingPreview;
            if (!feedbackRow.NESTING_BAR_GUID.IsNullOrDbNull() && feedbackRow.PDE_TYP.ToInt32(0) == 1)
            {
                managerType = ManagerType.NestingPartPreview;
            }

            base.Form.barPreview.Activate(managerType, true);
            // Unlike the part preview, nothing is cleared here, so a bar without graphics leaves
            // the earlier graphics in place.
            if (nestBarRow != null)
            {
                if (nestBarRow.Graphics != null)
                {
                    base.Form.barPreview.Graphics = nestBarRow.Graphics;
                }
            }
        }

        public void LoadFeedbackData()
        {
            // The CNC-mode option and the context workstation's IsHandlingLoadingWs flag together
            // choose which filter the primary view uses.
            bool flag = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable();
            _workstation = _workstationList[base.Context.WsId];
            if (flag && _workstation != null && _workstation.IsHandlingLoadingWs)
            {
                _primaryViewFilter = dv.ceo(7224);
            }
            else
            {
                _primaryViewFilter = dv.ceo(7228);
            }
            // Layout stays suspended while data loads and is resumed only after the task finishes.
            this.form.gpFabrication.SuspendLayout();
            Task task = Task.Factory.StartNew(DataActualisation);
            // The task is polled in 20 ms slices while DoEvents keeps the form painting. If
            // DataActualisation throws, Wait rethrows it, and the cursor reset and ResumeLayout
            // below are not reached.
            while (task.Wait(20) == false)
            {
                base.Form.Cursor = Cursors.WaitCursor;
                Application.DoEvents();
            }
            this.form.Cursor = Cursors.Arrow;
            base.Form.gpFabrication.ResumeLayout();
            _phases = null;
            // The views are built only after the task completes, so they read the refreshed
            // feedback data. Each view is filtered, has no sort key and sorts ascending.
            _primaryView = _feedbackView.GetView(_primaryViewFilter, null, ListSortDirection.Ascending);
            base.Form.viewFeedbackManPce_TableBindingSource.DataSource = _primaryView;
            _secondaryView = _feedbackView.GetView(dv.ceo(7176), null, ListSortDirection.Ascending);
            base.Form.viewFeedbackManBar_TableBindingSource.DataSource = _secondaryView;
            _tertiaryView = _feedbackView.GetView(dv.ceo(7196), null, ListSortDirection.Ascending);
            base.Form.viewFeedbackManBundle_TableBindingSource.DataSource = _tertiaryView;
            // The check keeps repeated loads from adding the same feedback view to _database more
            // than once.
            if (!_database.Contains(_feedbackView))
            {
                _database.Add(_feedbackView);
            }
            // Without a production check lock, an empty checking table replaces the old one and
            // the checking labels are hidden.
            if (LockCheckInProduction())
            {
                RefreshCheckingState(true, false);
            }
            else
            {
                _checkingJobs = CheckingProductionJob_Factory.GetEmptyTable(null);
                base.Form.lblCheckingStart.Visible = false;
                base.Form.lblCheckingTime.Visible = false;
            }
            LoadPartiallyProducedJobs();
            // The operations grid is bound before OnOperationContextChanged and the button and
            // visibility refreshes that depend on it.
            base.Form.dgvOpsApi.DataSource = _operations;
            OnOperationContextChanged();
            RefreshButtons();
            SetControlsVisible();
            FillEmployeeComboBox();
            ProcessEmployeeMood();
            // Filters are added for each of the four entity types in a fixed order.
            AddFilters(ProductionEntityType.Nesting);
            AddFilters(ProductionEntityType.Bundle);
            AddFilters(ProductionEntityType.Part);
            AddFilters(ProductionEntityType.Bar);
            // These three indexes are set to the row counts of the primary, secondary and tertiary
            // views.
            _currentRowIndex = ((ICollection)_primaryView).Count;
            _currentColumnIndex = ((ICollection)_secondaryView).Count;
            _topRowIndex = ((ICollection)_tertiaryView).Count;
            // OnDataLoaded runs last, once every binding and filter is in place.
            OnDataLoaded();
        }
    }
}
