/*
 * A user control for editing one shipment status entry: a status drop-down, an employee search box
 * and a date-time input, all inside a group panel. Changes in the three inputs are passed on
 * through PropertyChanged under fixed names. The date becomes a mandatory field when a status is
 * selected or the status row is hidden. That rule is recomputed on load and on each status change,
 * and Verify then checks it together with the employee box. Locking disables the inputs and shows
 * a padlock, and EnableStatus and EnableEmployee are ignored while the control is locked.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using Jalvavel.Forms.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    ///  Contrôle pour éditer un statut d'évolution des expéditions.
    /// </summary>
    public class ShippingStatusEditor : SpUserControl, INotifyPropertyChanged
    {
        #region -- Fields --

        /// <summary>
        ///  Contrôle des champs obligatoires.
        /// </summary>
        private ChampObligatoire _mandatory;

        /// <summary>
        ///  Indique si les statuts sont affichés ou cachés.
        /// </summary>
        private bool _showStatus = true;

        /// <summary>
        ///  Indique si le contrôle des statuts est verrouillé.
        /// </summary>
        private bool _isLocked = false;

        /// <summary>
        ///  Indique si le contrôle est activé.
        /// </summary>
        private bool _Enabled = true;

        /// <summary>
        ///  Style de la bordure intérieure.
        /// </summary>
        private eStyleBorderType _innerBorderStyle = eStyleBorderType.Solid;

        #endregion

        #region -- Constructor --

        /// <summary>
        ///  Constructeur.
        /// </summary>
        public ShippingStatusEditor() : base()
        {
            // Must run first, because it creates every child control that the following lines
            // subscribe to and configure.
            InitializeComponent();

            // Contrôle des champs obligatoires.
            this._mandatory = new ChampObligatoire();

            // Mise à jour des champs obligatoires lors du changement de statut.
            this._combo_Status.SelectedValueChanged += _selectedValueChanged;

            // Evènement lors de la sélection d'un employé.
            this._cb_Employe.KeySelected += _employeSelected;

            // Evènement lors du changement de date.
            this._dt_Date.ValueChanged += _valueChanged;

            // Employés de la société courante.
            this._cb_Employe.ModeRequete = true;
            // The designer leaves Requete null, so the employee query is built here from
            // CurrentCompany.ID once, at construction.
            this._cb_Employe.Requete = Employee_Factory.RequeteByCpyId(CurrentCompany.ID);

            // Mise à jour de la date avec la culture actuelle.
            this._dt_Date.Format = eDateTimePickerFormat.Custom;
            // Joins the culture's short date pattern and long time pattern with a space; for fr-FR
            // this gives "dd/MM/yyyy HH:mm:ss".
            this._dt_Date.CustomFormat = string.Format("{0} {1}", Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture.DateTimeFormat.LongTimePattern);

            // Image du verrou.
            this._picLock.Visible = false;
            // The padlock image is loaded once here; only the IsLocked setter makes it visible.
            this._picLock.Image = ShippingGeneralRes.Locked.ToBitmap();
        }

        #endregion

        #region -- Properties --

        /// <summary>
        ///  Style de la bordure intérieure.
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Style de la bordure intérieure.")]
        [DefaultValue(eStyleBorderType.Solid)]
        public eStyleBorderType InnerBorderStyle
        {
            get
            {
                return _innerBorderStyle;
            }
            set
            {
                _innerBorderStyle = value;
                // Pushes the value to the content panel's style, while the field only serves the
                // getter.
                this._gp_Content.Style.Border = value;
            }
        }

        /// <summary>
        ///  Error provider à alimenter.
        /// </summary>
        [Browsable(false)]
        [Category("SelbeRel")]
        [Description("Error provider à alimenter.")]
        public new ElnoRa.ErrorProvider ErrorProvider
        {
            // Delegates to the mandatory-field checker. _updateMandatory assigns the internal
            // provider only if this is still null, so a provider set before load is kept.
            get { return this._mandatory.ErrorProvider; }
            set { this._mandatory.ErrorProvider = value; }
        }

        /// <summary>
        ///  Indique si le contrôle des statuts est verrouillé.
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Indique si le contrôle des statuts est verrouillé.")]
        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                // Unlocking does not re-enable the inputs; the caller has to set Enabled back to
                // true.
                _isLocked = value;

                // Activation du contrôle.
                if (value == true && _Enabled == true)
                    this.Enabled = false;

                // The padlock follows the lock flag, whatever the Enabled state is.
                this._picLock.Visible = value;
            }
        }

        /// <summary>
        ///  Indique si le contrôle est activé.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return this._Enabled;
            }
            set
            {
                // Returns early when the value is unchanged. Example: with Enabled true,
                // EnableStatus(false) followed by Enabled = true leaves the combo disabled.
                if (this._Enabled == value)
                    return;

                // This does not check the lock, so Enabled = true re-enables the inputs even while
                // the padlock is shown.
                this._Enabled = value;

                // Statut.
                this._combo_Status.Enabled = value;

                // Employé.
                this._cb_Employe.Enabled = value;
                // The date input always follows the employee box, as it does in EnableEmployee.
                this._dt_Date.Enabled = value;
            }
        }

        /// <summary>
        ///  Statut sélectionné.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Statut sélectionné.")]
        public int SelectedStatus
        {
            get
            {
                // 0 is the value that _updateMandatory treats as "no status selected".
                return this._combo_Status.SelectedValue.ToInt32(0);
            }
            set
            {
                this._combo_Status.SelectedValue = value;
            }
        }

        /// <summary>
        ///  Identifiant de l'employé.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Identifiant de l'employé.")]
        public new object EmployeeId
        {
            get
            {
                return _cb_Employe.ValeurCleInt;
            }
            set
            {
                _cb_Employe.ValeurCleInt = value;
            }
        }

        /// <summary>
        ///  Contrôle date du statut.
        /// </summary>
        [Browsable(false)]
        [Category("SelbeRel")]
        [Description("Contrôle date du statut.")]
        public ValvoNia.UI.SpDateTimeInput StatusDateControl
        {
            // Gives callers direct access to the inner date control, for example to set its limits
            // or styles.
            get { return _dt_Date; }
        }

        /// <summary>
        ///  Date de contrôle du statut.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Date de contrôle du statut.")]
        public new object StatusDate
        {
            get
            {
                // Typed as object, so the value passes through data binding without conversion
                // here.
                return this._dt_Date.ValueObject;
            }
            set
            {
                this._dt_Date.ValueObject = value;
            }
        }

        /// <summary>
        ///  Titre du contrôle.
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Titre du contrôle.")]
        public new string Title
        {
            get
            {
                return this._gp_Content.Text;
            }
            set
            {
                this._gp_Content.Text = value;
            }
        }

        /// <summary>
        ///  Indique si les statuts sont affichés.
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Titre du contrôle.")]
        [DefaultValue(true)]
        public bool ShowStatus
        {
            get
            {
                return this._showStatus;
            }
            set
            {
                this._showStatus = value;

                // Only moves the rows. The date requirement is not recomputed here, so it changes
                // at the next load or status change.
                this._updateUI();
            }
        }

        /// <summary>
        ///  ToolTip pour le verrou.
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("ToolTip pour le verrou.")]
        public string LockedToolTip
        {
            get { return this._tooltip.GetToolTip(this._picLock); }
            // The tooltip is attached to the padlock picture, so it shows only while the control
            // is locked.
            set { this._tooltip.SetToolTip(this._picLock, value); }
        }

        /// <summary>
        ///  Libellé de la date.
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Libellé de la date.")]
        public string DateLabel
        {
            get
            {
                return this._lblDate.Text;
            }
            set
            {
                this._lblDate.Text = value;
            }
        }

        #endregion

        #region -- Events --

        /// <summary>
        ///  Indique qu'une valeur change.
        /// </summary>
        private void _valueChanged(object sender, EventArgs e)
        {
            // These names are not property names of this control, so listeners must compare
            // against these exact strings.
            this._OnPropertyChanged("StatusDateValueChanged");
        }

        /// <summary>
        ///  Indique que la clé a été sélectionnée.
        /// </summary>
        private void _employeSelected(object sender, KeySelectedEventArgs e)
        {
            // Raised on a key selection in the search box, not on every keystroke.
            this._OnPropertyChanged("CbSelectedValueChanged");
        }

        /// <summary>
        ///  Indique que la valeur a changé dans la liste.
        /// </summary>
        private void _selectedValueChanged(object sender, EventArgs e)
        {
            // The mandatory rule is updated before listeners are notified, so handlers already see
            // whether the date is required.
            _updateMandatory();
            this._OnPropertyChanged("ComboBoxSelectedValueChanged");
        }

        #endregion

        #region -- Public methods --

        /// <summary>
        ///  Active ou non le controle des statuts.
        /// </summary>
        /// <param name="value"></param>
        public void EnableStatus(bool value)
        {
            // While locked, the call is dropped rather than deferred, so unlocking does not apply
            // the requested state.
            if (_isLocked == false)
                this._combo_Status.Enabled = value;
        }

        /// <summary>
        ///  Active ou non le contrôle des employés.
        /// </summary>
        /// <param name="value"></param>
        public void EnableEmployee(bool value)
        {
            // The employee box and the date are switched together.
            if (_isLocked == false)
            {
                this._cb_Employe.Enabled = value;
                this._dt_Date.Enabled = value;
            }
        }

        /// <summary>
        ///  Indique si le contrôle des statuts est activé.
        /// </summary>
        /// <returns></returns>
        public bool IsStatusEnabled()
        {
            // Returns the combo's own Enabled, which WinForms also reports as false when a parent
            // container is disabled.
            return this._combo_Status.Enabled;
        }

        /// <summary>
        ///  Indique si le contrôle des employés est activé.
        /// </summary>
        /// <returns></returns>
        public bool IsEmployeeEnabled()
        {
            return this._cb_Employe.Enabled;
        }

        /// <summary>
        ///  Efface le contenu du contrôle.
        /// </summary>
        public void ResetDate()
        {
            this._dt_Date.ResetValue();
        }

        /// <summary>
        ///  Alimente le contrôle avec la liste déroulante des statuts.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        public void SetStatusCollection<T>(TradComboList<T> list) where T: TradComboListItem
        {
            // Traduction des étapes
            list.DoTrad();

            // Chargement dans le contrôle.
            this._combo_Status.DataSource = list;
        }

        /// <summary>
        ///  Contrôle les éléments saisis.
        /// </summary>
        /// <param name="clear"></param>
        public void Verify(bool clear = false)
        {
            // Checks the fields registered in the checker, which is the date when it is required;
            // clear is passed through.
            this._mandatory.Verify(clear);

            // The employee box is validated separately. Its error goes to the internal provider,
            // not to the one set through ErrorProvider.
            if (this._cb_Employe.Validate() == false)
                this._errorProvider.SetError(this._cb_Employe, Traduction.TradWord("Champ obligatoire"));
        }

        /// <summary>
        ///  Traduction du contrôle.
        /// </summary>
        public void DoTrad()
        {
            // The current text is the translation key, so a second call passes the already
            // translated text back as the key.
            this.lblStatus.Text = Traduction.TradWord(this.lblStatus.Text);
            this._lblDate.Text = Traduction.TradWord(this._lblDate.Text);
            this._lblEmployee.Text = Traduction.TradWord(this._lblEmployee.Text);
        }

        #endregion

        #region -- Protected and internal methods --

        /// <summary>
        ///  Chargement du contrôle.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Runs after base loading so the rule reflects any status already set by the caller or
            // by binding.
            base.OnLoad(e);

            // Mise à jour du controle des valeurs obligatoires
            this._updateMandatory();
        }

        #endregion

        #region -- Private methods --

        /// <summary>
        ///  Mise à jour du champ obligatoire de la date.
        /// </summary>
        private void _updateMandatory()
        {
            // Removing first avoids a double registration, so each call starts again from a date
            // that is not required.
            this._mandatory.Remove(this._dt_Date);

            // Si un statut est sélectionné ou si les statuts sont cachés, la date est obligatoire.
            if (this.SelectedStatus != 0 || _showStatus == false)
                this._mandatory.Add(this._dt_Date);

            // Falls back to the internal provider only when none has been supplied.
            if (this._mandatory.ErrorProvider == null)
                this._mandatory.ErrorProvider = this._errorProvider;
        }

        /// <summary>
        ///  Mise à jour de l'affichage.
        /// </summary>
        private void _updateUI()
        {
            // Affichage du statut.
            this.lblStatus.Visible = _showStatus;
            // The label and the combo are hidden together.
            this._combo_Status.Visible = _showStatus;

            // Déplacement des contrôles si le statut n'est pas affiché.
            if (_showStatus == false)
            {
                // When the status row is hidden, the employee row takes its place. The label moves
                // to 14 and the box to 11, and the date row follows 27 pixels lower, at 41 and 38.
                this._lblEmployee.Top = this.lblStatus.Top;
                this._lblDate.Top = this._lblEmployee.Top + 27;
                this._cb_Employe.Top = this._combo_Status.Top;
                this._dt_Date.Top = this._cb_Employe.Top + 27;
            }
            // Affichage normal.
            else
            {
                // Normal layout adds 27 per row: employee at 41 and 38, date at 68 and 65, the
                // same positions as in the designer.
                this._lblEmployee.Top = this.lblStatus.Top + 27;
                this._lblDate.Top = this._lblEmployee.Top + 27;
                this._cb_Employe.Top = this._combo_Status.Top + 27;
                this._dt_Date.Top = this._cb_Employe.Top + 27;
            }
        }

        #endregion

        #region -- Interface INotifyPropertyChanged --

        /// <summary>
        ///  Evènement levé pour chaque changement de valeur.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///  Lance le Changed des propriétés.
        /// </summary>
        /// <param name="prop">Nom de la propriété.</param>
        private void _OnPropertyChanged(string prop)
        {
            // Raised only when a listener is subscribed.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        #endregion

        #region -- Dispose --

        /// <summary>
        /// Disposes the components container, which holds the error provider and the tooltip; base
        /// disposal handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region -- Component Designer generated code --

        /// <summary>
        /// Container that owns the error provider and the tooltip created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupPanel _gp_Content;
        private LabelX _lblEmployee;
        private LabelX lblStatus;
        private PanelEx _panel;
        private LabelX _lblDate;
        private ValvoNia.UI.SpDateTimeInput _dt_Date;
        private ElnoRa.SpComboBox _combo_Status;
        /// <summary>
        /// The designer binds this box to the Employee table, showing Name and keyed on ID.
        /// </summary>
        private DBSearchTextBox _cb_Employe;
        private ElnoRa.ErrorProvider _errorProvider;
        private PictureBox _picLock;
        private System.Windows.Forms.ToolTip _tooltip;

        /// <summary>
        /// Designer layout: a 348 by 115 group panel inside a panel that fills the control, with
        /// the control capped at 355 by 121. Rows are 27 pixels apart, which _updateUI relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._gp_Content = new DevComponents.DotNetBar.Controls.GroupPanel();
            this._picLock = new System.Windows.Forms.PictureBox();
            this._dt_Date = new ValvoNia.UI.SpDateTimeInput();
            this._lblDate = new DevComponents.DotNetBar.LabelX();
            this._combo_Status = new ElnoRa.SpComboBox();
            this._lblEmployee = new DevComponents.DotNetBar.LabelX();
            this.lblStatus = new DevComponents.DotNetBar.LabelX();
            this._cb_Employe = new ElnoRa.Data.DBSearchTextBox();
            this._panel = new DevComponents.DotNetBar.PanelEx();
            this._errorProvider = new ElnoRa.ErrorProvider(this.components);
            this._tooltip = new System.Windows.Forms.ToolTip(this.components);
            this._gp_Content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dt_Date)).BeginInit();
            this._panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _gp_Content
            // 
            this._gp_Content.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gp_Content.CanvasColor = System.Drawing.SystemColors.Control;
            this._gp_Content.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._gp_Content.Controls.Add(this._picLock);
            this._gp_Content.Controls.Add(this._dt_Date);
            this._gp_Content.Controls.Add(this._lblDate);
            this._gp_Content.Controls.Add(this._combo_Status);
            this._gp_Content.Controls.Add(this._lblEmployee);
            this._gp_Content.Controls.Add(this.lblStatus);
            this._gp_Content.Controls.Add(this._cb_Employe);
            this._gp_Content.Location = new System.Drawing.Point(3, 0);
            this._gp_Content.Name = "_gp_Content";
            this._gp_Content.Size = new System.Drawing.Size(348, 115);
            this._gp_Content.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._gp_Content.Style.BackColorGradientAngle = 90;
            this._gp_Content.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._gp_Content.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._gp_Content.Style.BorderBottomWidth = 1;
            this._gp_Content.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._gp_Content.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._gp_Content.Style.BorderLeftWidth = 1;
            this._gp_Content.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._gp_Content.Style.BorderRightWidth = 1;
            this._gp_Content.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._gp_Content.Style.BorderTopWidth = 1;
            this._gp_Content.Style.CornerDiameter = 4;
            this._gp_Content.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this._gp_Content.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this._gp_Content.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._gp_Content.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this._gp_Content.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._gp_Content.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._gp_Content.TabIndex = 0;
            this._gp_Content.Text = "Statut";
            // 
            // _picLock
            // 
            this._picLock.Location = new System.Drawing.Point(320, 0);
            this._picLock.Name = "_picLock";
            this._picLock.Size = new System.Drawing.Size(16, 16);
            this._picLock.TabIndex = 6;
            this._picLock.TabStop = false;
            this._picLock.Visible = false;
            // 
            // _dt_Date
            // 
            this._dt_Date.BackgroundStyle.Class = "DateTimeInputBackground";
            this._dt_Date.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._dt_Date.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this._dt_Date.ButtonDropDown.Visible = true;
            this._dt_Date.IsPopupCalendarOpen = false;
            this._dt_Date.Location = new System.Drawing.Point(111, 65);
            this._dt_Date.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this._dt_Date.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._dt_Date.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this._dt_Date.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this._dt_Date.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this._dt_Date.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this._dt_Date.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._dt_Date.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this._dt_Date.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this._dt_Date.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._dt_Date.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
            this._dt_Date.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this._dt_Date.MonthCalendar.MarkedDates = new System.DateTime[0];
            this._dt_Date.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this._dt_Date.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._dt_Date.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this._dt_Date.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._dt_Date.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._dt_Date.MonthCalendar.TodayButtonVisible = true;
            this._dt_Date.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this._dt_Date.Name = "_dt_Date";
            this._dt_Date.Size = new System.Drawing.Size(200, 20);
            this._dt_Date.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._dt_Date.TabIndex = 5;
            // 
            // _lblDate
            // 
            this._lblDate.AutoSize = true;
            this._lblDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._lblDate.Location = new System.Drawing.Point(10, 68);
            this._lblDate.Name = "_lblDate";
            this._lblDate.Size = new System.Drawing.Size(26, 15);
            this._lblDate.TabIndex = 4;
            this._lblDate.Text = "Date";
            // 
            // _combo_Status
            // 
            this._combo_Status.DisplayMember = "Text";
            this._combo_Status.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._combo_Status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._combo_Status.FormattingEnabled = true;
            this._combo_Status.ItemHeight = 14;
            this._combo_Status.Location = new System.Drawing.Point(111, 11);
            this._combo_Status.Name = "_combo_Status";
            this._combo_Status.Size = new System.Drawing.Size(200, 20);
            this._combo_Status.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._combo_Status.TabIndex = 1;
            this._combo_Status.ValueMember = "Value";
            // 
            // _lblEmployee
            // 
            this._lblEmployee.AutoSize = true;
            this._lblEmployee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._lblEmployee.Location = new System.Drawing.Point(10, 41);
            this._lblEmployee.Name = "_lblEmployee";
            this._lblEmployee.Size = new System.Drawing.Size(45, 15);
            this._lblEmployee.TabIndex = 2;
            this._lblEmployee.Text = "Employé";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.Location = new System.Drawing.Point(10, 14);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(31, 15);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Statut";
            // 
            // _cb_Employe
            // 
            this._cb_Employe.AffichageIcone = true;
            this._cb_Employe.AllowDBNull = true;
            this._cb_Employe.AutoCreation = false;
            this._cb_Employe.BackColor = System.Drawing.Color.Transparent;
            this._cb_Employe.bConfirmeCreation = true;
            this._cb_Employe.Champ = "Name";
            this._cb_Employe.ChampCle = "ID";
            this._cb_Employe.ChampDefaultSort = null;
            this._cb_Employe.ForbiddenChar = null;
            this._cb_Employe.HasEmptyRow = false;
            this._cb_Employe.Location = new System.Drawing.Point(111, 38);
            this._cb_Employe.MandatoryField = false;
            this._cb_Employe.Margin = new System.Windows.Forms.Padding(0);
            this._cb_Employe.MaximumSize = new System.Drawing.Size(1000, 20);
            this._cb_Employe.MaxLength = 32767;
            this._cb_Employe.MinimumSize = new System.Drawing.Size(60, 20);
            this._cb_Employe.ModeRequete = true;
            this._cb_Employe.Name = "_cb_Employe";
            this._cb_Employe.ReadOnly = false;
            this._cb_Employe.Requete = null;
            this._cb_Employe.SelectionLength = 0;
            this._cb_Employe.SelectionStart = 0;
            this._cb_Employe.Size = new System.Drawing.Size(200, 20);
            this._cb_Employe.TabIndex = 3;
            this._cb_Employe.Table = "Employee";
            this._cb_Employe.Titre = "Employé";
            // 
            // _panel
            // 
            this._panel.CanvasColor = System.Drawing.SystemColors.Control;
            this._panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._panel.Controls.Add(this._gp_Content);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point(0, 0);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(355, 121);
            this._panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._panel.Style.GradientAngle = 90;
            this._panel.TabIndex = 0;
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // ShippingStatusEditor
            // 
            this.Controls.Add(this._panel);
            this.MaximumSize = new System.Drawing.Size(355, 121);
            this.Name = "ShippingStatusEditor";
            this.Size = new System.Drawing.Size(355, 121);
            this._gp_Content.ResumeLayout(false);
            this._gp_Content.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dt_Date)).EndInit();
            this._panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
