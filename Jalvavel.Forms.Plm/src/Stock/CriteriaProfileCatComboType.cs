using ElnoRa;
using System.Windows.Forms;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Filter criterion backed by a ProfileCatComboBox. The selected category is kept in PrfCat and
    /// bound two-way to the control.
    /// </summary>
    public class CriteriaProfileCatComboType : IFilterCriteriaType, INotifyPropertyChanged
    {
        ProfileCatComboBox _CriteriaControl;
        private string _PrfCat;
        /// <summary>
        /// An empty string is the default when no value is given.
        /// </summary>
        string _DefaultValue = "";

        public ProfileCatComboBox CriteriaControl { get => _CriteriaControl; private set => _CriteriaControl = value; }

        public string PrfCat
        {
            get { return _PrfCat; }
            set
            {
                // Ordinal string comparison. A null and an empty value count as different values
                // and raise the event.
                if (this._PrfCat != value)
                {
                    this._PrfCat = value;
                    this.OnPropertyChanged("PrfCat");
                }
            }
        }

        /// <summary>
        /// Podrazumijevani filter criteria konstruktor
        /// </summary>
        public CriteriaProfileCatComboType()
        {
            InitializeControl();
        }

        /// <summary>
        /// ProfileCatComboBox filter criteria konstruktor
        /// </summary>
        /// <param name="defaultValue"> Početna (default) vrijednost kategorije profila </param>
        public CriteriaProfileCatComboType(string defaultValue) : this()
        {
            // This runs after the chained constructor has already applied the empty default, so
            // the given value is applied here.
            _DefaultValue = defaultValue;
            SetDefaultValue();
        }

        /// <summary>
        /// Postavljanje imena kontrole - korisno za traženje vrijednosti kontrole
        /// </summary>
        /// <param name="name"></param>
        public void SetControlName(string name)
        {
            CriteriaControl.Name = name;
        }

        /// <summary>
        /// Inicijalizacija kontrole
        /// </summary>
        public void InitializeControl()
        {
            BindingSource bindingSource = new BindingSource();

            // A new control is created on every call, which replaces any control returned earlier
            // by GetControl.
            CriteriaControl = new ProfileCatComboBox();

            //Dodavanje BindingSource i bind-anje polja koja će se mjenjati pri promjenama u kontroli
            CriteriaControl.DataBindings.Add(new System.Windows.Forms.Binding(nameof(PrfCat), bindingSource, nameof(PrfCat), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // The binding is added first and gets its source here.
            bindingSource.DataSource = this;

            //Postavljanje početne vrijednosti
            SetDefaultValue();

            //Postavljanje defaultnih postavki kontrole
            CriteriaControl.ShowNullSelection = true;
            CriteriaControl.Height = 26;
            CriteriaControl.FormattingEnabled = true;
            // OwnerDrawFixed makes every item the ItemHeight of 20, even though the control itself
            // is 26 high.
            CriteriaControl.DrawMode = DrawMode.OwnerDrawFixed;
            CriteriaControl.ItemHeight = 20;
            // DropDownList means the user can only pick an existing category and cannot type free
            // text.
            CriteriaControl.DropDownStyle = ComboBoxStyle.DropDownList;
            CriteriaControl.AllowDrop = false;
            CriteriaControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
        }

        /// <summary>
        /// Postavljanje inicijalne vrijednosti (default) kontrole
        /// </summary>
        public void SetDefaultValue()
        {
            PrfCat = _DefaultValue;
        }

        /// <summary>
        /// Event zbog bind-anja vrijednosti
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (!(this.PropertyChanged == null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Vraća name type (ime tipa kontrole) - neophodno pri serializaciji tipa
        /// </summary>
        /// <returns>Ime tipa kontrole</returns>
        public string GetControlTypeName()
        {
            // This is the runtime type, so a control subclass is reported under its own name.
            return CriteriaControl.GetType().FullName;
        }

        /// <summary>
        /// Vraća objekat tipa kontrole koja se koristi u filter solution-u
        /// </summary>
        /// <returns></returns>
        public Control GetControl()
        {
            return CriteriaControl;
        }
    }
}
