using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Validator;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// The dialog in which the mismatch screen builds a new bar for parts, driven by
    /// FormBuildNewBarForPartsManager. Written from its manager: a FormBaseDialog with the length and
    /// scrap inputs and the cut-mode combo bound to the BuildBarData, the validator whose custom check
    /// the manager answers for the two inputs, and the OK/Cancel buttons of the state bar.
    /// </summary>
    public class FormBuildNewBarForParts : FormBaseDialog
    {
        internal System.Windows.Forms.BindingSource bsBuildBarData;
        internal ElnoRa.TexteBoxMesure tbmLength;
        internal ElnoRa.TexteBoxMesure tbmScrap;
        internal ElnoRa.SpComboBox cbGTypeCut;
        internal SuperValidator validator;
        internal CustomValidator lengthValidator;
        internal CustomValidator scrapValidator;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;

        public FormBuildNewBarForParts()
        {
            bsBuildBarData = new System.Windows.Forms.BindingSource();
            tbmLength = new ElnoRa.TexteBoxMesure();
            tbmScrap = new ElnoRa.TexteBoxMesure();
            cbGTypeCut = new ElnoRa.SpComboBox();
            validator = new SuperValidator();
            lengthValidator = new CustomValidator();
            scrapValidator = new CustomValidator();
            btnOk = new ButtonItem { Name = "btnOk", Text = "&Valider", ItemAlignment = eItemAlignment.Far };
            btnCancel = new ButtonItem { Name = "btnCancel", Text = "&Annuler", ItemAlignment = eItemAlignment.Far };
            SuspendLayout();
            bsBuildBarData.DataSource = typeof(NormeLin.Plm.Feedback.BuildBarData);

            tbmLength.Name = "tbmLength";
            tbmLength.Location = new System.Drawing.Point(12, 12);
            tbmLength.Size = new System.Drawing.Size(120, 20);
            tbmLength.SP_Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            tbmLength.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value_Double", bsBuildBarData, "Length", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            tbmScrap.Name = "tbmScrap";
            tbmScrap.Location = new System.Drawing.Point(12, 40);
            tbmScrap.Size = new System.Drawing.Size(120, 20);
            tbmScrap.SP_Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            tbmScrap.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value_Double", bsBuildBarData, "Scrap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbGTypeCut.Name = "cbGTypeCut";
            cbGTypeCut.Location = new System.Drawing.Point(12, 68);
            cbGTypeCut.Size = new System.Drawing.Size(120, 20);
            cbGTypeCut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbGTypeCut.DisplayMember = "Text";
            cbGTypeCut.ValueMember = "Value";
            cbGTypeCut.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", bsBuildBarData, "SelectedCutMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

            // Both inputs go through the validator's custom check, which the manager answers.
            validator.ContainerControl = this;
            validator.SetValidator1(tbmLength, lengthValidator);
            validator.SetValidator1(tbmScrap, scrapValidator);

            stateBar.Items.AddRange(new BaseItem[] { btnOk, btnCancel });
            pnlPrincipal.Controls.Add(tbmLength);
            pnlPrincipal.Controls.Add(tbmScrap);
            pnlPrincipal.Controls.Add(cbGTypeCut);
            ClientSize = new System.Drawing.Size(300, 160);
            Name = "FormBuildNewBarForParts";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Nouvelle barre";
            ResumeLayout(false);
        }
    }
}
