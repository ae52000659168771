/*
 * Refreshes the 3D preview pane of the job management form whenever the selection changes.
 * PrViewSelection picks the row to show and starts at most one new thread on a display worker,
 * passing it that row or null. The row comes from the selected tab and currentLevel, or from
 * partSelection or currentJobDet while loading. Each worker sets the thread culture and runs a
 * delegate on the UI thread through a MultiThreading wrapper on a grid. It then hands geometry to
 * preview or cadPreview, or clears that viewer when the row is null, of the wrong type or fails.
 * Display3DUseBReps chooses the viewer and worker, and a null fullScreenManager gates both the
 * focus restore and the closing SuspendDisplay in the part workers.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI;
using ValvoNia.UI.Cad.Preview;
using NormeLin;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Phase;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Graphics;
using Jalvavel.Hmi;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using DevComponents.DotNetBar.Ribbon;
using Jalvavel.Edition;
using Color = System.Drawing.Color;
using MessageBox = System.Windows.Forms.MessageBox;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>,
        IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Called when the selection changes. It returns as soon as a worker thread is started, so
        /// geometry is loaded off the UI thread and drawn later through Invoke.
        /// </summary>
        private void PrViewSelection()
        {
            // The focused control is saved first so that focus can be given back at the very end,
            // after any grid or preview changes made here.
            activeControl = Form.ActiveControl;
            // The preview runs only when the viewer matching the current mode exists: cadPreview when
            // Display3DUseBReps is set, preview otherwise. With neither, the method only restores
            // focus.
            if ((preview != null) && !Param.Display3DUseBReps || (cadPreview != null) && Param.Display3DUseBReps)
            {
                // When loading is false, the source depends on the selected tab and the level in currentLevel.
                // When it is true, the part comes from partSelection or currentJobDet.
                if (!loading)
                {
                    // On the phase tab no geometry is shown at all, whatever the level.
                    if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem)
                    {
                        SuspendDisplay(false);
                    }
                    else
                    {
                        // Construct, Grade and None have no geometry of their own, so they only
                        // reset the caption and suspend the display.
                        switch (currentLevel)
                        {
                            case Level.None:
                            case Level.Construct:
                            case Level.Grade:
                                // The dock caption is reset to the same translated word used in
                                // the other branches of this method.
                                previewDockPanel.Text = Traduction.TradWord(155389);
                                SuspendDisplay(false);
                                break;
                            case Level.Assembly:
                                // While the assembly grid is still processing, the break leaves
                                // the preview untouched. Focus is still restored at the end.
                                if (Form.dgvAssembly.IsProcessing)
                                    break;
                                // The assembly preview is built only in debug mode or when the
                                // PartManager module is absent. Otherwise the display is
                                // suspended.
                                if (Variables.IsModeDebug || !ModuleManager.Manager.HaveModule(Features.PartManager))
                                {
                                    previewDockPanel.Text = Traduction.TradWord(155389);
                                    // An ID of -1 on projectElement means there is no real selection. The
                                    // caption stays reset and the previous geometry is left as it
                                    // is.
                                    if (projectElement.ID == -1)
                                        break;
                                    // Work is skipped unless the dock is shown or full screen, so
                                    // a hidden pane never starts a load thread.
                                    if (previewDockPanel.DockItem.Visible || previewDockPanel.IsFullScreen)
                                    {
                                        // Param.GestionAssemblage3D must also be set. The viewer
                                        // check is repeated here, and every failed condition leads
                                        // to SuspendDisplay.
                                        if (Param.GestionAssemblage3D)
                                            if ((cadPreview != null) && Param.Display3DUseBReps || (preview != null) && !Param.Display3DUseBReps)
                                            {
                                                // Only one of these two threads is created. The same
                                                // Display3DUseBReps test picks which one is started
                                                // below, so the started thread is never null. For
                                                // example, with the flag set, thdClean runs
                                                // DisplayAssembly_3DBrep and is the one started.
                                                Thread thdClean = null;
                                                Thread thdCleanBrep = null;
                                                if (Param.Display3DUseBReps)
                                                    thdClean = new Thread(new ParameterizedThreadStart(DisplayAssembly_3DBrep));
                                                else
                                                    thdCleanBrep = new Thread(new ParameterizedThreadStart(DisplayAssembly_3D));
                                                // With no currentAssemblyView, there is no assembly to show, so the
                                                // display is suspended.
                                                if (currentAssemblyView != null)
                                                {
                                                    // The assembly row is read on the UI thread and
                                                    // passed to the worker as its only argument.
                                                    Assembly_Row row = currentAssemblyView.GetAssemblyRow();
                                                    if (row != null)
                                                    {
                                                        // An exception thrown by Start is ignored, so the
                                                        // method still reaches the focus restore.
                                                        try
                                                        {
                                                            if (Param.Display3DUseBReps)
                                                                thdClean.Start(row);
                                                            else
                                                                thdCleanBrep.Start(row);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // With no row, the worker still runs but receives
                                                        // null, which makes it clear the viewer rather than
                                                        // keep the old assembly.
                                                        if (Param.Display3DUseBReps)
                                                            thdClean.Start(null);
                                                        else
                                                            thdCleanBrep.Start(row);
                                                    }
                                                }
                                                else
                                                    SuspendDisplay(false);
                                            }
                                            else
                                                SuspendDisplay(false);
                                        else
                                            SuspendDisplay(false);
                                    }
                                    else
                                        SuspendDisplay(false);
                                }
                                else
                                    SuspendDisplay(false);
                                break;
                            case Level.Part:
                                // While the part grid is processing, the break leaves the preview
                                // unchanged, as for assemblies.
                                if (Form.dgvPart.IsProcessing)
                                    break;
                                previewDockPanel.Text = Traduction.TradWord(155389);
                                // An ID of -1 again means there is no real selection. The caption
                                // has already been reset and the old geometry stays.
                                if (projectElement.ID == -1)
                                    break;
                                if (previewDockPanel.DockItem.Visible || previewDockPanel.IsFullScreen)
                                {
                                    // DisplayPart_3D fills cadPreview, so it is the one created
                                    // when Display3DUseBReps is set. DisplayPart_3DBrep fills
                                    // preview and is used otherwise. For example, with the flag
                                    // false, displayPartBrep runs DisplayPart_3DBrep, which
                                    // matches the preview != null half of this test.
                                    if ((cadPreview != null) && Param.Display3DUseBReps || (preview != null) && !Param.Display3DUseBReps)
                                    {
                                        Thread displayPart = null;
                                        Thread displayPartBrep = null;
                                        if (Param.Display3DUseBReps)
                                            displayPart = new Thread(DisplayPart_3D);
                                        else
                                            displayPartBrep = new Thread(DisplayPart_3DBrep);
                                        if (currentPartView != null)
                                        {
                                            // A part is loaded only when PRD_ID is null or DBNull.
                                            // Any other value suspends the display instead.
                                            if (CompareFunctions.NullOrDbNull(currentPartView.PRD_ID))
                                            {
                                                // The part row handed to the worker comes from the
                                                // current part view.
                                                Part_Row partRow = currentPartView.GetPartRow();
                                                if (partRow != null)
                                                {
                                                    try
                                                    {
                                                        if (Param.Display3DUseBReps)
                                                            displayPart.Start(partRow);
                                                        else
                                                            displayPartBrep.Start(partRow);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else
                                                {
                                                    // A missing part row still starts the worker with
                                                    // null, so the viewer is cleared.
                                                    if (Param.Display3DUseBReps)
                                                        displayPart.Start(partRow);
                                                    else
                                                        displayPartBrep.Start(null);
                                                }
                                            }
                                            else
                                                SuspendDisplay(false);
                                        }
                                        else
                                            SuspendDisplay(false);
                                    }
                                    else
                                        SuspendDisplay(false);
                                }
                                else
                                    SuspendDisplay(false);
                                break;
                        }
                    }
                }
                else
                {
                    // While loading, currentLevel and the tab are ignored. Only the dock
                    // visibility and the viewer that matches the mode decide whether a worker
                    // runs.
                    if ((previewDockPanel.DockItem.Visible || previewDockPanel.IsFullScreen) &&
                        ((cadPreview != null) && Param.Display3DUseBReps || (preview != null) && !Param.Display3DUseBReps))
                    {
                        // Same pairing as the part level: displayPart runs DisplayPart_3D for
                        // cadPreview, and displayPartBrep runs DisplayPart_3DBrep for preview.
                        Thread displayPart = null;
                        Thread displayPartBrep = null;
                        if (Param.Display3DUseBReps)
                            displayPart = new Thread(DisplayPart_3D);
                        else
                            displayPartBrep = new Thread(DisplayPart_3DBrep);

                        // A part selected through partSelection takes priority over the one in currentJobDet.
                        if (partSelection != null && partSelection.CurrentSelectPartRow != null)
                        {
                            // pr stays null when the selected row has no PCE_ID. It is filled from
                            // the factory's first match when the ID is present.
                            Part_Row pr = null;
                            if (!CompareFunctions.NullOrDbNull(partSelection.CurrentSelectPartRow.PCE_ID))
                                pr = Part_Factory.GetById(Convert.ToInt32(partSelection.CurrentSelectPartRow.PCE_ID)).GetFirst();

                            // A found part is drawn, and a failure to start the thread is dropped
                            // silently.
                            if (pr != null)
                            {
                                try
                                {
                                    if (Param.Display3DUseBReps)
                                        displayPart.Start(pr);
                                    else
                                        displayPartBrep.Start(pr);
                                }
                                catch { }
                            }
                            else
                            {

                                // With no part, the worker gets null and clears its viewer.
                                if (Param.Display3DUseBReps)
                                    displayPart.Start(pr);
                                else
                                    displayPartBrep.Start(null);
                            }
                        }
                        else
                        {
                            // This branch is used when partSelection is absent or has no selected
                            // row.
                            Part_Row pr = null;
                            if (currentJobDet != null)
                            {
                                // Only nodes of currentJobDet that report IsPart are loaded. Any other node
                                // gives null, and the viewer is cleared.
                                if (currentJobDet.IsPart())
                                    pr = Part_Factory.GetById(currentJobDet.PCE_ID.ToInt32(0)).GetFirst();
                            }
                            // A found part from the job detail is started on the worker in the
                            // same way as the partSelection case.
                            if (pr != null)
                            {
                                try
                                {
                                    if (Param.Display3DUseBReps)
                                        displayPart.Start(pr);
                                    else
                                        displayPartBrep.Start(pr);
                                }
                                catch { }
                            }
                            else
                            {
                                // A null part, either because currentJobDet is missing or because
                                // the node is not a part, starts the worker with null so the
                                // viewer is emptied.
                                if (Param.Display3DUseBReps)
                                    displayPart.Start(null);
                                else
                                    displayPartBrep.Start(pr);
                            }
                        }
                    }
                    else
                        SuspendDisplay(false);
                }
            }
            // Focus is restored only when fullScreenManager is null. This matches the rule in the workers, which
            // suspend the display only under the same condition.
            if (fullScreenManager == null)
                if (activeControl != null)
                    activeControl.Focus();
        }
        /// <summary>
        /// Runs on a worker thread. A null or non-assembly argument clears preview, and any exception
        /// also clears it, so a failed load never leaves half-drawn geometry.
        /// </summary>
        private void DisplayAssembly_3D(object p_Row)
        {
            // The whole body is wrapped, so any failure, including a null graphics read, ends in
            // the clear path of the catch.
            try
            {
                // A new thread does not take the UI thread's culture, so Variables.Culture is set
                // here to keep formatting in line with the UI.
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;

                // go stays null both for a null argument and for an argument that is not an
                // Assembly_Row. Either case takes the clear branch.
                Jalvavel.Graphics.GraphicsObject go = null;
                if (p_Row != null)
                    if (p_Row is Assembly_Row)
                        go = (p_Row as Assembly_Row).Graphics;
                // When preview is null, nothing is drawn or cleared.
                if (preview != null)
                {
                    if (go != null)
                    {
                        // The dth delegate runs on the UI thread through the assembly grid before
                        // the geometry is pushed. multiThreading is set back to null right after, so it only
                        // holds a value during the call.
                        multiThreading = new MultiThreading(Form.dgvAssembly);
                        // InvokeMethod on the wrapper runs dth on the thread that owns the
                        // assembly grid before the geometry is handed over.
                        multiThreading.InvokeMethod(dth);
                        multiThreading = null;
                        // If explorerVisible is set, geometry is not handed to the viewer, but the step above
                        // still runs.
                        if (!explorerVisible)
                            preview.Invoke(setPreviewGraphicsHandler, go);
                    }
                    else
                    {
                        // Clearing goes through the same wrapper, so ClearGraphics runs on the UI
                        // thread and not on this worker.
                        multiThreading = new MultiThreading(Form.dgvAssembly);
                        multiThreading.InvokeMethod(() =>
                        {
                            preview.ClearGraphics();
                        });
                        multiThreading = null;
                    }
                }
            }
            catch
            {
                // On failure the preview is cleared, but only when it still exists. No exception
                // is passed on.
                if (preview != null)
                {
                    multiThreading = new MultiThreading(Form.dgvAssembly);
                    multiThreading.InvokeMethod(() =>
                    {
                        preview.ClearGraphics();
                    });
                    multiThreading = null;
                }
            }
        }
        /// <summary>
        /// Same rules as DisplayAssembly_3D, but it uses cadPreview, GraphicsData and the part grid. It
        /// also suspends the display at the end when fullScreenManager is null.
        /// </summary>
        private void DisplayPart_3D(object p_Row)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
                // gd stays null unless the argument is a Part_Row, and a null gd clears
                // cadPreview.
                ValvoNia.Cad.Graphics.GraphicsData gd = null;
                if (p_Row != null)
                    if (p_Row is Part_Row)
                        gd = (p_Row as Part_Row).GraphicsData;
                if (cadPreview != null)
                {
                    if (gd != null)
                    {
                        // The part grid's wrapper marshals dtd to the UI thread.
                        multiThreading = new MultiThreading(Form.dgvPart);
                        // dtd runs on the UI thread before cadPreview gets the data, the same pattern as
                        // dth for assemblies.
                        multiThreading.InvokeMethod(dtd);
                        multiThreading = null;
                        // Control.Invoke blocks this worker until setCadPreviewDataSourceHandler
                        // has run with gd on cadPreview's thread.
                        if (!explorerVisible)
                            cadPreview.Invoke(setCadPreviewDataSourceHandler, gd);
                    }
                    else
                    {
                        // The datasource is cleared on the UI thread through the part grid when
                        // there is nothing to show.
                        multiThreading = new MultiThreading(Form.dgvPart);
                        multiThreading.InvokeMethod(() =>
                        {
                            cadPreview.ClearDataSource();
                        });
                        multiThreading = null;
                    }
                }
            }
            catch
            {
                // Failures clear cadPreview through the same path, so no stale data is left
                // behind.
                if (cadPreview != null)
                {
                    multiThreading = new MultiThreading(Form.dgvPart);
                    multiThreading.InvokeMethod(() =>
                    {
                        cadPreview.ClearDataSource();
                    });
                    multiThreading = null;
                }
            }
            // This sits outside the try, so it runs after a draw, a clear or a caught failure
            // alike. The static InvokeMethod runs SuspendDisplay on the form's thread.
            if (fullScreenManager == null)
                MultiThreading.InvokeMethod(Form, () => { SuspendDisplay(false); });

        }

        /// <summary>
        /// Fills preview from a part row. The representation options are set from the row's profile
        /// category before the geometry is shown.
        /// </summary>
        private void DisplayPart_3DBrep(object p_Row)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
                // gd here holds a GraphicsObject for preview, unlike the GraphicsData that
                // DisplayPart_3D sends to cadPreview.
                Jalvavel.Graphics.GraphicsObject gd = null;
                if (p_Row != null)
                    if (p_Row is Part_Row)
                    {
                        // The part's Graphics object is what is drawn later through
                        // setPreviewGraphicsHandler.
                        gd = (p_Row as Part_Row).Graphics;
                        // The options are set as soon as the row is read, so the same options are
                        // used when preview.Invoke draws below. The section type is fixed to
                        // Corrugate.
                        preview.Options.RepresentationOptions = representationOptions.GetByProfil(ValvoNia.Cad.Cam.CamConverter.ToProfileSection((p_Row as Part_Row).PRF_CAT, SectionType.Corrugate));
                    }
                // When preview is null, the drawing and clearing below are both skipped.
                if (preview != null)
                {
                    if (gd != null)
                    {
                        // dsz is marshalled to the UI thread through the assembly grid's wrapper
                        // before the part geometry is sent.
                        multiThreading = new MultiThreading(Form.dgvAssembly);
                        multiThreading.InvokeMethod(dsz);
                        multiThreading = null;
                        // When explorerVisible is set, dsz has still run but preview keeps its
                        // current graphics.
                        if (!explorerVisible)
                            preview.Invoke(setPreviewGraphicsHandler, gd);
                    }
                    else
                    {
                        // A null part or a row that is not a Part_Row clears preview on the UI
                        // thread through the part grid.
                        multiThreading = new MultiThreading(Form.dgvPart);
                        multiThreading.InvokeMethod(() =>
                        {
                            preview.ClearGraphics();
                        });
                        multiThreading = null;
                    }
                }
            }
            catch
            {
                // Any exception, including one thrown while the options are being set, ends here
                // and clears preview when it exists.
                if (preview != null)
                {
                    multiThreading = new MultiThreading(Form.dgvPart);
                    multiThreading.InvokeMethod(() =>
                    {
                        preview.ClearGraphics();
                    });
                    multiThreading = null;
                }
            }
            // Same closing rule as DisplayPart_3D: suspend on the UI thread only when fullScreenManager is null.
            if (fullScreenManager == null)
                MultiThreading.InvokeMethod(Form, () => { SuspendDisplay(false); });
        }
    }
}
