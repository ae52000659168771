using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.AssemblyAction.Actions.AffectCategoryAssing;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class AffectAssemblyCategoryTests
    {
        [Fact]
        public void ActionAssemblyRow_TakesTheAssemblysOwnPartsAndLeavesASinglePartAssemblysCategory()
        {
            // The parts the action loaded (OnLoadData) for two assemblies: one part of assembly 5, two of assembly 6.
            var parts = new SP_DataTable();
            parts.Columns.Add("ASS_ID", typeof(int));
            parts.Rows.Add(5);
            parts.Rows.Add(6);
            parts.Rows.Add(6);

            var action = (AffectAssemblyCategoryAssemblyAction)FormatterServices.GetUninitializedObject(typeof(AffectAssemblyCategoryAssemblyAction));
            typeof(AffectAssemblyCategoryAssemblyAction).GetField("_partTable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(action, new Part_Table(parts));
            typeof(AffectAssemblyCategoryAssemblyAction).GetField("_profileTable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(action, new Profile_Table());

            var assemblies = new DataTable();
            assemblies.Columns.Add("ASS_ID", typeof(int));
            assemblies.Columns.Add("ASS_PRI", typeof(int));
            assemblies.Columns.Add("ASS_CAT_ID", typeof(int));
            assemblies.Rows.Add(5, 1, 3);
            var assembly = new Assembly_Row(assemblies.Rows[0]);

            // Assembly 5 has one part: the detailed category search runs only over several parts, so the category stays.
            var result = ((ActionAssemblyRowResult, bool))typeof(AffectAssemblyCategoryAssemblyAction)
                .GetMethod("ActionAssemblyRow", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(action, new object[] { assembly, null, null, null, null });

            Assert.Equal(ActionAssemblyRowResult.Processed, result.Item1);
            Assert.False(result.Item2);
            Assert.Equal(3, assembly.ASS_CAT_ID);
        }
    }
}
