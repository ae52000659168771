/*
 * Presents the values of an enum type as toggle buttons above a title label, inside a DotNetBar
 * item container, and tracks which values are selected. The constructor builds the layout and then
 * calls the abstract ButtonNeeded, in which a subclass registers its buttons through AddNewButton;
 * GetTitle supplies the label text. A button click, the Value setter and SetSelectedValues all
 * update one shared selection list. RefreshButtons then syncs each button's checked and enabled
 * state, and OnPropertyChanged raises PropertyChanged followed by ValueChanged. A button flagged
 * as default acts as a fallback: choosing it replaces the other selections, and it comes back when
 * everything else is deselected in multi-selection mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevComponents.DotNetBar;
using ElnoRa.Properties;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Windows.Forms;
using System.Drawing;

namespace ElnoRa
{
    [DefaultBindingProperty("Value")]
    [DefaultProperty("Value")]
    [DefaultEvent("ValueChanged")]
    public abstract partial class EnumSelectorItem<T> : ItemContainer, INotifyPropertyChanged, ICustomTradItem
        where T : struct,
                  IComparable,
                  IConvertible,
                  IFormattable
    {
        #region Fields

        /// <summary>
        /// Selected values in selection order, and Value reads element 0. Single selection and
        /// SetSelectedValues replace the list instead of mutating it, so an old reference held
        /// elsewhere does not see later changes.
        /// </summary>
        protected List<T> bradavanSelectedValues = new List<T>();

        /// <summary>
        /// Holds the value buttons and is added as the first sub item, which GetCurrentIcon and
        /// GetCurrentToolTip rely on when they read SubItems[0].
        /// </summary>
        private ItemContainer tlbItems;

        private LabelItem lblTitle;

        private T defaultValue;

        /// <summary>
        /// Value of the last button added with isDefault set, or null when there is none or after
        /// ClearButtons. SetValue and ManageMultiSelection treat it as the fallback selection.
        /// </summary>
        private T? lastValue;

        private bool m_ReadOnly;

        private bool m_MultiSelection;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe EnumSelectorItem
        /// </summary>
        public EnumSelectorItem()
        {
            // The struct and interface constraints also admit non-enum types such as int, so this
            // check rejects them before any button is built.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(Resources.ExceptionEnumType);
            }

            // Must run before ButtonNeeded because it creates tlbItems, which AddNewButton fills.
            // Both it (through GetTitle) and ButtonNeeded call subclass overrides before the
            // subclass constructor body has run, so those overrides cannot depend on state set
            // there.
            InitializeComponent();
            ButtonNeeded();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Evénement déclenché lorsque la valeur d'une propriété est modifiée
        /// </summary>
        [Category(nameof(Resources.SelbeRel))]
        [Description("Indique que la valeur d'une propriété a changé")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Evénement déclenché lorsque la valeur du composant est moifiée
        /// </summary>
        [Category(nameof(Resources.SelbeRel))]
        [Description("Indique un changement de la valeur du composant.")]
        public event EventHandler ValueChanged;

        #endregion Events


        #region Enabled
        /// <summary>
        /// Active ou non la lecture seule
        /// </summary>
        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                if (m_ReadOnly != value)
                {
                    m_ReadOnly = value;

                    // In read-only mode only the checked buttons stay enabled, so the current
                    // selection stays visible while the other buttons are greyed out.
                    foreach (ButtonItem button in tlbItems.SubItems)
                    {
                        button.Enabled = m_ReadOnly == false || button.Checked;
                    }
                }
            }
        }

        #endregion Enabled

        #region Private Methods

        /// <summary>
        /// Initialise le composant
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new LabelItem();

            // 
            // this
            // 
            base.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.Name = "EnumSelectorItem";
            base.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            base.BackgroundStyle.BorderBottomWidth = 1;
            base.BackgroundStyle.BorderColor = Color.FromArgb(231, 227, 231);
            base.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            base.BackgroundStyle.BorderLeftWidth = 1;
            base.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            base.BackgroundStyle.BorderRightWidth = 1;
            base.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            base.BackgroundStyle.BorderTopWidth = 1;
            base.BackgroundStyle.CornerDiameter = 4;
            base.BackgroundStyle.CornerType = eCornerType.Rounded;
            base.BeginGroup = false;
            base.CanCustomize = false;

            // 
            // lblTitle
            // 
            this.lblTitle.TextAlignment = System.Drawing.StringAlignment.Center;

            // 
            // tlbItems
            // 
            this.tlbItems = new ItemContainer();

            // 
            // tlbItems
            // 
            this.tlbItems.CanCustomize = false;
            this.tlbItems.GlobalItem = false;
            this.tlbItems.Name = "EnumSelectorControl";
            this.tlbItems.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.tlbItems.BackgroundStyle.BorderBottomColor = Color.FromArgb(231, 227, 231);
            this.tlbItems.BackgroundStyle.BorderBottomWidth = 1;
            this.tlbItems.BackgroundStyle.CornerType = eCornerType.Square;
            this.tlbItems.BeginGroup = false;
            this.tlbItems.TitleStyle.CornerType = eCornerType.Square;

            // 
            // lblTitle
            // 
            this.lblTitle.CanCustomize = false;
            this.lblTitle.GlobalItem = false;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = GetTitle();

            // 
            // this
            // 
            this.GlobalItem = false;
            base.ItemSpacing = 6;
            this.SubItems.AddRange(new BaseItem[] { this.tlbItems, this.lblTitle });
        }

        /// <summary>
        /// Evènement pour le clique sur un bouton
        /// </summary>
        /// <param name="sender">bouton déclenchant l'évenement</param>
        /// <param name="e">argument de l'évènement</param>
        private void Button_Click(object sender, EventArgs e)
        {
            // Clicks are ignored in read-only mode, even on the checked buttons that remain
            // enabled. Only buttons whose Tag holds a T are handled.
            if (!ReadOnly)
            {
                if (sender is ButtonItem button)
                {
                    if (button.Tag is T value)
                    {
                        SetValue(value);
                    }
                }
            }
        }

        /// <summary>
        /// Valide la valeur fournie. Agit sur SelectedValue
        /// </summary>
        /// <param name="value">valeur à valider</param>
        private void SetValue(T value)
        {
            // With a default value, choosing it again does nothing when it is already the sole
            // selection; otherwise the list is cleared so that it ends up alone. Choosing another
            // value while the default is selected clears the default first. Example with default
            // A, multi-selection and list [A]: clicking B clears the list and adds B, giving [B];
            // clicking C gives [B, C]; clicking A clears the list and gives [A].
            if (lastValue != null)
            {
                if (object.Equals(lastValue, value))
                {
                    if (bradavanSelectedValues.Count == 1 && object.Equals(lastValue, bradavanSelectedValues[0]))
                    {
                        return;
                    }
                    else
                    {
                        bradavanSelectedValues.Clear();
                    }
                }
                else
                {
                    if (bradavanSelectedValues.Exists(LastValueEqual))
                    {
                        // On désélectionne
                        bradavanSelectedValues.Clear();
                    }
                }
            }

            bool bRet = true;
            // Multi-selection toggles the value. Single selection replaces the list, and returns
            // early without events when the value is already the only selection.
            if (MultiSelection)
            {
                bRet = ManageMultiSelection(value);
            }
            else
            {
                if (bradavanSelectedValues.Count == 1 && bradavanSelectedValues[0].Equals(value))
                {
                    return;
                }

                bradavanSelectedValues = new List<T> { value };
            }

            // Events fire only when a change was recorded; the base ManageMultiSelection always
            // reports true.
            if (bRet)
            {
                RefreshButtons();
                OnPropertyChanged(nameof(Value));
            }
        }

        /// <summary>
        /// Predicate for List.Exists. It compares against the boxed nullable default, so a null
        /// lastValue matches nothing.
        /// </summary>
        private bool LastValueEqual(T a)
        {
            return object.Equals(lastValue, a);
        }

        /// <summary>
        /// Rafraichie les états des boutons
        /// </summary>
        private void RefreshButtons()
        {
            // Non-button items, and buttons whose Tag is not a T, are left untouched.
            foreach (var item in tlbItems.SubItems)
            {
                if (item is ButtonItem button)
                {
                    if (button.Tag is T value)
                    {
                        button.Checked = bradavanSelectedValues.Contains(value);
                        button.Enabled = GetEnabledValue(button);
                    }
                }
            }
        }

        /// <summary>
        /// Retourne l'état d'un bouton
        /// </summary>
        /// <param name="button">Boutton</param>
        protected virtual bool GetEnabledValue(ButtonItem button)
        {
            // Used by RefreshButtons. The ReadOnly setter and AddNewButton apply the same rule
            // directly, so an override only affects states set during a refresh.
            return this.ReadOnly == false || button.Checked;
        }

        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// Décrit le comportement lorsqu'une valeur bouton est nécessaire
        /// </summary>
        protected abstract void ButtonNeeded();

        /// <summary>
        /// Supprime les boutons
        /// </summary>
        protected void ClearButtons()
        {
            // Resets the default along with the buttons, but the selection list keeps its values.
            // Buttons added later for those values therefore start out checked.
            lastValue = null;
            tlbItems.SubItems.Clear();
        }

        /// <summary>
        /// Gère la sélection multiple
        /// </summary>
        /// <param name="newValue">valeur cliquée par l'uilisteur</param>
        protected virtual bool ManageMultiSelection(T newValue)
        {
            // Clicking a selected value removes it. If that empties the list and a default exists,
            // the default is selected instead of leaving the list empty. Example with default A
            // and list [C]: clicking C gives [], then [A].
            if (bradavanSelectedValues.Contains(newValue))
            {
                bradavanSelectedValues.Remove(newValue);

                if (lastValue != null)
                {
                    if (bradavanSelectedValues.Count == 0)
                    {
                        bradavanSelectedValues.Add(lastValue.Value);
                    }
                }
            }
            else
            {
                bradavanSelectedValues.Add(newValue);
            }

            return true;
        }
        /// <summary>
        /// Crée un nouveau bouton
        /// </summary>
        /// <param name="value">valeur associé au boutton</param>
        /// <param name="text">texte pour la description</param>
        /// <param name="icon">icone renvoyé</param>
        protected void AddNewButton(T value, string text, Icon icon, eShortcut shortcut, bool beginGroup = false)
        {
            // Forwards with isDefault false, so a button added through this overload does not
            // become the fallback.
            AddNewButton(value, text, icon, shortcut, false, beginGroup);
        }
        /// <summary>
        /// Crée un nouveau bouton
        /// </summary>
        /// <param name="value">valeur associé au boutton</param>
        /// <param name="text">texte pour la description</param>
        /// <param name="icon">icone renvoyé</param>
        protected void AddNewButton(T value, string text, Icon icon, eShortcut shortcut, bool isDefault, bool beginGroup = false)
        {
            // The initial Checked state reflects any selection made before the button existed, and
            // Enabled follows the read-only rule.
            ButtonItem button = new ButtonItem
            {
                Name = $"btn{text}",
                Tag = value,
                CanCustomize = false,
                GlobalItem = false,
                BeginGroup = beginGroup,
                Checked = bradavanSelectedValues.Contains(value),
                Tooltip = text
            };
            button.Enabled = ReadOnly == false || button.Checked;

            if (shortcut != eShortcut.None)
            {
                button.Shortcuts.Add(shortcut);
            }

            button.Click += new EventHandler(Button_Click);
            button.Icon = icon;

            // When several buttons are flagged as default, the last one added wins.
            if (isDefault)
            {
                lastValue = value;
            }

            this.tlbItems.SubItems.Add(button);
        }


        /// <summary>
        /// Retire le bouton avec l'icone Value
        /// </summary>
        public void HideButton(T value)
        {
            // Matches through IComparable.CompareTo against the boxed Tag. The button is only made
            // invisible, so IsValueAvailable still reports its value and SetSelectedValues can
            // still select it.
            ButtonItem btnOver = tlbItems.SubItems.OfType<ButtonItem>().FirstOrDefault(btn => value.CompareTo(btn.Tag) == 0);
            if (btnOver != null)
            {
                btnOver.Visible = false;
            }
        }

        /// <summary>
        /// Crée un nouveau bouton
        /// </summary>
        /// <param name="value">valeur associé au boutton</param>
        /// <param name="icon">icone renvoyé</param>
        /// <param name="shortcut">raccourci pour cette valeur</param>
        protected void AddNewButton(T value, Icon icon, eShortcut shortcut, bool beginGroup = false)
        {
            // Uses the enum description from GetDescription as the tooltip and in the button name.
            AddNewButton(value, (value as Enum).GetDescription(), icon, shortcut, beginGroup);
        }

        /// <summary>
        /// Déclenchée lorsque la valeur du composant est modifiée
        /// </summary>
        protected virtual void OnValueChanged()
        {
            // Within this class, raised only from OnPropertyChanged for the Value property.
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Déclenchée lorsque le valeur d'une propriété est changée
        /// </summary>
        /// <param name="propertyName">nom de la propriété modifiée</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            // PropertyChanged is raised before ValueChanged for the same change.
            if (propertyName == nameof(Value))
            {
                OnValueChanged();
            }
        }

        /// <summary>
        /// Désalloue la mémoire associé au composant
        /// </summary>
        /// <param name="disposing">si true, nettoie les champs</param>
        protected override void Dispose(bool disposing)
        {
            // Removing a new delegate instance works because delegates with the same target and
            // method compare equal. Only buttons whose Tag is a T are unsubscribed, which matches
            // the buttons wired by AddNewButton.
            foreach (BaseItem item in this.tlbItems.SubItems)
            {
                if (item is ButtonItem button)
                {
                    if (button.Tag is T value)
                    {
                        button.Click -= new EventHandler(Button_Click);
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Retourne la liste des sous composants
        /// </summary>
        protected ButtonItem[] GetSubItems()
        {
            // Includes hidden buttons.
            return tlbItems.SubItems.OfType<ButtonItem>().ToArray();
        }


        public T[] GetSelectedValues()
        {
            return bradavanSelectedValues.ToArray();
        }

        public T GetCombinedValue()
        {
            // Combines flag values by bitwise OR, starting from zero. The casts unbox to int,
            // which requires the underlying type of T to be int; any other underlying type throws
            // InvalidCastException. Example: selections of 1 and 4 give 5, and an empty selection
            // gives default (0).
            T result = default;
            foreach (var item in GetSelectedValues())
            {
                result = (T)(object)((int)(object)result | (int)(object)item);
            }

            return result;
        }

        /// <summary>
        /// Vérifie si une valeur est présente
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsValueAvailable(T value)
        {
            // Hidden buttons still count, since only the Tag is checked.
            foreach (var item in tlbItems.SubItems)
            {
                if (item is ButtonItem b)
                {
                    if (b.Tag is T)
                    {
                        if (value.Equals((T)b.Tag))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public void SetSelectedValues(T[] selectedValues)
        {
            // A null or empty array leaves the selection unchanged and raises nothing.
            if(selectedValues != null)
            {
                if (selectedValues.Length != 0)
                {
                    // Skips the update when the request is exactly the current single selection.
                    if (selectedValues.Length == 1 && bradavanSelectedValues.Count == 1 && selectedValues[0].Equals(bradavanSelectedValues[0]))
                    {
                        return;
                    }

                    // Keeps only values that have a button. If none do, the previous selection
                    // stays, but the buttons are still refreshed and a Value change is still
                    // raised. Neither MultiSelection nor the default is consulted, so several
                    // values can be set even in single mode, where Value then returns the first.
                    var bradavan = new List<T>();
                    foreach (var item in selectedValues)
                    {
                        if (IsValueAvailable(item))
                        {
                            bradavan.Add(item);
                        }
                    }

                    if (bradavan.Any())
                    {
                        bradavanSelectedValues = new List<T>(bradavan);
                    }

                    RefreshButtons();
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        public Icon GetCurrentIcon()
        {
            // Reads Value, so in multi-selection mode it throws when more than one value is
            // selected. Returns null when no button matches.
            if (this.SubItems != null && this.SubItems.Count > 0)
            {
                foreach (var item in this.SubItems[0].SubItems)
                {
                    if (item is ButtonItem b)
                    {
                        if (Value.Equals(b.Tag))
                        {
                            return b.Icon;
                        }
                    }
                }
            }
            return null;
        }

        public string GetCurrentToolTip()
        {
            if (this.SubItems != null && this.SubItems.Count > 0)
            {
                foreach (var item in this.SubItems[0].SubItems)
                {
                    if (item is ButtonItem b)
                    {
                        if (Value.Equals(b.Tag))
                        {
                            return b.Tooltip;
                        }
                    }
                }
            }
            // An empty string is returned when no button matches Value.
            return string.Empty;
        }

        #endregion Protected Methods

        #region Public Properties

        /// <summary>
        /// These redefinitions expose only getters and hide the properties from the designer, so
        /// the styling set in InitializeComponent cannot be reassigned through this type. The base
        /// setters stay reachable from inside the class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int ItemSpacing => base.ItemSpacing;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ElementStyle BackgroundStyle => base.BackgroundStyle;


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ElementStyle TitleStyle => base.TitleStyle;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new eOrientation LayoutOrientation => base.LayoutOrientation;

        /// <summary>
        /// Lets subclasses change the orientation that the read-only LayoutOrientation property
        /// otherwise hides.
        /// </summary>
        protected void SetLayoutOrientation(eOrientation layoutOrientation)
        {
            base.LayoutOrientation = layoutOrientation;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool CanCustomize => base.CanCustomize;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool BeginGroup => base.BeginGroup;

        /// <summary>
        /// Propriété renvoyant la valeur demandée
        /// </summary>
        [Browsable(true)]
        [Description("Valeur sélectionnée")]
        [Category(nameof(Resources.SelbeRel))]
        [Bindable(true)]
        public T Value
        {
            get
            {
                // Single mode returns the first selection, or default(T) when nothing is selected.
                // Multi mode requires exactly one selection: more than one throws
                // InvalidOperationException, and none makes the index throw
                // ArgumentOutOfRangeException.
                if (!MultiSelection)
                {
                    if (bradavanSelectedValues.Count > 0)
                    {
                        return bradavanSelectedValues[0];
                    }
                }
                else
                {
                    if (bradavanSelectedValues.Count > 1)
                    {
                        throw new InvalidOperationException();
                    }
                    return bradavanSelectedValues[0];
                }

                return default;
            }
            set
            {
                // Follows the same path as a click but skips the ReadOnly check, and the value
                // need not have a button.
                SetValue(value);
            }
        }

        /// <summary>
        /// Active ou désactive la sélection multiple
        /// </summary>
        [Description("Permet la sélection multiple")]
        [Category(nameof(Resources.SelbeRel))]
        [Browsable(true)]
        public bool MultiSelection 
        { 
            get => m_MultiSelection;
            // Changing the mode neither alters the current selection nor refreshes the buttons.
            set => m_MultiSelection = value;
        }

        [Browsable(true)]
        [Description("Permet la sélection multiple")]
        [Category(nameof(Resources.SelbeRel))]
        public override string Category 
        {
            get => base.Category;
            set => base.Category= value; 
        }


        #endregion Public Properties

        #region ICustomTradItem

        /// <summary>
        /// Returns false; DoTrad handles the button tooltips itself.
        /// </summary>
        bool ICustomTradItem.TradSubItems => false;

        void ICustomTradItem.DoTrad()
        {
            // The title is recomputed from GetTitle on each call, whereas each tooltip is
            // transformed from its current text.
            lblTitle.Text = GetTitle().TradWord();

            foreach (BaseItem item in this.tlbItems.SubItems)
            {
                item.Tooltip = item.Tooltip.TradWord();
            }
        }
        #endregion ICustomTradItem

        /// <summary>
        /// Renvoi le titre du groupe associé à cette collection de boutons
        /// </summary>
        /// <returns></returns>
        protected abstract string GetTitle();
    }
}
