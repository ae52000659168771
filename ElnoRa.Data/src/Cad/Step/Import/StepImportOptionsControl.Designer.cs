using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Step;
using ValvoNia.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data.Cad.Step.Import
{
    public class StepImportOptionsControl : SpUserControl
    {
        #region Attributes

        private System.ComponentModel.IContainer components = null;
        internal TexteBoxMesure tbPrecision;
        private DevComponents.DotNetBar.LabelX lblPrecision;
        public System.Windows.Forms.BindingSource bsOptions;
        internal TexteBoxMesure tbmMaxPlateThickness;
        private DevComponents.DotNetBar.LabelX lblMaxPlateThickness;
        internal TexteBoxMesure tbmMinLengthProfile;
        private DevComponents.DotNetBar.LabelX lblMinProfileLength;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkPlates;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfiles;
        internal TexteBoxMesure tbmPolygonise;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.GroupBox gbAnlPrf;
        internal TexteBoxMesure tbmMaxAnalysisTime;
        private DevComponents.DotNetBar.LabelX labelX2;

        private ValvoNia.Base.Enums.Unite _unite = ValvoNia.Base.Param.Unite;
        
        #endregion

        #region Properties

        public ValvoNia.Base.Enums.Unite Unite
        {
            get { return _unite; }
            set
            {
                _unite = value;
                UpdateUnits();
            }
        }

        #endregion

        #region Constructor

        public StepImportOptionsControl()
        {
            InitializeComponent();
            UpdateUnits();
        }

        #endregion

        #region Methods

        private void UpdateUnits()
        {
            tbPrecision.SP_Unite = _unite;
            tbmMaxPlateThickness.SP_Unite = _unite;
            tbmMinLengthProfile.SP_Unite = _unite;
            tbmPolygonise.SP_Unite = _unite;
        }

        #endregion

        #region Designer

        /// <summary> 
        /// Libérer toutes les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        ///Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPrecision = new DevComponents.DotNetBar.LabelX();
			this.lblMaxPlateThickness = new DevComponents.DotNetBar.LabelX();
			this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
			this.lblMinProfileLength = new DevComponents.DotNetBar.LabelX();
			this.tbmMinLengthProfile = new TexteBoxMesure();
			this.tbmMaxPlateThickness = new TexteBoxMesure();
			this.tbPrecision = new TexteBoxMesure();
			this.chkPlates = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chkProfiles = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tbmPolygonise = new TexteBoxMesure();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.gbAnlPrf = new GroupBox();
			this.tbmMaxAnalysisTime = new TexteBoxMesure();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
			this.gbAnlPrf.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPrecision
			// 
			this.lblPrecision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPrecision.Location = new System.Drawing.Point(3, 3);
			this.lblPrecision.Name = "lblPrecision";
			this.lblPrecision.Size = new System.Drawing.Size(95, 23);
			this.lblPrecision.TabIndex = 8;
			this.lblPrecision.Text = "Précision";
			// 
			//lblMaxPlateThickness
			// 
			this.lblMaxPlateThickness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblMaxPlateThickness.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ImportPlates", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.lblMaxPlateThickness.Location = new System.Drawing.Point(25, 84);
			this.lblMaxPlateThickness.Name = "lblMaxPlateThickness";
			this.lblMaxPlateThickness.Size = new System.Drawing.Size(132, 23);
			this.lblMaxPlateThickness.TabIndex = 15;
			this.lblMaxPlateThickness.Text = "Epaisseur maximum";
			// 
			// bsOptions
			// 
			this.bsOptions.DataSource = typeof(ValvoNia.Cad.Step.StepImportOptions);
			// 
			// lblMinProfileLength
			// 
			this.lblMinProfileLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblMinProfileLength.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ImportProfiles", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.lblMinProfileLength.Location = new System.Drawing.Point(25, 142);
			this.lblMinProfileLength.Name = "lblMinProfileLength";
			this.lblMinProfileLength.Size = new System.Drawing.Size(132, 23);
			this.lblMinProfileLength.TabIndex = 18;
			this.lblMinProfileLength.Text = "Longueur mini du profil";
			// 
			// tbmMinLengthProfile
			// 
			this.tbmMinLengthProfile.BackColor = System.Drawing.Color.Transparent;
			this.tbmMinLengthProfile.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MinProfileLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmMinLengthProfile.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ImportProfiles", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmMinLengthProfile.Location = new System.Drawing.Point(160, 145);
			this.tbmMinLengthProfile.Margin = new System.Windows.Forms.Padding(0);
			this.tbmMinLengthProfile.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbmMinLengthProfile.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmMinLengthProfile.MinimumValue = ((double)(1));
			this.tbmMinLengthProfile.Name = "tbmMinLengthProfile";
			this.tbmMinLengthProfile.ObjectValue = ((object)(1D));
			this.tbmMinLengthProfile.Size = new System.Drawing.Size(146, 20);
			this.tbmMinLengthProfile.SP_Nb_Decimale = 4;
			this.tbmMinLengthProfile.SP_Val = ((double)(1));
			this.tbmMinLengthProfile.TabIndex = 19;
			this.tbmMinLengthProfile.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmMinLengthProfile.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// tbmMaxPlateThickness
			// 
			this.tbmMaxPlateThickness.BackColor = System.Drawing.Color.Transparent;
			this.tbmMaxPlateThickness.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MaxPlateThickness", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmMaxPlateThickness.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ImportPlates", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmMaxPlateThickness.Location = new System.Drawing.Point(160, 87);
			this.tbmMaxPlateThickness.Margin = new System.Windows.Forms.Padding(0);
			this.tbmMaxPlateThickness.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbmMaxPlateThickness.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmMaxPlateThickness.MinimumValue = ((double)(1));
			this.tbmMaxPlateThickness.Name = "tbmMaxPlateThickness";
			this.tbmMaxPlateThickness.ObjectValue = ((object)(1D));
			this.tbmMaxPlateThickness.Size = new System.Drawing.Size(146, 20);
			this.tbmMaxPlateThickness.SP_Nb_Decimale = 4;
			this.tbmMaxPlateThickness.SP_Val = ((double)(1));
			this.tbmMaxPlateThickness.TabIndex = 16;
			this.tbmMaxPlateThickness.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmMaxPlateThickness.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// tbPrecision
			// 
			this.tbPrecision.BackColor = System.Drawing.Color.Transparent;
			this.tbPrecision.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "Precision", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbPrecision.Location = new System.Drawing.Point(157, 6);
			this.tbPrecision.Margin = new System.Windows.Forms.Padding(0);
			this.tbPrecision.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbPrecision.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbPrecision.MinimumValue = ((double)(0));
			this.tbPrecision.Name = "tbPrecision";
			this.tbPrecision.Size = new System.Drawing.Size(146, 20);
			this.tbPrecision.SP_Nb_Decimale = 4;
			this.tbPrecision.TabIndex = 9;
			this.tbPrecision.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbPrecision.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// chkPlates
			// 
			this.chkPlates.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkPlates.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ImportPlates", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkPlates.Location = new System.Drawing.Point(6, 55);
			this.chkPlates.Name = "chkPlates";
			this.chkPlates.Size = new System.Drawing.Size(100, 23);
			this.chkPlates.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkPlates.TabIndex = 14;
			this.chkPlates.Text = "Murs";
			// 
			// chkProfiles
			// 
			this.chkProfiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkProfiles.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ImportProfiles", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkProfiles.Location = new System.Drawing.Point(6, 113);
			this.chkProfiles.Name = "chkProfiles";
			this.chkProfiles.Size = new System.Drawing.Size(100, 23);
			this.chkProfiles.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkProfiles.TabIndex = 17;
			this.chkProfiles.Text = "Profils";
			// 
			// tbmPolygonise
			// 
			this.tbmPolygonise.BackColor = System.Drawing.Color.Transparent;
			this.tbmPolygonise.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "NurbsLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmPolygonise.Location = new System.Drawing.Point(157, 35);
			this.tbmPolygonise.Margin = new System.Windows.Forms.Padding(0);
			this.tbmPolygonise.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbmPolygonise.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmPolygonise.MinimumValue = 0.1D;
			this.tbmPolygonise.Name = "tbmPolygonise";
			this.tbmPolygonise.ObjectValue = ((object)(3D));
			this.tbmPolygonise.Size = new System.Drawing.Size(146, 20);
			this.tbmPolygonise.SP_Nb_Decimale = 1;
			this.tbmPolygonise.SP_Val = ((double)(3));
			this.tbmPolygonise.TabIndex = 11;
			this.tbmPolygonise.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmPolygonise.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(3, 32);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(132, 23);
			this.labelX1.TabIndex = 10;
			this.labelX1.Text = "Polygonisation";
			// 
			// gbAnlPrf
			// 
			this.gbAnlPrf.Controls.Add(this.tbmMaxAnalysisTime);
			this.gbAnlPrf.Controls.Add(this.labelX2);
			this.gbAnlPrf.Controls.Add(this.chkPlates);
			this.gbAnlPrf.Controls.Add(this.lblMaxPlateThickness);
			this.gbAnlPrf.Controls.Add(this.tbmMaxPlateThickness);
			this.gbAnlPrf.Controls.Add(this.lblMinProfileLength);
			this.gbAnlPrf.Controls.Add(this.chkProfiles);
			this.gbAnlPrf.Controls.Add(this.tbmMinLengthProfile);
			this.gbAnlPrf.Location = new System.Drawing.Point(3, 76);
			this.gbAnlPrf.Name = "gbAnlPrf";
			this.gbAnlPrf.Size = new System.Drawing.Size(320, 184);
			this.gbAnlPrf.TabIndex = 19;
			this.gbAnlPrf.TabStop = false;
			this.gbAnlPrf.Text = "Analyse";
			// 
			// tbmMaxAnalysisTime
			// 
			this.tbmMaxAnalysisTime.BackColor = System.Drawing.Color.Transparent;
			this.tbmMaxAnalysisTime.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MaximumAnalysisTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmMaxAnalysisTime.Location = new System.Drawing.Point(160, 29);
			this.tbmMaxAnalysisTime.Margin = new System.Windows.Forms.Padding(0);
			this.tbmMaxAnalysisTime.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbmMaxAnalysisTime.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmMaxAnalysisTime.MinimumValue = 0D;
			this.tbmMaxAnalysisTime.Name = "tbmMaxAnalysisTime";
			this.tbmMaxAnalysisTime.Size = new System.Drawing.Size(146, 20);
			this.tbmMaxAnalysisTime.SP_Nb_Decimale = 0;
			this.tbmMaxAnalysisTime.SP_Type = ValvoNia.Base.Enums.MeasurementType.Temps;
			this.tbmMaxAnalysisTime.SP_Type_Int = 7;
			this.tbmMaxAnalysisTime.TabIndex = 13;
			this.tbmMaxAnalysisTime.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmMaxAnalysisTime.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// labelX2
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(6, 26);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(95, 23);
			this.labelX2.TabIndex = 12;
			this.labelX2.Text = "Fusion sommets";
			// 
			// StepImportOptionsControl
			// 
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.tbmPolygonise);
			this.Controls.Add(this.gbAnlPrf);
			this.Controls.Add(this.tbPrecision);
			this.Controls.Add(this.lblPrecision);
			this.Name = "StepImportOptionsControl";
			this.Size = new System.Drawing.Size(326, 268);
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			this.gbAnlPrf.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#endregion
	}
}
