/*
 * A WinForms editing panel for a provisional planning project row, built on the base planning
 * form. The constructor runs InitializeComponent, which adds and lays out extra fields on
 * inherited panels: a standard-plan checkbox, project and contract search boxes, effort time,
 * weight, production capacity and three comment lines. Each field is bound to bsPlanningProjectRow
 * with OnPropertyChanged, so edits reach the row as they are typed.
 */
using Jalvavel.Forms.Base;
using NormeLin.Plm;
using ZalneBex.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NormeLin;
using ElnoRa;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Fnc;
using System.Data.SqlClient;
using System.Drawing.Printing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Schedule;
using ZalneBex;

using ValvoNia.Base;
using ValvoNia.Base.Enums;


namespace Jalvavel.Forms.Plm.Plan
{
    /// <summary>
    /// Hides the class from visual designer toolboxes.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormProvisionalPlanningProject : FormPlanningProjectBase
    {
        #region //champs  

        /// <summary>
        /// Effort time with three decimals; labelX10 shows "H" next to it.
        /// </summary>
        internal TexteBoxMesure tbmEffortTime;
        /// <summary>
        /// Never assigned in the code shown, so Dispose's null check skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DevComponents.DotNetBar.LabelX labelX2;
        /// <summary>
        /// Writes "Y" or "N" to StandardPlanActivated instead of a boolean.
        /// </summary>
        public DevComponents.DotNetBar.Controls.CheckBoxX cbStandardPlP;
        public ElnoRa.Data.DBSearchTextBox dbstbProject;
        public DevComponents.DotNetBar.LabelX lblProject;
        internal ElnoRa.Data.DBSearchTextBox dbstbContract;
        internal DevComponents.DotNetBar.LabelX lblContract;
        public DevComponents.DotNetBar.LabelX lblWeight;
        private TexteBoxMesure tbmWeight;
        private GroupPanel gpComment;
        internal SPTextBox tbComment3;
        internal SPTextBox tbComment2;
        internal SPTextBox tbComment1;
        private DevComponents.DotNetBar.LabelX labelX10;
        public DevComponents.DotNetBar.LabelX lblProductionCapacity;
        internal ElnoRa.TexteBoxMesure dbstbProductionCapacity;
        #endregion
        #region constructeurs

        public FormProvisionalPlanningProject()
        {

            // Inherited controls such as tbName and pnlGenerall already exist here, because the
            // base constructor runs first.
            InitializeComponent();
        }

        #endregion
        #region methodes

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is true, Dispose was called directly rather than from a finalizer, so
            // managed components may be released.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always runs, so the inherited controls are released even when components is null.
            base.Dispose(disposing);
        }


        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.cbStandardPlP = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbstbProject = new ElnoRa.Data.DBSearchTextBox();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.dbstbContract = new ElnoRa.Data.DBSearchTextBox();
            this.lblContract = new DevComponents.DotNetBar.LabelX();
            this.gpComment = new  DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbComment3 = new ElnoRa.SPTextBox();
            this.tbComment2 = new ElnoRa.SPTextBox();
            this.tbComment1 = new ElnoRa.SPTextBox();
            this.tbmWeight = new ElnoRa.TexteBoxMesure();
            this.lblWeight = new DevComponents.DotNetBar.LabelX();
            this.tbmEffortTime = new ElnoRa.TexteBoxMesure();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.dbstbProductionCapacity = new ElnoRa.TexteBoxMesure();
            this.lblProductionCapacity = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlGenerall.SuspendLayout();
            this.gpComment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectRow)).BeginInit();
            this.pnlGeneralContainer.SuspendLayout();
            this.pnlInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbName
            // 
            // 
            // 
            // 
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.Location = new System.Drawing.Point(175, 12);
            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Size = new System.Drawing.Size(157, 23);
            // 
            // lblDescription
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(12, 39);
            this.lblDescription.Size = new System.Drawing.Size(157, 23);
            // 
            // tbDescription
            // 
            // 
            // 
            // 
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.Location = new System.Drawing.Point(175, 42);
            this.tbDescription.Size = new System.Drawing.Size(544, 20);
            this.tbDescription.TabIndex = 2;
            // 
            // pnlGenerall
            // 
            this.pnlGenerall.Controls.Add(this.lblProductionCapacity);
            this.pnlGenerall.Controls.Add(this.dbstbProductionCapacity);
            this.pnlGenerall.Controls.Add(this.labelX10);
            this.pnlGenerall.Controls.Add(this.tbmEffortTime);
            this.pnlGenerall.Controls.Add(this.lblWeight);
            this.pnlGenerall.Controls.Add(this.tbmWeight);
            this.pnlGenerall.Controls.Add(this.dbstbContract);
            this.pnlGenerall.Controls.Add(this.lblContract);
            this.pnlGenerall.Controls.Add(this.dbstbProject);
            this.pnlGenerall.Controls.Add(this.labelX2);
            this.pnlGenerall.Controls.Add(this.cbStandardPlP);
            this.pnlGenerall.Controls.Add(this.lblProject);
            this.pnlGenerall.Controls.SetChildIndex(this.lblProject, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.tbName, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.lblName, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.tbDescription, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.lblDescription, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.cbStandardPlP, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.labelX2, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.dbstbProject, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.lblContract, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.dbstbContract, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.tbmWeight, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.lblWeight, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.tbmEffortTime, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.labelX10, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.dbstbProductionCapacity, 0);
            this.pnlGenerall.Controls.SetChildIndex(this.lblProductionCapacity, 0);
            this.pnlGenerall.Size = new System.Drawing.Size(749, 209);
            this.pnlGenerall.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGenerall.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGenerall.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlGenerall.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGenerall.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGenerall.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGenerall.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGenerall.Style.GradientAngle = 90;
            this.pnlGenerall.TabIndex = 2;
            // 
            // pnlGeneralContainer
            // 
            this.pnlGeneralContainer.Size = new System.Drawing.Size(749, 231);
            this.pnlGeneralContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneralContainer.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlGeneralContainer.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlGeneralContainer.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlGeneralContainer.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlGeneralContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneralContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneralContainer.Style.GradientAngle = 90;
            // 
            // tsGeneral
            // 
            // 
            // 
            // 
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Empty;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsGeneral.TabIndex = 1;
            // 
            // pnlInformation
            // 
            this.pnlInformation.Controls.Add(this.gpComment);
            this.pnlInformation.Size = new System.Drawing.Size(749, 209);
            this.pnlInformation.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInformation.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInformation.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlInformation.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInformation.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInformation.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlInformation.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInformation.Style.GradientAngle = 90;
            this.pnlInformation.TabIndex = 3;
            this.pnlInformation.Controls.SetChildIndex(this.tbDatC, 0);
            this.pnlInformation.Controls.SetChildIndex(this.labelX13, 0);
            this.pnlInformation.Controls.SetChildIndex(this.tbDatM, 0);
            this.pnlInformation.Controls.SetChildIndex(this.labelX14, 0);
            this.pnlInformation.Controls.SetChildIndex(this.dbstbUsrC, 0);
            this.pnlInformation.Controls.SetChildIndex(this.labelX15, 0);
            this.pnlInformation.Controls.SetChildIndex(this.dbSearchTextBox1, 0);
            this.pnlInformation.Controls.SetChildIndex(this.gpComment, 0);
            this.pnlInformation.Controls.SetChildIndex(this.labelX18, 0);
            // 
            // labelX18
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbSearchTextBox1
            // 
            this.dbSearchTextBox1.TabIndex = 4;
            // 
            // labelX15
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbstbUsrC
            // 
            this.dbstbUsrC.TabIndex = 2;
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tbDatM
            // 
            // 
            // 
            // 
            this.tbDatM.Border.Class = "TextBoxBorder";
            this.tbDatM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatM.TabIndex = 3;
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tbDatC
            // 
            // 
            // 
            // 
            this.tbDatC.Border.Class = "TextBoxBorder";
            this.tbDatC.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatC.TabIndex = 1;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(793, 276);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 347);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 347);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Size = new System.Drawing.Size(0, 347);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 347);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 347);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 347);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 69);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(162, 23);
            this.labelX2.TabIndex = 12;
            this.labelX2.Text = "Provisionnal plan (non-standard)";
            // 
            // cbStandardPlP
            // 
            this.cbStandardPlP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbStandardPlP.CheckValue = "N";
            this.cbStandardPlP.CheckValueChecked = "Y";
            this.cbStandardPlP.CheckValueUnchecked = "N";
            this.cbStandardPlP.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsPlanningProjectRow, "StandardPlanActivated", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbStandardPlP.Location = new System.Drawing.Point(175, 69);
            this.cbStandardPlP.Name = "cbStandardPlP";
            this.cbStandardPlP.Size = new System.Drawing.Size(20, 23);
            this.cbStandardPlP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbStandardPlP.TabIndex = 3;
            // 
            // dbstbProject
            // 
            this.dbstbProject.AffichageIcone = true;
            this.dbstbProject.AllowDBNull = true;
            this.dbstbProject.AllowManualBackColor = false;
            this.dbstbProject.AutoCreation = false;
            this.dbstbProject.bConfirmeCreation = true;
            this.dbstbProject.Champ = "Designation";
            this.dbstbProject.ChampCle = "IDProject";
            this.dbstbProject.ChampDefaultSort = null;
            this.dbstbProject.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", this.bsPlanningProjectRow, "IDProject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbProject.DataBindings.Add(new System.Windows.Forms.Binding("RowFilter", this.bsPlanningProjectRow, "IDProjectRowFilter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbProject.ForbiddenChar = null;
            this.dbstbProject.HasEmptyRow = true;
            this.dbstbProject.Location = new System.Drawing.Point(175, 130);
            this.dbstbProject.MandatoryField = false;
            this.dbstbProject.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProject.MaxLength = 32767;
            this.dbstbProject.ModeRequete = true;
            this.dbstbProject.Name = "dbstbProject";
            this.dbstbProject.ReadOnly = false;
            this.dbstbProject.Requete = null;
            this.dbstbProject.SelectionLength = 0;
            this.dbstbProject.SelectionStart = 0;
            this.dbstbProject.Size = new System.Drawing.Size(179, 20);
            this.dbstbProject.TabIndex = 7;
            this.dbstbProject.Table = "Project";
            this.dbstbProject.Titre = "Project";
            // 
            // lblProject
            // 
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(12, 129);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(157, 23);
            this.lblProject.TabIndex = 13;
            this.lblProject.Text = "Project";
            // 
            // dbstbContract
            // 
            this.dbstbContract.AffichageIcone = true;
            this.dbstbContract.AllowDBNull = true;
            this.dbstbContract.AllowManualBackColor = false;
            this.dbstbContract.AutoCreation = false;
            this.dbstbContract.bConfirmeCreation = true;
            this.dbstbContract.Champ = "Name";
            this.dbstbContract.ChampCle = "IdContract";
            this.dbstbContract.ChampDefaultSort = null;
            this.dbstbContract.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", this.bsPlanningProjectRow, "IdContract", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbContract.DataBindings.Add(new System.Windows.Forms.Binding("RowFilter", this.bsPlanningProjectRow, "IdContractFilter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbContract.ForbiddenChar = null;
            this.dbstbContract.HasEmptyRow = true;
            this.dbstbContract.Location = new System.Drawing.Point(175, 160);
            this.dbstbContract.MandatoryField = false;
            this.dbstbContract.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbContract.MaxLength = 32767;
            this.dbstbContract.ModeRequete = true;
            this.dbstbContract.Name = "dbstbContract";
            this.dbstbContract.ReadOnly = false;
            this.dbstbContract.Requete = null;
            this.dbstbContract.SelectionLength = 0;
            this.dbstbContract.SelectionStart = 0;
            this.dbstbContract.Size = new System.Drawing.Size(179, 20);
            this.dbstbContract.TabIndex = 8;
            this.dbstbContract.Table = "Contract";
            this.dbstbContract.Titre = "Contract";
            // 
            // lblContract
            // 
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(12, 159);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(157, 23);
            this.lblContract.TabIndex = 15;
            this.lblContract.Text = "Contract";
            // 
            // gpComment
            // 
            this.gpComment.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpComment.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpComment.Controls.Add(this.tbComment3);
            this.gpComment.Controls.Add(this.tbComment2);
            this.gpComment.Controls.Add(this.tbComment1);
            this.gpComment.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpComment.Location = new System.Drawing.Point(12, 79);
            this.gpComment.Name = "gpComment";
            this.gpComment.Size = new System.Drawing.Size(503, 119);
            // 
            // 
            // 
            this.gpComment.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpComment.Style.BackColorGradientAngle = 90;
            this.gpComment.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpComment.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpComment.Style.BorderBottomWidth = 1;
            this.gpComment.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpComment.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpComment.Style.BorderLeftWidth = 1;
            this.gpComment.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpComment.Style.BorderRightWidth = 1;
            this.gpComment.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpComment.Style.BorderTopWidth = 1;
            this.gpComment.Style.CornerDiameter = 4;
            this.gpComment.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpComment.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpComment.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpComment.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpComment.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpComment.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpComment.TabIndex = 5;
            this.gpComment.Text = "Comments";
            // 
            // tbComment3
            // 
            // 
            // 
            // 
            this.tbComment3.Border.Class = "TextBoxBorder";
            this.tbComment3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbComment3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPlanningProjectRow, "Comment3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbComment3.Location = new System.Drawing.Point(3, 69);
            this.tbComment3.Name = "tbComment3";
            this.tbComment3.PreventEnterBeep = true;
            this.tbComment3.Size = new System.Drawing.Size(491, 20);
            this.tbComment3.TabIndex = 3;
            // 
            // tbComment2
            // 
            // 
            // 
            // 
            this.tbComment2.Border.Class = "TextBoxBorder";
            this.tbComment2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbComment2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPlanningProjectRow, "Comment2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbComment2.Location = new System.Drawing.Point(3, 40);
            this.tbComment2.Name = "tbComment2";
            this.tbComment2.PreventEnterBeep = true;
            this.tbComment2.Size = new System.Drawing.Size(491, 20);
            this.tbComment2.TabIndex = 2;
            // 
            // tbComment1
            // 
            // 
            // 
            // 
            this.tbComment1.Border.Class = "TextBoxBorder";
            this.tbComment1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbComment1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPlanningProjectRow, "Comment1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbComment1.Location = new System.Drawing.Point(3, 9);
            this.tbComment1.Name = "tbComment1";
            this.tbComment1.PreventEnterBeep = true;
            this.tbComment1.Size = new System.Drawing.Size(491, 20);
            this.tbComment1.TabIndex = 1;
            // 
            // tbmWeight
            // 
            this.tbmWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmWeight.DataBindings.Add(new System.Windows.Forms.Binding("SP_Text", this.bsPlanningProjectRow, "Weight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmWeight.Location = new System.Drawing.Point(281, 100);
            this.tbmWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWeight.Name = "tbmWeight";
            this.tbmWeight.Size = new System.Drawing.Size(94, 20);
            this.tbmWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids2;
            this.tbmWeight.SP_Type_Int = 15;
            this.tbmWeight.TabIndex = 5;
            this.tbmWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // lblWeight
            // 
            this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeight.Location = new System.Drawing.Point(12, 99);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(157, 23);
            this.lblWeight.TabIndex = 19;
            this.lblWeight.Text = "Balance activation weight";
            // 
            // tbmEffortTime
            // 
            this.tbmEffortTime.BackColor = System.Drawing.Color.Transparent;
            this.tbmEffortTime.DataBindings.Add(new System.Windows.Forms.Binding("SP_Text", this.bsPlanningProjectRow, "EffortTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmEffortTime.Location = new System.Drawing.Point(175, 100);
            this.tbmEffortTime.Margin = new System.Windows.Forms.Padding(0);
            this.tbmEffortTime.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmEffortTime.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmEffortTime.Name = "tbmEffortTime";
            this.tbmEffortTime.Size = new System.Drawing.Size(92, 20);
            this.tbmEffortTime.SP_Nb_Decimale = 3;
            this.tbmEffortTime.SP_Type = ValvoNia.Base.Enums.MeasurementType.Time;
            this.tbmEffortTime.SP_Type_Int = 16;
            this.tbmEffortTime.TabIndex = 4;
            this.tbmEffortTime.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(268, 99);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(10, 23);
            this.labelX10.TabIndex = 25;
            this.labelX10.Text = "H";
            // 
            // dbstbProductionCapacity
            // 
            this.dbstbProductionCapacity.BackColor = System.Drawing.Color.Transparent;
            this.dbstbProductionCapacity.DataBindings.Add(new System.Windows.Forms.Binding("SP_Text", this.bsPlanningProjectRow, "ProductionCapacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbProductionCapacity.Location = new System.Drawing.Point(580, 100);
            this.dbstbProductionCapacity.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProductionCapacity.MaximumSize = new System.Drawing.Size(1000, 20);
            this.dbstbProductionCapacity.MinimumSize = new System.Drawing.Size(60, 20);
            this.dbstbProductionCapacity.Name = "dbstbProductionCapacity";
            this.dbstbProductionCapacity.Size = new System.Drawing.Size(94, 20);
            this.dbstbProductionCapacity.SP_Type = ValvoNia.Base.Enums.MeasurementType.ProductionCapacity;
            this.dbstbProductionCapacity.SP_Type_Int = 14;
            this.dbstbProductionCapacity.TabIndex = 6;
            this.dbstbProductionCapacity.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // lblProductionCapacity
            // 
            this.lblProductionCapacity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProductionCapacity.Location = new System.Drawing.Point(418, 99);
            this.lblProductionCapacity.Name = "lblProductionCapacity";
            this.lblProductionCapacity.Size = new System.Drawing.Size(157, 23);
            this.lblProductionCapacity.TabIndex = 27;
            this.lblProductionCapacity.Text = "Production capacity";
            // 
            // FormProvisionalPlanningProject
            // 
            this.HelpId = 125;
            this.MinimumSize = new System.Drawing.Size(793, 347);
            this.Name = "FormProvisionalPlanningProject";
            this.Size = new System.Drawing.Size(793, 347);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.pnlGenerall.ResumeLayout(false);
            this.gpComment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectRow)).EndInit();
            this.pnlGeneralContainer.ResumeLayout(false);
            this.pnlInformation.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        #endregion


    }
}
