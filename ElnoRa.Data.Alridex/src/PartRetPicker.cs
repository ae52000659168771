/*
 * A toolbar item that lets the user pick a part's orientation (Normal, X mirror, Y mirror or Z
 * rotation) from a row of toggle buttons, one of which is checked at a time. The button array is
 * indexed by the numeric state value, so each lookup casts the state to int. User clicks and the
 * State and StringState setters all go through ButtonClick. ButtonClick raises a cancellable
 * StateChanging, then moves the check mark, stores the new state, and raises StateChanged plus
 * PropertyChanged. Read-only mode blocks clicks, and the inner button class then disables every
 * button except the checked one.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using static ElnoRa.Data.Alridex.Properties.Resources;

namespace ElnoRa.Data.Alridex
{
    /// <summary>
    /// Control pour indiquer les états de la pièce
    /// </summary>
    [DefaultBindingProperty("StringState")]
    public class PartRetPicker : ItemContainer, INotifyPropertyChanged, SOLVEVANReadOnly
    {
        #region Fields

        /// <summary>
        /// Built once in the constructor, one entry per offered state, at the index equal to that
        /// state's numeric value.
        /// </summary>
        private PartRetButton[] _Buttons;

        /// <summary>
        /// Starts at the enum's zero value, which matches button 0, the one the constructor checks.
        /// </summary>
        private PartRetState _CurrentState;

        /// <summary>
        /// Set only through SetReadOnly; it stops user clicks but not changes made through State or
        /// StringState.
        /// </summary>
        private bool _ReadOnly;

        #endregion Fields

        #region Enumerations

        /// <summary>
        /// Tells Buttons_VisibilityChanged whether to attach or detach the click handler on every
        /// button.
        /// </summary>
        private enum PartRetEvent
        {
            Add = 1,
            Remove = 2,
        }

        #endregion Enumerations

        /// <summary>
        /// These overrides are hidden from the designer, and their setters discard the value, so
        /// the container's command, text, grouping and customisation cannot be changed from
        /// outside.
        /// </summary>
        [Browsable(false)]
        public override DevComponents.DotNetBar.Command Command
        {
            get { return base.Command; }
            set { /*Skip to hide designer command*/ }
        }

        [Browsable(false)]
        public override object CommandParameter
        {
            get { return base.CommandParameter; }
            set { /*Skip to hide designer command*/ }
        }

        [Browsable(false)]
        public override string Text
        {
            get { return base.Text; }
            set { }
        }

        [Browsable(false)]
        public override bool BeginGroup
        {
            get { return base.BeginGroup; }
            set { }
        }

        [Browsable(false)]
        public override bool CanCustomize
        {
            get { return base.CanCustomize; }
            set { /*Not Customisable*/ }
        }

        /// <summary>
        /// Indique l'état actif.
        /// </summary>
        [Category("Orbis Works"), Description("Indiqe l'état séléctionné.")]
        public PartRetState State
        {
            get { return _CurrentState; }
            set
            {
                // Setting the current value does nothing. Otherwise the change goes through
                // ButtonClick, so a programmatic set raises the same cancellable StateChanging; if
                // a handler cancels, State keeps its old value.
                if (_CurrentState != value)
                {
                    ButtonClick(_Buttons[(int)value]);
                }
            }
        }

        /// <summary>
        /// Indique l'état actif (String pour le binding).
        /// </summary>
        [Bindable(true), Category("Orbis Works"), Description("Indiqe l'état séléctionné(String pour le binding).")]
        public string StringState
        {
            // Returns the numeric state as text; for example, the state at index 2 gives "2".
            get { return ((int)State).ToString(); }
            set
            {
                if (value != null)
                {
                    // Whitespace-only text is handled like null and selects Normal.
                    if (value.Trim() == string.Empty)
                    {
                        value = null;
                    }
                }

                if (value == null)
                {
                    State = PartRetState.Normal;
                    return;
                }

                int lValue = -1;
                // Text that is not an integer, such as "abc", falls back to state 0.
                if (int.TryParse(value, out lValue) == false)
                {
                    lValue = 0;
                }
                State = (PartRetState)lValue;
            }
        }

        #region Allows Options

        /// <summary>
        /// Autorise aucune opération sur la pièce
        /// </summary>
        [Bindable(true), Category("Orbis Works"), Description("Autorise aucune opération sur la pièce")]
        public bool AllowNormal
        {
            // The Allow properties read and write each button's own Enabled flag, not its
            // effective enabled state, so read-only mode does not change what they report.
            get { return GetVisibility(PartRetState.Normal); }
            set
            {
                SetVisibility(PartRetState.Normal, value);
            }
        }

        /// <summary>
        /// Autorise la sélection de l'état Symétrie sur l'axe des X.
        /// </summary>
        [Bindable(true), Category("Orbis Works"), Description("Autorise la sélection de l'état Symétrie sur l'axe des X.")]
        public bool AllowSymetrieX
        {
            get { return GetVisibility(PartRetState.SymetrieX); }
            set
            {
                SetVisibility(PartRetState.SymetrieX, value);
            }
        }

        /// <summary>
        /// Autorise la sélection de l'état Symétrie sur l'axe des Y.
        /// </summary>
        [Bindable(true), Category("Orbis Works"), Description("Autorise la sélection de l'état Symétrie sur l'axe des Y.")]
        public bool AllowSymetrieY
        {
            get { return GetVisibility(PartRetState.SymetrieY); }
            set
            {
                SetVisibility(PartRetState.SymetrieY, value);
            }
        }

        /// <summary>
        /// Autorise la sélection de l'état Rotation sur l'axe des Z.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), Category("Orbis Works"), Description("Autorise la sélection de l'état Rotation sur l'axe des Z.")]
        public bool AllowRotation
        {
            get { return GetVisibility(PartRetState.Rotation); }
            set
            {
                SetVisibility(PartRetState.Rotation, value);
            }
        }

        #endregion Allows Options

        #region Events

        public event StateChangingEventHandler StateChanging;

        public event StateChangedEventHandler StateChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Ctor & Init Controls

        public PartRetPicker()
        {
            base.BeginGroup = false;

            // Création des boutons
            // One button per orientation, Normal to Rotation; PartRetState.Number counts them (108's enum
            // goes on with members of other versions that the picker does not offer).
            _Buttons = new PartRetButton[(int)PartRetState.Number];

            _Buttons[(int)PartRetState.Normal] = CreatePartRetButton(nameof(PartRetState.Normal), Normal_English, Normal);
            _Buttons[(int)PartRetState.SymetrieX] = CreatePartRetButton(nameof(PartRetState.SymetrieX), Symetry_English, Symetry_X);
            _Buttons[(int)PartRetState.SymetrieY] = CreatePartRetButton(nameof(PartRetState.SymetrieY), Symetry_English, Symetry_Y);
            _Buttons[(int)PartRetState.Rotation] = CreatePartRetButton(nameof(PartRetState.Rotation), Rotation_English, Rotation);

            // On active le set d'états par default.
            Buttons_VisibilityChanged(PartRetEvent.Add);

            // All four states are allowed by default.
            _Buttons[0].Enabled = true;
            _Buttons[1].Enabled = true;
            _Buttons[2].Enabled = true;
            _Buttons[3].Enabled = true;

            _Buttons[0].Checked = true;

            // Ajout des boutons
            SubItems.AddRange(_Buttons);

            BackgroundStyle.Border = eStyleBorderType.Solid;
            BackgroundStyle.BorderColor = Color.Silver;
            BackgroundStyle.BorderWidth = 1;
            BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            BackgroundStyle.CornerDiameter = 4;

            // Uses the base setter because this class's own CanCustomize setter ignores the value.
            base.CanCustomize = false;
        }

        #region Init Buttons

        private PartRetButton CreatePartRetButton(string name, string traduction, Icon icon)
        {
            PartRetButton lButton = new PartRetButton()
            {
                Icon = icon
            };
            lButton.Name = name;
            // The TradWord result of the resource string serves as both the label and the tooltip.
            lButton.Text = traduction.TradWord();
            lButton.Tooltip = traduction.TradWord();
            return lButton;
        }

        private void Buttons_VisibilityChanged(PartRetEvent pEvent)
        {
            for (int lIndex = 0; lIndex < _Buttons.Length; lIndex++)
            {
                switch (pEvent)
                {
                    case PartRetEvent.Add:
                        _Buttons[lIndex].Click += ButtonTouch_OnClick;
                        break;

                    case PartRetEvent.Remove:
                        _Buttons[lIndex].Click -= ButtonTouch_OnClick;
                        break;

                    default: throw new InvalidOperationException();
                }
            }
        }

        #endregion Init Buttons

        #endregion Ctor & Init Controls

        #region Event Handler

        private void ButtonTouch_OnClick(object sender, EventArgs e)
        {
            PartRetButton lButton = sender as PartRetButton;
            // Read-only mode only drops the click; no state change or event happens.
            if (_ReadOnly == false)
            {
                ButtonClick(lButton);
            }
        }

        #endregion Event Handler

        #region Button Interaction

        private void ButtonClick(PartRetButton pClickedButton)
        {
            // Clicking the button that is already checked does nothing and raises no event.
            if (pClickedButton != _Buttons[(int)_CurrentState])
            {
                // A linear search maps the button back to its array index, which is the state
                // value; if no button matches, the enum default is kept.
                PartRetState lNewState = default;
                for (int i = 0; i < _Buttons.Length; i++)
                {
                    if (_Buttons[i] == pClickedButton)
                    {
                        lNewState = (PartRetState)i;
                        break;
                    }
                }

                // Cancel starts false, and StateChanging handlers may set it to veto the change.
                StateChangingEventArgs e = new StateChangingEventArgs(_CurrentState, lNewState, false);

                OnStateChanging(e);

                if (e.Cancel == false)
                {
                    // The check marks follow the states carried by the event args; the old button
                    // is unchecked before the new one is checked.
                    _Buttons[(int)e.CurrentState].Checked = false;
                    _Buttons[(int)e.NewState].Checked = true;

                    // The field is updated before StateChanged fires, so handlers reading State
                    // already see the new value.
                    _CurrentState = e.NewState;

                    OnStateChanged(new StateChangedEventArgs(_CurrentState));
                }
            }
        }

        #endregion Button Interaction

        protected override void Dispose(bool disposing)
        {
            // Removes the control's data bindings, such as the StringState binding, before the
            // handlers are detached and the base disposal runs.
            DataBindings.Clear();

            Buttons_VisibilityChanged(PartRetEvent.Remove);

            base.Dispose(disposing);
        }

        #region Visibility

        private void SetVisibility(PartRetState pPartState, bool pIsVisible)
        {
            if (pIsVisible == false)
            {
                // Hiding the selected state first moves the selection to Normal through the State
                // setter, which raises the usual events. If Normal is the state being hidden and
                // is current, the setter is a no-op.
                if (_CurrentState == pPartState)
                {
                    State = PartRetState.Normal;
                }
            }
            _Buttons[(int)pPartState].Enabled = pIsVisible;
        }

        private bool GetVisibility(PartRetState pPartState)
        {
            // Reports the button's stored flag, not base.Enabled.
            return _Buttons[(int)pPartState].Enabled;
        }

        #endregion Visibility

        #region Control Event

        protected virtual void OnStateChanging(StateChangingEventArgs e)
        {
            StateChanging?.Invoke(this, e);
        }

        protected virtual void OnStateChanged(StateChangedEventArgs e)
        {
            StateChanged?.Invoke(this, e);
            // Both names are raised because StringState is derived from State, so bindings on
            // either one refresh.
            OnPropertyChanged(nameof(State));
            OnPropertyChanged(nameof(StringState));
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Control Event

        /// <summary>
        /// Explicit interface member, reachable only through a SOLVEVANReadOnly reference; it
        /// updates the picker's flag and each button's ReadOnly.
        /// </summary>
        void SOLVEVANReadOnly.SetReadOnly(bool readOnly)
        {
            _ReadOnly = readOnly;
            if (readOnly == true)
            {
                for (int i = 0; i < _Buttons.Length; i++)
                {
                    PartRetButton tButton = _Buttons[i];
                    tButton.ReadOnly = true;
                }
            }
            else
            {
                for (int i = 0; i < _Buttons.Length; i++)
                {
                    PartRetButton tButton = _Buttons[i];
                    tButton.ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Inner Class of PartRetButton
        /// </summary>
        private class PartRetButton : ButtonItem
        {
            private bool _Enabled;
            private bool _ReadOnly;
            private bool _Checked;

            /// <summary>
            /// Gets or sets a value indicating whether item is read only
            /// </summary>
            public bool ReadOnly
            {
                get
                {
                    return _ReadOnly;
                }
                set
                {
                    if (_ReadOnly != value)
                    {
                        _ReadOnly = value;
                        UpdateEnable();
                    }
                }
            }

            /// <summary>
            /// The getter returns the cached value, while the setter also writes base.Checked so
            /// ButtonItem shows the check.
            /// </summary>
            public override bool Checked
            {
                get
                {
                    return _Checked;
                }
                set
                {
                    if (_Checked != value)
                    {
                        // Each setter changes state only when the value differs, then recomputes
                        // the effective enabled state.
                        base.Checked = value;
                        _Checked = value;
                        UpdateEnable();
                    }
                }
            }

            public override bool Enabled
            {
                get
                {
                    return _Enabled;
                }
                set
                {
                    if (_Enabled != value)
                    {
                        _Enabled = value;
                        UpdateEnable();
                    }
                }
            }

            /// <summary>
            /// Seeds the cached values from the base item's starting Checked and Enabled.
            /// </summary>
            public PartRetButton()
            {
                _Checked = base.Checked;
                _Enabled = base.Enabled;
            }

            private void UpdateEnable()
            {
                // The effective state is enabled only if the button is allowed and either checked
                // or editable. For example, allowed, checked and read-only gives enabled, so the
                // selection still shows. Allowed, unchecked and read-only gives disabled, and a
                // button that is not allowed is always disabled.
                base.Enabled = (_Enabled == true && (_Checked == true || _ReadOnly == false));
            }
        }
    }
}
