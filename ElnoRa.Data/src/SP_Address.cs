/*
 * Provides a WinForms user control, built from DotNetBar controls, for entering an address with
 * phone, fax, e-mail, contact, country and address type. The public properties keep no state of
 * their own: each reads and writes a child control directly, and only the read-only and visibility
 * flags live in fields. The constructor builds the controls, replaces the designer's length
 * limits, wires change events, swaps the City and Zip rows and fills the type combo. Every change
 * from a text box, search box or the combo ends in ChangedEventHandler(string), which refreshes
 * the map button and raises PropertyChanged. IsEmpty and the map button read the same child
 * controls that the properties expose.
 */
#define TRACE
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Runtime.CompilerServices;


using ValvoNia.Base;
using ElnoRa;
using ValvoNia.UI;
using NormeLin.Base;
using ElnoRa.Data;

#pragma warning disable

namespace ElnoRa.Data
{
    /// <summary>
    /// Contrôle pour l'entrée d'adresse
    /// </summary>
    public class SP_Address : SpUserControl, INotifyPropertyChanged
    {
        #region Constructeurs

        public SP_Address()
        {
            // Creates every child control. Each statement below dereferences one of them and would
            // throw NullReferenceException if moved above this call.
            InitializeComponent();

            // Shadows are turned off whatever the designer set, matching the false default of
            // IsShadowEnabled.
            groupPanel1.IsShadowEnabled = false;

            // Lengths come from the table constants and override the MaxLength values set in
            // InitializeComponent, so input can never exceed the column sizes.
            tbAd1.MaxLength = NormeLin.Base.Address.Address_Table.ADR_AD1_LENGTH;
            tbAd2.MaxLength = NormeLin.Base.Address.Address_Table.ADR_AD2_LENGTH;

            tbEmail.MaxLength = NormeLin.Base.Address.Address_Table.ADR_EML_LENGTH;
            tbZip.MaxLength = NormeLin.Base.Address.Address_Table.ADR_ZIP_LENGTH;
            tbCity.MaxLength = NormeLin.Base.Address.Address_Table.ADR_CIT_LENGTH;
            tbSta.MaxLength = NormeLin.Base.Address.Address_Table.ADR_STA_LENGTH;

            tbTel.MaxLength = NormeLin.Base.Address.Address_Table.ADR_TEL_LENGTH;
            tbFax.MaxLength = NormeLin.Base.Address.Address_Table.ADR_FAX_LENGTH;


            // Unlike the other limits, this one comes from the address-type table, because the box
            // shows that table's name field (Champ "ADR_TYP_NAM"). dbstbCTY_ID gets no override
            // and keeps the designer's 31.
            dbstbADR_TYP_ID.MaxLength = NormeLin.Base.Address_Type.Address_Type_Table.ADR_TYP_NAM_LENGTH;

            tbContact.MaxLength = NormeLin.Base.Address.Address_Table.ADR_CNT_LENGTH;

            // Only text boxes are wired here; the search boxes and the combo report changes
            // through their own handlers below.
            tbZip.TextChanged += ChangedEventHandler;
            tbAd2.TextChanged += ChangedEventHandler;
            tbAd1.TextChanged += ChangedEventHandler;
            tbSta.TextChanged += ChangedEventHandler;
            tbContact.TextChanged += ChangedEventHandler;

            tbFax.TextChanged += ChangedEventHandler;
            tbTel.TextChanged += ChangedEventHandler;
            tbEmail.TextChanged += ChangedEventHandler;
            tbCity.TextChanged += ChangedEventHandler;


            // Swaps the City and Zip rows laid out by the designer: City moves up to Zip's row
            // (top 67) and Zip moves down to City's (top 124), labels included.
            var temp_top_city = lblCity.Top;
            var temp_top_txb_city = tbCity.Top;

            // Réorganisation du design
            lblCity.Top = lblZip.Top;
            tbCity.Top = tbZip.Top;
            lblZip.Top = temp_top_city;
            tbZip.Top = temp_top_txb_city;



            // Swaps tab order to follow the new layout, so City gets index 2 and Zip index 4 and
            // tabbing goes from address lines to City before Zip.
            var z = tbCity.TabIndex;

            // With the designer values, Zip had 2 and City 4. After the swap the order reads tbAd1
            // 0, tbAd2 1, tbCity 2, tbSta 3, tbZip 4, which follows the rows at tops 67, 96 and
            // 124 from top to bottom.
            tbCity.TabIndex = tbZip.TabIndex;
            tbZip.TabIndex = z;

            // Init combobox
            cbAddressType.SelectedIndexChanged += CbAddressType_SelectedIndexChanged;

            // The handler is attached before the data source is set, so filling the list can
            // already raise a change for "cbAddressType" during construction.
            cbAddressType.DataSource = ValvoNia.Base.Tools.TradComboListHelper.GetAllDescription(typeof(NormeLin.Base.Enums.AddressType));

            dbstbCTY_ID.KeySelected += Dbstb_KeySelected;
            dbstbADR_TYP_ID.KeySelected += DbstbADR_TYP_ID_KeySelected;

            // The button's Enabled state is not set here; only OnLoad and changes to tbCity set
            // it.
            this.buttonX1.Click += ButtonX1_Click;

        }

        #endregion Constructeurs

        #region INotifyPropertyChanged Members
		/// <summary>
		/// Raised from one place only, ChangedEventHandler(string). The property setters here do
		/// not raise it themselves, so setting a property notifies listeners only if the child
		/// control's own event fires.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion




        #region Propriétés

        /// <summary>
        /// Every string property below passes through to one text box with no field of its own, so
        /// it returns exactly what the box holds, typed input included. DefaultValue("") only tells
        /// the designer when serialization can be skipped.
        /// </summary>
        [Description("Adresse 1.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]
		public string Address1 {
			get => tbAd1.Text;
			set => tbAd1.Text = value;
		}

        [Description("Adresse 2.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]
		public string Address2 {
			get => tbAd2.Text;
			set => tbAd2.Text = value;
		}

        [Description("Code Postal.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]
		public string ZipCode {
			get => tbZip.Text;
			set => tbZip.Text = value;
		}

        /// <summary>
        /// tbSta uses CharacterCasing.Upper, so text typed into it comes back upper-cased.
        /// </summary>
        [Description("Etat / Région.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]
		public string State {
			get => tbSta.Text;
			set => tbSta.Text = value;
		}

        [Description("Téléphone.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]

		public string Tel {
			get => tbTel.Text;
			set => tbTel.Text = value;
		}

        [Description("E-mail.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]
		public string Email {
			get => tbEmail.Text;
			set => tbEmail.Text = value;
		}

        /// <summary>
        /// Typed input is upper-cased as for State. A change in this box is the only edit that
        /// re-evaluates the map button's Enabled state.
        /// </summary>
        [Description("Ville.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]
		public string City {
			get => tbCity.Text;
			set => tbCity.Text = value;
		}

        [Description("Fax.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]
		public string Fax {
			get => tbFax.Text;
			set => tbFax.Text = value;
		}

        [Description("Contact.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]
		public string Contact {
			get => tbContact.Text;
			set => tbContact.Text = value;
		}

        [Description("Identifiant du pays.")]
        [DefaultValue(null)]

        [Bindable(BindableSupport.Yes)]
		public object CountryId {
			// Holds the country key from the search box; null when no country is chosen, which
			// IsEmpty relies on.
			get => dbstbCTY_ID.ValeurCleInt;
			set => dbstbCTY_ID.ValeurCleInt = value;
		}


        [Description("Type")]
        [DefaultValue(null)]

        [Bindable(BindableSupport.Yes)]

		public int AddressType {
			// Unboxes SelectedValue directly, so reading this with no selected item throws instead
			// of returning a default.
			get => ( int )cbAddressType.SelectedValue;
			// The value is matched against each item's "Value" member, as set by ValueMember, in
			// the list built from the AddressType enum.
			set => cbAddressType.SelectedValue = value;
		}

        [Description("Identifiant du type d'adresse.")]
        [DefaultValue(null)]
        [Bindable(BindableSupport.Yes)]
		public object AddressTypeId {
			// Key of the address-type record, separate from the enum value in AddressType; null
			// when nothing is chosen.
			get => dbstbADR_TYP_ID.ValeurCleInt;
			set => dbstbADR_TYP_ID.ValeurCleInt = value;
		}

        /// <summary>
        /// Declared with new, so access through a base-typed reference does not reach this property
        /// or groupPanel1.
        /// </summary>
        [Description("Indicates whether panel automatically provides shadows for child controls."),
        Category("Appearance"), DefaultValue(false)]
		public new bool IsShadowEnabled {
			get => groupPanel1.IsShadowEnabled;
			set => groupPanel1.IsShadowEnabled = value;
		}


        /// <summary>
        /// Hidden from the property grid and never serialized by the designer, so it has to be
        /// assigned in code. It forwards to the country search box's UserControlCreationType.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

		public Type CountryCreationType {
			get => dbstbCTY_ID.UserControlCreationType;
			set => dbstbCTY_ID.UserControlCreationType = value;
		}


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

		public Type AddressTypeCreationType {
			get => dbstbADR_TYP_ID.UserControlCreationType;
			set => dbstbADR_TYP_ID.UserControlCreationType = value;
		}

        // read only

        bool _ro = false;
        /// <summary>
        /// Set only by SetTypeReadOnly, and read by both that method and ReadOnly, so either lock
        /// keeps the combo disabled. Example: SetTypeReadOnly(), then ReadOnly = true, then
        /// ReadOnly = false gives Enabled = !false &amp;&amp; !true = false, so the combo stays
        /// locked.
        /// </summary>
        bool ro_type = false;
        [Description("Read Only."),
         DefaultValue(false)]
		public bool ReadOnly {
			get => _ro;
			set {
				// Controls are touched only on an actual change, so assigning the current value
				// does not reset a combo locked by SetTypeReadOnly.
				if ( _ro != value ) {
					_ro = value;

					tbAd1.ReadOnly = _ro;
					tbAd2.ReadOnly = _ro;

					tbEmail.ReadOnly = _ro;
					tbTel.ReadOnly = _ro;
					tbFax.ReadOnly = _ro;
					tbZip.ReadOnly = _ro;
					tbContact.ReadOnly = _ro;

					tbCity.ReadOnly = _ro;

					tbSta.ReadOnly = _ro;

					// buttonX1 is not touched, so the map button stays usable while the rest of
					// the control is read-only.
					dbstbCTY_ID.ReadOnly = _ro;
					dbstbADR_TYP_ID.ReadOnly = _ro;

					// The combo stays editable only when neither the whole control nor the type
					// alone is read-only; SetTypeReadOnly applies the same rule.
					cbAddressType.Enabled = !_ro && !ro_type;
				}
			}
		}


        #region Visibilités

        /// <summary>
        /// Defaults to true, matching DefaultValue(true). While it is false, City edits do not
        /// update the button. After it is set back to true, Enabled keeps its earlier value until
        /// City changes again or OnLoad runs.
        /// </summary>
        bool m_VisibleButtonMap = true;
        [Description("Indique si le bouton de visualisation de l'adresse est affiché."),
               DefaultValue(true)]
		public bool ShowMapButton {
			get => m_VisibleButtonMap;
			set {
				// Unlike ReadOnly, the visibility setters apply every time, even when the value is
				// unchanged.
				m_VisibleButtonMap = value;
				buttonX1.Visible = value;

			}
		}

        /// <summary>
        /// Hiding the box does not clear it, so a Contact value still counts in IsEmpty and stays
        /// readable through the property.
        /// </summary>
        bool m_VisibleContact = true;
        [Description("Permet d'afficher ou masquer la TextBox \"Contact\"."),
               DefaultValue(true)]
		public bool ShowContactTextBox {
			get => m_VisibleContact;

			set {
				m_VisibleContact = value;
				lblContact.Visible = value;
				tbContact.Visible = value;
			}
		}

        /// <summary>
        /// Hides only the combo and its label. AddressType stays readable and settable, and IsEmpty
        /// does not look at it either way.
        /// </summary>
        bool m_VisibleAdressType = true;
        [Description("Permet d'afficher ou de masquer le type d'adresse."),
               DefaultValue(true)]
		public bool ShowAddressType {
			get => m_VisibleAdressType;
			set {
				m_VisibleAdressType = value;
				lblAddressType.Visible = value;
				cbAddressType.Visible = value;
			}
		}


        /// <summary>
        /// The search box's key is still read by AddressTypeId and IsEmpty while the box is hidden.
        /// </summary>
        bool m_VisibleAdressTypeId = true;
        [Description("Permet d'afficher ou de masquer la sélection du type d'adresse."),
               DefaultValue(true)]
		public bool ShowAddressTypeId {
			get => m_VisibleAdressTypeId;
			set {
				m_VisibleAdressTypeId = value;
				dbstbADR_TYP_ID.Visible = value;
				lblAddressTypeId.Visible = value;

			}
		}

        #endregion Visibilités

        #endregion Propriétés
		/// <summary>
		/// Locks just the address-type combo, independently of ReadOnly; calling with no argument
		/// locks it.
		/// </summary>
		public void SetTypeReadOnly(bool value = true) {
			ro_type = value;
			cbAddressType.Enabled = !value && !_ro;
		}

        #region Functions
		/// <summary>
		/// True only when every text field is blank or whitespace and both search keys are null.
		/// The combo's AddressType is not considered.
		/// </summary>
		public bool IsEmpty() => string.IsNullOrWhiteSpace(Address1) &&
				   string.IsNullOrWhiteSpace(Address2) &&
				   string.IsNullOrWhiteSpace(ZipCode) &&
				   string.IsNullOrWhiteSpace(State) &&
				   string.IsNullOrWhiteSpace(Tel) &&
				   string.IsNullOrWhiteSpace(Email) &&
				   string.IsNullOrWhiteSpace(City) &&
				   string.IsNullOrWhiteSpace(Fax) &&
				   string.IsNullOrWhiteSpace(Contact) &&
				   AddressTypeId is null &&
				   CountryId is null;



        #endregion Functions

        #region Event handler



        /// <summary>
        /// Both search boxes report only when a key is selected, not on every keystroke.
        /// </summary>
        private void DbstbADR_TYP_ID_KeySelected(object sender, KeySelectedEventArgs e) {
			ChangedEventHandler(nameof(dbstbADR_TYP_ID));
        }

        private void Dbstb_KeySelected(object sender, KeySelectedEventArgs e) {
			ChangedEventHandler(nameof(dbstbCTY_ID));
        }

        private void CbAddressType_SelectedIndexChanged(object sender, EventArgs e) {
			ChangedEventHandler(nameof(cbAddressType));
        }

        /// <summary>
        /// Maps each wired text box to its name. A sender not listed here raises no notification at
        /// all, so a new text box needs both a TextChanged subscription and a branch here.
        /// </summary>
        private void ChangedEventHandler(object sender, EventArgs e) {
            // Senders are compared by reference. Each branch returns after one forwarded call, so
            // one TextChanged yields exactly one PropertyChanged.
            if (sender == tbAd1) {
				ChangedEventHandler(nameof(tbAd1));
                return;
            }

            if (sender == tbAd2) {
				ChangedEventHandler(nameof(tbAd2));
                return;
            }

            if (sender == tbZip) {
				ChangedEventHandler(nameof(tbZip));
                return;
            }
            if (sender == tbSta) {
				ChangedEventHandler(nameof(tbSta));
                return;
            }

            if (sender == tbTel) {
				ChangedEventHandler(nameof(tbTel));
                return;
            }

            if (sender == tbEmail) {
				ChangedEventHandler(nameof(tbEmail));
                return;
            }

            // tbCity is the only name that ChangedEventHandler(string) acts on beyond raising the
            // event, since it drives the map button.
            if (sender == tbCity) {
				ChangedEventHandler(nameof(tbCity));
                return;
            }

            if (sender == tbFax) {
				ChangedEventHandler(nameof(tbFax));
                return;
            }

            if (sender == tbContact) {
				ChangedEventHandler(nameof(tbContact));
                return;
            }
        }

        /// <summary>
        /// Shared exit for every change notification, from text boxes, search boxes and the type
        /// combo alike.
        /// </summary>
        private void ChangedEventHandler(string p) {
            // When the map button is hidden, its enabled state is not updated on changes.
            if (m_VisibleButtonMap) {
                // Mise à jour du bouton [Carte]
                if (p == nameof(tbCity)) {
					// Example: a City of "   " is whitespace, so the button is disabled; a City of
					// "LYON" enables it.
					buttonX1.Enabled = !string.IsNullOrWhiteSpace(City);
                }
            }

			// The property name raised is the inner control's name (e.g. "tbCity",
			// "cbAddressType"), not the public property name ("City", "AddressType"), so listeners
			// must match on control names.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(p));
        }

        private void ButtonX1_Click(object sender, EventArgs e2) {
            // Passes the country's displayed text, not its key, together with city and address
            // lines.
            ValvoNia.Base.Tools.SearchEngine.ShowLocation(City, dbstbCTY_ID.Text, Address1, Address2);
        }

        protected override void OnLoad(EventArgs e) {
            // base.OnLoad runs first and raises Load, so a City set by a Load handler is already
            // in tbCity when the button state is computed below.
            base.OnLoad(e);

			// The map button is enabled at load only when a city is present, since ShowLocation
			// gets the city first.
			buttonX1.Enabled = !string.IsNullOrWhiteSpace(City);

        }

        /// <summary>
        /// Disposes only the components container; the child controls belong to the Controls
        /// collection and go with the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing)
                if (components != null)
                    components.Dispose();

            // Runs on both paths, including calls with disposing false, where the components
            // container is left alone.
            base.Dispose(disposing);
        }



        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and the null check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected internal DevComponents.DotNetBar.LabelX lblContact;
        protected internal DevComponents.DotNetBar.LabelX lblEmail;
        protected internal DevComponents.DotNetBar.LabelX lblFax;
        protected internal DevComponents.DotNetBar.LabelX lblTel;
        protected internal DevComponents.DotNetBar.LabelX lblCountry;
        protected internal DevComponents.DotNetBar.LabelX lblSta;
        protected internal DevComponents.DotNetBar.LabelX lblCity;
        protected internal DevComponents.DotNetBar.LabelX lblAd2;
        protected internal DevComponents.DotNetBar.LabelX lblZip;
        protected internal DevComponents.DotNetBar.LabelX lblAd1;
        internal SPTextBox tbContact;
        internal SPTextBox tbEmail;
        internal SPTextBox tbFax;
        internal SPTextBox tbTel;
        /// <summary>
        /// Its displayed Text, not its key, is what the map button passes to ShowLocation as the
        /// country.
        /// </summary>
        internal DBSearchTextBox dbstbCTY_ID;
        internal SPTextBox tbSta;
        internal SPTextBox tbCity;
        internal SPTextBox tbAd2;
        internal SPTextBox tbZip;
        /// <summary>
        /// Unlike the other boxes, this one is public, so outside code can reach it directly. Edits
        /// made that way still raise PropertyChanged, because its TextChanged is wired in the
        /// constructor.
        /// </summary>
        public SPTextBox tbAd1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        internal SpComboBox cbAddressType;
        protected internal DevComponents.DotNetBar.LabelX lblAddressType;
        internal DBSearchTextBox dbstbADR_TYP_ID;
        protected internal DevComponents.DotNetBar.LabelX lblAddressTypeId;

        #endregion Event handler
        #region InitLanguage
        
		/// <summary>
		/// Creates, configures and adds every child to groupPanel1 while layout is suspended, then
		/// resumes layout without forcing an immediate pass. Several values set here are not final:
		/// the constructor replaces MaxLength with the table constants and swaps the Zip and City
		/// tops and tab indexes. The map button image is loaded from the control's resources under
		/// the key "buttonX1.Image".
		/// </summary>
		private void InitializeComponent() {
			var resources = new System.ComponentModel.ComponentResourceManager(typeof (SP_Address));
			this.lblAd1 = new DevComponents.DotNetBar.LabelX();
			this.tbAd1 = new ElnoRa.SPTextBox();
			this.lblZip = new DevComponents.DotNetBar.LabelX();
			this.tbZip = new ElnoRa.SPTextBox();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbAddressType = new ElnoRa.SpComboBox();
			this.lblAddressType = new DevComponents.DotNetBar.LabelX();
			this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
			this.tbContact = new ElnoRa.SPTextBox();
			this.lblContact = new DevComponents.DotNetBar.LabelX();
			this.tbEmail = new ElnoRa.SPTextBox();
			this.lblEmail = new DevComponents.DotNetBar.LabelX();
			this.lblFax = new DevComponents.DotNetBar.LabelX();
			this.tbFax = new ElnoRa.SPTextBox();
			this.lblTel = new DevComponents.DotNetBar.LabelX();
			this.tbTel = new ElnoRa.SPTextBox();
			this.dbstbADR_TYP_ID = new ElnoRa.Data.DBSearchTextBox();
			this.dbstbCTY_ID = new ElnoRa.Data.DBSearchTextBox();
			this.lblAddressTypeId = new DevComponents.DotNetBar.LabelX();
			this.lblCountry = new DevComponents.DotNetBar.LabelX();
			this.tbSta = new ElnoRa.SPTextBox();
			this.lblSta = new DevComponents.DotNetBar.LabelX();
			this.lblCity = new DevComponents.DotNetBar.LabelX();
			this.tbCity = new ElnoRa.SPTextBox();
			this.tbAd2 = new ElnoRa.SPTextBox();
			this.lblAd2 = new DevComponents.DotNetBar.LabelX();
			this.groupPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblAd1
			// 
			this.lblAd1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblAd1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAd1.Location = new System.Drawing.Point(7, 12);
			this.lblAd1.Name = "lblAd1";
			this.lblAd1.Size = new System.Drawing.Size(80, 16);
			this.lblAd1.TabIndex = 0;
			this.lblAd1.Text = "Adresse 1";
			// 
			// tbAd1
			// 
			this.tbAd1.Border.Class = "TextBoxBorder";
			this.tbAd1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbAd1.DisabledBackColor = System.Drawing.Color.White;
			this.tbAd1.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbAd1.FocusHighlightEnabled = true;
			this.tbAd1.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbAd1.Location = new System.Drawing.Point(93, 11);
			this.tbAd1.MaxLength = 128;
			this.tbAd1.Name = "tbAd1";
			this.tbAd1.Size = new System.Drawing.Size(238, 20);
			this.tbAd1.TabIndex = 0;
			// 
			// lblZip
			// 
			this.lblZip.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblZip.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblZip.Location = new System.Drawing.Point(7, 69);
			this.lblZip.Name = "lblZip";
			this.lblZip.Size = new System.Drawing.Size(80, 15);
			this.lblZip.TabIndex = 4;
			this.lblZip.Text = "Code Postal";
			this.lblZip.TextLineAlignment = System.Drawing.StringAlignment.Near;
			// 
			// tbZip
			// 
			this.tbZip.Border.Class = "TextBoxBorder";
			this.tbZip.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbZip.DisabledBackColor = System.Drawing.Color.White;
			this.tbZip.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbZip.FocusHighlightEnabled = true;
			this.tbZip.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbZip.Location = new System.Drawing.Point(93, 67);
			this.tbZip.MaxLength = 15;
			this.tbZip.Name = "tbZip";
			this.tbZip.Size = new System.Drawing.Size(124, 20);
			this.tbZip.TabIndex = 2;
			// 
			// groupPanel1
			// 
			this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.cbAddressType);
			this.groupPanel1.Controls.Add(this.lblAddressType);
			this.groupPanel1.Controls.Add(this.buttonX1);
			this.groupPanel1.Controls.Add(this.tbContact);
			this.groupPanel1.Controls.Add(this.lblContact);
			this.groupPanel1.Controls.Add(this.tbEmail);
			this.groupPanel1.Controls.Add(this.lblEmail);
			this.groupPanel1.Controls.Add(this.lblFax);
			this.groupPanel1.Controls.Add(this.tbFax);
			this.groupPanel1.Controls.Add(this.lblTel);
			this.groupPanel1.Controls.Add(this.tbTel);
			this.groupPanel1.Controls.Add(this.dbstbADR_TYP_ID);
			this.groupPanel1.Controls.Add(this.dbstbCTY_ID);
			this.groupPanel1.Controls.Add(this.lblAddressTypeId);
			this.groupPanel1.Controls.Add(this.lblCountry);
			this.groupPanel1.Controls.Add(this.tbSta);
			this.groupPanel1.Controls.Add(this.lblSta);
			this.groupPanel1.Controls.Add(this.lblCity);
			this.groupPanel1.Controls.Add(this.tbCity);
			this.groupPanel1.Controls.Add(this.tbAd2);
			this.groupPanel1.Controls.Add(this.lblAd2);
			this.groupPanel1.Controls.Add(this.tbAd1);
			this.groupPanel1.Controls.Add(this.lblZip);
			this.groupPanel1.Controls.Add(this.tbZip);
			this.groupPanel1.Controls.Add(this.lblAd1);
			this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupPanel1.Location = new System.Drawing.Point(0, 0);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new System.Drawing.Size(667, 189);
			// 
			// 
			// 
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.TabIndex = 0;
			// 
			// cbAddressType
			// 
			this.cbAddressType.DisplayMember = "LibelleTrad";
			this.cbAddressType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbAddressType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAddressType.ForeColor = System.Drawing.Color.Black;
			this.cbAddressType.FormattingEnabled = true;
			this.cbAddressType.ItemHeight = 14;
			this.cbAddressType.Location = new System.Drawing.Point(441, 125);
			this.cbAddressType.Name = "cbAddressType";
			this.cbAddressType.Size = new System.Drawing.Size(148, 20);
			this.cbAddressType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.cbAddressType.TabIndex = 10;
			this.cbAddressType.ValueMember = "Value";
			// 
			// lblAddressType
			// 
			this.lblAddressType.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblAddressType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAddressType.Location = new System.Drawing.Point(353, 121);
			this.lblAddressType.Name = "lblAddressType";
			this.lblAddressType.Size = new System.Drawing.Size(80, 23);
			this.lblAddressType.TabIndex = 51;
			this.lblAddressType.Text = "Type d\'adresse";
			// 
			// buttonX1
			// 
			this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.buttonX1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonX1.Image = ((System.Drawing.Image)(resources.GetObject("buttonX1.Image")));
			this.buttonX1.Location = new System.Drawing.Point(595, 122);
			this.buttonX1.Name = "buttonX1";
			this.buttonX1.Size = new System.Drawing.Size(40, 40);
			this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.buttonX1.TabIndex = 12;
			this.buttonX1.Tooltip = "Carte";
			// 
			// tbContact
			// 
			// 
			// 
			// 
			this.tbContact.Border.Class = "TextBoxBorder";
			this.tbContact.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbContact.DisabledBackColor = System.Drawing.Color.White;
			this.tbContact.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbContact.FocusHighlightEnabled = true;
			this.tbContact.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbContact.Location = new System.Drawing.Point(441, 96);
			this.tbContact.MaxLength = 31;
			this.tbContact.Name = "tbContact";
			this.tbContact.Size = new System.Drawing.Size(194, 20);
			this.tbContact.TabIndex = 9;
			// 
			// lblContact
			// 
			this.lblContact.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblContact.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblContact.Location = new System.Drawing.Point(353, 97);
			this.lblContact.Name = "lblContact";
			this.lblContact.Size = new System.Drawing.Size(80, 15);
			this.lblContact.TabIndex = 18;
			this.lblContact.Text = "Contact";
			// 
			// tbEmail
			// 
			this.tbEmail.Border.Class = "TextBoxBorder";
			this.tbEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbEmail.DisabledBackColor = System.Drawing.Color.White;
			this.tbEmail.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbEmail.FocusHighlightEnabled = true;
			this.tbEmail.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbEmail.Location = new System.Drawing.Point(441, 11);
			this.tbEmail.MaxLength = 128;
			this.tbEmail.Name = "tbEmail";
			this.tbEmail.Size = new System.Drawing.Size(194, 20);
			this.tbEmail.TabIndex = 6;
			// 
			// lblEmail
			// 
			this.lblEmail.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblEmail.Location = new System.Drawing.Point(353, 12);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(80, 15);
			this.lblEmail.TabIndex = 16;
			this.lblEmail.Text = "E-mail";
			// 
			// lblFax
			// 
			this.lblFax.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblFax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblFax.Location = new System.Drawing.Point(353, 68);
			this.lblFax.Name = "lblFax";
			this.lblFax.Size = new System.Drawing.Size(80, 15);
			this.lblFax.TabIndex = 14;
			this.lblFax.Text = "Fax";
			// 
			// tbFax
			// 
			this.tbFax.Border.Class = "TextBoxBorder";
			this.tbFax.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbFax.DisabledBackColor = System.Drawing.Color.White;
			this.tbFax.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbFax.FocusHighlightEnabled = true;
			this.tbFax.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbFax.Location = new System.Drawing.Point(441, 67);
			this.tbFax.MaxLength = 31;
			this.tbFax.Name = "tbFax";
			this.tbFax.Size = new System.Drawing.Size(194, 20);
			this.tbFax.TabIndex = 8;
			// 
			// lblTel
			// 
			this.lblTel.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblTel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTel.Location = new System.Drawing.Point(353, 41);
			this.lblTel.Name = "lblTel";
			this.lblTel.Size = new System.Drawing.Size(80, 15);
			this.lblTel.TabIndex = 12;
			this.lblTel.Text = "Téléphone";
			// 
			// tbTel
			// 
			this.tbTel.Border.Class = "TextBoxBorder";
			this.tbTel.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbTel.DisabledBackColor = System.Drawing.Color.White;
			this.tbTel.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbTel.FocusHighlightEnabled = true;
			this.tbTel.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbTel.Location = new System.Drawing.Point(441, 40);
			this.tbTel.MaxLength = 31;
			this.tbTel.Name = "tbTel";
			this.tbTel.Size = new System.Drawing.Size(194, 20);
			this.tbTel.TabIndex = 7;
			// 
			// dbstbADR_TYP_ID
			// 
			this.dbstbADR_TYP_ID.AffichageIcone = true;
			this.dbstbADR_TYP_ID.AllowDBNull = true;
			this.dbstbADR_TYP_ID.AllowManualBackColor = false;
			this.dbstbADR_TYP_ID.AutoCreation = false;
			this.dbstbADR_TYP_ID.bConfirmeCreation = true;
			this.dbstbADR_TYP_ID.Champ = "ADR_TYP_NAM";
			this.dbstbADR_TYP_ID.ChampCle = "ADR_TYP_ID";
			this.dbstbADR_TYP_ID.ChampDefaultSort = null;
			this.dbstbADR_TYP_ID.ForbiddenChar = null;
			this.dbstbADR_TYP_ID.GetValRequete = false;
			this.dbstbADR_TYP_ID.HasEmptyRow = false;
			this.dbstbADR_TYP_ID.Location = new System.Drawing.Point(441, 152);
			this.dbstbADR_TYP_ID.MandatoryField = false;
			this.dbstbADR_TYP_ID.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbADR_TYP_ID.MaxLength = 64;
			this.dbstbADR_TYP_ID.ModeRequete = false;
			this.dbstbADR_TYP_ID.Name = "dbstbADR_TYP_ID";
			this.dbstbADR_TYP_ID.ReadOnly = false;
			this.dbstbADR_TYP_ID.Requete = null;
			this.dbstbADR_TYP_ID.SelectionLength = 0;
			this.dbstbADR_TYP_ID.SelectionStart = 0;
			this.dbstbADR_TYP_ID.SelectProfileAuto = false;
			this.dbstbADR_TYP_ID.Size = new System.Drawing.Size(148, 20);
			this.dbstbADR_TYP_ID.TabIndex = 11;
			this.dbstbADR_TYP_ID.Table = "ADR_TYP";
			this.dbstbADR_TYP_ID.Titre = "Type d\'adresse";
			// 
			// dbstbCTY_ID
			// 
			this.dbstbCTY_ID.AffichageIcone = true;
			this.dbstbCTY_ID.AllowDBNull = true;
			this.dbstbCTY_ID.AllowManualBackColor = false;
			this.dbstbCTY_ID.AutoCreation = false;
			this.dbstbCTY_ID.bConfirmeCreation = true;
			this.dbstbCTY_ID.Champ = "NAM";
			this.dbstbCTY_ID.ChampCle = "CTY_ID";
			this.dbstbCTY_ID.ChampDefaultSort = null;
			this.dbstbCTY_ID.ForbiddenChar = null;
			this.dbstbCTY_ID.GetValRequete = false;
			this.dbstbCTY_ID.HasEmptyRow = false;
			this.dbstbCTY_ID.Location = new System.Drawing.Point(93, 152);
			this.dbstbCTY_ID.MandatoryField = false;
			this.dbstbCTY_ID.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbCTY_ID.MaxLength = 31;
			this.dbstbCTY_ID.ModeRequete = false;
			this.dbstbCTY_ID.Name = "dbstbCTY_ID";
			this.dbstbCTY_ID.ReadOnly = false;
			this.dbstbCTY_ID.Requete = null;
			this.dbstbCTY_ID.SelectionLength = 0;
			this.dbstbCTY_ID.SelectionStart = 0;
			this.dbstbCTY_ID.SelectProfileAuto = false;
			this.dbstbCTY_ID.Size = new System.Drawing.Size(238, 20);
			this.dbstbCTY_ID.TabIndex = 5;
			this.dbstbCTY_ID.Table = "CTY";
			this.dbstbCTY_ID.Titre = "Pays";
			// 
			// lblAddressTypeId
			// 
			this.lblAddressTypeId.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblAddressTypeId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAddressTypeId.Location = new System.Drawing.Point(353, 155);
			this.lblAddressTypeId.Name = "lblAddressTypeId";
			this.lblAddressTypeId.Size = new System.Drawing.Size(80, 15);
			this.lblAddressTypeId.TabIndex = 10;
			this.lblAddressTypeId.Text = "Type d\'adresse";
			// 
			// lblCountry
			// 
			this.lblCountry.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblCountry.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCountry.Location = new System.Drawing.Point(7, 153);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(80, 15);
			this.lblCountry.TabIndex = 10;
			this.lblCountry.Text = "Pays";
			// 
			// tbSta
			// 
			this.tbSta.Border.Class = "TextBoxBorder";
			this.tbSta.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbSta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbSta.DisabledBackColor = System.Drawing.Color.White;
			this.tbSta.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbSta.FocusHighlightEnabled = true;
			this.tbSta.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbSta.Location = new System.Drawing.Point(93, 96);
			this.tbSta.MaxLength = 128;
			this.tbSta.Name = "tbSta";
			this.tbSta.Size = new System.Drawing.Size(238, 20);
			this.tbSta.TabIndex = 3;
			// 
			// lblSta
			// 
			this.lblSta.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblSta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSta.Location = new System.Drawing.Point(7, 97);
			this.lblSta.Name = "lblSta";
			this.lblSta.Size = new System.Drawing.Size(80, 15);
			this.lblSta.TabIndex = 8;
			this.lblSta.Text = "Etat/Région";
			// 
			// lblCity
			// 
			this.lblCity.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblCity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCity.Location = new System.Drawing.Point(7, 125);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(80, 15);
			this.lblCity.TabIndex = 6;
			this.lblCity.Text = "Ville";
			// 
			// tbCity
			// 
			this.tbCity.Border.Class = "TextBoxBorder";
			this.tbCity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbCity.DisabledBackColor = System.Drawing.Color.White;
			this.tbCity.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbCity.FocusHighlightEnabled = true;
			this.tbCity.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbCity.Location = new System.Drawing.Point(93, 124);
			this.tbCity.MaxLength = 128;
			this.tbCity.Name = "tbCity";
			this.tbCity.Size = new System.Drawing.Size(238, 20);
			this.tbCity.TabIndex = 4;
			// 
			// tbAd2
			// 
			this.tbAd2.Border.Class = "TextBoxBorder";
			this.tbAd2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbAd2.DisabledBackColor = System.Drawing.Color.White;
			this.tbAd2.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbAd2.FocusHighlightEnabled = true;
			this.tbAd2.Font = new System.Drawing.Font("Cambria", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbAd2.Location = new System.Drawing.Point(93, 40);
			this.tbAd2.MaxLength = 128;
			this.tbAd2.Name = "tbAd2";
			this.tbAd2.Size = new System.Drawing.Size(238, 20);
			this.tbAd2.TabIndex = 1;
			// 
			// lblAd2
			// 
			this.lblAd2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblAd2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAd2.Location = new System.Drawing.Point(7, 41);
			this.lblAd2.Name = "lblAd2";
			this.lblAd2.Size = new System.Drawing.Size(80, 15);
			this.lblAd2.TabIndex = 2;
			this.lblAd2.Text = "Adresse 2";
			// 
			// SP_Address
			// 
			this.Controls.Add(this.groupPanel1);
			this.MinimumSize = new System.Drawing.Size(667, 189);
			this.Name = "SP_Address";
			this.Size = new System.Drawing.Size(667, 189);
			this.groupPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion InitLanguage
    }
}
#pragma warning restore
