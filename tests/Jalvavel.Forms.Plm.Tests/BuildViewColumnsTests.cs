using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class BuildViewColumnsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // 038's SP_DataGridView is built, but bound in a form it stops at its filter menu (GenerateFilterMenu) and in edit
        // mode at its context-menu entries (created by no piece): an unbuilt one around its inner grid keeps the tests off
        // those bodiless routines.
        private static SP_DataGridView NewGrid()
        {
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            typeof(SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new SP_DataGridViewX());
            typeof(SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
            return grid;
        }

        // The assembly parts window (opened by the bundle-tracking screen) builds its parts grid with BuildViewColumns.Part
        // when it is made; the manager is built uninitialized on a form holding the grid. The frozen part flags and the part
        // number come in, then the builder stops at the generic flag's column name, a hidden string (not in the commit).
        [Fact]
        public void The_assembly_parts_window_builds_its_part_columns_until_a_hidden_name()
        {
            var form = (Analysis.FormAssembly)FormatterServices.GetUninitializedObject(typeof(Analysis.FormAssembly));
            form.dgvParts = NewGrid();
            var manager = (Analysis.FormAssemblyManager)FormatterServices.GetUninitializedObject(typeof(Analysis.FormAssemblyManager));
            Type type = typeof(Analysis.FormAssemblyManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            var error = Assert.Throws<TargetInvocationException>(() =>
                typeof(Analysis.FormAssemblyManager).GetMethod("ConfigureColumns", Private).Invoke(manager, null));

            Assert.Contains("aps.aicm", error.InnerException.StackTrace);
            var columns = form.dgvParts.Columns.Cast<DataGridViewColumn>().ToList();
            Assert.Equal(new[] { Param.PartFlagSelect, Param.PartFlagRevision, Param.PartFlagQualite, Param.PartFlagFab, string.Empty, Param.PartPartNumber },
                columns.Select(c => c.Name));
            Assert.All(columns, c => Assert.True(c.Frozen));
            Assert.False(columns[0].Visible);
            Assert.Equal(new[] { ',' }, ((ElnoRa.Data.DbSearchTextBoxColumn)columns[5]).ForbiddenChar);
        }

        // The part grid's leading flags follow the company's settings: product, GUID, part checking and blueprint
        // management each add their frozen image column in its place, each showing its own kind of icon.
        [Fact]
        public void The_part_flags_follow_the_company_settings()
        {
            bool product = Param.GestionProduit, guid = Param.GestionGuid, checking = Param.PartChecking, blueprint = Param.BlueprintManagement;
            try
            {
                Param.GestionProduit = true;
                Param.GestionGuid = true;
                Param.PartChecking = true;
                Param.BlueprintManagement = true;
                var grid = NewGrid();

                Assert.ThrowsAny<Exception>(() => BuildViewColumns.Part(grid, ProjectManagerMode.ProjectManager));

                var images = grid.Columns.OfType<SP_ImageColumn>().ToDictionary(c => c.Name, c => c.TypeColumn);
                Assert.Equal(new[] { Param.PartFlagSelect, Param.PartFlagNomencl, Param.PartFlagGuid, Param.PartFlagRevision, Param.PartFlagRef,
                        Param.PartFlagQualite, Param.PartFlagFab, Param.PartFlagBlueprint, string.Empty, Param.PartPartNumber },
                    grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                Assert.Equal(SP_ImageColumnType.Product, images[Param.PartFlagNomencl]);
                Assert.Equal(SP_ImageColumnType.Guid, images[Param.PartFlagGuid]);
                Assert.Equal(SP_ImageColumnType.PartCheckState, images[Param.PartFlagRef]);
                Assert.Equal(SP_ImageColumnType.Blueprint, images[Param.PartFlagBlueprint]);
            }
            finally
            {
                Param.GestionProduit = product;
                Param.GestionGuid = guid;
                Param.PartChecking = checking;
                Param.BlueprintManagement = blueprint;
            }
        }
    }
}
