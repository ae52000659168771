/*
 * A WinForms user control that edits an entity's status together with the employee and date tied
 * to it, inside a rounded group panel. Changes in the status combo, employee selector and date
 * input are re-raised as this control's own PropertyChanged, named SelectedStatus, EmployeeId and
 * StatusDate. The host supplies the status list with SetStatusCollection and the employee list
 * with SetEmployees, and binds each field to bsViewModel's data source with the Set...Databinding
 * methods. CreationMode, ReadOnly and IsLocked together decide which inner controls are enabled
 * and which fields ChampObligatoire treats as mandatory. Verify then marks missing input on the
 * error provider.
 */
using SpDateTimeInput = ElnoRa.SpDateTimeInput;
using SpComboBox = ElnoRa.SpComboBox;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.SelectTextBox;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
	/// <summary>
	/// Contrôle d'édition du statut avec informations de dates 
	/// </summary>
	internal class StockEntityStatusEditor : SpUserControl, INotifyPropertyChanged
	{
		#region Fields

		/// <summary>
		/// Holds the controls that must be filled in. SetProperty rebuilds it, and the
		/// ErrorProvider property reads and writes its error provider.
		/// </summary>
		private ChampObligatoire _ChampObligatoire;
		/// <summary>
		/// While true, EnableStatus and EnableEmployee do nothing, so CreationMode changes no
		/// longer toggle the inner controls.
		/// </summary>
		private bool _Locked;
		private bool _CreationMode;
		private bool _ReadOnly;
		/// <summary>
		/// Handed to the employee selector each time it asks for its entities; it stays null until
		/// SetEmployees is called.
		/// </summary>
		private EmployeeViewModelList _Employees;

		#endregion

		#region Constructor-Dispose
		
		internal StockEntityStatusEditor()
		{
			InitializeComponent();
			#region Initialisation des contrôles
			_ChampObligatoire = new ChampObligatoire();
			// Handlers are attached after InitializeComponent, so the designer's initial
			// assignments raise no PropertyChanged.
			_StatusSelector.SelectedValueChanged += StatusChanged;
			_EmployeeSelectControl.EntitiesListRequired += SelectEntitiesListRequired;
			_EmployeeSelectControl.PropertyChanged += EmployeeChanged;
			_StatusDateControl.ValueChanged += DateControlChanged;
			// Shows both the date and the time selectors, because the status date carries a time
			// of day.
			_StatusDateControl.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
			_StatusDateControl.Format = eDateTimePickerFormat.Custom;
			_StatusDateControl.CustomFormat = string.Format("", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern, ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern);
			_PictLocked.Visible = false;
			// The lock picture stays hidden until IsLocked is set to true.
			_PictLocked.Image = StockGeneralRes.Locked.ToBitmap();
			#endregion
		}

		/// <summary>
		/// Libère les ressources utilisées
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the error provider, binding source and tooltip, because all three
			// were created with it as container.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#endregion

		#region Delegates-Handlers-Events

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Lève l'événement PropertyChanged
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				// The names raised are this control's property names, not those of the inner
				// controls, so bindings on this control react.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Modification de validation de la date courante
		/// </summary>
		private void DateControlChanged(object sender, EventArgs e)
		{
			OnPropertyChanged("StatusDate");
		}

		/// <summary>
		/// Modification de l'employé sélectionnée
		/// </summary>
		private void EmployeeChanged(object sender, PropertyChangedEventArgs e)
		{
			// Every property change reported by the selector is forwarded as EmployeeId, whatever
			// e.PropertyName says.
			OnPropertyChanged("EmployeeId");
		}

		/// <summary>
		/// Modification du statut sélectionné
		/// </summary>
		private void StatusChanged(object sender, EventArgs e)
		{
			OnPropertyChanged("SelectedStatus");
		}
        /// <summary>
        /// Déclenché par le control de sélection de collection intelligente
        /// </summary>
        private void SelectEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
        {
            // The selector pulls the list lazily at this point, so a later SetEmployees call is
            // seen on its next request.
            e.Entities = _Employees;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Style de la bordure intérieure
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue(eStyleBorderType.Solid)]
		[Description("Style de la bordure intérieure.")]
		public eStyleBorderType InnerBorderStyle
		{
			get { return _InnerBorderStyle; }
			set
			{
				// The value is also pushed to the group panel's border style, so the panel redraws
				// with it.
				_InnerBorderStyle = value;
				_GroupPanel.Style.Border = value;
			}
		}
		private eStyleBorderType _InnerBorderStyle = eStyleBorderType.Solid;
        /// <summary>
        /// Indique l'error provider utilisé pour le contrôle
        /// </summary>
        [Browsable(false)]
        [Category("Contoso")]
        [Description("Error provider à alimenter.")]
        public ElnoRa.ErrorProvider ErrorProvider
        {
            // Setting this before SetProperty runs stops SetProperty from replacing it with the
            // internal _ErrorProvider.
            get { return _ChampObligatoire.ErrorProvider; }
            set { _ChampObligatoire.ErrorProvider = value; }
        }
        /// <summary>
        /// Indique si les modifications du contrôle sont verrouillées
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [Description("Indique si le contrôle des statuts est verrouillé.")]
        public bool IsLocked
        {
            get { return _Locked; }
            set
            {
                // Locking forces Enabled to false once, but unlocking does not restore it; call
                // Enabled = true explicitly after unlocking.
                _Locked = value;
                if (value)
                {
                    if (_Enabled)
                    {
                        // This is the hiding Enabled below, so only the three inner editors are
                        // disabled.
                        Enabled = false;
                    }
                }
                _PictLocked.Visible = value;
            }
        }
        /// <summary>
        /// Enabled personnalisé pour verouiller le contrôle
        /// </summary>
        public new bool Enabled
        {
            get { return _Enabled; }
            set
            {
                // It hides Control.Enabled, so the labels and panel keep their state. It also
                // ignores _Locked, unlike EnableStatus and EnableEmployee.
                if (_Enabled != value)
                {
                    _Enabled = value;
                    _StatusSelector.Enabled = value;
                    _EmployeeSelectControl.Enabled = value;
                    _StatusDateControl.Enabled = value;
                }
            }
        }
        private bool _Enabled = true;
        /// <summary>
        /// Indique si le mode de création est actif
        /// </summary>
        public bool CreationMode
        {
            get { return _CreationMode; }
            set
            {
                if (_CreationMode != value)
                {
                    _CreationMode = value;
                }
                // These steps run on every assignment of true, even when the mode was already on:
                // the employee is cleared and the date is set to the current time passed through
                // RemoveMs.
                if (_CreationMode)
                {
                    _EmployeeSelectControl.SetSelectedEntity(null);
                    _StatusDateControl.Value = DateTime.Now.RemoveMs();
                }

                // Both helpers read _ReadOnly, and the ReadOnly setter applies nothing itself, so
                // set ReadOnly before CreationMode.
                SetEnableProperty();
                SetProperty();
            }
        }
        /// <summary>
        /// Indique si les dates sont en consultation seulement
        /// </summary>
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                // Only stores the flag; it takes effect at the next CreationMode assignment.
                if (_ReadOnly != value)
                {
                    _ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// Obtient le contrôle des statuts
        /// </summary>
        public SpComboBox StatusControl
        {
            get
            {
                return _StatusSelector;
            }
        }

        /// <summary>
        /// Statut sélectionné
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        [Category("Contoso")]
        [Description("Statut sélectionné.")]
        public int SelectedStatus
        {
            get { return _StatusSelector.SelectedValue.ToInt32(); }
            set
            {
                // The value must match a value member of the list given to SetStatusCollection for
                // an item to be selected.
                _StatusSelector.SelectedValue = value;
            }
        }

        /// <summary>
        /// Obtient le contrôle de date associée au statut
        /// </summary>
        [Browsable(false)]
        [Category("Contoso")]
        [Description("Contrôle date du statut.")]
        public SpDateTimeInput StatusDateControl
        {
            get
            {
                return _StatusDateControl;
            }
        }

        /// <summary>
        /// Date du statut
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        [Category("Contoso")]
        [Description("Date du statut.")]
        public object StatusDate
        {
            // Typed as object to match the ValueObject property that SetDateDatabinding binds.
            get { return _StatusDateControl.ValueObject; }
            set { _StatusDateControl.ValueObject = value; }
        }

        /// <summary>
        /// Titre du contrôle
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [Description("Titre du contrôle.")]
        public string Title
        {
            get { return _GroupPanel.Text; }
            set { _GroupPanel.Text = value; }
        }

        /// <summary>
        /// Afficher ou non la liste des statuts
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [DefaultValue(true)]
        [Description("Affichage de la liste des statuts.")]
        public bool ShowStatus
        {
            get { return _ShowStatus; }
            set
            {
                _ShowStatus = value;
                // Rows are shifted at once, so toggling at run time re-lays out the panel.
                SetControlsyShowStatus();
            }
        }
        private bool _ShowStatus = true;

        /// <summary>
        /// Gets or sets locked picture tool tip
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [Description("ToolTip pour le verrou.")]
        public string LockedToolTip
        {
            get { return _ToolTipLock.GetToolTip(_PictLocked); }
            set { _ToolTipLock.SetToolTip(_PictLocked, value); }
        }

        /// <summary>
        /// Gets or sets the control label text
        /// </summary>
        [Browsable(true)]
        [Category("Contoso")]
        [Description("Libellé de la date.")]
        public string DateLabel
        {
            get { return _LabelDate.Text; }
            set { _LabelDate.Text = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Status is editable only outside creation mode and employee/date only inside it. For
        /// example, ReadOnly false with CreationMode true gives status disabled and employee plus
        /// date enabled. ReadOnly true disables all three.
        /// </summary>
        private void SetEnableProperty()
        {
            EnableStatus(!_ReadOnly && !_CreationMode);
            EnableEmployee(!_ReadOnly && _CreationMode);
        }
        /// <summary>
        /// The date becomes mandatory only when editable and in creation mode. The employee
        /// selector is never added and is checked separately by Verify.
        /// </summary>
        private void SetProperty()
        {
            _ChampObligatoire.Clear();
            if (!_ReadOnly)
            {
                if (_CreationMode)
                {
                    _ChampObligatoire.Add(_StatusDateControl);
                }
            }
            // Falls back to the internal provider only when none was assigned through the
            // ErrorProvider property.
            if (_ChampObligatoire.ErrorProvider == null)
            {
                _ChampObligatoire.ErrorProvider = _ErrorProvider;
            }
        }

        /// <summary>
        /// Rows sit 27 pixels apart. With the designer values (status label at 14, selector at 11),
        /// showing the status puts the employee row at 41/38 and the date row at 68/65. Hiding it
        /// moves the employee row to 14/11 and the date row to 41/38.
        /// </summary>
        private void SetControlsyShowStatus()
        {
            lblStatus.Visible = _ShowStatus;
            _StatusSelector.Visible = _ShowStatus;
            if (_ShowStatus)
            {
                _LabelEmployee.Top = lblStatus.Top + 27;
                _LabelDate.Top = _LabelEmployee.Top + 27;
                _EmployeeSelectControl.Top = _StatusSelector.Top + 27;
                _StatusDateControl.Top = _EmployeeSelectControl.Top + 27;
            }
            else
            {
                _LabelEmployee.Top = lblStatus.Top;
                _LabelDate.Top = _LabelEmployee.Top + 27;
                _EmployeeSelectControl.Top = _StatusSelector.Top;
                _StatusDateControl.Top = _EmployeeSelectControl.Top + 27;
            }
        }
        /// <summary>
        /// Activation ou non du status
        /// </summary>
        /// <param name="value">Actif ou non</param>
        public void EnableStatus(bool value)
        {
            // A locked control keeps its current enabled state.
            if (!_Locked)
            {
                _StatusSelector.Enabled = value;
            }
        }
        /// <summary>
        /// Activation ou non des contrôles de l'employé et de la date
        /// </summary>
        /// <param name="value">Actif ou non</param>
        public void EnableEmployee(bool value)
        {
            if (!_Locked)
            {
                _EmployeeSelectControl.Enabled = value;
                _StatusDateControl.Enabled = value;
            }
        }

        /// <summary>
        /// Indique si le contrôle statut est actif
        /// </summary>
        /// <returns>Actif ou non</returns>
        public bool IsStatusEnabled()
        {
            // Reads the inner combo itself, so it reflects EnableStatus, Enabled and locking
            // alike.
            return _StatusSelector.Enabled;
        }
        /// <summary>
        /// Indique si le contrôle d'employé est actif
        /// </summary>
        /// <returns>Actif ou non</returns>
        public bool IsEmployeeEnabled()
        {
            return _EmployeeSelectControl.Enabled;
        }
        /// <summary>
        /// Réinitialisation de la date saisie
        /// </summary>
        public void ResetDate()
        {
            _StatusDateControl.ResetValue();
        }

        /// <summary>
        /// Définition de la collection sourge du control
        /// </summary>
        /// <typeparam name="T">Type de collection</typeparam>
        /// <param name="list">Collection des statuts</param>
        public void SetStatusCollection<T>(TradComboList<T> list) where T : TradComboListItem
        {
            // Clearing bindings before replacing DataSource also drops any binding made by
            // SetStatusDatabinding, so bind after setting the collection.
            _StatusSelector.DataBindings.Clear();
            // Items are translated before binding so the combo shows translated text from the
            // start.
            list.DoTrad();
            _StatusSelector.DataSource = list;
        }

        /// <summary>
        /// Databinding du contrôle du statut
        /// </summary>
        /// <param name="modelPropertyName">Nom de la propriété à lier</param>
        public void SetStatusDatabinding(String modelPropertyName)
        {
            // Binds to the object held by bsViewModel.DataSource at call time, so assign that data
            // source first. Updates flow back to the model on every property change.
            _StatusSelector.DataBindings.Add("SelectedValue", bsViewModel.DataSource, modelPropertyName, true, DataSourceUpdateMode.OnPropertyChanged);
        }
        /// <summary>
        /// Définition de la collection des employés associés à l'entité à modifier
        /// </summary>
        /// <param name="employees">Collection d'employé</param>
        internal void SetEmployees(EmployeeViewModelList employees)
        {
            _Employees = employees;
        }
        /// <summary>
        /// Récupérer la liste des employés associés à l'entité en cours de modification
        /// </summary>
        internal EmployeeViewModelList GetEmployees() 
        {
            return _Employees;
        }
        /// <summary>
        /// Databinding du contrôle de l'employé
        /// </summary>
        /// <param name="modelPropertyName">Nom de la propriété à lier</param>
        public void SetEmployeeDatabinding(String modelPropertyName)
        {
            // SelectedEntityKey is bound with the same data source and update mode as the status
            // binding.
            _EmployeeSelectControl.DataBindings.Add("SelectedEntityKey", bsViewModel.DataSource, modelPropertyName, true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Databinding du contrôle de la date
        /// </summary>
        /// <param name="modelPropertyName">Nom de la propriété à lier</param>
        public void SetDateDatabinding(String modelPropertyName)
        {
            // Binding ValueObject lets the model receive the date input's value as an object.
            _StatusDateControl.DataBindings.Add("ValueObject", bsViewModel.DataSource, modelPropertyName, true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Réalise les ontrôles de saisie obligatoire.
        /// </summary>
        /// <param name="clear">Supprimer les erreurs visuelles précédentes.</param>
        public void Verify(bool clear = false)
        {
            // Mandatory fields are checked first, then the employee selector's own Validate. The
            // employee error always goes to the internal _ErrorProvider, and an empty message
            // clears it.
            _ChampObligatoire.Verify(clear);
            if (!_EmployeeSelectControl.Validate())
            {
                _ErrorProvider.SetError(_EmployeeSelectControl, "Obligatoire".TradWord());
            }
            else
            {
                _ErrorProvider.SetError(_EmployeeSelectControl, string.Empty);
            }
        }
        #endregion

        #region Methods SpUserControl

        /// <summary>
        /// Indique que l'on souhaite traduire la totalité du contrôle.
        /// </summary>
        public void DoTrad()
        {
            // Each label's current text is used as the translation key, so a second call would
            // feed already translated text back in.
            lblStatus.Text = lblStatus.Text.TradWord();
            _LabelEmployee.Text = _LabelEmployee.Text.TradWord();
            _LabelDate.Text = _LabelDate.Text.TradWord();
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private GroupPanel _GroupPanel;
        private LabelX _LabelEmployee;
        private LabelX lblStatus;
        private PanelEx _PanelMain;
        private LabelX _LabelDate;
        private SpDateTimeInput _StatusDateControl;
        private SpComboBox _StatusSelector;
        private SelectTextBoxControl _EmployeeSelectControl;
        private ElnoRa.ErrorProvider _ErrorProvider;
        private PictureBox _PictLocked;
        private System.Windows.Forms.ToolTip _ToolTipLock;
        /// <summary>
        /// Internal binding source whose DataSource the Set...Databinding methods bind against.
        /// </summary>
        internal BindingSource bsViewModel;

        /// <summary>
        /// Layout and initialization are suspended while the child controls are built and resumed
        /// at the end. MaximumSize pins the control at 355 by 121.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _GroupPanel = new GroupPanel();
            _PictLocked = new PictureBox();
            _StatusDateControl = new SpDateTimeInput();
            _LabelDate = new LabelX();
            _StatusSelector = new SpComboBox();
            _LabelEmployee = new LabelX();
            lblStatus = new LabelX();
            _EmployeeSelectControl = new SelectTextBoxControl();
            _PanelMain = new PanelEx();
            _ErrorProvider = new ElnoRa.ErrorProvider(components);
            bsViewModel = new BindingSource(components);
            _ToolTipLock = new System.Windows.Forms.ToolTip(components);
            _GroupPanel.SuspendLayout();
            ((ISupportInitialize)_PictLocked).BeginInit();
            ((ISupportInitialize)_StatusDateControl).BeginInit();
            _PanelMain.SuspendLayout();
            ((ISupportInitialize)_ErrorProvider).BeginInit();
            ((ISupportInitialize)bsViewModel).BeginInit();
            SuspendLayout();
            // 
            // _GroupPanel
            // 
            _GroupPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _GroupPanel.BackColor = Color.FromArgb(255, 255, 255);
            _GroupPanel.CanvasColor = SystemColors.Control;
            _GroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _GroupPanel.Controls.Add(_PictLocked);
            _GroupPanel.Controls.Add(_StatusDateControl);
            _GroupPanel.Controls.Add(_LabelDate);
            _GroupPanel.Controls.Add(_StatusSelector);
            _GroupPanel.Controls.Add(_LabelEmployee);
            _GroupPanel.Controls.Add(lblStatus);
            _GroupPanel.Controls.Add(_EmployeeSelectControl);
            _GroupPanel.DisabledBackColor = Color.Empty;
            _GroupPanel.Location = new Point(3, 0);
            _GroupPanel.Name = "_GroupPanel";
            _GroupPanel.Size = new Size(348, 115);
            _GroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            _GroupPanel.Style.BackColorGradientAngle = 90;
            _GroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            _GroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
            _GroupPanel.Style.BorderBottomWidth = 1;
            _GroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            _GroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
            _GroupPanel.Style.BorderLeftWidth = 1;
            _GroupPanel.Style.BorderRight = eStyleBorderType.Solid;
            _GroupPanel.Style.BorderRightWidth = 1;
            _GroupPanel.Style.BorderTop = eStyleBorderType.Solid;
            _GroupPanel.Style.BorderTopWidth = 1;
            _GroupPanel.Style.CornerDiameter = 4;
            _GroupPanel.Style.CornerType = eCornerType.Rounded;
            _GroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            _GroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            _GroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            _GroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
            _GroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
            _GroupPanel.TabIndex = 0;
            _GroupPanel.Text = "";
            // 
            // _PictLocked
            // 
            _PictLocked.Location = new Point(320, 0);
            _PictLocked.Name = "_PictLocked";
            _PictLocked.Size = new Size(16, 16);
            _PictLocked.TabIndex = 6;
            _PictLocked.TabStop = false;
            _PictLocked.Visible = false;
            // 
            // _StatusDateControl
            // 
            _StatusDateControl.BackgroundStyle.Class = "";
            _StatusDateControl.BackgroundStyle.CornerType = eCornerType.Square;
            _StatusDateControl.ButtonDropDown.Shortcut = eShortcut.AltDown;
            _StatusDateControl.ButtonDropDown.Visible = true;
            _StatusDateControl.IsPopupCalendarOpen = false;
            _StatusDateControl.Location = new Point(111, 65);
            _StatusDateControl.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            _StatusDateControl.MonthCalendar.CalendarDimensions = new Size(1, 1);
            _StatusDateControl.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            _StatusDateControl.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            _StatusDateControl.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            _StatusDateControl.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            _StatusDateControl.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            _StatusDateControl.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            _StatusDateControl.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            _StatusDateControl.MonthCalendar.DisplayMonth = new DateTime(2012, 5, 1, 0, 0, 0, 0);
            _StatusDateControl.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            _StatusDateControl.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            _StatusDateControl.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            _StatusDateControl.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            _StatusDateControl.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            _StatusDateControl.MonthCalendar.TodayButtonVisible = true;
            _StatusDateControl.Name = "_StatusDateControl";
            _StatusDateControl.Size = new Size(200, 20);
            _StatusDateControl.Style = eDotNetBarStyle.StyleManagerControlled;
            _StatusDateControl.TabIndex = 5;
            // 
            // _LabelDate
            // 
            _LabelDate.AutoSize = true;
            _LabelDate.BackgroundStyle.CornerType = eCornerType.Square;
            _LabelDate.Location = new Point(10, 68);
            _LabelDate.Name = "_LabelDate";
            _LabelDate.Size = new Size(26, 15);
            _LabelDate.TabIndex = 4;
            _LabelDate.Text = "";
            // 
            // _StatusSelector
            // 
            _StatusSelector.DisplayMember = "";
            _StatusSelector.DrawMode = DrawMode.OwnerDrawFixed;
            _StatusSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            _StatusSelector.ForeColor = Color.Black;
            _StatusSelector.FormattingEnabled = true;
            _StatusSelector.ItemHeight = 14;
            _StatusSelector.Location = new Point(111, 11);
            _StatusSelector.Name = "_StatusSelector";
            _StatusSelector.Size = new Size(200, 20);
            _StatusSelector.Style = eDotNetBarStyle.StyleManagerControlled;
            _StatusSelector.TabIndex = 1;
            _StatusSelector.ValueMember = "";
            // 
            // _LabelEmployee
            // 
            _LabelEmployee.AutoSize = true;
            _LabelEmployee.BackgroundStyle.CornerType = eCornerType.Square;
            _LabelEmployee.Location = new Point(10, 41);
            _LabelEmployee.Name = "_LabelEmployee";
            _LabelEmployee.Size = new Size(45, 15);
            _LabelEmployee.TabIndex = 2;
            _LabelEmployee.Text = "";
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.BackgroundStyle.CornerType = eCornerType.Square;
            lblStatus.Location = new Point(10, 14);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(31, 15);
            lblStatus.TabIndex = 0;
            lblStatus.Text = "";
            // 
            // _EmployeeSelectControl
            // 
            _EmployeeSelectControl.BackColor = Color.Transparent;
            _EmployeeSelectControl.DisplayButton = true;
            _EmployeeSelectControl.EnableButton = true;
            _EmployeeSelectControl.ForbiddenChars = null;
            _EmployeeSelectControl.Location = new Point(111, 38);
            _EmployeeSelectControl.ManageCompany = false;
            _EmployeeSelectControl.MandatoryField = false;
            _EmployeeSelectControl.Margin = new System.Windows.Forms.Padding(0);
            _EmployeeSelectControl.MaxLength = 32767;
            _EmployeeSelectControl.Name = "_EmployeeSelectControl";
            _EmployeeSelectControl.ReadOnly = false;
            _EmployeeSelectControl.Size = new Size(200, 22);
            _EmployeeSelectControl.TabIndex = 3;
            _EmployeeSelectControl.TitleTradKey = "";
            // 
            // _PanelMain
            // 
            _PanelMain.CanvasColor = SystemColors.Control;
            _PanelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _PanelMain.Controls.Add(_GroupPanel);
            _PanelMain.DisabledBackColor = Color.Empty;
            _PanelMain.Dock = DockStyle.Fill;
            _PanelMain.Location = new Point(0, 0);
            _PanelMain.Name = "_PanelMain";
            _PanelMain.Size = new Size(355, 121);
            _PanelMain.Style.Alignment = StringAlignment.Center;
            _PanelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _PanelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _PanelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _PanelMain.Style.GradientAngle = 90;
            _PanelMain.TabIndex = 0;
            // 
            // _ErrorProvider
            // 
            _ErrorProvider.ContainerControl = this;
            // 
            // StockEntityStatusEditor
            // 
            Controls.Add(_PanelMain);
            MaximumSize = new Size(355, 121);
            Name = "StockEntityStatusEditor";
            Size = new Size(355, 121);
            _GroupPanel.ResumeLayout(false);
            _GroupPanel.PerformLayout();
            ((ISupportInitialize)_PictLocked).EndInit();
            ((ISupportInitialize)_StatusDateControl).EndInit();
            _PanelMain.ResumeLayout(false);
            ((ISupportInitialize)_ErrorProvider).EndInit();
            ((ISupportInitialize)bsViewModel).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
