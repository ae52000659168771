using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin.Base.Profile;
using ValvoNia.Base.TradCombos;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    public class ProfileManagementTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static Profile_Table Profiles(params object[][] rows)
        {
            var dt = new NormeLin.SP_DataTable("PROFILE") { ConnectionObject = new NormeLin.ConnectionMsSql() };
            dt.Columns.Add(Profile_Table.PRF_ID, typeof(int));
            dt.Columns.Add(Profile_Table.PRF_NAM, typeof(string));
            dt.Columns.Add(Profile_Table.PRF_CAT, typeof(string));
            dt.Columns.Add(Profile_Table.PRF_UNI, typeof(int));
            dt.Columns.Add(Profile_Table.PRF_VIS, typeof(int));
            foreach (string dim in new[] { "H", "H1", "B", "C", "A", "A1", "E", "R", "B1", "C1", "E1", "R1", "R2", "EX", "EY", "TR", "TR1", "PRC", "PRC1", "PDS", "SRF", "SEC" })
                dt.Columns.Add("PRF_" + dim, typeof(double));
            dt.Columns.Add(Profile_Table.PRF_GEO, typeof(byte[]));
            dt.Columns.Add(Profile_Table.PRF_IMG, typeof(byte[]));
            foreach (object[] row in rows)
            {
                var dataRow = dt.NewRow();
                for (int i = 0; i < row.Length; i++)
                    dataRow[i] = row[i];
                dt.Rows.Add(dataRow);
            }
            dt.AcceptChanges();
            return new Profile_Table(dt);
        }

        // The profile management screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): its
        // manager runs on a form holding the tree and the menus it fills, with the profiles its load would have read.
        private static FormProfileManagementManager Manager(Profile_Table profiles, params int[] usedIds)
        {
            var form = (FormProfileManagement)FormatterServices.GetUninitializedObject(typeof(FormProfileManagement));
            form.tvEditProfile = new SpTreeView();
            form.imageListProfiles = new System.Windows.Forms.ImageList();
            form.cmCreateProfileListCategoryNode = new ButtonItem();
            form.cmEditProfileListProfileNode = new ButtonItem();
            form.tsBtnSave = new ButtonItem();
            form.tsBtnCancel = new ButtonItem();
            var manager = (FormProfileManagementManager)FormatterServices.GetUninitializedObject(typeof(FormProfileManagementManager));
            Type type = typeof(FormProfileManagementManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            Set(manager, "profileTable", profiles);
            Set(manager, "profileTypes", ProfileTypeCollection.GetAll());
            Set(manager, "allowRefresh", true);
            typeof(FormProfileManagementManager).GetField("profileIds", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new HashSet<int>(usedIds));
            return manager;
        }

        private static void Set(FormProfileManagementManager manager, string field, object value) =>
            typeof(FormProfileManagementManager).GetField(field, Private).SetValue(manager, value);

        private static void Call(FormProfileManagementManager manager, string method, params object[] args) =>
            typeof(FormProfileManagementManager).GetMethod(method, Private | BindingFlags.Public).Invoke(manager, args);

        private static Node Category(FormProfileManagement form, string letter) =>
            form.tvEditProfile.Nodes.Cast<Node>().Single(n => n.Text == letter || n.Text.StartsWith(letter + " ("));

        [Fact]
        public void The_tree_lists_each_profile_under_its_category_with_the_used_ones_marked()
        {
            Profile_Table profiles = Profiles(
                new object[] { 1, "IPE 100", "I", 0, 1, 100.0 },
                new object[] { 2, "HEA 200", "H", 0, 1, 190.0 });
            FormProfileManagementManager manager = Manager(profiles, 2);

            Call(manager, "ReloadTree");

            FormProfileManagement form = manager.Form;
            Assert.Equal(ProfileTypeCollection.GetAll().Count, form.tvEditProfile.Nodes.Count);
            Node ipe = Category(form, "I").Nodes.Cast<Node>().Single();
            Node hea = Category(form, "H").Nodes.Cast<Node>().Single();
            Assert.Equal("I (1)", Category(form, "I").Text);
            Assert.Equal("IPE 100", ipe.Text);
            Assert.Equal("1", ipe.Name);
            Assert.Same(profiles.Single(p => (int)p.PRF_ID == 1), ipe.Tag);
            Assert.Equal("HEA 200", hea.Text);
            Assert.Empty(Category(form, "A").Nodes);
            Assert.Equal("A", Category(form, "A").Text);
            // The used marker: the image of the used cell, selectable only for a profile in use.
            Assert.Equal(0, ipe.Cells.Cast<Cell>().Single(c => c.Name == "used_cellnamee2d8c").Images.ImageIndex);
            Assert.Equal(1, hea.Cells.Cast<Cell>().Single(c => c.Name == "used_cellnamee2d8c").Images.ImageIndex);
            // A category with profiles heads its rows with its own columns, the first one the name.
            Assert.True(Category(form, "I").NodesColumns.Count > 1);
            Assert.Empty(Category(form, "A").NodesColumns);
        }

        [Fact]
        public void A_profile_with_a_drawing_dimension_keeps_its_cells_under_their_columns()
        {
            // Category 9 lists GEO and IMG, held as bytes and not as numbers, before the weight, surface and section.
            Profile_Table profiles = Profiles(new object[] { 1, "PLAT 9", "9", 0, 1, 100.0 });
            FormProfileManagementManager manager = Manager(profiles);

            Call(manager, "ReloadTree");

            Node category = Category(manager.Form, "9");
            Node row = category.Nodes.Cast<Node>().Single();
            Assert.Equal(category.NodesColumns.Count, row.Cells.Count);
        }

        [Fact]
        public void Removing_a_profile_takes_its_row_out_of_its_category_and_selects_the_one_beside_it()
        {
            Profile_Table profiles = Profiles(
                new object[] { 1, "IPE 100", "I", 0, 1, 100.0 },
                new object[] { 2, "IPE 200", "I", 0, 1, 200.0 },
                new object[] { 3, "HEA 200", "H", 0, 1, 190.0 });
            FormProfileManagementManager manager = Manager(profiles);
            Call(manager, "ReloadTree");
            // As LoadProfilTreeView hands the table's changes to the tree.
            profiles.ListChanged += (s, e) => Call(manager, "ProfileTable_ListChanged", s, e);
            FormProfileManagement form = manager.Form;
            Node ipe = Category(form, "I");
            form.tvEditProfile.SelectedNode = ipe.Nodes[0];

            // The remove button's routine: the selected profile leaves the table, its row leaves the tree.
            Call(manager, "RemoveProfile", (Profile_Row)ipe.Nodes[0].Tag);

            Assert.Equal(2, profiles.Count);
            Assert.Equal("IPE 200", ipe.Nodes.Cast<Node>().Single().Text);
            Assert.Equal("I (1)", ipe.Text);
            Assert.Same(ipe.Nodes[0], form.tvEditProfile.SelectedNode);

            // The category's last profile: the category keeps no columns and is selected itself.
            Call(manager, "RemoveProfile", (Profile_Row)ipe.Nodes[0].Tag);

            Assert.Empty(ipe.Nodes);
            Assert.Equal("I", ipe.Text);
            Assert.Empty(ipe.NodesColumns);
            Assert.Same(ipe, form.tvEditProfile.SelectedNode);
        }
    }
}
