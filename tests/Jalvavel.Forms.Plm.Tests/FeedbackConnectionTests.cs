using System;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Feedback;
using NormeLin;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class FeedbackConnectionTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The consolidation-tables screen as the feedback main screen opens it (FormConnectionEditManager; its base window
        // cannot be built under Mono, so the manager is uninitialized over a form holding an unbuilt explorer): after a
        // record is opened it hands its database to the explorer and asks for every kind of table.
        private static void Open(ConnectionTablesExplorer explorer, SP_Database database)
        {
            var form = (FormConnectionEdit)FormatterServices.GetUninitializedObject(typeof(FormConnectionEdit));
            explorer.Mode = FbkConsolKind.Project;
            form.connectionTablesExplorer1 = explorer;
            var manager = (FormConnectionEditManager)FormatterServices.GetUninitializedObject(typeof(FormConnectionEditManager));
            Type type = typeof(FormConnectionEditManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            type = typeof(FormConnectionEditManager);
            while (type.GetField("SpDatabase", Private) == null)
                type = type.BaseType;
            type.GetField("SpDatabase", Private).SetValue(manager, database);
            typeof(FormConnectionEditManager).GetMethod("AfterOpenAndNew", Private).Invoke(manager, null);
        }

        private static ConnectionTablesExplorer Unbuilt()
        {
            return (ConnectionTablesExplorer)FormatterServices.GetUninitializedObject(typeof(ConnectionTablesExplorer));
        }

        // With no database the explorer loads nothing, but it is set to every kind.
        [Fact]
        public void Opening_without_a_database_sets_every_kind_and_loads_nothing()
        {
            ConnectionTablesExplorer explorer = Unbuilt();
            Open(explorer, null);

            Assert.Equal(FbkConsolKind.All, explorer.Mode);
            Assert.Null(explorer.SpDatabase);
            Assert.Null(typeof(ConnectionTablesExplorer).GetField("dsfbkfoundEqWorkstation", Private).GetValue(explorer));
        }

        // With a database it loads the kinds in the order of the tabs, the workstation equivalences first (with no server
        // 030's factory answers nothing), and adds each table to the database: it stops at that first add (the database
        // reads a hidden string), before the project equivalences.
        [Fact]
        public void Opening_with_a_database_reads_the_workstation_equivalences_first()
        {
            ConnectionTablesExplorer explorer = Unbuilt();
            var database = new SP_Database();
            var error = Assert.ThrowsAny<Exception>(() => Open(explorer, database));

            Assert.Equal(FbkConsolKind.All, explorer.Mode);
            Assert.Same(database, explorer.SpDatabase);
            Assert.Null(typeof(ConnectionTablesExplorer).GetField("dsfbkfoundEqProj", Private).GetValue(explorer));
            Assert.Contains("SP_Database.Add", error.ToString());
        }
    }
}
