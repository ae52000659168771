// CriteriaSelectTextBoxType: the filter criterion that picks an entity (profile, material, storage, project, ...) in a select text box; in no part, written from its callers (the stock levels and movements screens) as its sibling criteria CriteriaCheckBoxXType/CriteriaProfileCatComboType.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ElnoRa.SelectTextBox;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The criterion's value is the entity picked in its control; its callers fill the control's list through
    /// CriteriaControl.EntitiesListRequired and read the picked entity's Id (null when nothing is picked).
    /// </summary>
    public class CriteriaSelectTextBoxType : IFilterCriteriaType, INotifyPropertyChanged
    {
        private SelectTextBoxControl _criteriaControl = new SelectTextBoxControl();

        public SelectTextBoxControl CriteriaControl { get => _criteriaControl; set => _criteriaControl = value; }

        /// <summary>The picked entity, held by the control.</summary>
        public IViewModelObjectBase SelectedEntity
        {
            get { return CriteriaControl.SelectedEntity; }
            set { CriteriaControl.SelectedEntity = value; }
        }

        /// <summary>The picked entity's id; null when nothing is picked.</summary>
        public int? Id => SelectedEntity?.Id;

        public CriteriaSelectTextBoxType()
        {
            InitializeControl();
        }

        public void SetControlName(string name)
        {
            CriteriaControl.Name = name;
        }

        public void InitializeControl()
        {
            // A pick (or a cleared text) in the control is this criterion's change.
            CriteriaControl.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(SelectedEntity));
            SetDefaultValue();
            CriteriaControl.Height = 22;
        }

        /// <summary>Nothing picked.</summary>
        public void SetDefaultValue()
        {
            SelectedEntity = null;
        }

        /// <summary>Forgets the list the control fetched, so the next lookup asks for it again.</summary>
        public void ClearEntitiesCache()
        {
            CriteriaControl.ClearEntitiesCache();
        }

        /// <summary>Empties the control's text, which drops the pick.</summary>
        public void Clear()
        {
            CriteriaControl.Clear();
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
