/*
 * Chooses what the 2D shipping preview shows, based on the active tab and the current shipment,
 * assembly or part row, and stores the preview's configuration in the library settings. Tab events
 * call checkAssemblyPreview with a type code; it reads the current binding-source row and passes
 * that row's id to checkPartPreview or to the single-argument checkAssemblyPreview overload. Those
 * look the record up and hand it to a new worker thread, which loads the graphics and updates the
 * title. When nothing can be shown, control falls back to checkTitleBestPart. Preview work is
 * skipped while previewShp2D is null.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data;
using ValvoNia;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Configuration;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ElnoRa.Properties;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Tools;
using NormeLin.Plm.Part;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Ship;
using Jalvavel.Graphics;

using Variables = ValvoNia.Base.Variables;
using Log = ValvoNia.Base.Log;
namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager: FormStandardManager<FormMainShipping>
    {
        private void checkTitleBestPart(bool bestPart = false)
        {
            // With no preview there is no title to refresh, so nothing is invoked.
            if (previewShp2D != null)
            {
                // A new MultiThreading helper is built for each call in a local variable,
                // so no helper is shared between calls or threads.
                MultiThreading mt = new MultiThreading(form.dgvParts);
                // checkTitleBestPartInvoked is passed to the helper built on the parts grid rather
                // than being called directly.
                mt.InvokeMethod(new MethodInvoker(checkTitleBestPartInvoked));
            }
        }
        private void loadAssemblyPreview(object obj)
        {
            // The graphics stay null for anything but an Assembly_Row, including the null that
            // checkAssemblyPreview(int) passes when no assembly is found. That null leads to the
            // best-part title fallback.
            GraphicsObject graphicsObject = null;
            try
            {
                // This runs on a freshly started thread, so its culture is set to
                // Variables.Culture before any graphics work.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
                if (obj is Assembly_Row assemblyRow)
                    graphicsObject = assemblyRow.Graphics;

                if (previewShp2D != null)
                {
                    if (graphicsObject != null)
                    {
                        MultiThreading mt = new MultiThreading(form.dgvAssemblies);
                        mt.InvokeMethod(new MethodInvoker(checkTitleAssemblyInvoked));

                        // The delegate in sow runs on the preview control's thread with the loaded
                        // graphics, and only while sox is false.
                        if (!sox)
                            ((Control)previewShp2D).Invoke(sow, new object[] { graphicsObject });
                    }
                    else
                        checkTitleBestPart(false);
                }
            }
            catch
            {
                // Any failure while loading falls back to the best-part title instead of leaving a
                // stale assembly title.
                if (previewShp2D != null)
                {
                    checkTitleBestPart(false);
                }
            }
        }

        /// <summary>
        /// The type codes are 0 for the current shipment detail row, 1 for the assemblies grid, 2
        /// for the parts grid and -1 for the not-supported message. bestPart is only forwarded on
        /// the detail-row fallback.
        /// </summary>
        private void checkAssemblyPreview(int type, bool bestPart = false)
        {
            // The active control is recorded in sou before any checks, so it is updated even when
            // no preview is shown.
            sou = ((ContainerControl)form).ActiveControl;

            if (previewShp2D != null)
            {
                if (form.pnlPreview.Visible)
                {
                    if (type == 0 && form.bsShipmentDetTable != null && form.bsShipmentDetTable.Count > 0)
                    {
                        NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row sm = form.bsShipmentDetTable.Current as NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row;
                        if (sm != null)
                        {
                            if (sm.IsAssembly())
                            {
                                // A single int argument binds to the checkAssemblyPreview(int id)
                                // overload rather than this one, because that overload needs no
                                // optional parameter. For example, a detail row with ASS_ID 42
                                // loads assembly 42 on a worker thread.
                                checkAssemblyPreview(ObjectExtensions.ToInt32(sm.ASS_ID, 0));
                            } else if (sm.IsPart())
                            {
                                checkPartPreview(ObjectExtensions.ToInt32(sm.PCE_ID, 0));
                            }
                            else
                                checkTitleBestPart(bestPart);
                        }
                    }
                    if (type == 1 && form.pnlAssemblies.Visible)
                    {
                        NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Row sc = form.bsAssemblies.Current as NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Row;
                        if (sc != null)
                        {
                            checkAssemblyPreview(ObjectExtensions.ToInt32(sc.ASS_ID, 0));
                        }
                    }
                    if (type == 2 && form.pnlParts.Visible)
                    {
                        if (form.bsParts != null)
                        {
                            if (form.bsParts.Current != null)
                            {
                                NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Row sp = form.bsParts.Current as NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Row;
                                if (sp != null)
                                {
                                    checkPartPreview(ObjectExtensions.ToInt32(sp.PCE_ID, 0));
                                }
                            }
                        }
                    }
                    if (type == -1)
                    {
                        // BeginInvoke queues the message on the form's thread and returns without
                        // waiting for it.
                        form.BeginInvoke(new Action(showNotSupportedFileMessage));
                    }
                }
            }
        }
        private void checkPartPreview(int id)
        {
            // While the parts grid is processing, the whole method does nothing, including the
            // title fallback.
            if (form.dgvParts.IsProcessing == false)
            {
                if (form.pnlPreview.Visible && previewShp2D != null)
                {
                    // The thread is created before the lookup but is started only for a found
                    // part.
                    Thread threadEdit = new Thread(loadPartPreview);

                    Part_Row prYem = Part_Factory.GetById(id, false, false, false, null).FirstOrDefault();

                    if (prYem != null)
                    {
                        // Only a part whose PRD_ID is null or DBNull is previewed; every other
                        // case, including a missing part, ends at the title fallback.
                        if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(prYem.PRD_ID))
                        {
                            try
                            {
                                threadEdit.Start(prYem);
                            }
                            catch { }
                            // Returning here skips the title fallback, because the worker thread
                            // takes over.
                            return;
                        }
                    }
                }
                checkTitleBestPart(false);
            }
        }
        /// <summary>
        /// This overload only runs the title fallback while the assemblies grid is processing. When
        /// the grid is idle but the preview is hidden or absent, it does nothing.
        /// </summary>
        private void checkAssemblyPreview(int id)
        {
            if (form.dgvAssemblies.IsProcessing == false)
            {
                if (form.pnlPreview.Visible && previewShp2D != null)
                {
                    Thread threadEdit = new Thread(loadAssemblyPreview);
                    Assembly_Row asRow = Assembly_Factory.GetById(id, false).FirstOrDefault();
                    if (asRow != null)
                    {
                        try
                        {
                            threadEdit.Start(asRow);
                        }
                        catch { }
                    }
                    else
                    {
                        // Starting the worker with null sends loadAssemblyPreview to its
                        // checkTitleBestPart(false) branch.
                        threadEdit.Start(null);
                        return;
                    }

                }
            }
            else
            {
                checkTitleBestPart(false);
            }
        }
        #region Event Handlers

        private void tabItemPart_Click(object sender, EventArgs e)
        {
            checkAssemblyPreview(0, true);
        }
        private void tabItemAssembly_Click(object sender, EventArgs e)
        {
            checkAssemblyPreview(1, true);
        }
        private void tabItemDetail_Click(object sender, EventArgs e)
        {
            // The detail tab does not touch the preview; it exports the Base64 JSON first and then
            // recalculates the volumes.
            exportBase64Json();
            updateVolumes();
        }
        private void exporVolumesHandler(object sender, EventArgs e)
        {
            exportVolumes();
        }
        private void tabItemParts_Click(object sender, EventArgs e)
        {
            checkAssemblyPreview(2, true);
        }
        private void spTabStrip1_ActiveDockContainerChanged(
            object sender, ActiveDockContainerChangedEventArgs e)
        {
            if (e.IsActive)
            {
                if (e.Item != null)
                {
                    if (e.Item.Name == "tabItemDetail")
                    {
                        // The detail tab only refreshes the preview when btnLevelComposition is
                        // the selected tab in spTabStrip1.
                        if ((object)form.spTabStrip1.SelectedTab == (object)form.btnLevelComposition)
                            checkAssemblyPreview(0, false);
                    } else
                        if (e.Item.Name == "tabItemAssembly")
                    {
                        // These dock mappings differ from the click handlers: here tabItemPart
                        // maps to type 2 and tabItemParts to -1.
                        checkAssemblyPreview(1, false);
                        return;
                    }
                    else
                        if (e.Item.Name == "tabItemPart")
                    {
                        checkAssemblyPreview(2, false);
                        return;
                    }
                    else
                        if (e.Item.Name == "tabItemParts")
                    {
                        checkAssemblyPreview(-1, false);
                        return;
                    }
                }
            }
        }
        #endregion

        private void savePreviewConfiguration()
        {
            if (previewShp2D != null)
            {
                // The title is refreshed before the configuration is read and stored under
                // glPreviewConfiguration.
                checkTitleBestPart(false);
                string configuration = previewShp2D.GetConfiguration();
                SpConfiguration.SetAttribute(SpLibraryMainAttributes.glPreviewConfiguration, configuration, true);
            }
        }
        private void loadPreviewConfigration()
        {
            if (previewShp2D != null)
            {
                string configuration = parsePreviewConfigration(SpConfiguration.GetAttribute(SpLibraryMainAttributes.glPreviewConfiguration, true));
                // A null or empty stored value leaves the preview's current configuration
                // untouched.
                if (!String.IsNullOrEmpty(configuration))
                {
                    try
                    {
                        // Exceptions from loading or logging are caught and ignored, so the log
                        // entry is written only after LoadConfiguration returns without an error.
                        previewShp2D.LoadConfiguration(configuration);
                        Log.WriteLog(LogEventType.Source, Strings.ResourceManager.GetString(Strings.Variabletype), Strings.ResourceManager.GetString(NormeLin.Plm.Compatibility.Messages.LoadingConfigurationFile), "");
                    }
                    catch { }
                }
            }
        }
    }
}
