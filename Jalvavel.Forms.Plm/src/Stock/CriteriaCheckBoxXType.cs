using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Filter criterion backed by a CheckBoxX. Checked and Enabled are bound two-way to the
    /// control, so set them through these properties rather than on the control directly.
    /// </summary>
    public class CriteriaCheckBoxXType : IFilterCriteriaType, INotifyPropertyChanged
    {

        CheckBoxX _CriteriaControl = new CheckBoxX();
        bool _DefaultValue;
        bool _Checked;
        bool _Enabled = true;

        public CheckBoxX CriteriaControl { get => _CriteriaControl; set => _CriteriaControl = value; }

        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                // Raising only on a real change stops the control and this object from updating
                // each other in a loop through the binding.
                if (this._Enabled != value)
                {
                    this._Enabled = value;
                    // The name must match the bound property name exactly, or the binding ignores
                    // the event.
                    this.OnPropertyChanged("Enabled");
                }
            }
        }

        public bool Checked
        {
            get { return _Checked; }
            set
            {
                if (this._Checked != value)
                {
                    this._Checked = value;
                    this.OnPropertyChanged("Checked");
                }
            }
        }

        /// <summary>
        /// CheckBoxX filter criteria konstruktor
        /// </summary>
        /// <param name="checkBoxText"> Tekst za prikaz u panelu za filtriranje</param>
        public CriteriaCheckBoxXType(string checkBoxText)
        {
            CriteriaControl.Text = checkBoxText;
            InitializeControl();
        }

        /// <summary>
        /// CheckBoxX filter criteria konstruktor
        /// </summary>
        /// <param name="checkBoxText"> Tekst za prikaz u panelu za filtriranje</param>
        /// <param name="defaultValue"> Početna (default) vrijednost (ČI/NE) </param>
        public CriteriaCheckBoxXType(string checkBoxText, bool defaultValue) : this(checkBoxText)
        {
            // This runs after the chained constructor has already called SetDefaultValue, so the
            // value is applied again here.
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
            // Every call adds another pair of bindings to the same control.
            BindingSource bindingSource = new BindingSource();

            //Dodavanje BindingSource i bind-anje polja koja će se mjenjati pri promjenama u kontroli
            CriteriaControl.DataBindings.Add(new System.Windows.Forms.Binding(nameof(Checked), bindingSource, nameof(Checked), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // Both bindings use OnPropertyChanged, so the property updates as soon as the user
            // clicks, not on validation.
            CriteriaControl.DataBindings.Add(new System.Windows.Forms.Binding(nameof(Enabled), bindingSource, nameof(Enabled), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // The bindings are added first and get their source here.
            bindingSource.DataSource = this;

            //Postavljanje početne vrijednosti
            SetDefaultValue();

            //Postavljanje defaultnih postavki kontrole
            CriteriaControl.Height = 22;
            CriteriaControl.BackgroundStyle.CornerType = eCornerType.Square;
            CriteriaControl.Style = eDotNetBarStyle.Windows7;
            CriteriaControl.BackColor = System.Drawing.Color.Transparent;
            // A fallback only for empty text. The name is usually still empty at this point unless
            // SetControlName ran first.
            if (string.IsNullOrEmpty(CriteriaControl.Text))
                CriteriaControl.Text = CriteriaControl.Name;
        }

        /// <summary>
        /// Postavljanje inicijalne vrijednosti (default) kontrole
        /// </summary>
        public void SetDefaultValue()
        {
            // Goes through the property, so the checkbox is refreshed through the binding.
            this.Checked = _DefaultValue;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName=null)
        {
            if(!(this.PropertyChanged== null))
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
