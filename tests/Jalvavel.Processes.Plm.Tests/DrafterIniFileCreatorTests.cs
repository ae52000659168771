using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Plm.Met;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class DrafterIniFileCreatorTests
    {
        [Fact]
        public void IniFileOfANestedItem_IsCreatedOnlyWhenTheOutputFolderHasNoneYet()
        {
            // Without Overwrite, the run skips an unmodified nested item whose ini file (named by its GUID) already
            // exists in the output folder; RecalcPlateNesting builds the creator the same way for its offcuts.
            string folder = Path.Combine(Path.GetTempPath(), "DrafterIniFileCreatorTests");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "GUID-1.ini"), "[Part]");
            File.Delete(Path.Combine(folder, "GUID-2.ini"));
            using (var creator = new DrafterIniFileCreator(-1, -1, folder))
            {
                var createNewFile = typeof(DrafterIniFileCreator).GetMethod("CreateNewFile", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.False((bool)createNewFile.Invoke(creator, new object[] { "GUID-1" }));
                Assert.True((bool)createNewFile.Invoke(creator, new object[] { "GUID-2" }));
            }
        }

        [Fact]
        public void ASlotOfThreeHoles_IsSpreadFromItsFirstHoleAndClosedOnItsLast()
        {
            // A lateral notch given as three holes of diameter 10 along X (0, 10, 20) is spread into close holes from
            // the first to the last; the workstation has no slot roughness set, so the 0.05 floor applies.
            var curves = new List<ICurve3D> { new Circle3D(0, 0, 0, 5), new Circle3D(10, 0, 0, 5), new Circle3D(20, 0, 0, 5) };
            using (var creator = new DrafterIniFileCreator(-1, -1, Path.GetTempPath()))
            {
                creator.WsParamGetter = new NormeLin.Plm.WSPARAM.WsParamGetter();
                var makeLatNotch = typeof(DrafterIniFileCreator).GetMethod("MakeLatNotch", BindingFlags.Instance | BindingFlags.NonPublic);
                var spread = (List<ICurve3D>)makeLatNotch.Invoke(creator, new object[] { curves, 10.0, 20.0 });

                Assert.Same(curves[0], spread[0]);
                Assert.Same(curves[2], spread[spread.Count - 1]);
            }
        }
    }
}
