using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using Jalvavel.Forms.Plm.RabbitMQ;
using NormeLin.Base.Messagerie;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ConfigurationMessagerieTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The form is a FormStandard, which Mono cannot create: it stands uninitialized with the groups tree the manager
        // reads, and the manager over the groups table its load reads (MessageGroup_Factory.GetHierarchy).
        private static FormConfigurationMessagerieManager NewManager(FormConfigurationMessagerie form, MessageGroup_Table groups)
        {
            var manager = (FormConfigurationMessagerieManager)FormatterServices.GetUninitializedObject(typeof(FormConfigurationMessagerieManager));
            SetField(manager, "form", form);
            SetField(manager, "m_messageGroupsTable", groups);
            return manager;
        }

        private static MessageGroup_Table Groups(params object[][] rows)
        {
            var table = new NormeLin.SP_DataTable("MESSAGE_GROUP") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            table.Columns.Add("MGP_ID", typeof(int));
            table.Columns.Add("MGP_PID", typeof(int));
            table.Columns.Add("MGP_NAM");
            table.Columns.Add("MGP_TYP", typeof(int));
            foreach (object[] row in rows)
                table.Rows.Add(row);
            return new MessageGroup_Table(table);
        }

        // The tree is rebuilt from the flat groups table: each row under the row its MGP_PID names; a row whose parent is
        // not there becomes a root and its MGP_PID is cleared, to be saved with the next save; building again does not
        // add the nodes twice.
        [Fact]
        public void Groups_tree_is_rebuilt_from_the_table_and_an_orphan_becomes_a_root()
        {
            int employee = (int)MessageTypeEx.Employee;
            MessageGroup_Table groups = Groups(
                new object[] { 1, DBNull.Value, "Atelier", employee },
                new object[] { 2, 1, "Dupont", employee },
                new object[] { 3, 99, "Martin", employee });
            var form = (FormConfigurationMessagerie)FormatterServices.GetUninitializedObject(typeof(FormConfigurationMessagerie));
            form.atvGroupesMessagerie = new AdvTree();
            FormConfigurationMessagerieManager manager = NewManager(form, groups);

            typeof(FormConfigurationMessagerieManager).GetMethod("RefreshData", Private).Invoke(manager, null);
            typeof(FormConfigurationMessagerieManager).GetMethod("RefreshTreeViewMessageGroup", Private).Invoke(manager, null);
            typeof(FormConfigurationMessagerieManager).GetMethod("RefreshData", Private).Invoke(manager, null);
            typeof(FormConfigurationMessagerieManager).GetMethod("RefreshTreeViewMessageGroup", Private).Invoke(manager, null);

            Node[] roots = form.atvGroupesMessagerie.Nodes.Cast<Node>().ToArray();
            Assert.Equal(new[] { "Atelier", "Martin" }, roots.Select(n => n.Text).OrderBy(t => t).ToArray());
            Node atelier = roots.Single(n => n.Text == "Atelier");
            Assert.Equal(new[] { "Dupont" }, atelier.Nodes.Cast<Node>().Select(n => n.Text).ToArray());
            Assert.Equal(DBNull.Value, groups.Single(g => g.MGP_NAM.ToString() == "Martin").MGP_PID);
        }

        // A sub-group whose id is lower than its parent's is still built under it, and keeps its link to the parent.
        [Fact]
        public void A_sub_group_with_a_lower_id_than_its_parent_stays_under_it()
        {
            int employee = (int)MessageTypeEx.Employee;
            MessageGroup_Table groups = Groups(
                new object[] { 10, DBNull.Value, "Atelier", employee },
                new object[] { 5, 10, "Soudure", employee },
                new object[] { 7, 5, "Dupont", employee });
            var form = (FormConfigurationMessagerie)FormatterServices.GetUninitializedObject(typeof(FormConfigurationMessagerie));
            form.atvGroupesMessagerie = new AdvTree();
            FormConfigurationMessagerieManager manager = NewManager(form, groups);

            typeof(FormConfigurationMessagerieManager).GetMethod("RefreshTreeViewMessageGroup", Private).Invoke(manager, null);

            Node soudure = Assert.Single(Assert.Single(form.atvGroupesMessagerie.Nodes.Cast<Node>()).Nodes.Cast<Node>());
            Assert.Equal("Soudure", soudure.Text);
            Assert.Equal("Dupont", Assert.Single(soudure.Nodes.Cast<Node>()).Text);
            Assert.Equal(5, (int)groups.Single(g => g.MGP_NAM.ToString() == "Dupont").MGP_PID);
        }

        // Drop rules: at the top level only a group may go, so a member is refused there; under a member, another member
        // is refused (only a lone group takes members).
        [Fact]
        public void A_member_is_refused_at_the_top_level_and_under_another_member()
        {
            int employee = (int)MessageTypeEx.Employee;
            MessageGroup_Table groups = Groups(
                new object[] { 1, DBNull.Value, "Dupont", employee },
                new object[] { 2, DBNull.Value, "Martin", employee });
            var form = (FormConfigurationMessagerie)FormatterServices.GetUninitializedObject(typeof(FormConfigurationMessagerie));
            form.atvGroupesMessagerie = new AdvTree();
            FormConfigurationMessagerieManager manager = NewManager(form, groups);
            typeof(FormConfigurationMessagerieManager).GetMethod("RefreshTreeViewMessageGroup", Private).Invoke(manager, null);
            Node dupont = form.atvGroupesMessagerie.Nodes[0];
            Node martin = form.atvGroupesMessagerie.Nodes[1];
            MethodInfo feedback = typeof(FormConfigurationMessagerieManager).GetMethod("AdvTreeMsgur_NodeDragFeedback", Private);

            var toTop = new TreeDragFeedbackEventArgs(martin, null);
            feedback.Invoke(manager, new object[] { form.atvGroupesMessagerie, toTop });
            var underMember = new TreeDragFeedbackEventArgs(martin, dupont);
            feedback.Invoke(manager, new object[] { form.atvGroupesMessagerie, underMember });

            Assert.False(toTop.AllowDrop);
            Assert.False(underMember.AllowDrop);
        }
    }
}
