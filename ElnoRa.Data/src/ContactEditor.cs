using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NormeLin.Base.Contact;
using ValvoNia.Base;
using ValvoNia.UI;

namespace ElnoRa.Data
{
    /// <summary>
    /// Editeur des contacts d'un tiers ou d'une affaire: the list of the contacts of DataSource and
    /// the fields of the one selected, written back to the contact row as they are typed.
    /// </summary>
    public class ContactEditor : SpUserControl
    {
        private ILinkedContactList _dataSource;
        private bool _loading;

        internal BindingSource bsContacts;
        internal ListBox lbContacts;
        internal ButtonX btnNew;
        internal ButtonX btnDelete;
        internal TextBox tbName;
        internal TextBox tbFirstName;
        internal TextBox tbFunction;
        internal TextBox tbEmail;
        internal TextBox tbTel;
        internal TextBox tbFax;
        internal TextBox tbDescription;

        public event NewContactNeededEventHandler NewContactNeeded;
        public event RemoveContactNeededEventHandler RemoveContactNeeded;

        public ContactEditor()
        {
            this.bsContacts = new BindingSource();
            this.lbContacts = new ListBox { Dock = DockStyle.Left, Width = 220, Name = "lbContacts", FormattingEnabled = true };
            this.btnNew = new ButtonX { Text = ValvoNia.Base.Traduction.TradWord("New"), Name = "btnNew", Width = 80 };
            this.btnDelete = new ButtonX { Text = ValvoNia.Base.Traduction.TradWord("Delete"), Name = "btnDelete", Width = 80, Left = 85 };
            var pnlDetail = new Panel { Dock = DockStyle.Fill };
            pnlDetail.Controls.Add(this.btnNew);
            pnlDetail.Controls.Add(this.btnDelete);
            int top = 30;
            this.tbName = this.AddField(pnlDetail, "Name", "tbName", ref top);
            this.tbFirstName = this.AddField(pnlDetail, "First name", "tbFirstName", ref top);
            this.tbFunction = this.AddField(pnlDetail, "Function", "tbFunction", ref top);
            this.tbEmail = this.AddField(pnlDetail, "E-mail", "tbEmail", ref top);
            this.tbTel = this.AddField(pnlDetail, "Phone", "tbTel", ref top);
            this.tbFax = this.AddField(pnlDetail, "Fax", "tbFax", ref top);
            this.tbDescription = this.AddField(pnlDetail, "Description", "tbDescription", ref top);
            this.Controls.Add(pnlDetail);
            this.Controls.Add(this.lbContacts);

            this.lbContacts.Format += (s, e) => e.Value = e.ListItem is ILinkedContactRow row ? row.ToString(false) : string.Empty;
            this.lbContacts.DataSource = this.bsContacts;
            this.bsContacts.CurrentChanged += (s, e) => this.LoadCurrent();
            this.btnNew.Click += (s, e) => this.AddContact();
            this.btnDelete.Click += (s, e) => this.RemoveCurrentContact();
            this.Name = "ContactEditor";
        }

        private TextBox AddField(Control parent, string label, string name, ref int top)
        {
            parent.Controls.Add(new Label { Text = ValvoNia.Base.Traduction.TradWord(label), Top = top, Width = 100 });
            var textBox = new TextBox { Name = name, Top = top, Left = 105, Width = 250 };
            textBox.TextChanged += (s, e) => this.WriteCurrent();
            parent.Controls.Add(textBox);
            top += 25;
            return textBox;
        }

        /// <summary>The contacts edited.</summary>
        [Browsable(false)]
        public ILinkedContactList DataSource
        {
            get { return this._dataSource; }
            set
            {
                this._dataSource = value;
                this.bsContacts.DataSource = value;
                this.LoadCurrent();
            }
        }

        /// <summary>
        /// New contact: the screen creates it through NewContactNeeded when it listens, else the list
        /// creates it (its AddingNew).
        /// </summary>
        internal void AddContact()
        {
            if (this._dataSource == null || !this.Enabled)
                return;
            if (this.NewContactNeeded != null)
            {
                var e = new NewContactNeededEventArgs(null);
                this.NewContactNeeded(this, e);
                if (!e.Cancel && e.LinkedContactRow != null)
                    this.bsContacts.Position = this.bsContacts.IndexOf(e.LinkedContactRow);
            }
            else
            {
                this.bsContacts.AddNew();
                this.bsContacts.EndEdit();
            }
            this.LoadCurrent();
        }

        /// <summary>
        /// Removes the current contact: the screen removes it through RemoveContactNeeded when it
        /// listens, else it is taken out of the list.
        /// </summary>
        internal void RemoveCurrentContact()
        {
            ILinkedContactRow current = this.bsContacts.Current as ILinkedContactRow;
            if (current == null || !this.Enabled)
                return;
            if (this.RemoveContactNeeded != null)
                this.RemoveContactNeeded(this, new RemoveContactNeededEventArgs(current, current.GetContactRow()));
            else
                this.bsContacts.RemoveCurrent();
            this.LoadCurrent();
        }

        /// <summary>Shows the current contact in the fields.</summary>
        private void LoadCurrent()
        {
            this._loading = true;
            try
            {
                IContactRow contact = (this.bsContacts.Current as ILinkedContactRow)?.GetContactRow();
                this.tbName.Text = contact == null ? string.Empty : Convert.ToString(contact.CON_NAME);
                this.tbFirstName.Text = contact == null ? string.Empty : Convert.ToString(contact.CON_1ST_NAME);
                this.tbFunction.Text = contact == null ? string.Empty : Convert.ToString(contact.CON_FUNC);
                this.tbEmail.Text = contact == null ? string.Empty : Convert.ToString(contact.CON_EML);
                this.tbTel.Text = contact == null ? string.Empty : Convert.ToString(contact.CON_TEL);
                this.tbFax.Text = contact == null ? string.Empty : Convert.ToString(contact.CON_FAX);
                this.tbDescription.Text = contact == null ? string.Empty : Convert.ToString(contact.CON_DES);
            }
            finally
            {
                this._loading = false;
            }
        }

        /// <summary>Writes the fields back to the current contact.</summary>
        private void WriteCurrent()
        {
            if (this._loading)
                return;
            IContactRow contact = (this.bsContacts.Current as ILinkedContactRow)?.GetContactRow();
            if (contact == null)
                return;
            contact.CON_NAME = this.tbName.Text;
            contact.CON_1ST_NAME = this.tbFirstName.Text;
            contact.CON_FUNC = this.tbFunction.Text;
            contact.CON_EML = this.tbEmail.Text;
            contact.CON_TEL = this.tbTel.Text;
            contact.CON_FAX = this.tbFax.Text;
            contact.CON_DES = this.tbDescription.Text;
        }
    }
}
