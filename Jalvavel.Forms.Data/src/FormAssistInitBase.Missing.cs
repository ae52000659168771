using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// The new-base wizard that FormAssistInitBaseManager drives; its designer did not come with the commit. Written from
    /// the manager: a first page with the language, company, user, base folder, unit and machining choices, then the
    /// material, profile (categories, profiles and the profile-name prefixes) and parameter pages.
    /// </summary>
    public class FormAssistInitBase : SpForm
    {
        internal Wizard wInitBaseWizard;
        internal WizardPage wpInitBase;
        internal WizardPage wpMaterial;
        internal WizardPage wpProfile;
        internal WizardPage wpParameters;
        internal SpComboBox cbLangue;
        internal SPTextBox sptbCompany;
        internal SPTextBox sptbUser;
        internal PathTextBox ptbBaseFolder;
        internal UnitPicker scupUnit;
        internal CheckBoxX chkDefaultUnit;
        internal CheckBoxX chkMacroTelsazo;
        internal CheckBoxX chkOxycutting;
        internal CheckBoxX chkPlasma;
        internal CheckBoxX chkMilling;
        internal AdvTree tvMaterial;
        internal AdvTree tvCategory;
        internal AdvTree tvProfile;
        internal SPTextBox sptbFlatsPrefix;
        internal SPTextBox sptbGussetPrefixMetric;
        internal SPTextBox sptbGussetPrefixImperial;
        internal SPTextBox sptbRectangularTubePrefix;
        internal SPTextBox sptbRoundTubePrefix;
        internal SPTextBox sptbSquareTubePrefix;
        internal AdvTree tvParameters;

        public FormAssistInitBase()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.wInitBaseWizard = new Wizard();
            this.wpInitBase = new WizardPage();
            this.wpMaterial = new WizardPage();
            this.wpProfile = new WizardPage();
            this.wpParameters = new WizardPage();
            this.cbLangue = new SpComboBox();
            this.sptbCompany = new SPTextBox();
            this.sptbUser = new SPTextBox();
            this.ptbBaseFolder = new PathTextBox();
            this.scupUnit = new UnitPicker();
            this.chkDefaultUnit = new CheckBoxX();
            this.chkMacroTelsazo = new CheckBoxX();
            this.chkOxycutting = new CheckBoxX();
            this.chkPlasma = new CheckBoxX();
            this.chkMilling = new CheckBoxX();
            this.tvMaterial = new AdvTree();
            this.tvCategory = new AdvTree();
            this.tvProfile = new AdvTree();
            this.sptbFlatsPrefix = new SPTextBox();
            this.sptbGussetPrefixMetric = new SPTextBox();
            this.sptbGussetPrefixImperial = new SPTextBox();
            this.sptbRectangularTubePrefix = new SPTextBox();
            this.sptbRoundTubePrefix = new SPTextBox();
            this.sptbSquareTubePrefix = new SPTextBox();
            this.tvParameters = new AdvTree();
            this.SuspendLayout();
            Place(this.wpInitBase, this.cbLangue, "cbLangue", 150, 10);
            Place(this.wpInitBase, this.sptbCompany, "sptbCompany", 150, 40);
            Place(this.wpInitBase, this.sptbUser, "sptbUser", 150, 70);
            Place(this.wpInitBase, this.ptbBaseFolder, "ptbBaseFolder", 150, 100);
            Place(this.wpInitBase, this.scupUnit, "scupUnit", 150, 130);
            Place(this.wpInitBase, this.chkDefaultUnit, "chkDefaultUnit", 150, 160);
            Place(this.wpInitBase, this.chkMacroTelsazo, "chkMacroTelsazo", 150, 190);
            Place(this.wpInitBase, this.chkOxycutting, "chkOxycutting", 170, 215);
            Place(this.wpInitBase, this.chkPlasma, "chkPlasma", 170, 240);
            Place(this.wpInitBase, this.chkMilling, "chkMilling", 170, 265);
            this.chkDefaultUnit.Text = "Unité par défaut";
            this.chkMacroTelsazo.Text = "Macros";
            this.chkOxycutting.Text = "Oxycoupage";
            this.chkPlasma.Text = "Plasma";
            this.chkMilling.Text = "Fraisage";
            this.tvMaterial.Name = "tvMaterial";
            this.tvMaterial.Dock = DockStyle.Fill;
            this.wpMaterial.Controls.Add(this.tvMaterial);
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.Location = new Point(10, 10);
            this.tvCategory.Size = new Size(200, 300);
            this.wpProfile.Controls.Add(this.tvCategory);
            this.tvProfile.Name = "tvProfile";
            this.tvProfile.Location = new Point(220, 10);
            this.tvProfile.Size = new Size(200, 300);
            this.wpProfile.Controls.Add(this.tvProfile);
            Place(this.wpProfile, this.sptbFlatsPrefix, "sptbFlatsPrefix", 440, 10);
            Place(this.wpProfile, this.sptbGussetPrefixMetric, "sptbGussetPrefixMetric", 440, 40);
            Place(this.wpProfile, this.sptbGussetPrefixImperial, "sptbGussetPrefixImperial", 440, 70);
            Place(this.wpProfile, this.sptbRectangularTubePrefix, "sptbRectangularTubePrefix", 440, 100);
            Place(this.wpProfile, this.sptbRoundTubePrefix, "sptbRoundTubePrefix", 440, 130);
            Place(this.wpProfile, this.sptbSquareTubePrefix, "sptbSquareTubePrefix", 440, 160);
            this.tvParameters.Name = "tvParameters";
            this.tvParameters.Dock = DockStyle.Fill;
            this.wpParameters.Controls.Add(this.tvParameters);
            this.wpInitBase.Name = "wpInitBase";
            this.wpMaterial.Name = "wpMaterial";
            this.wpProfile.Name = "wpProfile";
            this.wpParameters.Name = "wpParameters";
            this.wInitBaseWizard.Name = "wInitBaseWizard";
            this.wInitBaseWizard.Dock = DockStyle.Fill;
            this.wInitBaseWizard.WizardPages.AddRange(new WizardPage[] { this.wpInitBase, this.wpMaterial, this.wpProfile, this.wpParameters });
            this.Controls.Add(this.wInitBaseWizard);
            this.ClientSize = new Size(640, 480);
            this.Name = "FormAssistInitBase";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private static void Place(Control page, Control control, string name, int x, int y)
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Size = new Size(180, 20);
            page.Controls.Add(control);
        }
    }
}
