using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Palletizing;
using Jalvavel.Forms.Plm.Palletizing.Interface;
using Xunit;
using static Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PalletizingOrderingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The pallet ordering screen as the plate nesting screen opens it: with the grouping set it stored last time
        // (its filter configuration). The form is a FormStandard, which Mono cannot create, so it stands uninitialized
        // with the controls the manager reads, and the manager over the caller's configuration (its Initialize reads
        // the nesting's processings from the database). The stored set is shown; ticking one more criterion regroups
        // and the set the nesting screen stores back holds it.
        [Fact]
        public void Stored_grouping_set_is_shown_changed_and_handed_back()
        {
            var stored = new Dictionary<ItemPriorityLevelName, List<ItemPriorityCriteria>>
            {
                { ItemPriorityLevelName.Tri, new List<ItemPriorityCriteria> { ItemPriorityCriteria.Customer } },
                { ItemPriorityLevelName.NonUtilise, new List<ItemPriorityCriteria> { ItemPriorityCriteria.Project, ItemPriorityCriteria.Thickness } },
            };
            FormPalletizingOrdering form = NewForm();
            FormPalletizingOrderingManager manager = NewManager(form, PriorityTypeCollection.Serialize(stored));
            typeof(FormPalletizingOrderingManager).GetMethod("LoadConfigInfo", Private).Invoke(manager, null);
            form.itemPriorityAndOrder.ItemPriorityChanged += (Action)Delegate.CreateDelegate(typeof(Action), manager,
                typeof(FormPalletizingOrderingManager).GetMethod("ItemPriorityAndOrder_ItemPriorityChanged", Private));

            ListView list = form.itemPriorityAndOrder.lvCriteria;
            Assert.Equal(new[] { true, false, false }, list.Items.Cast<ListViewItem>().Select(i => i.Checked));
            Assert.Equal(PriorityTypeCollection.Serialize(stored), manager.GetConfigFileInfo());

            list.Items[1].Checked = true;

            Dictionary<ItemPriorityLevelName, List<ItemPriorityCriteria>> saved = PriorityTypeCollection.Deserialize(manager.GetConfigFileInfo());
            Assert.Equal(new[] { ItemPriorityCriteria.Customer, ItemPriorityCriteria.Project }, saved[ItemPriorityLevelName.Tri].ToArray());
            Assert.Equal(new[] { ItemPriorityCriteria.Thickness }, saved[ItemPriorityLevelName.NonUtilise].ToArray());
        }

        // Without a stored set the default one is shown (only the project groups) and nothing is handed back to store.
        [Fact]
        public void Without_a_stored_set_the_default_is_shown_and_none_is_stored()
        {
            FormPalletizingOrdering form = NewForm();
            FormPalletizingOrderingManager manager = NewManager(form, string.Empty);
            typeof(FormPalletizingOrderingManager).GetMethod("LoadConfigInfo", Private).Invoke(manager, null);

            Dictionary<ItemPriorityLevelName, List<ItemPriorityCriteria>> shown = form.itemPriorityAndOrder.GetItemPriorityList();
            Assert.Equal(new[] { ItemPriorityCriteria.Project }, shown[ItemPriorityLevelName.Tri].ToArray());
            Assert.Equal(5, shown[ItemPriorityLevelName.NonUtilise].Count);
            Assert.Equal(string.Empty, manager.GetConfigFileInfo());
        }

        // Parts whose cells match on the grouping criteria's columns share one group style (and name); the groups take
        // the three greys in turn, the thickness criterion reads the profile column and unused criteria add nothing.
        [Fact]
        public void Parts_matching_on_the_grouping_columns_share_a_group()
        {
            FormPalletizingOrdering form = NewForm();
            FormPalletizingOrderingManager manager = NewManager(form, string.Empty);
            typeof(FormPalletizingOrderingManager).GetMethod("InitColFilterIndex", Private).Invoke(manager, null);
            Set(manager, "itemPriorityAndOrderList", new Dictionary<ItemPriorityLevelName, List<ItemPriorityCriteria>>
            {
                { ItemPriorityLevelName.Tri, new List<ItemPriorityCriteria> { ItemPriorityCriteria.Customer, ItemPriorityCriteria.Thickness } },
                { ItemPriorityLevelName.NonUtilise, new List<ItemPriorityCriteria> { ItemPriorityCriteria.Project } },
            });
            Set(manager, "_groupStyleList", new Dictionary<string, ElementStyle>());
            Set(manager, "_groupcolorList", new List<Color> { Color.White, Color.Gray, Color.Black });

            ElementStyle a = Style(manager, Part(profile: "IPE200", project: "P1", customer: "ACME"));
            ElementStyle b = Style(manager, Part(profile: "IPE200", project: "P2", customer: "ACME"));
            ElementStyle c = Style(manager, Part(profile: "HEA100", project: "P1", customer: "ACME"));

            Assert.Same(a, b);
            Assert.NotSame(a, c);
            Assert.Equal("SumeeStyle1", a.Name);
            Assert.Equal("SumeeStyle2", c.Name);
            Assert.Equal(Color.White, a.BackColor);
            Assert.Equal(Color.Black, a.TextColor);
            Assert.Equal(Color.Gray, c.BackColor);
        }

        private static ElementStyle Style(FormPalletizingOrderingManager manager, SpNode node)
        {
            return (ElementStyle)typeof(FormPalletizingOrderingManager).GetMethod("GetBarStyle", Private).Invoke(manager, new object[] { node });
        }

        // A part's row as the manager fills it: its name, then the group, order, profile, material, quantity,
        // treatment, length, width, waste, project, customer and next workstation cells.
        private static SpNode Part(string profile, string project, string customer)
        {
            var node = new SpNode { Text = "PART" };
            foreach (string text in new[] { "", "1", profile, "S355", "1", "", "1000", "100", "", project, customer, "SAW" })
                node.Cells.Add(new Cell(text));
            return node;
        }

        private static FormPalletizingOrdering NewForm()
        {
            var form = (FormPalletizingOrdering)FormatterServices.GetUninitializedObject(typeof(FormPalletizingOrdering));
            form.itemPriorityAndOrder = new ItemPriorityAndOrderControl();
            form.itemPriorityAndOrder.CreateControl();
            form.tvGroupes = new AdvTree();
            form.tvPalletisation = new AdvTree();
            form.bgwLoad = new BackgroundWorker();
            form.styleNormal = new ElementStyle();
            // The parts tree's columns in the form's order.
            foreach (string name in new[] { "colName", "colGroup", "colOrder", "colProfile", "colMaterial", "colQuantity", "colTreatment", "colLength", "colWidth", "colWaste", "colProject", "colCustomer", "colNextWs" })
                form.tvPalletisation.Columns.Add(new ColumnHeader(name) { Name = name });
            form.colProfile = form.tvPalletisation.Columns["colProfile"];
            form.colMaterial = form.tvPalletisation.Columns["colMaterial"];
            form.colTreatment = form.tvPalletisation.Columns["colTreatment"];
            form.colProject = form.tvPalletisation.Columns["colProject"];
            form.colCustomer = form.tvPalletisation.Columns["colCustomer"];
            form.colNextWs = form.tvPalletisation.Columns["colNextWs"];
            return form;
        }

        private static FormPalletizingOrderingManager NewManager(FormPalletizingOrdering form, string config)
        {
            var manager = (FormPalletizingOrderingManager)FormatterServices.GetUninitializedObject(typeof(FormPalletizingOrderingManager));
            Type type = typeof(FormPalletizingOrderingManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            Set(manager, "_device", config);
            return manager;
        }

        private static void Set(FormPalletizingOrderingManager manager, string field, object value)
        {
            typeof(FormPalletizingOrderingManager).GetField(field, Private).SetValue(manager, value);
        }
    }
}
