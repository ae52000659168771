/*
 * Provides a toolbar container of toggle buttons, one per state, where the checked button's index
 * is the current StateAuto value. Button clicks and the State and StringState setters all go
 * through Btn_Click, which raises a cancellable StateChanging event, moves the check mark, stores
 * the new state and then raises StateChanged and PropertyChanged. StringState exposes the same
 * state as text so it can be data bound. Click handlers are attached in the constructor and
 * detached in Dispose.
 */
using ElnoRa.Data.Alridex.Properties;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Nesting
{
    [DefaultBindingProperty(nameof(StringState))]
    public class PartCommonCutPicker : DevComponents.DotNetBar.ItemContainer, INotifyPropertyChanged, ICustomTradItem
    {
        /// <summary>
        /// BeginGroup, CanCustomize and Text are hidden from the designer and their setters ignore
        /// writes, so the constructor sets the base values directly.
        /// </summary>
        [Browsable(false)]
        public override bool BeginGroup { get => base.BeginGroup; set { } }
        [Browsable(false)]
        public override bool CanCustomize { get => base.CanCustomize; set { } }
        [Browsable(false)]
        public new DevComponents.DotNetBar.Command Command { get => base.Command; set => base.Command = value; }
        [Browsable(false)]
        public new object CommandParameter { get => base.CommandParameter; set => base.CommandParameter = value; }
        [Browsable(false)]
        public override string Text { get => base.Text; set { } }

        [Category("Northwind Studio")]
        [Description("Indiqe l'état séléctionné.")]
        public ValvoNia.Base.Enums.StateAuto State
        {
            get { return state; }
            set
            {
                // Setting the current value again does nothing. Any other value is routed through
                // Btn_Click, so code changes raise the same events as a user click and can be
                // cancelled. For example, with state 0, setting 2 clicks tabBtns[2], and the new
                // state becomes index 2.
                if (state != value)
                {
                    Btn_Click(tabBtns[(int)value], new EventArgs());
                }
            }
        }

        [Bindable(true), Category("Northwind Studio"), Description("Indiqe l'état séléctionné(String pour le binding).")]
        public string StringState
        {
            get { return State.ToInt().ToString(); }
            // Blank or whitespace text becomes null and maps to StateAuto.Null. Text that fails
            // int.TryParse falls back to 0. For example, " 2 " parses to 2 because TryParse
            // accepts surrounding spaces, while "abc" gives 0.
            set 
            {
                if (value != null)
                {
                    if (value.Trim() == string.Empty)
                    {
                        value = null;
                    }
                }
                if (value == null)
                {
                    State = StateAuto.Null;
                    return;
                }
                int i;
                if (!int.TryParse(value, out i))
                {
                    i = 0;
                }
                State = (StateAuto)i;
            }
        }
        public event StateChangingEventHandler StateChanging;
        public event StateChangedEventHandler StateChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        DevComponents.DotNetBar.ButtonItem[] tabBtns;
        StateAuto state;
        public PartCommonCutPicker()
        {
            base.BeginGroup = false;
            // The array is sized by the number of enum values, and each button's index is the enum
            // value it represents. Btn_Click depends on this mapping.
            tabBtns = new DevComponents.DotNetBar.ButtonItem[Enum.GetValues(typeof(StateAuto)).Length];
            tabBtns[0] = NewBtn("t0", "NotUsed", Resources.GrayNormal);
            tabBtns[0].Enabled = true;

            tabBtns[2] = NewBtn("t2", global::cx.dmd(16726), Resources.Normal);
            tabBtns[2].Enabled = true;

            tabBtns[1] = NewBtn("t1", "Users.Fend", Resources.CommonCutNo);
            tabBtns[1].Enabled = true;

            Manage(HandlerAction.Add);

            this.SubItems.AddRange(tabBtns);
            BackgroundStyle.BorderWidth = 1;
            BackgroundStyle.CornerDiameter = 4;
            BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            BackgroundStyle.Border = DevComponents.DotNetBar.eStyleBorderType.Solid;
            BackgroundStyle.BorderColor = System.Drawing.Color.Silver;
            base.CanCustomize = false;
            // The state field starts at the enum's zero value, so button 0 is checked to match it.
            tabBtns[0].Checked = true;
        }
        DevComponents.DotNetBar.ButtonItem NewBtn(string name, string source, System.Drawing.Icon i)
        {
            // The label is the translated common prefix joined to the translated per-button word,
            // and it is also used as the tooltip.
            string t = Traduction.TradWord("Chute Commune") + " - " + Traduction.TradWord(source);
            return new DevComponents.DotNetBar.ButtonItem() { Icon = i, Name = name, Text = t, Tooltip = t };
        }
        void Manage(HandlerAction action)
        {
            for (int i = 0; i < tabBtns.Length; i++)
            {
                // Any action other than Add or Remove throws.
                switch (action)
                {
                    case HandlerAction.Add:
                        tabBtns[i].Click += Btn_Click;
                        break;
                    case HandlerAction.Remove:
                        tabBtns[i].Click -= Btn_Click;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }
        void Btn_Click(object sender, EventArgs e)
        {
            var btn = sender as DevComponents.DotNetBar.ButtonItem;
            // A click on the already-checked button returns early, so no events fire.
            if (btn == tabBtns[(int)state])
            {
                return;
            }
            // If the sender is not one of the buttons, newState stays StateAuto.Null.
            StateAuto newState = StateAuto.Null;
            for (int i = 0; i < tabBtns.Length; i++)
            {
                if (tabBtns[i] == btn)
                {
                    newState = (StateAuto)i;
                    break;
                }
            }
            StateChangingEventArgs ec = new StateChangingEventArgs(state, newState, false);
            OnStateChanging(ec);
            // Handlers can cancel the change. Otherwise the check moves from the index in
            // ec.CurrentState to the one in ec.NewState, and only then is StateChanged raised, so
            // listeners see the updated state.
            if (!ec.Cancel)
            {
                tabBtns[(int)ec.CurrentState].Checked = false;
                state = ec.NewState;
                tabBtns[(int)ec.NewState].Checked = true;
                OnStateChanged(new StateChangedEventArgs(state));
            }
        }
        private void Set(StateAuto s, bool enable)
        {
            // Disabling the button for the current state first resets the state to Null.
            if (!enable && state == s)
            {
                State = StateAuto.Null;
            }
            tabBtns[(int)s].Enabled = enable;
        }
        private bool Get(PartRetState s)
        {
            return tabBtns[(int)s].Enabled;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Bindings are cleared and click handlers removed before the base disposal.
            DataBindings.Clear();
            Manage(HandlerAction.Remove);
            base.Dispose(disposing);
        }
        protected virtual void OnStateChanging(StateChangingEventArgs e)
        {
            if (StateChanging != null)
            {
                StateChanging(this, e);
            }
        }
        protected virtual void OnStateChanged(StateChangedEventArgs e)
        {
            if (StateChanged != null)
            {
                StateChanged(this, e);
            }
            // After StateChanged, PropertyChanged is raised twice with property names obtained
            // from cx.dmd.
            OnPropertyChanged(global::cx.dmd(213));
            OnPropertyChanged(global::cx.dmd(14));
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region ICustomTradItem ************************************************
        /// <summary>
        /// Translation through this interface throws NotSupportedException, and sub-items are
        /// reported as not translated.
        /// </summary>
        void ICustomTradItem.DoTrad() { throw new NotSupportedException(); }
        bool ICustomTradItem.TradSubItems { get { return false; } }
        #endregion

        #region ENUM ***********************************************************
        enum HandlerAction { Add = 1, Remove }
        #endregion
    }
}
