/*
 * The control keeps one MacroParamsOptions instance as the data source of bsOptions, so the check
 * boxes bound in the designer read and write its properties directly. LoadParams swaps in a newly
 * loaded instance and rebinds it, and SaveParams calls SaveIntoParams on whatever instance is
 * current.
 */
using DevComponents.DotNetBar;
using ElnoRa.Graphics;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin.Base;
using System.ComponentModel;

namespace ElnoRa.Data.Cad
{
    public partial class MacroParamsControl : SpUserControl, INotifyPropertyChanged
    {
        #region Поля

        private MacroParamsOptions _macroOptions;
        #endregion
        #region Свойства
        [Browsable(false)]
        public MacroParamsOptions MacroOptions
        {
            get { return _macroOptions; }
            set
            {
                // Reference comparison: assigning the same instance again neither rebinds nor
                // raises PropertyChanged.
                if (_macroOptions != value)
                {
                    _macroOptions = value;
                    if (value != null)
                    {
                        bsOptions.DataSource = value;
                    }
                    else
                    {
                        // Binding to the type keeps the property schema the bindings need while
                        // there is no data object.
                        bsOptions.DataSource = typeof(MacroParamsOptions);
                    }
                    OnPropertyChanged("MacroOptions");
                }
            }
        }
        #endregion
        #region Конструктор

        public MacroParamsControl()
        {
            InitializeComponent();

            _macroOptions = new MacroParamsOptions();
            // Check boxes edit a default instance until LoadParams or the setter replaces it.
            bsOptions.DataSource = _macroOptions;

        }

        #endregion
        #region Методы
        public void  LoadParams()
        {
            // Assigns the field, not the property, so no MacroOptions change notification is
            // raised here.
            _macroOptions = new MacroParamsOptions();
            _macroOptions.LoadFromParams();
            bsOptions.DataSource = _macroOptions;

        }
        public void SaveParams()
        {
            _macroOptions.SaveIntoParams();
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
