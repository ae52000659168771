// CriteriaSpTextBoxType: the filter criterion typed as free text (the tracking number); in no part, written from its callers (the stock levels and movements screens) as its sibling criteria CriteriaCheckBoxXType/CriteriaProfileCatComboType.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The criterion's value is the text typed in its control (empty by default).
    /// </summary>
    public class CriteriaSpTextBoxType : IFilterCriteriaType, INotifyPropertyChanged
    {
        private SpTextBox _criteriaControl = new SpTextBox();

        public SpTextBox CriteriaControl { get => _criteriaControl; set => _criteriaControl = value; }

        /// <summary>The text typed, held by the control.</summary>
        public string Text
        {
            get { return CriteriaControl.Text; }
            set { CriteriaControl.Text = value; }
        }

        public CriteriaSpTextBoxType()
        {
            InitializeControl();
        }

        public void SetControlName(string name)
        {
            CriteriaControl.Name = name;
        }

        public void InitializeControl()
        {
            CriteriaControl.TextChanged += (sender, e) => OnPropertyChanged(nameof(Text));
            SetDefaultValue();
            CriteriaControl.Height = 22;
        }

        public void SetDefaultValue()
        {
            Text = string.Empty;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string GetControlTypeName()
        {
            return CriteriaControl.GetType().FullName;
        }

        public Control GetControl()
        {
            return CriteriaControl;
        }
    }
}
