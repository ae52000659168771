using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Base.Address;
using NormeLin.Base.Contact;
using NormeLin.Base.Equivalence;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class EditorTests
    {
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        [Fact]
        public void The_address_editor_writes_the_fields_of_the_selected_address_back_to_its_rows()
        {
            var addresses = new UsedAddresses { new UsedAddress("Head office"), new UsedAddress("Depot") };
            using (var form = new Form())
            {
                var editor = new AddressEditor();
                form.Controls.Add(editor);
                editor.DataSource = null;
                editor.DataSource = addresses;
                Find<ListBox>(editor, "lbAddresses").SelectedIndex = 1;

                Assert.Equal("Depot", Find<TextBox>(editor, "tbName").Text);
                Find<SP_Address>(editor, "spAddress").City = "Lyon";
                Find<TextBox>(editor, "tbName").Text = "North depot";

                Assert.Equal("Lyon", addresses[1].Address.ADR_CIT);
                Assert.Equal("North depot", addresses[1].ADR_NAM);
                Assert.Equal(DBNull.Value, addresses[0].Address.ADR_CIT);
            }
        }

        [Fact]
        public void The_contact_editor_writes_the_fields_of_the_selected_contact_back_to_the_contact_table()
        {
            var dt = new SP_DataTable("CONTACT") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (var column in new[] { "CON_NAME", "CON_1ST_NAME", "CON_FUNC", "CON_EML", "CON_TEL", "CON_FAX", "CON_DES" })
                dt.Columns.Add(column, typeof(string));
            dt.Columns.Add("CON_ID", typeof(int));
            dt.Columns.Add("CON_CIV", typeof(int));
            dt.Rows.Add("Martin", "Anne", null, null, null, null, null, 1, 0);
            dt.Rows.Add("Durand", "Paul", null, null, null, null, null, 2, 0);
            var contacts = new Contact_Table(dt);
            using (var form = new Form())
            {
                var editor = new ContactEditor();
                form.Controls.Add(editor);
                editor.DataSource = contacts;
                Find<ListBox>(editor, "lbContacts").SelectedIndex = 1;

                Assert.Equal("Durand", Find<TextBox>(editor, "tbName").Text);
                Find<TextBox>(editor, "tbEmail").Text = "paul.durand@example.org";

                Assert.Equal("paul.durand@example.org", dt.Rows[1]["CON_EML"]);
                Assert.Equal(DBNull.Value, dt.Rows[0]["CON_EML"]);
            }
        }

        [Fact]
        public void A_company_equivalence_added_in_the_editor_belongs_to_the_company_and_is_reported()
        {
            var dt = new SP_DataTable("MATERIAL_EQUIVALENCE") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (var column in new[] { "CPY_ID", "MAT_ID", "MAT_ID_EQUIV", "EQU_PRI", "PRF_ID", "PRF_ID_EQUIV" })
                dt.Columns.Add(column, typeof(int));
            var editor = new EquivalenceEditor
            {
                Type = EquivalenceType.Material,
                Mode = ExplorerModeEquivalence.Company,
                ID = 4,
                EquivalenceTable = new Equivalences(dt)
            };
            editor.LoadEditor();
            int changes = 0;
            editor.MaterialUpgradeChanged += (s, e) => changes++;

            var row = dt.NewRow();
            row["MAT_ID"] = 10;
            row["MAT_ID_EQUIV"] = 11;
            dt.Rows.Add(row);

            Assert.Equal(4, row["CPY_ID"]);
            Assert.Equal(1, changes);
        }

        // NormeLin.Base's Properties.Resources (the table's name, nomTableEquivalence) did not come with the commit:
        // the table is described here without it.
        private class Equivalences : Equivalence_Table
        {
            public Equivalences(SP_DataTable dt) : base(dt) { }
            protected override void SetDescription() { }
        }

        private class UsedAddresses : BindingList<UsedAddress>, IUsedAddressList
        {
            public bool LinkedAddressEnabled => false;
            public IAddressList AddressList => null;
            public List<IUsedAddressRow> SortedList => new List<IUsedAddressRow>(this);
        }

        private class UsedAddress : IUsedAddressRow
        {
            public UsedAddress(string name) { ADR_NAM = name; }
            public readonly Address Address = new Address();
            public object ADR_NAM { get; set; }
            public object ADR_DES { get; set; } = DBNull.Value;
            public object ADR_LNK_ID => DBNull.Value;
            public IAddressRow GetAddressRow() => Address;
            public void SetAddressRow(IAddressRow addressRow) { }
        }

        private class Address : IAddressRow
        {
            public object ADR_ID { get; set; } = DBNull.Value;
            public object ADR_AD1 { get; set; } = DBNull.Value;
            public object ADR_AD2 { get; set; } = DBNull.Value;
            public object ADR_CIT { get; set; } = DBNull.Value;
            public object ADR_ZIP { get; set; } = DBNull.Value;
            public object ADR_STA { get; set; } = DBNull.Value;
            public object CTY_ID { get; set; } = DBNull.Value;
            public object ADR_TEL { get; set; } = DBNull.Value;
            public object ADR_FAX { get; set; } = DBNull.Value;
            public object ADR_EML { get; set; } = DBNull.Value;
            public object ADR_CNT { get; set; } = DBNull.Value;
            public object ADR_LNK_NAM => DBNull.Value;
            public object ADR_LNK_DES => DBNull.Value;
            public object ADR_LNK_ID => DBNull.Value;
            public object ADR_TYP => 0;
            public object ADR_TYP_ID { get; set; } = DBNull.Value;
            public bool IsCompany => false;
            public bool UsedInShipment => false;
            public string ToViewAddressString() => Convert.ToString(ADR_CIT);
        }
    }
}
