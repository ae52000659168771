/*
 * A drop-down text box that edits one drilling value through a popup panel, and writes the panel's
 * copy back when the popup closes if that copy is acceptable. Before the popup opens, the control
 * raises SourceDrillingRequested to learn the source drilling. The source decides which drilling
 * types the panel offers and can seed a new value. DefaultUnitRequested supplies the unit for a
 * new value. The stored value is a copy of whatever is assigned, and its property changes refresh
 * the shown text. Changes to the control's own properties go out through PropertyChanged.
 */
namespace ElnoRa.Data.Alridex.DrillingEditor
{
    using ElnoRa.Data.Alridex.Cad;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.TradCombos;
    using ValvoNia.Cad.Cam.Blocs;
    using ValvoNia.Cad.Cam.ToolingValue;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    [DefaultBindingProperty("Value")]
    public class DrillingEditor : SpTextBoxDropDown, INotifyPropertyChanged
    {
        /// <summary>
        /// Mirrors the CadDrilling flag of the last non-null value assigned, and is passed into any
        /// new value created when the popup opens.
        /// </summary>
        private bool cadDrilling;
        /// <summary>
        /// Copied into new values created in the popup; like cadDrilling, it is refreshed only when
        /// a non-null value is assigned.
        /// </summary>
        private bool handleGeometry = true;
        /// <summary>
        /// Holds the control's private copy, which this control subscribes to so that its text
        /// follows the value's changes.
        /// </summary>
        private DrillingValue drillingValue;
        private DrillingPanelEditor panelEditor;
        private bool readOnly;
        /// <summary>
        /// Fallback unit placed in the UnitEventArgs before DefaultUnitRequested is raised; a
        /// handler may replace it.
        /// </summary>
        private Unite defaultUnit;
        /// <summary>
        /// The four show flags filter the type list built each time the popup opens.
        /// </summary>
        private bool showInline = true;
        private bool showScribing = true;
        private bool showDelete = true;
        private bool showNull = true;

        /// <summary>
        /// Wires the popup and clear-button events, then installs the panel as the drop-down
        /// content.
        /// </summary>
        public DrillingEditor()
        {
            this.panelEditor = new DrillingPanelEditor(this);
            base.PopupClose += new EventHandler(this.OnPopupClose);
            base.PopupShowing += new EventHandler(this.OnPopupShowing);
            base.ButtonClearClick += new CancelEventHandler(this.OnButtonClearClick);
            base.ButtonClear.Visible = true;
            base.Controls.Add(this.panelEditor);
            // Keeps the text box itself non-editable, so its text comes only from UpdateText.
            base.ReadOnly = true;
            this.panelEditor.DoTrad();
            base.DropDownControl = this.panelEditor;
        }

        /// <summary>
        /// Builds the drilling types offered for a source drilling. Round, countersunk, punched,
        /// threaded and sloped sources get the full list filtered by the flags. Slotted kinds get
        /// it only when V0 is 0. For example, a slotted source with V0 = 5 gets the reduced list,
        /// which has no inline or scribing entries whatever the flags say.
        /// </summary>
        public static DrillingTypeCollection GetTypeCollection(SourceDrillingEventArgs sourceDrillingEventArgs, bool showInline, bool showScribing, bool showDelete, bool showNull)
        {
            DrillingValue source = sourceDrillingEventArgs.DrillingValue;
            bool fullList = (source.DrillingType == CamHoleType.ROUND)
                || (source.DrillingType == CamHoleType.COUNTERSUNK)
                || ((source.DrillingType == CamHoleType.SLOTTED) && (source.V0 == 0d))
                || ((source.DrillingType == CamHoleType.SLOTTED_COUNTERSUNK) && (source.V0 == 0d))
                || (source.DrillingType == CamHoleType.PUNCHED)
                || (source.DrillingType == CamHoleType.THREADED)
                || (source.DrillingType == CamHoleType.SLOPED);
            DrillingTypeCollection collection;
            if (fullList)
            {
                // Inline is withheld for sloped sources even when showInline is true.
                collection = DrillingTypeCollection.GetAll((source.DrillingType != CamHoleType.SLOPED) && showInline, showScribing, showNull, showDelete, false, false);
            }
            else
            {
                collection = DrillingTypeCollection.GetAll(false, false, showNull, showDelete, false, false);
            }
            // Translates the entries before the panel shows them.
            collection.DoTrad();
            return collection;
        }

        /// <summary>
        /// Setting Cancel leaves the current value in place.
        /// </summary>
        private void OnButtonClearClick(object sender, CancelEventArgs args)
        {
            if (this.readOnly)
            {
                args.Cancel = true;
                return;
            }

            // A value flagged as CAD drilling can't be cleared; only a null or non-CAD value is
            // reset to null.
            if ((this.Value == null) || !this.Value.CadDrilling)
            {
                this.Value = null;
            }
            else
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Called from the Value setter and whenever the stored value raises PropertyChanged, so
        /// the text always shows the current value.
        /// </summary>
        private void UpdateText()
        {
            if (this.Value != null)
            {
                this.Text = this.Value.GetStringValue(true);
            }
            else
            {
                this.Text = string.Empty;
            }
        }

        private void OnValuePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            this.UpdateText();
        }

        /// <summary>
        /// When read-only, closing the popup discards any edits made in the panel.
        /// </summary>
        private void OnPopupClose(object sender, EventArgs args)
        {
            if (this.readOnly)
            {
                return;
            }

            // Runs validation inside the panel so that pending edits are settled before its value
            // is read.
            this.panelEditor.Validate();
            // The panel's value is accepted if it is non-null and correct, and it is either a
            // delete marker or has a type other than NULL. A NULL type without the delete marker
            // is rejected.
            if ((this.panelEditor.Value != null) && (this.panelEditor.Value.IsDeleteValue || (this.panelEditor.Value.DrillingType != CamHoleType.NULL)) && this.panelEditor.Value.IsDrillingCorrect())
            {
                this.Value = this.panelEditor.Value.Copy();
            }
            else if ((this.Value == null) || !this.Value.CadDrilling)
            {
                this.Value = null;
            }
        }

        /// <summary>
        /// Asks for the source drilling first, because both the type list and the seeding of a new
        /// value depend on it.
        /// </summary>
        private void OnPopupShowing(object sender, EventArgs args)
        {
            SourceDrillingEventArgs e = new SourceDrillingEventArgs();
            this.OnSourceDrillingRequested(e);
            this.panelEditor.CanClear = this.ButtonClear.Visible;
            this.panelEditor.DrillingTypeCollection = GetTypeCollection(e, this.showInline, this.showScribing, this.showDelete, this.showNull);
            // An existing value is edited as a copy, so cancelling or rejecting the popup leaves
            // the stored value untouched. In this case the source drilling is not used for
            // seeding.
            if (this.drillingValue != null)
            {
                this.panelEditor.Value = this.drillingValue.Copy();
                return;
            }
            UnitEventArgs args2 = new UnitEventArgs(this.defaultUnit);
            this.OnDefaultUnitRequested(args2);
            // Builds a fresh value using the last known CAD flag and a unit that the handler may
            // have overridden.
            this.panelEditor.Value = new DrillingValue(this.cadDrilling, args2.Unit);
            this.panelEditor.Value.HandleGeometry = this.handleGeometry;
            if ((e != null) && (e.DrillingValue != null))
            {
                // The source's dimensions and angles are copied only when its type is a defined
                // CamHoleType member. Otherwise the new value keeps its defaults.
                if (Enum.IsDefined(typeof(CamHoleType), e.DrillingValue.DrillingType))
                {
                    this.panelEditor.Value.DrillingType = e.DrillingValue.DrillingType;
                    this.panelEditor.Value.Diameter = e.DrillingValue.Diameter;
                    this.panelEditor.Value.IsHdHole = e.DrillingValue.IsHdHole;
                    this.panelEditor.Value.V0 = e.DrillingValue.V0;
                    this.panelEditor.Value.V1 = e.DrillingValue.V1;
                    this.panelEditor.Value.V2 = e.DrillingValue.V2;
                    this.panelEditor.Value.V3 = e.DrillingValue.V3;
                    this.panelEditor.Value.SlopedAngle = e.DrillingValue.SlopedAngle;
                    this.panelEditor.Value.SlopedAngleStart = e.DrillingValue.SlopedAngleStart;
                }
            }
        }

        protected virtual void OnDefaultUnitRequested(UnitEventArgs e)
        {
            UnitEventHandler handler = this.DefaultUnitRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnSourceDrillingRequested(SourceDrillingEventArgs e)
        {
            SourceDrillingEventHandler handler = this.SourceDrillingRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Cancelling here keeps focus in the control while it holds no value or a NULL type. The
        /// base handler still runs with the cancel flag already set.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if ((this.Value == null) || (this.Value.DrillingType == CamHoleType.NULL))
            {
                e.Cancel = true;
            }
            base.OnValidating(e);
        }

        /// <summary>
        /// Has no setter; it changes only when a non-null Value is assigned.
        /// </summary>
        public bool CadDrilling
        {
            get
            {
                return this.cadDrilling;
            }
        }

        /// <summary>
        /// These overrides re-expose the base buttons while hiding them from the designer and from
        /// serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevComponents.Editors.InputButtonSettings ButtonClear
        {
            get
            {
                return base.ButtonClear;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevComponents.Editors.InputButtonSettings ButtonCustom
        {
            get
            {
                return base.ButtonCustom;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevComponents.Editors.InputButtonSettings ButtonCustom2
        {
            get
            {
                return base.ButtonCustom2;
            }
        }

        /// <summary>
        /// Unite.Null is refused with an exception. PropertyChanged is raised only on a real
        /// change.
        /// </summary>
        [Category("Fabrikam"), Description("Unité par défaut."), Browsable(true), Bindable(true)]
        public Unite DefaultUnit
        {
            get
            {
                return this.defaultUnit;
            }
            set
            {
                if (value == Unite.Null)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (this.defaultUnit != value)
                {
                    this.defaultUnit = value;
                    this.OnPropertyChanged("DefaultUnit");
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control DropDownControl
        {
            get
            {
                return base.DropDownControl;
            }
        }

        public bool HandleGeometry
        {
            get
            {
                return this.handleGeometry;
            }
        }

        /// <summary>
        /// None of the show flags raises PropertyChanged. A change takes effect the next time the
        /// popup opens.
        /// </summary>
        [Category("Fabrikam"), Description("Affiche le choix Delete"), Browsable(true), Bindable(true)]
        public bool ShowDelete
        {
            get
            {
                return this.showDelete;
            }
            set
            {
                this.showDelete = value;
            }
        }

        [Category("Fabrikam"), Description("Affiche le choix Inline"), Browsable(true), Bindable(true)]
        public bool ShowInline
        {
            get
            {
                return this.showInline;
            }
            set
            {
                this.showInline = value;
            }
        }

        [Category("Fabrikam"), Description("Affiche le choix Null"), Browsable(true), Bindable(true)]
        public bool ShowNull
        {
            get
            {
                return this.showNull;
            }
            set
            {
                this.showNull = value;
            }
        }

        [Category("Fabrikam"), Description("Affiche le choix Scribing"), Browsable(true), Bindable(true)]
        public bool ShowScribing
        {
            get
            {
                return this.showScribing;
            }
            set
            {
                this.showScribing = value;
            }
        }

        /// <summary>
        /// The getter returns the stored copy itself, so edits made through it reach
        /// OnValuePropertyChanged and update the text.
        /// </summary>
        [Category("Fabrikam"), Description("Valeur."), Browsable(true), Bindable(true)]
        public DrillingValue Value
        {
            get
            {
                return this.drillingValue;
            }
            set
            {
                // An equal value is ignored, so the text refresh and the notification happen only
                // on a change.
                if (this.drillingValue != value)
                {
                    DrillingValue value2 = null;
                    if (value != null)
                    {
                        // A copy is stored, so later changes to the caller's object neither alter
                        // this control nor refresh its text.
                        value2 = value.Copy();
                    }
                    if (this.drillingValue != null)
                    {
                        // Detaches from the old copy so that its later changes no longer touch
                        // this control's text.
                        this.drillingValue.PropertyChanged -= new PropertyChangedEventHandler(this.OnValuePropertyChanged);
                    }
                    this.drillingValue = value2;
                    if (this.drillingValue != null)
                    {
                        this.drillingValue.PropertyChanged += new PropertyChangedEventHandler(this.OnValuePropertyChanged);
                        // This reads the new copy. A null assignment leaves cadDrilling and
                        // handleGeometry at their previous values.
                        this.cadDrilling = this.Value.CadDrilling;
                        this.handleGeometry = this.Value.HandleGeometry;
                    }
                    this.UpdateText();
                    this.OnPropertyChanged("Value");
                }
            }
        }

        [Category("Fabrikam"), Description("Indique si le contrôle est en lecture seul."), Browsable(true), Bindable(true)]
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                if (this.readOnly != value)
                {
                    // This flag is separate from base.ReadOnly, which stays true; while it is set,
                    // the clear button and the popup leave the value unchanged.
                    this.readOnly = value;
                    this.OnPropertyChanged("ReadOnly");
                }
            }
        }

        [Category("Fabrikam"), Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A handler may set the Unit of the arguments; the value passed in starts as DefaultUnit.
        /// </summary>
        [Category("Fabrikam"), Description("Demande l'unité à utiliser en cas de création de valeur.")]
        public event UnitEventHandler DefaultUnitRequested;

        /// <summary>
        /// A handler fills DrillingValue on the arguments. That value drives the type list and the
        /// seeding of a new value in OnPopupShowing.
        /// </summary>
        [Category("Fabrikam"), Description("Demande quelle est la type de drilling source.")]
        public event SourceDrillingEventHandler SourceDrillingRequested;
    }
}
