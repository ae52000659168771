// SP_ProdSelect, the product filter control at the top of FormProductSelect. No part holds it: it is written from
// its callers (FormProductSelect and its designer piece), with only the members they use. It sits in this part
// although its namespace is ElnoRa (038's), because it takes 111's dictionary tree provider and 137's product key.
// Its inputs (functional family, treatment, name, classification, code, norm and the five specs) build a row
// filter over the product view's columns; each change raises PropertyChanged("SearchString"), on which the form
// applies FilterString to its grid.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data;
using NormeLin.Base.Funct_Fam;
using NormeLin.Base.Product;
using NormeLin.Base.Treatment;
using ComboBox = System.Windows.Forms.ComboBox;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;

namespace ElnoRa
{
    public class SP_ProdSelect : UserControl, INotifyPropertyChanged
    {
        private static readonly string[] SpecColumns = { "PRD_SPEC1", "PRD_SPEC2", "PRD_SPEC3", "PRD_SPEC4", "PRD_SPEC5" };
        // The same words as the product grid's spec column headers.
        private static readonly string[] SpecLabels = { "Dimension 1", "Dimension 2", "acier", "Aspect", "Ep" };

        private readonly ComboBox cbFamily = new ComboBox();
        private readonly ComboBox cbTreatment = new ComboBox();
        private readonly TextBox tbName = new TextBox();
        private readonly TextBox tbClass = new TextBox();
        private readonly TextBox tbCode = new TextBox();
        private readonly TextBox tbNorm = new TextBox();
        private readonly TextBox[] tbSpecs = new TextBox[5];
        private int selectedFunctionalFamilyId;
        private int treatmentId;
        private bool listsLoaded, selecting;
        private int suspendCount;
        private string filterString = string.Empty;

        public SP_ProdSelect()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            AddInput("Famille", cbFamily, 4, 4, 180);
            AddInput("Traitement", cbTreatment, 290, 4, 180);
            AddInput("Produit", tbName, 4, 32, 180);
            AddInput("Classification", tbClass, 290, 32, 180);
            AddInput("Code", tbCode, 4, 60, 180);
            AddInput("Norme", tbNorm, 290, 60, 180);
            for (int i = 0; i < tbSpecs.Length; i++)
            {
                tbSpecs[i] = new TextBox();
                Controls.Add(new Label { Text = SpecLabels[i], AutoSize = true, Location = new Point(4 + i * 114, 92) });
                tbSpecs[i].Location = new Point(4 + i * 114, 110);
                tbSpecs[i].Width = 108;
                tbSpecs[i].AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                tbSpecs[i].AutoCompleteSource = AutoCompleteSource.CustomSource;
                int level = i;
                tbSpecs[i].Enter += (s, e) => FillSpecSuggestions(level);
                tbSpecs[i].TextChanged += OnInputChanged;
                Controls.Add(tbSpecs[i]);
            }
            cbFamily.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTreatment.DropDownStyle = ComboBoxStyle.DropDownList;
            // Only the user's choice in a list sets the id; a selection made from code follows the id.
            cbFamily.SelectedIndexChanged += (s, e) => { if (listsLoaded && !selecting) SetFamily(SelectedId(cbFamily)); };
            cbTreatment.SelectedIndexChanged += (s, e) => { if (listsLoaded && !selecting) SetTreatment(SelectedId(cbTreatment)); };
            foreach (TextBox tb in new[] { tbName, tbClass, tbCode, tbNorm })
                tb.TextChanged += OnInputChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gives the suggestions of the spec boxes, each level from the specs typed before it.</summary>
        public SP_IDictTreeProvider DictTreeProvider { get; set; }

        /// <summary>The functional family the products are filtered on; 0 or less for any.</summary>
        public int SelectedFunctionalFamilyId
        {
            get { return selectedFunctionalFamilyId; }
            set
            {
                SetFamily(value);
                if (listsLoaded)
                    SelectId(cbFamily, value);
            }
        }

        /// <summary>A row filter over the product view's columns; empty when no input is filled.</summary>
        public string FilterString
        {
            get { return filterString; }
        }

        /// <summary>Fills the inputs from a product's key.</summary>
        public void SetProductFilter(IProductKey key)
        {
            if (key == null)
                return;
            suspendCount++;
            try
            {
                SelectedFunctionalFamilyId = key.FuncFamId;
                SetTreatment(key.TreatmentId);
                if (listsLoaded)
                    SelectId(cbTreatment, key.TreatmentId);
                tbName.Text = key.Name ?? string.Empty;
                tbClass.Text = key.Class ?? string.Empty;
                tbCode.Text = key.Code ?? string.Empty;
                tbNorm.Text = key.Norm ?? string.Empty;
            }
            finally
            {
                suspendCount--;
            }
            UpdateFilter();
        }

        /// <summary>Puts the focus in the product name box with its text selected.</summary>
        public void SelectProductName()
        {
            tbName.Focus();
            tbName.SelectAll();
        }

        /// <summary>Empties every input, so that all products show.</summary>
        public void ResetFilter()
        {
            suspendCount++;
            try
            {
                SelectedFunctionalFamilyId = 0;
                SetTreatment(0);
                if (listsLoaded)
                    SelectId(cbTreatment, 0);
                foreach (TextBox tb in new[] { tbName, tbClass, tbCode, tbNorm })
                    tb.Text = string.Empty;
                foreach (TextBox tb in tbSpecs)
                    tb.Text = string.Empty;
            }
            finally
            {
                suspendCount--;
            }
            UpdateFilter();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode || listsLoaded)
                return;
            List<KeyValuePair<int, string>> families = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(0, string.Empty) };
            List<KeyValuePair<int, string>> treatments = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(0, string.Empty) };
            // The lists only help to choose: where the database cannot give them, they stay empty and the text
            // inputs still filter.
            try
            {
                foreach (Funct_Fam_Row row in Funct_Fam_Factory.GetAll())
                    families.Add(new KeyValuePair<int, string>(Convert.ToInt32(row.FAM_ID), Convert.ToString(row.FAM_NAME).Trim()));
                foreach (Treatment_Row row in Treatment_Factory.GetAll())
                    treatments.Add(new KeyValuePair<int, string>(Convert.ToInt32(row.TRT_ID), Convert.ToString(row.TRT_NOM).Trim()));
            }
            catch (Exception)
            {
            }
            families.Sort((a, b) => a.Key == 0 ? -1 : b.Key == 0 ? 1 : string.Compare(a.Value, b.Value, StringComparison.CurrentCultureIgnoreCase));
            treatments.Sort((a, b) => a.Key == 0 ? -1 : b.Key == 0 ? 1 : string.Compare(a.Value, b.Value, StringComparison.CurrentCultureIgnoreCase));
            Bind(cbFamily, families);
            Bind(cbTreatment, treatments);
            SelectId(cbFamily, selectedFunctionalFamilyId);
            SelectId(cbTreatment, treatmentId);
            listsLoaded = true;
        }

        private void AddInput(string label, Control input, int x, int y, int width)
        {
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(x, y + 3) });
            input.Location = new Point(x + 100, y);
            input.Width = width;
            Controls.Add(input);
        }

        private static void Bind(ComboBox cb, List<KeyValuePair<int, string>> items)
        {
            cb.DisplayMember = "Value";
            cb.ValueMember = "Key";
            cb.DataSource = items;
        }

        private static int SelectedId(ComboBox cb)
        {
            return cb.SelectedValue is int id ? id : 0;
        }

        private void SelectId(ComboBox cb, int id)
        {
            if (cb.DataSource == null)
                return;
            selecting = true;
            try
            {
                cb.SelectedValue = id;
                if (!(cb.SelectedValue is int selected) || selected != id)
                    cb.SelectedIndex = cb.Items.Count > 0 ? 0 : -1;
            }
            finally
            {
                selecting = false;
            }
        }

        private void SetFamily(int id)
        {
            if (selectedFunctionalFamilyId == id)
                return;
            selectedFunctionalFamilyId = id;
            UpdateFilter();
        }

        private void SetTreatment(int id)
        {
            if (treatmentId == id)
                return;
            treatmentId = id;
            UpdateFilter();
        }

        private void OnInputChanged(object sender, EventArgs e)
        {
            UpdateFilter();
        }

        private void FillSpecSuggestions(int level)
        {
            if (DictTreeProvider == null || DesignMode)
                return;
            StringCollection specs = new StringCollection();
            for (int i = 0; i < level; i++)
            {
                if (tbSpecs[i].Text.Trim() == string.Empty)
                    break;
                specs.Add(tbSpecs[i].Text.Trim());
            }
            if (specs.Count < level)
                return;
            StringCollection suggestions = null;
            try
            {
                suggestions = DictTreeProvider.GetAutocomplete(specs);
            }
            catch (Exception)
            {
                // Without the dictionary the box takes typed text only.
            }
            AutoCompleteStringCollection source = new AutoCompleteStringCollection();
            if (suggestions != null)
                foreach (string s in suggestions)
                    source.Add(s);
            tbSpecs[level].AutoCompleteCustomSource = source;
        }

        /// <summary>Builds the filter from the inputs and tells the listeners when it changed.</summary>
        private void UpdateFilter()
        {
            if (suspendCount > 0)
                return;
            List<string> parts = new List<string>();
            if (selectedFunctionalFamilyId > 0)
                parts.Add("FFAM_ID = " + selectedFunctionalFamilyId);
            if (treatmentId > 0)
                parts.Add("TRT_ID = " + treatmentId);
            AddContains(parts, "PRD_NAME", tbName.Text);
            AddContains(parts, "PRD_CLA", tbClass.Text);
            AddContains(parts, "PRD_CODE", tbCode.Text);
            AddContains(parts, "PRD_NRM", tbNorm.Text);
            for (int i = 0; i < tbSpecs.Length; i++)
                AddContains(parts, SpecColumns[i], tbSpecs[i].Text);
            string filter = string.Join(" AND ", parts);
            if (filter == filterString)
                return;
            filterString = filter;
            // The name FormProductSelect listens for.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("SearchString"));
        }

        private static void AddContains(List<string> parts, string column, string text)
        {
            text = text.Trim();
            if (text == string.Empty)
                return;
            parts.Add("CONVERT(" + column + ", 'System.String') LIKE '*" + ElnoRa.Data.FrmDBSearchTextBox.EscapeLike(text) + "*'");
        }
    }
}
