/*
 * Manages a dialog that shows a read-only 3D preview of a bench in its supervisor viewport. When
 * the form loads, the viewport is set up, the saved rendering configuration is restored, and the
 * bench's Cam3D graphics are shown if they are a BenchObject. Otherwise the viewport is
 * deactivated. On closing, the viewport's local settings and its rendering configuration are
 * written back, so the next preview reopens with them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Graphics;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.UI.Cad;
using ElnoRa;
using NormeLin.Plm.WsBench;
using Jalvavel.Forms;
using Jalvavel.Graphics;

namespace Jalvavel.Forms.Plm 
{
    public sealed class FormSupervisorBenchPreviewManager : FormBaseDialogManager<FormSupervisorBenchPreview>
    {
        /// <summary>
        /// Bench data handed to the bench's manager when the preview graphics are built; it may be
        /// null.
        /// </summary>
        private BindingList<WSBenchData> benchDatas;
        private WsBench_Row bench;

        /// <summary>
        /// Stores the bench and its data before the form loads, since Form_Load reads both.
        /// </summary>
        public FormSupervisorBenchPreviewManager(WsBench_Row bench, BindingList<WSBenchData> benchDatas)
        {
            this.benchDatas = benchDatas;
            this.bench = bench;
            Form.Load += Form_Load;
        }

        protected override void HandleEvents()
        {
            Form.Load += Form_Load;
            Form.FormClosing += Form_FormClosing;
        }

        protected override void UnhandleEvents()
        {
            Form.Load -= Form_Load;
            Form.FormClosing -= Form_FormClosing;
        }

        private void InitializeViewport()
        {
            // Settings are read under the same key that Form_FormClosing saves to, and selection,
            // draft and dimensioning are then switched off for this preview.
            Form.vptSupervisor.Options.LoadFromLocalSettings("SupervisorBenchPreview", false, true, true);
            Form.vptSupervisor.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSelection = false;
            Form.vptSupervisor.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateDraft = false;
            Form.vptSupervisor.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Dimensioning = false;
            Form.vptSupervisor.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Style = GraphicStyle.ShadedWireframe;
            Form.vptSupervisor.Initialize();
            Form.vptSupervisor.AddManager(ElnoRa.Graphics.ManagerType.SupervisorPreview);
            // Initialize and AddManager come first because the Solid3D viewport is created for the
            // SupervisorPreview manager that was just added.
            Form.vptSupervisor.CreateViewports(ViewportType.Solid3D, ElnoRa.Graphics.ManagerType.SupervisorPreview, "", DataType.Bench, "", "");
        }

        /// <summary>
        /// Any exception from the assignment is logged as an error, so the dialog stays open even
        /// if the graphics can't be shown.
        /// </summary>
        private void SetGraphics(GraphicsObject graphics)
        {
            try
            {
                Form.vptSupervisor.Graphics = graphics;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, "Graphics assignment failed: " + ex.Message, GetType().Name, ex.ToString());
            }
        }

        private void LoadRenderingConfiguration()
        {
            if (Form.vptSupervisor != null)
            {
                // Reads the same attribute that SaveRenderingConfiguration writes. An empty or
                // missing value leaves the viewport as InitializeViewport set it.
                string configuration = SpConfiguration.GetAttribute("BenchDesignerFormRenderingConfiguration", true);
                if (!string.IsNullOrEmpty(configuration))
                {
                    try
                    {
                        // A load failure is caught and ignored, and nothing is logged.
                        Form.vptSupervisor.LoadConfiguration(configuration);
                        Log.WriteLog(LogEventType.UserActivity, GetType().Name, "Configuration loaded", "");
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void SaveRenderingConfiguration()
        {
            if (Form.vptSupervisor != null)
            {
                // The viewport is deactivated before its configuration is read, so the
                // configuration is always saved from an inactive viewport.
                DeactivateViewport(false);
                string configuration = Form.vptSupervisor.GetConfiguration();
                SpConfiguration.SetAttribute("BenchDesignerFormRenderingConfiguration", configuration, true);
            }
        }

        private void DeactivateViewport(bool force = false)
        {
            if (Form.vptSupervisor != null)
                Form.vptSupervisor.Deactivate();
        }

        /// <summary>
        /// The steps run in this order: set up the viewport, restore its configuration, activate
        /// it, and select the 3D view. After that the bench is loaded.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            InitializeViewport();
            LoadRenderingConfiguration();
            Form.vptSupervisor.Activate(ElnoRa.Graphics.ManagerType.SupervisorPreview, true);
            Form.vptSupervisor.SelectViewport(Form.vptSupervisor.GetViewport(ViewportType.Solid3D));
            Form.Text = bench.WSB_LIB.ToString();
            // The null-conditional passes null to GetManager when no bench data was given.
            Cam3D cam3D = bench.GetManager(benchDatas?.ToList()).Cam3D;
            if (cam3D != null)
            {
                GraphicsObject graphics = cam3D.GetGraphics(false);
                // Only a BenchObject is shown. A null result or any other graphics type leaves the
                // viewport deactivated, just as a missing Cam3D does.
                if (graphics != null && graphics is BenchObject)
                {
                    Form.vptSupervisor.Activate(ElnoRa.Graphics.ManagerType.SupervisorPreview, true);
                    SetGraphics(graphics);
                }
                else
                    Form.vptSupervisor.Deactivate();
            }
            else
                Form.vptSupervisor.Deactivate();
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Local options are saved first, because SaveRenderingConfiguration deactivates the
            // viewport.
            Form.vptSupervisor.Options.SaveToLocalSettings("SupervisorBenchPreview", false, true, true);
            SaveRenderingConfiguration();
        }
    }
}
