using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NormeLin.Base.Address;
using ValvoNia.Base;
using ValvoNia.UI;

namespace ElnoRa.Data
{
    /// <summary>
    /// Editeur des adresses d'un tiers (client, fournisseur, société, affaire): the list of the used
    /// addresses of DataSource, the name and description of the one selected and its address fields
    /// (SP_Address), written back to the address row as they are typed.
    /// </summary>
    public class AddressEditor : SpUserControl, INotifyPropertyChanged
    {
        /// <summary>Names of the bindable properties.</summary>
        public static class PropertyNames
        {
            public const string SelectedAddressId = "SelectedAddressId";
            public const string SelectedAddressLinkId = "SelectedAddressLinkId";
        }

        private IUsedAddressList _dataSource;
        private bool _loading;
        private bool _readOnly;
        private object _selectedAddressId = DBNull.Value;
        private object _selectedAddressLinkId = DBNull.Value;

        internal BindingSource bsAddresses;
        internal ListBox lbAddresses;
        internal ButtonX btnNew;
        internal ButtonX btnDelete;
        internal ButtonX btnSelect;
        internal TextBox tbName;
        internal TextBox tbDescription;
        internal SP_Address spAddress;
        private ToolTip toolTip;

        public event NewAddressNeededEventHandler NewAddressNeeded;
        public event RemoveAddressNeededEventHandler RemoveAddressNeeded;
        public event PropertyChangedEventHandler PropertyChanged;

        public AddressEditor()
        {
            this.bsAddresses = new BindingSource();
            this.toolTip = new ToolTip();
            this.lbAddresses = new ListBox { Dock = DockStyle.Left, Width = 220, Name = "lbAddresses", DrawMode = DrawMode.OwnerDrawFixed };
            this.btnNew = new ButtonX { Text = ValvoNia.Base.Traduction.TradWord("New"), Name = "btnNew", Width = 80 };
            this.btnDelete = new ButtonX { Text = ValvoNia.Base.Traduction.TradWord("Delete"), Name = "btnDelete", Width = 80, Left = 85 };
            this.btnSelect = new ButtonX { Text = ValvoNia.Base.Traduction.TradWord("Select"), Name = "btnSelect", Width = 80, Left = 170, Visible = false };
            this.tbName = new TextBox { Name = "tbName", Top = 30, Width = 300 };
            this.tbDescription = new TextBox { Name = "tbDescription", Top = 55, Width = 300 };
            this.spAddress = new SP_Address { Name = "spAddress", Top = 80 };
            var pnlDetail = new Panel { Dock = DockStyle.Fill };
            pnlDetail.Controls.AddRange(new Control[] { this.btnNew, this.btnDelete, this.btnSelect, this.tbName, this.tbDescription, this.spAddress });
            this.Controls.Add(pnlDetail);
            this.Controls.Add(this.lbAddresses);

            this.lbAddresses.DataSource = this.bsAddresses;
            this.lbAddresses.DrawItem += this.LbAddresses_DrawItem;
            this.bsAddresses.CurrentChanged += (s, e) => this.LoadCurrent();
            this.btnNew.Click += (s, e) => this.AddAddress();
            this.btnDelete.Click += (s, e) => this.RemoveCurrentAddress();
            this.btnSelect.Click += (s, e) => this.SelectCurrentAddress();
            this.tbName.TextChanged += (s, e) => this.WriteCurrent();
            this.tbDescription.TextChanged += (s, e) => this.WriteCurrent();
            this.spAddress.PropertyChanged += (s, e) => this.WriteCurrent();
            this.Name = "AddressEditor";
        }

        #region Propriétés

        /// <summary>The used addresses edited (customer, supplier, company or project addresses).</summary>
        [Browsable(false)]
        public IUsedAddressList DataSource
        {
            get { return this._dataSource; }
            set
            {
                this._dataSource = value;
                this.bsAddresses.DataSource = value;
                this.LoadCurrent();
            }
        }

        /// <summary>Screen opened from the country box to create a country.</summary>
        public Type CountryCreationType
        {
            get { return this.spAddress.CountryCreationType; }
            set { this.spAddress.CountryCreationType = value; }
        }

        /// <summary>Screen opened from the address type box to create an address type.</summary>
        public Type AddressTypeCreationType
        {
            get { return this.spAddress.AddressTypeCreationType; }
            set { this.spAddress.AddressTypeCreationType = value; }
        }

        /// <summary>Icon drawn before the addresses linked to another owner (ADR_LNK_ID set).</summary>
        public Icon LinkedAdressIcon { get; set; }

        /// <summary>Shows the button that makes the current address the selected one.</summary>
        public bool AllowAddressSelection
        {
            get { return this.btnSelect.Visible; }
            set { this.btnSelect.Visible = value; }
        }

        /// <summary>Address id (ADR_ID) of the selected address.</summary>
        [Bindable(true)]
        public object SelectedAddressId
        {
            get { return this._selectedAddressId; }
            set
            {
                this._selectedAddressId = value;
                this.OnPropertyChanged(PropertyNames.SelectedAddressId);
            }
        }

        /// <summary>Owner (ADR_LNK_ID) of the selected address.</summary>
        [Bindable(true)]
        public object SelectedAddressLinkId
        {
            get { return this._selectedAddressLinkId; }
            set
            {
                this._selectedAddressLinkId = value;
                this.OnPropertyChanged(PropertyNames.SelectedAddressLinkId);
            }
        }

        #endregion

        #region Méthodes

        public void SetTooltipMessageSelection(string message)
        {
            this.toolTip.SetToolTip(this.btnSelect, message);
        }

        public void DisableDelete()
        {
            this.btnDelete.Enabled = false;
        }

        public void SetReadOnly(bool value)
        {
            this._readOnly = value;
            this.spAddress.ReadOnly = value;
            this.tbName.ReadOnly = value;
            this.tbDescription.ReadOnly = value;
            this.btnNew.Enabled = !value;
            this.btnDelete.Enabled = !value;
        }

        public void SetTypeReadOnly()
        {
            this.spAddress.SetTypeReadOnly();
        }

        /// <summary>The used address whose address is the selected one.</summary>
        public IUsedAddressRow GetCheckedAddress()
        {
            if (this._dataSource == null || this._selectedAddressId == null || this._selectedAddressId == DBNull.Value)
                return null;
            foreach (IUsedAddressRow row in this._dataSource)
            {
                IAddressRow address = row.GetAddressRow();
                if (address != null && Equals(Convert.ToString(address.ADR_ID), this._selectedAddressId.ToString()))
                    return row;
            }
            return null;
        }

        /// <summary>
        /// New address: the screen creates it through NewAddressNeeded when it listens, else the list
        /// creates it (its AddingNew).
        /// </summary>
        internal void AddAddress()
        {
            if (this._dataSource == null || this._readOnly)
                return;
            if (this.NewAddressNeeded != null)
            {
                var e = new NewAddressNeededEventArgs(null);
                this.NewAddressNeeded(this, e);
                if (!e.Cancel && e.UsedAddressRow != null)
                    this.bsAddresses.Position = this.bsAddresses.IndexOf(e.UsedAddressRow);
            }
            else
            {
                this.bsAddresses.AddNew();
                this.bsAddresses.EndEdit();
            }
            this.LoadCurrent();
        }

        /// <summary>
        /// Removes the current address: the screen removes it through RemoveAddressNeeded when it
        /// listens, else it is taken out of the list.
        /// </summary>
        internal void RemoveCurrentAddress()
        {
            IUsedAddressRow current = this.bsAddresses.Current as IUsedAddressRow;
            if (current == null || this._readOnly || !this.btnDelete.Enabled)
                return;
            if (this.RemoveAddressNeeded != null)
                this.RemoveAddressNeeded(this, new RemoveAddressNeededEventArgs(current, current.GetAddressRow()));
            else
                this.bsAddresses.RemoveCurrent();
            this.LoadCurrent();
        }

        private void SelectCurrentAddress()
        {
            IUsedAddressRow current = this.bsAddresses.Current as IUsedAddressRow;
            if (current == null)
                return;
            IAddressRow address = current.GetAddressRow();
            this.SelectedAddressLinkId = current.ADR_LNK_ID;
            this.SelectedAddressId = address != null ? address.ADR_ID : DBNull.Value;
        }

        /// <summary>Shows the current address in the fields.</summary>
        private void LoadCurrent()
        {
            this._loading = true;
            try
            {
                IUsedAddressRow current = this.bsAddresses.Current as IUsedAddressRow;
                IAddressRow address = current?.GetAddressRow();
                this.tbName.Text = current == null ? string.Empty : Convert.ToString(current.ADR_NAM);
                this.tbDescription.Text = current == null ? string.Empty : Convert.ToString(current.ADR_DES);
                this.spAddress.Address1 = address == null ? string.Empty : Convert.ToString(address.ADR_AD1);
                this.spAddress.Address2 = address == null ? string.Empty : Convert.ToString(address.ADR_AD2);
                this.spAddress.ZipCode = address == null ? string.Empty : Convert.ToString(address.ADR_ZIP);
                this.spAddress.City = address == null ? string.Empty : Convert.ToString(address.ADR_CIT);
                this.spAddress.State = address == null ? string.Empty : Convert.ToString(address.ADR_STA);
                this.spAddress.Tel = address == null ? string.Empty : Convert.ToString(address.ADR_TEL);
                this.spAddress.Fax = address == null ? string.Empty : Convert.ToString(address.ADR_FAX);
                this.spAddress.Email = address == null ? string.Empty : Convert.ToString(address.ADR_EML);
                this.spAddress.Contact = address == null ? string.Empty : Convert.ToString(address.ADR_CNT);
                this.spAddress.CountryId = address == null ? DBNull.Value : address.CTY_ID;
                this.spAddress.AddressTypeId = address == null ? DBNull.Value : address.ADR_TYP_ID;
                this.tbName.Enabled = this.tbDescription.Enabled = this.spAddress.Enabled = current != null;
            }
            finally
            {
                this._loading = false;
            }
        }

        /// <summary>Writes the fields back to the current address.</summary>
        private void WriteCurrent()
        {
            if (this._loading || this._readOnly)
                return;
            IUsedAddressRow current = this.bsAddresses.Current as IUsedAddressRow;
            if (current == null)
                return;
            current.ADR_NAM = this.tbName.Text;
            current.ADR_DES = this.tbDescription.Text;
            IAddressRow address = current.GetAddressRow();
            if (address == null)
                return;
            address.ADR_AD1 = this.spAddress.Address1;
            address.ADR_AD2 = this.spAddress.Address2;
            address.ADR_ZIP = this.spAddress.ZipCode;
            address.ADR_CIT = this.spAddress.City;
            address.ADR_STA = this.spAddress.State;
            address.ADR_TEL = this.spAddress.Tel;
            address.ADR_FAX = this.spAddress.Fax;
            address.ADR_EML = this.spAddress.Email;
            address.ADR_CNT = this.spAddress.Contact;
            address.CTY_ID = this.spAddress.CountryId ?? DBNull.Value;
            address.ADR_TYP_ID = this.spAddress.AddressTypeId ?? DBNull.Value;
            this.lbAddresses.Invalidate();
        }

        private void LbAddresses_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= this.bsAddresses.Count)
                return;
            IUsedAddressRow row = this.bsAddresses[e.Index] as IUsedAddressRow;
            Rectangle bounds = e.Bounds;
            if (row != null && this.LinkedAdressIcon != null && row.ADR_LNK_ID != null && row.ADR_LNK_ID != DBNull.Value)
            {
                e.Graphics.DrawIcon(this.LinkedAdressIcon, new Rectangle(bounds.Left, bounds.Top, bounds.Height, bounds.Height));
                bounds = new Rectangle(bounds.Left + bounds.Height + 2, bounds.Top, bounds.Width - bounds.Height - 2, bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, row == null ? string.Empty : Convert.ToString(row.ADR_NAM), e.Font, bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
