/*
 * Pushes a nesting row's graphics into the preview control, keeps the preview panel's docking
 * layout in the configuration store, and handles events of the nesting form. The Thread... methods
 * take a plain object so they can run as thread starts; they read the graphics on the worker
 * thread and hand them to the UI thread through Control.Invoke with the preview delegate. The
 * layout is read with GetConfiguration and written under the "KeyPreviewPanel" key, then loaded
 * back with LoadConfiguration, and stored XML can be rewritten for one dock item by the migration
 * method. When the tab is activated, the preview, progress trees, filter button and NES_DORREVIK
 * flag are refreshed in one pass.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Linq;
using System.Xml;

using DevComponents.DotNetBar;

using Jalvavel.Hmi;
using Jalvavel.Logic;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Stock;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using Jalvavel.Graphics;
using Jalvavel.Processes.Plm;
using ValvoNia.UI.Cad;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Single;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Forms.Data;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;
using ElnoRa.Graphics.Preview;
using ZalneBex;
using Jalvavel.Processes;
using ZalneBex.Enums;
using VelviLor;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using NormeLin.Plm.StockView;
using NormeLin.Plm.OptimizeCuttingView;
using System.Threading;
using devDept.Graphics;
using ElnoRa.Data.Alridex;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
	{
        protected Profile_Table repeatedProfileTable;
        protected Nestdet_Table repeatedNestdetTable;
        protected Neststk_Table repeatedNestDorrevikTable;
        protected NestBar_Table repeatedNestBarTable;
        protected ProfileEquality_Table repeatedProfileEqualityTable;
        protected StockViewTable repeatedStockViewTable;
        protected OptimizeCuttingViewTable repeatedOptimizeCuttingViewTable;

        /// <summary>
        /// Holds a SetPreviewGraphicsHandler, the delegate type that the preview threads below pass
        /// to Control.Invoke together with a single GraphicsObject argument.
        /// </summary>
        protected SetPreviewGraphicsHandler repeatedGraphicsSetter;
        protected PreviewControl repeatedPreview;

        protected DorrevikExplorer repeatedTreeViewStock;
        protected TvNestingProgress repeatedTvNestingProgress;
        protected TvNestingProgressStock repeatedTvNestingProgressStock;
        protected DockPanel repeatedNestingProgressStateDockPanel;
        protected DockPanel repeatedNestingProgressStockStateDockPanel;

        protected Nesting_Row repeatedNestingRow;
        protected Representation2DOptions repeatedRepresentation2dOptions;

        protected string repeatedConfig_PartControlDockPanel;
        protected string repeatedConfig_NotTotallyNestedFilter;


        protected string repeatedActiveDock;
        #region Events

        /// <summary>
        /// Worker-thread entry for a Nestdet_Row: it chooses representation options from the row's
        /// profile section, then has the UI thread assign the row's graphics, so the preview shows
        /// the part drawn the way its profile type needs.
        /// </summary>
        protected virtual void ThreadSetNesdetPreviewGraphics(object nestdet)
        {
            // The whole body is guarded so that any exception, for example from Invoke on a
            // control that was disposed meanwhile, is discarded and the thread just ends without
            // changing the preview.
            try
            {
                // CurrentCulture belongs to each thread, so it is set here to make any formatting
                // or parsing on this worker follow the application culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;

                GraphicsObject graphics = null;

                // Anything that is not a Nestdet_Row, including null, leaves the preview as it is.
                if (nestdet != null && nestdet is Nestdet_Row)
                {
                    graphics = ((Nestdet_Row)nestdet).Graphics;

                    if (preview != null)
                    {
                        // PRF_CAT is mapped to a profile section, and representation2dOptions
                        // returns the 2D options for that section; they are set before the
                        // graphics so the new drawing uses them.
                        preview.Options.RepresentationOptions = representation2dOptions.GetByProfil(((Nestdet_Row)nestdet).PRF_CAT.ToProfileSection());

                        // Invoke runs the setter on the thread that owns the preview's handle and
                        // blocks this worker until it returns; the object array carries the one
                        // GraphicsObject argument.
                        preview.Invoke(graphicsSetter, new object[] { graphics });
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same pattern for a Neststk_Row, but the representation options are not touched, so the
        /// options set by the last part preview stay in effect.
        /// </summary>
        protected virtual void ThreadSetNeststkPreviewGraphics(object neststk)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;

                GraphicsObject graphics = null;

                if (neststk != null && neststk is Neststk_Row)
                {
                    graphics = ((Neststk_Row)neststk).Graphics;

                    if (preview != null)
                    {
                        preview.Invoke(graphicsSetter, new object[] { graphics });
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Virtual hook with an empty base body; on this class, calling it leaves the preview
        /// unchanged.
        /// </summary>
        protected virtual void ThreadSetOptimizeCuttingPreviewGraphics(object optimizeCutting)
        {

        }

        /// <summary>
        /// Its signature fits the handler passed to Invoke above, so it runs on the UI thread; any
        /// exception from the assignment is swallowed and the preview keeps its former graphics.
        /// </summary>
        protected void SetPreviewGraphics(GraphicsObject graphics)
        {
            try
            {
                this.preview.Graphics = graphics;
            }
            catch { }
        }

        #endregion

        #region Handler form

        /// <summary>
        /// Despite its name, nothing is returned: it reads the stored layout string and applies it
        /// to the preview, and a success entry is logged only after LoadConfiguration returns.
        /// </summary>
        protected virtual void GetPreviewPanelDockString()
        {
            if(preview != null)
            {
                // A missing or empty stored value leaves the preview in its current layout.
                string configdock = SpConfiguration.GetAttribute("KeyPreviewPanel", true);
                if (!string.IsNullOrEmpty(configdock))
                {
                    try
                    {
                        // A layout that cannot be applied throws here, and the exception is
                        // swallowed so the form still opens with the current layout.
                        preview.LoadConfiguration(configdock);
                        Log.WriteLog(LogEventType.Success, "LoadPreviewLibDockingSetting", "", "");
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Counterpart of the loader above: the layout string is taken from the preview and written
        /// under the same key, so the next load restores it.
        /// </summary>
        protected virtual void SetPreviewPanelDockString()
        {
            if (preview != null)
            {
                // Deactivate is called before GetConfiguration, so the saved string is taken after
                // the preview has been deactivated.
                preview.Deactivate();
                string configdock = preview.GetConfiguration();
                SpConfiguration.SetAttribute("KeyPreviewPanel", configdock, true);
            }
        }

        /// <summary>
        /// Rewrites a stored layout XML: the first DockItemSettings element whose Name is
        /// "ifgxPosition" gets all its attributes replaced by a fixed set (Name plus Attribute02 to
        /// Attribute34) with fixed values.
        /// </summary>
        protected virtual string MigratePreviewPanelDockString(string configuration)
        {
            if (!string.IsNullOrEmpty(configuration))
            {
                try
                {
                    // Malformed XML makes LoadXml throw; the catch below then returns the input
                    // unchanged.
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(configuration);
                    XmlNodeList nodeList = doc.GetElementsByTagName("DockItemSettings");

                    if (nodeList != null)
                    {
                        foreach (XmlNode node in nodeList)
                        {
                            if (node.Attributes != null)
                            {
                                if (node.Attributes["Name"] != null)
                                {
                                    // Only the Name attribute is checked; the node's other
                                    // attributes and child nodes play no part in the match.
                                    if (node.Attributes["Name"].Value == "ifgxPosition")
                                    {
                                        // RemoveAll also drops Name, which is why Name is the
                                        // first attribute appended again.
                                        node.Attributes.RemoveAll();
                                        XmlAttribute attribute;

                                        attribute = doc.CreateAttribute("Name");
                                        attribute.Value = "ifgxPosition";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute02");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute03");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute04");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute05");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute06");
                                        attribute.Value = "ValueB";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute07");
                                        attribute.Value = "ValueB";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute08");
                                        attribute.Value = "ValueB";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute09");
                                        attribute.Value = "ValueC";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute10");
                                        attribute.Value = "ValueD";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute11");
                                        attribute.Value = "ValueE";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute12");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute13");
                                        attribute.Value = "ValueB";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute14");
                                        attribute.Value = "ValueF";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute15");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute16");
                                        attribute.Value = "ValueB";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute17");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute18");
                                        attribute.Value = "ValueG";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute19");
                                        attribute.Value = "ValueH";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute20");
                                        attribute.Value = "ValueB";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute21");
                                        attribute.Value = "ValueB";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute22");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute23");
                                        attribute.Value = "ValueE";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute24");
                                        attribute.Value = "ValueE";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute25");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute26");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute27");
                                        attribute.Value = "ValueI";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute28");
                                        attribute.Value = "ValueJ";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute29");
                                        attribute.Value = "ValueE";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute30");
                                        attribute.Value = "ValueG";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute31");
                                        attribute.Value = "ValueA";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute32");
                                        attribute.Value = "ValueB";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute33");
                                        attribute.Value = "ValueE";
                                        node.Attributes.Append(attribute);

                                        attribute = doc.CreateAttribute("Attribute34");
                                        attribute.Value = "ValueG";
                                        node.Attributes.Append(attribute);


                                        // Only the first matching element is rewritten; any later
                                        // DockItemSettings named "ifgxPosition" keeps its old
                                        // attributes.
                                        break;
                                    }

                                }
                            }
                        }
                    }
                    
                    // The reserialized document is returned whenever parsing succeeded, even with
                    // no match, so the text can differ from the input; for example "<a/>" comes
                    // back as "<a />".
                    return doc.OuterXml;
                }
                catch { }
            }

            // Null or empty input, and any failure while parsing or editing, gives back the input
            // string exactly as received.
            return configuration;
        }

        #endregion

        #region handler events

        /// <summary>
        /// Runs when the nesting tab becomes active: it shows and records the part-control dock,
        /// refreshes the preview, applies pending bar changes, attaches handlers, restores the
        /// filter button and reloads the visible progress trees.
        /// </summary>
        private void handle_ActiveTabCommand()
        {
            ShowDockContainerItem(config_PartControlDockPanel);

            this.activeDock = config_PartControlDockPanel;


            //clear log
            Log.WriteLog(LogEventType.Success, "ClearLog", "", "");

            UpdatePreviewPanel();

            // ModificationRow runs only when nestBarTable reports pending updates for the false
            // argument.
            if(nestBarTable.IsUpdate(false))
            {
                ModificationRow();
            }

            // The dock-change and filter handlers are attached on each call of this method.
            Form.barManager.ActiveDockContainerChanged += derivedManager_DockTabChange;



            ((FormNesting)Form).btnNotTotallyNested.CheckedChanged += OnShowNotTotallyNested;

            ((FormNesting)Form).btnNotTotallyNested.Checked = bool.Parse(SpConfiguration.GetAttribute(config_NotTotallyNestedFilter, "Checked", true));

            // A tree whose dock panel is hidden is not loaded here.
            if (nestingProgressStateDockPanel.DockItem.Control.Visible)
            {
                tvNestingProgress.LoadTree(nestdetTable, optimizeCuttingViewTable);
            }
            // The stock progress tree may be absent, so it is checked for null before its panel is
            // checked.
            if (tvNestingProgressStock != null)
            {
                if (nestingProgressStockStateDockPanel.DockItem.Control.Visible)
                {
                    // Two LoadTree overloads fill this tree, the first from the nesting details
                    // and the second from the stock view, each with the same optimize-cutting
                    // view.
                    tvNestingProgressStock.LoadTree(nestdetTable, optimizeCuttingViewTable);
                    tvNestingProgressStock.LoadTree(stockViewTable, optimizeCuttingViewTable);

                }
            }

            // NES_DORREVIK is cleared only when every stock row is unlocked (NST_LCK 0) and all of them
            // belong to this nesting. All returns true on an empty table, so having no stock rows
            // also clears the flag.
            if (nestingRow.NES_DORREVIK.ToInt32(0) == 1)
            {
                if (nestDorrevikTable.All(a => a.NES_ID.ToInt32(0) == nestingRow.NES_ID.ToInt32(0) && a.NST_LCK.ToInt32(0) == 0))
                    nestingRow.NES_DORREVIK = 0;
            }
        }

        /// <summary>
        /// The group input's raw ValueObject is stored in NED_PRIORITY as it is, without any
        /// conversion or range check.
        /// </summary>
        private void UpdateNestdet(Nestdet_Row nestdet)
        {
            object value = ((FormNesting)Form).iiGroup.ValueObject;
            nestdet.NED_PRIORITY = value;
        }

        /// <summary>
        /// Forwards the material change of the row to OnNestdetMatCodIdChanged.
        /// </summary>
        private void handle_matBar_ValueObjectChanged(Nestdet_Row nestdet)
        {
            OnNestdetMatCodIdChanged(nestdet);
        }

        /// <summary>
        /// Returns true only when the row's profile is found, its unit equals
        /// Param.DefaultStockUnit, and there is no profile equality for that profile id.
        /// </summary>
        private bool FilterNestdet(Nestdet_Row nestdet)
        {
            Profile_Row profileRow = profileTable.FindPrimaryKey(nestdet.PRF_ID.ToInt32(0));
            // A profile id absent from profileTable yields a null unit, which never equals a
            // non-null default unit, so such rows return false.
            Unite? unit = profileRow != null ? profileRow.PRF_UNI.ToEnumType<Unite>() : (Unite?)null;
            if (unit == Param.DefaultStockUnit && profileEqualityTable.FindEquality(nestdet.PRF_ID.ToInt32(0)) == null)
                return true;
            return false;
        }

        /// <summary>
        /// Reads every detail of the current nesting with Nestdet_Factory and copies only the row
        /// whose NED_ID equals nedId into nestdetTable.
        /// </summary>
        private void FillNestdetTable(int nedId)
        {
            Nestdet_Table nestDetTable = Nestdet_Factory.GetByNesId(Convert.ToInt32(nestingRow.NES_ID), true, true);
            // An id that matches no row adds nothing; several rows with the same id would all be
            // added.
            nestdetTable.AddRowFromTable(nestDetTable, false, 
                nestdetRow => nestdetRow.NED_ID.ToInt32(0) == nedId);
        }




        /// <summary>
        /// Detaches the stock view from the stock tree by setting its table to null; the click
        /// handler below attaches it again.
        /// </summary>
        private void handle_SyncDorrevikDocBtnInvoker()
        {
            treeViewStock.NestDorrevikViewTable = null;
        }

        private void handle_FreshStockDetail()
        {
            // Rebuilds the stock view table, passing false to BuildTable.
            stockViewTable.BuildTable(false);
        }

        private void handle_SyncDorrevikDocBtn_Click()
        {
            // Attaches stockViewTable to the stock tree so it shows the current stock view.
            treeViewStock.NestDorrevikViewTable = stockViewTable;
        }

        /// <summary>
        /// Applies the default modifiers to every bar of the nesting, one threading.InvokeMethod
        /// call per row, then saves the database once.
        /// </summary>
        private void handler_preprocess_Click(object p, EventArgs e)
        {
            foreach (NestBar_Row row in nestBarTable)
            {
                // Since C# 5 each foreach iteration has its own row variable, so each delegate
                // works on the bar it was created for.
                threading.InvokeMethod(delegate
                {
                    DefineNesdetOptimizeSimulation.DefaultModifiersProcess(true, row);
                });
            }

            // Save is called after every row has been passed to InvokeMethod.
            SpDatabase.Save();
        }

        #endregion
    }
}
