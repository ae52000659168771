/*
 * Groups CheckBoxX controls drawn as radio buttons inside a panel and exposes the selected one for
 * data binding as an int, which is that button's TabIndex. Each CheckBoxX added as a child is
 * recorded in a list and hooked for check, focus and tab-index events, and removing it undoes
 * this. UpdateTab checks the button whose TabIndex equals the stored value, falls back to the
 * first one in the list, and makes it the only tab stop. A selection made through a check change
 * or through focus updates the value and raises PropertyChanged, but the Value setter itself
 * raises nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing;
using ValvoNia.Base.Tools;

namespace ElnoRa
{
    [DefaultBindingProperty("Value")]
    public class RadioButtonPanel : GroupPanel, INotifyPropertyChanged
    {
        #region public Property

        [Category("SP_Configuration")]
        [Browsable(true)]
        [Description("Tab Index du bouton sélectionné.")]
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // An unchanged value, or one that matches no child's TabIndex, is ignored; for
                // example, setting 5 when the children have TabIndex 0 and 1 leaves Value as it
                // is.
                if (_value != value) {
                    if (ContainChekBoxX(value)) {
                        _value = value;
                        UpdateTab();
                    }
                }
            }
        }

        [Category("SP_Configuration")]
        [Browsable(true)]
        [Description("Tab Index du bouton sélectionné.")]
        public object ValueObject
        {
            get
            {
                return this.Value;
            }
            set
            {
                // A null or DBNull coming from a binding becomes 0, and any value other than a
                // boxed int makes the unboxing cast throw.
                if (CompareFunctions.NullOrDbNull(value)) {
                    value = 0;
                }
                this.Value = (int)value;
            }
        }

        #endregion

        #region private Fields
        /// <summary>
        /// Holds the TabIndex of the selected button, not its position in the list.
        /// </summary>
        private int _value;
        /// <summary>
        /// The button that is checked and is the panel's only tab stop; it is null before the first
        /// button is added and after the last one is removed.
        /// </summary>
        private CheckBoxX _currentCheckBoxX;
        /// <summary>
        /// Holds the child buttons in the order they were added; UpdateTab searches them in this
        /// order and falls back to the first one.
        /// </summary>
        private List<CheckBoxX> _ListCheckBoxes;
        PropertyChangedEventHandler _propertyChanged;

        #endregion

        #region Event
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Compare-and-swap loop: if the delegate changed between the read and the swap,
                // CompareExchange returns the newer delegate and the combine is retried on it.
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler previousHandler;
                do
                {
                    previousHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(previousHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, previousHandler);
                } while (handler != previousHandler);
            }
            remove
            {
                // Uses the same retry loop as add, but with Delegate.Remove.
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler previousHandler;
                do
                {
                    previousHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(previousHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, previousHandler);
                } while (handler != previousHandler);
            }
        }
        #endregion

        #region Constructor

        public RadioButtonPanel() : base()
        {
            _ListCheckBoxes = new List<CheckBoxX>();
        }

        #endregion

        #region Override Event
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is CheckBoxX) {
                CheckBoxX checkBoxX = (CheckBoxX)e.Control;
                _ListCheckBoxes.Add(checkBoxX);
                // A new button starts unchecked and out of the tab order, and UpdateTab then
                // checks whichever button matches _value.
                checkBoxX.TabStop = false;
                checkBoxX.Checked = false;
                checkBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                checkBoxX.BackColor = Color.Transparent;
                UpdateTab();
                // The handlers are attached after UpdateTab, so the Checked changes made above do
                // not reach CheckBoxX_CheckedChangedEx.
                checkBoxX.CheckedChangedEx += new CheckBoxXChangeEventHandler(CheckBoxX_CheckedChangedEx);
                checkBoxX.GotFocus += CheckBoxX_GotFocus;
                checkBoxX.TabIndexChanged += CheckBoxX_TabIndexChanged;
            }
        }


        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is CheckBoxX) {
                CheckBoxX checkBoxX = (CheckBoxX)e.Control;
                _ListCheckBoxes.Remove(checkBoxX);
                checkBoxX.GotFocus -= CheckBoxX_GotFocus;
                checkBoxX.TabIndexChanged -= CheckBoxX_TabIndexChanged;
                checkBoxX.CheckedChangedEx -= CheckBoxX_CheckedChangedEx;
                // This runs after the handlers are removed; if the removed button was current,
                // UpdateTab unchecks it without any notification and selects another button.
                UpdateTab();
            }
        }
        #endregion

        #region private Méthode

        private bool ContainChekBoxX(int value)
        {
            // Linear search by TabIndex; an empty list gives false.
            foreach (CheckBoxX item in _ListCheckBoxes) {
                if (item.TabIndex == value) {
                    return true;
                }
            }
            return false;
        }

        private void UpdateTab()
        {
            UpdateTab(_value);
        }


        private void UpdateTab(int indexTab)
        {
            // The previous selection is cleared first, so at most one button in this panel is
            // checked and tab-stoppable.
            if (_currentCheckBoxX != null) {
                _currentCheckBoxX.TabStop = false;
                _currentCheckBoxX.Checked = false;
            }

            if (_ListCheckBoxes.Count == 0) {
                _currentCheckBoxX = null;
                return;
            }

            // If several buttons share the TabIndex, the last one wins. With no match, index stays
            // 0: for buttons with TabIndex 3 and 4 and a _value of 0, the first one added is
            // selected while _value stays 0.
            int index = 0;
            for (int i = 0; i < _ListCheckBoxes.Count; i++) {
                CheckBoxX check = _ListCheckBoxes[i];
                if (check.TabIndex == indexTab) {
                    index = i;
                }
            }
            _currentCheckBoxX = _ListCheckBoxes[index];
            _currentCheckBoxX.Checked = true;
            _currentCheckBoxX.TabStop = true;
        }

        private void CheckBoxX_CheckedChangedEx(object sender, CheckBoxXChangeEventArgs e)
        {
            if (_ListCheckBoxes.Count > 0) {
                // Once the list is non-empty, UpdateTab has set _currentCheckBoxX. Here the
                // previous button only loses its tab stop, and its Checked state is left as it is.
                if (_currentCheckBoxX != (CheckBoxX)sender) {
                    _currentCheckBoxX.TabStop = false;
                    _currentCheckBoxX = (CheckBoxX)sender;
                    _currentCheckBoxX.TabStop = true;
                    _value = _currentCheckBoxX.TabIndex;
                    DoPropertyChanged("TabIndexChanged");
                    DoPropertyChanged("Value");
                }
            }
        }


        private void CheckBoxX_TabIndexChanged(object sender, EventArgs e)
        {
            // Reruns the match against the stored _value, so the selection follows whichever
            // button now carries that index.
            UpdateTab();
        }

        private void CheckBoxX_GotFocus(object sender, EventArgs e)
        {
            // Unlike the checked handler, this unchecks the old button and checks the new one.
            // Because _currentCheckBoxX already points at the sender when Checked becomes true,
            // CheckBoxX_CheckedChangedEx does not raise the notifications a second time.
            if (_currentCheckBoxX != (CheckBoxX)sender) {
                _currentCheckBoxX.TabStop = false;
                _currentCheckBoxX.Checked = false;
                _currentCheckBoxX = (CheckBoxX)sender;
                _value = _currentCheckBoxX.TabIndex;
                _currentCheckBoxX.Checked = true;
                _currentCheckBoxX.TabStop = true;
                DoPropertyChanged("TabIndexChanged");
                DoPropertyChanged("Value");
            }
        }

        #endregion

        #region private Event Raiser Method

        private void DoPropertyChanged(string name)
        {
            // With no handler attached nothing is raised; each user selection sends
            // "TabIndexChanged" and then "Value".
            if (_propertyChanged != null) {
                _propertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
