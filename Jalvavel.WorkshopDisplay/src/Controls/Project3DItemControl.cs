/*
 * Shows one project's 3D model inside an embedded preview control for a workshop display item. The
 * item constructor copies the item's ID, comment and feedback flag. LoadControl must then be
 * called: it looks up the project row, builds a row manager, fills the title and calls Show3D,
 * which sets up the preview and gives it the row manager's graphics. Every step that touches the
 * preview control is passed through the shared invoker. When feedback is on, the company's
 * feedback types become custom colours in the preview options, and Dispose releases the row
 * manager and the preview control.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI;
using ElnoRa.Graphics.Preview;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using Jalvavel.Graphics;
using Jalvavel.WorkshopDisplay.Properties;
using System.Linq;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.WorkshopDisplay.Controls
{
    public class Project3DItemControl : UserControl
    {
        public Project_Row ProjectRow
        {
            get { return projectRow; }
        }
        private Project_Row projectRow;

        /// <summary>
        /// Created in LoadControl from the fetched row. It supplies the Cam3D data and the graphics
        /// shown, and Dispose clears and disposes it.
        /// </summary>
        private Cam3DProjectRowManager rowManager;

        private MultiThreading invoker;

        /// <summary>
        /// Set only by the item constructor. LoadControl uses it to look up the project row.
        /// </summary>
        private int projectId;

        public String Title
        {
            get { return title; }
        }

        public string Comment
        {
            get { return comment; }
        }

        /// <summary>
        /// Stays empty until LoadControl finds a project row.
        /// </summary>
        private string title = string.Empty;

        private string comment = string.Empty;

        /// <summary>
        /// Copied from the display item. It decides whether feedback colours are loaded and whether
        /// Show3D switches custom colours on.
        /// </summary>
        private bool feedback;

        private Cam3D cam3D;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds only the child controls. The project ID, comment, feedback flag and invoker keep
        /// their defaults.
        /// </summary>
        public Project3DItemControl()
        {
            InitializeComponent();
        }

        public Project3DItemControl(Project3DDisplayItem projectItem, MultiThreading invoker)
        {
            projectId = projectItem.ID;
            comment = projectItem.Comment;
            this.invoker = invoker;
            InitializeComponent();
            feedback = projectItem.Feedback;
        }

        public void LoadControl()
        {
            // GetFirst takes the first row for the ID. This method and Show3D treat a null row as
            // no project.
            projectRow = Project_Factory.GetById(projectId).GetFirst();
            rowManager = new Cam3DProjectRowManager(projectRow);
            if (feedback)
            {
                if (rowManager != null)
                {
                    cam3D = rowManager.GetCam3D();
                    // The colours are queued through the invoker before Show3D builds the preview,
                    // so they are already in the options when ActivateCustomColors is set.
                    this.invoker.InvokeMethod(GetFeedbackTypes);
                }
            }

            if (projectRow != null)
            {
                // For example, a name of "press 4" becomes "PRESS 4".
                title = projectRow.COM_NAM.ToString().ToUpper();
            }

            Show3D();
        }

        /// <summary>
        /// Adds one custom colour per company feedback type, sorted by Order. Each is keyed by
        /// Order as text, with a true flag, the type's name and its colour; for Orders 2 and 1 the
        /// keys are added as "1" then "2". It only fills a collection that exists and is empty, so
        /// a second call, or colours already present, leave it unchanged.
        /// </summary>
        private void GetFeedbackTypes()
        {
            if (cam3D != null)
            {
                if (previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors != null && previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors.Count == 0)
                {
                    if (cam3D.CompanyData.FeedbackTypes != null && cam3D.CompanyData.FeedbackTypes.Count > 0)
                    {
                        foreach (var feedback in cam3D.CompanyData.FeedbackTypes.OrderBy(fb => fb.Order))
                        {
                            this.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors.Add(feedback.Order.ToString(), new Tuple<bool, string, int>(true, feedback.Name, feedback.Color));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the preview steps in a fixed order: the control is built and its configuration
        /// loaded before custom colours, activation and viewport selection. Without a project row
        /// the preview is deactivated and no graphics are set.
        /// </summary>
        private void Show3D()
        {
            this.invoker.InvokeMethod(BuildProjectPreviewControl);

            this.invoker.InvokeMethod(LoadViewportConfiguration);

            this.invoker.InvokeMethod(() =>
            {
                previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors = feedback;
            });
            if (this.projectRow != null)
            {
                this.invoker.InvokeMethod(Control_3D_Activate);
                this.invoker.InvokeMethod(SelectLastViewportConfiguration);
                UpdateGraphics();
            }
            else
            {
                this.invoker.InvokeMethod(() =>
                {
                    this.previewControl.Deactivate();
                });
            }
        }

        private void BuildProjectPreviewControl()
        {
            // The Modeling manager only exists after a first build, so this check lets repeated
            // calls skip the setup.
            if (this.previewControl.GetManager(ElnoRa.Graphics.ManagerType.Modeling) == null)
            {
                // Saved options are loaded first, then tabs and menus are hidden and selection is
                // allowed before Initialize, so the viewports are created with these settings.
                this.previewControl.Options.LoadFromLocalSettings(Properties.Resources.OptionsName, false, false, true);
                this.previewControl.Options.ControlOptions.TabOptions.Enabled = false;
                this.previewControl.Options.ControlOptions.MenuOptions.Enabled = false;
                this.previewControl.Options.ControlOptions.TabOptions.IsVisible = false;
                this.previewControl.Options.ControlOptions.MenuOptions.IsVisible = false;
                this.previewControl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ActivateSelection = true;
                this.previewControl.Initialize();
                this.previewControl.AddManager(ElnoRa.Graphics.ManagerType.Modeling);
                this.previewControl.CreateViewports(ElnoRa.Graphics.ViewportType.Perspective, ElnoRa.Graphics.ManagerType.All, "", ElnoRa.Graphics.DataType.Unknown, "", "");
                this.previewControl.Activate(ElnoRa.Graphics.ManagerType.Modeling, true);
            }
        }

        private void LoadViewportConfiguration()
        {
            if (this.previewControl != null)
            {
                // A missing or empty attribute leaves the viewports as created. A configuration
                // that fails to load is ignored with the same result.
                string configuration = SpConfiguration.GetAttribute("ProjectsConfiguration", true);
                if (!string.IsNullOrEmpty(configuration))
                {
                    try
                    {
                        this.previewControl.LoadConfiguration(configuration);
                    }
                    catch
                    { }
                }
            }
        }

        private void UpdateGraphics()
        {
            try
            {
                if (rowManager != null)
                {
                    // The graphics are read outside the invoker. Only the assignment and the
                    // toolbar, view cube and system icon switches run through it.
                    GraphicsObject obj = this.rowManager.Graphics;
                    invoker.InvokeMethod(() =>
                    {
                        this.previewControl.Graphics = obj;
                        this.previewControl.SetToolbar(false);
                        this.previewControl.SetViewCube(false);
                        this.previewControl.SetSystemIcon(false);
                    });
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the preview keeps whatever graphics it
                // had.
                Log.WriteLog(LogEventType.Error, ex.Message, "Project3DItemControl", "");
            }
        }


        private void Control_3D_Activate()
        {
            this.previewControl.Activate(ElnoRa.Graphics.ManagerType.Modeling, true);
        }

        private void SelectLastViewportConfiguration()
        {
            // Looks for the perspective viewport created in BuildProjectPreviewControl; nothing is
            // selected if it is absent.
            ElnoRa.Graphics.IGraphicViewport viewport = this.previewControl.GetViewport(ElnoRa.Graphics.ViewportType.Perspective);
            if (viewport != null)
            {
                this.previewControl.SelectViewport(viewport);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The row manager and preview control are released whatever the value of disposing,
            // while designer components are disposed only when disposing is true.
            if (rowManager != null)
            {
                rowManager.Clear();
                this.rowManager.Dispose();
            }
            this.previewControl.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGraphic = new System.Windows.Forms.Panel();
            this.previewControl = new ElnoRa.Graphics.Preview.PreviewControl();
            this.pnlGraphic.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGraphic
            // 
            this.pnlGraphic.Controls.Add(this.previewControl);
            this.pnlGraphic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGraphic.Location = new System.Drawing.Point(0, 0);
            this.pnlGraphic.Name = "pnlGraphic";
            this.pnlGraphic.Size = new System.Drawing.Size(378, 236);
            this.pnlGraphic.TabIndex = 12;
            // 
            // previewControl
            // 
            this.previewControl.Location = new System.Drawing.Point(0, 0);
            this.previewControl.Margin = new System.Windows.Forms.Padding(0);
            this.previewControl.Name = "previewControl";
            this.previewControl.Size = new System.Drawing.Size(378, 236);
            this.previewControl.TabIndex = 1;
            this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // Project3DItemControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlGraphic);
            this.Name = "Project3DItemControl";
            this.Size = new System.Drawing.Size(378, 236);
            this.pnlGraphic.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Panel pnlGraphic;
        /// <summary>
        /// Internal, so other code in the assembly can reach the preview directly.
        /// </summary>
        internal PreviewControl previewControl;

        #endregion
    }
}
