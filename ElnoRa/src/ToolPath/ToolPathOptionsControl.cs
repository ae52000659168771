/*
 * A WinForms user control that edits one ToolPathOptions object across three tabs: file and ISO
 * codes, machine type, and display colours. LoadFromOptions keeps the object, copies its values
 * into the controls and fills the name box with the names of its ISO templates. SaveOptions copies
 * the controls back into the same object, updates or adds the matching template, and can serialize
 * the result. Picking a name in the name box loads that template's codes into the text boxes. The
 * delete button removes the named template. LoadFromOptions must run before SaveOptions or either
 * event handler, because they all read optionsToolPath.
 */
using Variables = ValvoNia.Base.Variables;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.ToolPath.File;
using ValvoNia.Base;
using ValvoNia.UI;
using SX;

namespace ElnoRa.ToolPath
{
    public partial class ToolPathOptionsControl : SpUserControl
    {
        /// <summary>
        /// The options being edited. It is null until LoadFromOptions runs, and every method reads
        /// and writes this one instance.
        /// </summary>
        private ToolPathOptions optionsToolPath;
        #region Properties

        /// <summary>
        /// Each label property only forwards the Text of a control built in InitializeComponent.
        /// DefaultValue tells the designer when to skip serializing a value; it does not set the
        /// text itself.
        /// </summary>
        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label couleur des déplacements rapide.")]
        [DefaultValue("Deplacement rapide")]
        public string RapidCrossingColorLabel
        {
            get { return this.labelRapidCrossingColor.Text; }
            set { this.labelRapidCrossingColor.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label couleur des Coupes.")]
        [DefaultValue("Coupe")]
        public string CuttingColorLabel
        {
            get { return this.labelCuttingColor.Text; }
            set { this.labelCuttingColor.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label couleur des contrôles de hauteur.")]
        [DefaultValue("True Hole")]
        public string HeightControlColorLabel
        {
            get { return this.labelHeightControlColor.Text; }
            set { this.labelHeightControlColor.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label couleur des Fraisages.")]
        [DefaultValue("Fraisage")]
        public string MillingColorLabel
        {
            get { return this.labelMillingColor.Text; }
            set { this.labelMillingColor.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label couleur des Scribing.")]
        [DefaultValue("Scribing")]
        public string ScribingColorLabel
        {
            get { return this.labelScribingColor.Text; }
            set { this.labelScribingColor.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label couleur des TrueHole.")]
        [DefaultValue("True Hole")]
        public string TrueHoleColorLabel
        {
            get { return this.labelTrueHoleColor.Text; }
            set { this.labelTrueHoleColor.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label couleur des Perçages.")]
        [DefaultValue("Percage")]
        public string DrillingColorLabel
        {
            get { return this.labelDrillingColor.Text; }
            set { this.labelDrillingColor.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label couleur de l'arrière plan.")]
        [DefaultValue("Arriere plan")]
        public string BackroundColorLabel
        {
            get { return this.labelBackgroundColor.Text; }
            set { this.labelBackgroundColor.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label ISO code de début de scribing.")]
        [DefaultValue("Code de debut de scribing")]
        public string IsoStartScribingCodeLabel
        {
            get { return this.labelStartScribingCode.Text; }
            set { this.labelStartScribingCode.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label ISO code de fin de scribing.")]
        [DefaultValue("Code de fin de scribing")]
        public string IsoEndScribingCodeLabel
        {
            get { return this.labelEndScribingCode.Text; }
            set { this.labelEndScribingCode.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label ISO code de début de coupe.")]
        [DefaultValue("Code de debut de coupe")]
        public string IsoStartCutCodeLabel
        {
            get { return this.labelStartCutCode.Text; }
            set { this.labelStartCutCode.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label ISO code de fin de coupe.")]
        [DefaultValue("Code de fin de coupe")]
        public string IsoEndCutCodeLabel
        {
            get { return this.labelEndCutCode.Text; }
            set { this.labelEndCutCode.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label du panel machine")]
        [DefaultValue("Machine")]
        public string MachinePanelLabel
        {
            get { return this.rbpMachine.Text; }
            set { this.rbpMachine.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label indefini")]
        [DefaultValue("Indefini")]
        public string MachineUndefinedLabel
        {
            get { return this.rdbUndefined.Text; }
            set { this.rdbUndefined.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label TipoG droite")]
        [DefaultValue("TipoG droite")]
        public string MachineRightTipoGLabel
        {
            get { return this.rdbRightTipoG.Text; }
            set { this.rdbRightTipoG.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label TipoG gauche")]
        [DefaultValue("TipoG gauche")]
        public string MachineleftTipoGLabel
        {
            get { return this.rdbLeftTipoG.Text; }
            set { this.rdbLeftTipoG.Text = value; }
        }

        [Browsable(true)]
        [Category(nameof(Label))]
        [Description("Label TipoB254")]
        [DefaultValue("TipoB254")]
        public string MachineTipoB254Label
        {
            get { return this.rdbTipoB254.Text; }
            set { this.rdbTipoB254.Text = value; }
        }

        /// <summary>
        /// This is the same instance passed to LoadFromOptions, so the caller sees every change
        /// made by SaveOptions and by the name-selection handler.
        /// </summary>
        public ToolPathOptions Options => this.optionsToolPath;
        #endregion

        /// <summary>
        /// The handlers are attached once here. LoadFromOptions detaches and reattaches them, so
        /// each stays subscribed exactly once.
        /// </summary>
        public ToolPathOptionsControl()
        {
            this.InitializeComponent();
            InitializeBehaviors();

            // For this one application name, the brand and name boxes are disabled and the delete
            // button is hidden. Templates then cannot be switched or removed from this control.
            if (Variables.AppName == "Jalvavel.Xnc")
            {
                this.spComboBoxBrand.Enabled = false;
                this.spComboBoxName.Enabled = false;
                this.buttonDeleteTemplate.Visible = false;
            }
        }


        #region Charge et sauvegarde les options
        /// <summary>
        /// Fills every control from the options. The order matters: the handlers are detached first
        /// and reattached last. Without that, binding the name list would fire the selection
        /// handler, which would overwrite Options.Name with the first template's name and load that
        /// template's codes.
        /// </summary>
        public void LoadFromOptions(ToolPathOptions options)
        {
            this.optionsToolPath = options;
            this.tabStrip.SelectedTab = this.tabItemFile;
            UnsubscribeFromSaveHandler();

            // Makes sure the name list holds the current name. For example, with Name "A" and
            // templates ["B"], a template "A" is built from the current option values, and the
            // list becomes ["B", "A"].
            if (FindIndexOfTemplate(this.Options.Name) < 0)
            {
                SaveIsoTemplate(this.optionsToolPath.Name);
            }

            LoadIsoTemplate();

            // Lists every Brand enum member as a Value/Text pair, sorted by numeric value.
            // Options.Brand, an int, can then be set directly as SelectedValue.
            this.spComboBoxBrand.DataSource = Enum.GetValues(typeof (Brand)).Cast<Brand>().Select(e =>  new {Value = (int) e, Text = e.ToString()}).OrderBy(x => x.Value).ToList();

            this.spComboBoxBrand.DisplayMember = "Text";
            this.spComboBoxBrand.ValueMember = "Value";
            // The four entries are fixed, and their position is what Options.Origin stores, so a
            // valid Origin is 0 to 3. Setting SelectedIndex outside -1 to 3 throws
            // ArgumentOutOfRangeException.
            this.spComboBoxOrigin.Items.Clear();
            this.spComboBoxOrigin.Items.Add("Interne");
            this.spComboBoxOrigin.Items.Add("Point(0, 0)");
            this.spComboBoxOrigin.Items.Add("Point du marqueur");
            this.spComboBoxOrigin.Items.Add("Externe");
            // The handler is detached at this point, so showing the current name does not pull
            // template values into the boxes.
            this.spComboBoxName.Text = this.Options.Name;
            this.spComboBoxBrand.SelectedValue = this.Options.Brand;
            this.spComboBoxOrigin.SelectedIndex = this.Options.Origin;
            this.textBoxEndCut.Text = this.Options.EndCut;
            this.textBoxEndCut2.Text = this.Options.EndCut2;
            this.textBoxEndMark.Text = this.Options.EndMark;
            this.textBoxStartCut.Text = this.Options.StartCut;
            this.textBoxStartCut2.Text = optionsToolPath.StartCut2;
            this.textBoxStartBlocking.Text = this.optionsToolPath.StartBlocking;
            this.textBoxEndBlocking.Text = this.optionsToolPath.EndBlocking;
            this.textBoxStartMill.Text = this.Options.StartMill;
            this.textBoxEndMill.Text = this.Options.EndMill;
            this.textBoxStartMark.Text = this.Options.StartMark;
            this.colorPickerBackground.SelectedColor = this.Options.BackgroundColor;
            this.colorPickerMove.SelectedColor = this.Options.MoveColor;
            this.colorPickerCut.SelectedColor = this.Options.CutColor;
            this.colorPickerMark.SelectedColor = this.Options.MarkColor;
            this.colorPickerDrilling.SelectedColor = this.Options.DrillingColor;
            this.colorPickerMilling.SelectedColor = this.Options.MillingColor;
            this.colorPickerTrueHole.SelectedColor = this.Options.TrueHoleColor;
            this.colorPickerHeightControl.SelectedColor = this.Options.HeightControlColor;

            // If MachineType matches none of the four values, the radio buttons keep their
            // previous state: Undefined from the designer on first load, or the last choice.
            if (this.Options.MachineType == MachineType.Undefined)
            {
                this.rdbUndefined.Checked = true;
            }

            else if (this.Options.MachineType == MachineType.RightTipoG)
            {
                this.rdbRightTipoG.Checked = true;
            }

            else if (this.Options.MachineType == MachineType.LeftTipoG)
            {
                this.rdbLeftTipoG.Checked = true;
            }

            else if (this.Options.MachineType == MachineType.TipoB254)
            {
                this.rdbTipoB254.Checked = true;
            }

            // These numbers are shown as plain text. SaveOptions reads them back with
            // Convert.ToInt32, so they must stay integer text.
            this.textBoxCharacterWidth.Text = this.Options.CharacterWidth.ToString();
            this.textBoxCharacterHeight.Text = this.Options.CharacterHeight.ToString();
            this.textBoxMarkingSize.Text = this.Options.MarkingSize.ToString();
            // Reattaches the two handlers detached at the top, leaving one subscription each.
            InitializeBehaviors();
        }

        /// <summary>
        /// Writes the controls back into the loaded options. When serialize is false, the changes
        /// stay in memory only.
        /// </summary>
        public void SaveOptions(bool serialize = true)
        {
            // SaveOptions cannot run before LoadFromOptions has supplied an object.
            if(this.optionsToolPath == null)
            {
                throw new InvalidOperationException(nameof(optionsToolPath));
            }

            // The name comes from the box's text, not its selected item, so a newly typed name
            // becomes the options' name.
            this.optionsToolPath.Name = this.spComboBoxName.Text;
            this.optionsToolPath.EndCut = this.textBoxEndCut.Text;
            this.optionsToolPath.EndCut2 = this.textBoxEndCut2.Text;
            this.optionsToolPath.EndMark = this.textBoxEndMark.Text;
            this.optionsToolPath.StartCut = this.textBoxStartCut.Text;
            this.optionsToolPath.StartCut2 = this.textBoxStartCut2.Text;
            this.optionsToolPath.StartMark = this.textBoxStartMark.Text;
            this.optionsToolPath.StartMill = this.textBoxStartMill.Text;
            this.optionsToolPath.EndMill = this.textBoxEndMill.Text;
            this.optionsToolPath.StartBlocking = this.textBoxStartBlocking.Text;
            this.optionsToolPath.EndBlocking = this.textBoxEndBlocking.Text;
            this.optionsToolPath.BackgroundColor = this.colorPickerBackground.SelectedColor;
            this.optionsToolPath.MoveColor = this.colorPickerMove.SelectedColor;
            this.optionsToolPath.CutColor = this.colorPickerCut.SelectedColor;
            this.optionsToolPath.MarkColor = this.colorPickerMark.SelectedColor;
            this.optionsToolPath.DrillingColor = this.colorPickerDrilling.SelectedColor;
            this.optionsToolPath.MillingColor = this.colorPickerMilling.SelectedColor;
            this.optionsToolPath.TrueHoleColor = this.colorPickerTrueHole.SelectedColor;
            this.optionsToolPath.HeightControlColor = this.colorPickerHeightControl.SelectedColor;
            this.optionsToolPath.Brand = (int)this.spComboBoxBrand.SelectedValue;
            this.optionsToolPath.Origin = this.spComboBoxOrigin.SelectedIndex;


            // If no radio button is checked, MachineType keeps its old value.
            if(this.rdbUndefined.Checked)
            {
                this.optionsToolPath.MachineType = MachineType.Undefined;
            }
            else if (rdbRightTipoG.Checked)
            {
                this.optionsToolPath.MachineType = MachineType.RightTipoG;
            }
            else if (rdbLeftTipoG.Checked)
            {
                this.optionsToolPath.MachineType = MachineType.LeftTipoG;
            }
            else if (rdbTipoB254.Checked)
            {
                this.optionsToolPath.MachineType = MachineType.TipoB254;
            }



            // Text that is not an integer makes Convert.ToInt32 throw FormatException. The fields
            // above are then already changed, and the template update and serialization below are
            // skipped.
            this.optionsToolPath.CharacterWidth = Convert.ToInt32(this.textBoxCharacterWidth.Text);
            this.optionsToolPath.CharacterHeight = Convert.ToInt32(this.textBoxCharacterHeight.Text);
            this.optionsToolPath.MarkingSize = Convert.ToInt32(this.textBoxMarkingSize.Text);
            // Finds the template by exact, case-sensitive match on the name just read from the
            // box.
            var idx = this.FindIndexOfTemplate(this.Options.Name);

            // For an existing template, only its ISO codes, brand and origin are refreshed.
            // Colours and machine type are stored only on the options.
            if (idx >= 0)
            {
                this.optionsToolPath.IsoTemplate[idx].Brand = (int)this.spComboBoxBrand.SelectedValue;
                this.optionsToolPath.IsoTemplate[idx].StartCut = this.textBoxStartCut.Text;
                this.optionsToolPath.IsoTemplate[idx].StartCut2 = this.textBoxStartCut2.Text;
                this.optionsToolPath.IsoTemplate[idx].StartMark = this.textBoxStartMark.Text;
                this.optionsToolPath.IsoTemplate[idx].StartMill = this.textBoxStartMill.Text;
                this.optionsToolPath.IsoTemplate[idx].EndCut = this.textBoxEndCut.Text;
                this.optionsToolPath.IsoTemplate[idx].EndCut2 = this.textBoxEndCut2.Text;
                this.optionsToolPath.IsoTemplate[idx].EndMark = this.textBoxEndMark.Text;
                this.optionsToolPath.IsoTemplate[idx].EndMill = this.textBoxEndMill.Text;
                this.optionsToolPath.IsoTemplate[idx].Origin = this.spComboBoxOrigin.SelectedIndex;
                this.optionsToolPath.IsoTemplate[idx].StartBlocking = this.textBoxStartBlocking.Text;
                this.optionsToolPath.IsoTemplate[idx].EndBlocking = this.textBoxEndBlocking.Text;
            }
            else
            {
                // For a typed name with no template, a new one is added. It copies from Options,
                // which already holds the box values written above, so it matches what is on
                // screen.
                this.SaveIsoTemplate(this.Options.Name);  
            }

            if(serialize)
            {
                this.optionsToolPath.Serialize();
            }
        }
        #endregion

        #region Iso Template

        /// <summary>
        /// Each call adds another subscription. It must be paired with UnsubscribeFromSaveHandler,
        /// as LoadFromOptions does, or the handlers would run more than once per event.
        /// </summary>
        private void InitializeBehaviors()
        {
            this.spComboBoxName.SelectedValueChanged += SpComboBoxName_SelectedValueChanged;
            this.buttonDeleteTemplate.Click += DeleteTemplateOnClick;
        }

        /// <summary>
        /// Appends a template built from the current Options values, not from the text boxes.
        /// Duplicate names are not checked here, so both callers first confirm with
        /// FindIndexOfTemplate that the name is absent.
        /// </summary>
        private void SaveIsoTemplate(string name)
        {
            var item = new IsoConfig();
            item.Name = name;
            item.EndCut = this.Options.EndCut;
            item.EndCut2 = this.Options.EndCut2;
            item.EndMark = this.Options.EndMark;
            item.EndMill = this.Options.EndMill;
            item.StartCut = this.Options.StartCut;
            item.StartCut2 = this.Options.StartCut2;
            item.StartMark = this.Options.StartMark;
            item.StartMill = this.Options.StartMill;
            this.optionsToolPath.IsoTemplate.Add(item);
            item.Brand = this.optionsToolPath.Brand;
            item.StartBlocking = this.optionsToolPath.StartBlocking;
            item.EndBlocking = this.optionsToolPath.EndBlocking;
        }

        /// <summary>
        /// Rebinds the name box to a fresh list of template names, in list order. A null template
        /// list gives an empty box. Assigning a new DataSource makes the box select its first item,
        /// which raises SelectedValueChanged when the handler is attached.
        /// </summary>
        private void LoadIsoTemplate()
        {
            var names = new List<string>();

            if (this.optionsToolPath.IsoTemplate != null)
            {
                for (var i = 0; i < this.optionsToolPath.IsoTemplate.Count; i++)
                {
                    names.Add(this.optionsToolPath.IsoTemplate[i].Name.ToString());
                }
            }

            this.spComboBoxName.DataSource = names;
        }

        /// <summary>
        /// Removes the first template whose name equals the box text. Setting i to Count ends the
        /// loop after that one removal. The list is rebuilt even when nothing matched.
        /// </summary>
        private void DeleteTemplateOnClick(object sender, EventArgs e)
        {
            if (this.optionsToolPath.IsoTemplate != null)
            {
                for (var i = 0; i < optionsToolPath.IsoTemplate.Count; i++)
                {
                    if (optionsToolPath.IsoTemplate[i].Name == this.spComboBoxName.Text)
                    {
                        this.optionsToolPath.IsoTemplate.RemoveAt(i);
                        i = optionsToolPath.IsoTemplate.Count;
                    }
                }

                // Rebinding selects the first remaining name, and the attached selection handler
                // then loads it. For example, with [A, B, C] and "B" selected, B is removed, A
                // becomes selected, Options.Name becomes "A", and A's codes fill the boxes.
                this.LoadIsoTemplate();
            }
        }

        /// <summary>
        /// This detaches the same two handlers that InitializeBehaviors attaches; LoadFromOptions
        /// relies on that pairing.
        /// </summary>
        private void UnsubscribeFromSaveHandler()
        {
            this.spComboBoxName.SelectedValueChanged -= this.SpComboBoxName_SelectedValueChanged;
            this.buttonDeleteTemplate.Click -= this.DeleteTemplateOnClick;
        }

        /// <summary>
        /// This runs only when the selection differs from Options.Name, so reselecting the current
        /// name keeps any edits in the boxes. Options.Name changes at once, before any SaveOptions
        /// call. Only the ISO codes, brand and origin are loaded; colours, machine type and the
        /// numeric fields stay as they are. A null SelectedItem sets Options.Name to null and
        /// changes no boxes unless some template has a null name.
        /// </summary>
        private void SpComboBoxName_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((string)this.spComboBoxName.SelectedItem != this.Options.Name)
            {
                this.Options.Name = (string)this.spComboBoxName.SelectedItem;
                int idx = this.FindIndexOfTemplate(this.Options.Name);

                if (idx >= 0)
                {
                    this.textBoxEndCut.Text = this.Options.IsoTemplate[idx].EndCut;
                    this.textBoxEndCut2.Text = this.Options.IsoTemplate[idx].EndCut2;
                    this.textBoxEndMark.Text = this.Options.IsoTemplate[idx].EndMark;
                    this.textBoxStartCut.Text = this.Options.IsoTemplate[idx].StartCut;
                    this.textBoxStartCut2.Text = this.Options.IsoTemplate[idx].StartCut2;
                    this.textBoxStartMark.Text = this.Options.IsoTemplate[idx].StartMark;
                    this.textBoxEndMill.Text = this.Options.IsoTemplate[idx].EndMill;
                    this.textBoxStartMill.Text = this.Options.IsoTemplate[idx].StartMill;
                    this.textBoxStartBlocking.Text = this.optionsToolPath.IsoTemplate[idx].StartBlocking;
                    this.textBoxEndBlocking.Text = this.optionsToolPath.IsoTemplate[idx].EndBlocking;
                    this.spComboBoxBrand.SelectedValue = this.optionsToolPath.IsoTemplate[idx].Brand;
                    this.spComboBoxOrigin.SelectedIndex = optionsToolPath.IsoTemplate[idx].Origin;
                }
            }
        }

        /// <summary>
        /// Linear search returning the index of the first template whose name matches exactly, or
        /// -1 if none does. Setting i to Count stops the loop at the first hit; for example, with
        /// names [A, B, A], "A" gives 0. Unlike LoadIsoTemplate, it reads IsoTemplate without a
        /// null check.
        /// </summary>
        private int FindIndexOfTemplate(string name)
        {
            int idx = -1;

            for (int i = 0; i < this.Options.IsoTemplate.Count; i++)
            {
                if (this.Options.IsoTemplate[i].Name == name)
                {
                    idx = i;
                    i = this.Options.IsoTemplate.Count;
                }
            }

            return idx;
        }

        #endregion
    }
}
