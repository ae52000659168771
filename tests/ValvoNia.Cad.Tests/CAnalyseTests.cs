using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// The macro analyser (VMacroC.CAnalyse), reached by reflection as the class is internal.
    /// </summary>
    public class CAnalyseTests
    {
        private static readonly Type AnalyseType = typeof(CCam).Assembly.GetType("ValvoNia.Cad.Cam.VMacroC.CAnalyse");

        [Fact]
        public void DePolygonisation_KeepsAPointThatFormsAGroupOnItsOwn()
        {
            // A closed web rectangle ending on an End point, then one End point on its own.
            var line = new List<CamContour>();
            foreach (var (x, y) in new[] { (0.0, 0.0), (100.0, 0.0), (100.0, 50.0), (0.0, 50.0), (0.0, 0.0), (300.0, 20.0) })
                line.Add(new CamContour(Niveau.AME, x, y, 0));
            line[4].End = line[5].End = true;

            AnalyseType.GetMethod("De_Polygonisation").Invoke(Activator.CreateInstance(AnalyseType), new object[] { line, 6.0, false, Profile_Category.I, 3.0 });

            Assert.Contains(line, c => c.X == 300 && c.Y == 20 && c.End);
        }
    }
}
