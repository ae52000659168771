using System.Collections.Generic;
using System.Reflection;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.Preview;
using ElnoRa.Graphics.Preview.AssemblyPreview;
using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics.GraphicsData;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class AssemblyPreviewWorkUnitSolid3DTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The marking pass walks the levels of the marking collection, whatever levels the other
        // collections hold.
        [Fact]
        public void The_marking_pass_reads_the_levels_of_the_marking_collection()
        {
            using (var control = new PreviewControl())
            {
                var viewport = new AssemblyPreviewViewportSolid3D(new AssemblyPreviewManager(control));
                var unit = new AssemblyPreviewWorkUnitSolid3D(viewport);
                Set(unit, "millingSolids", new Dictionary<int, SolidCollectionData> { { 1, new SolidCollectionData() } });
                Set(unit, "outlineCutPreviews", new Dictionary<int, SolidCollectionData> { { 2, new SolidCollectionData() } });

                typeof(AssemblyPreviewWorkUnitSolid3D).GetMethod("MarkingsSolidCall3D", Private).Invoke(unit, null);

                var markings = (Dictionary<int, List<Entity>>)typeof(AssemblyPreviewWorkUnitSolid3D).GetProperty("ln", Private).GetValue(unit);
                Assert.Equal(new[] { 1 }, markings.Keys);
            }
        }

        private static void Set(object unit, string name, object value)
        {
            typeof(AssemblyPreviewWorkUnitSolid3D).GetField(name, Private).SetValue(unit, value);
        }
    }
}
