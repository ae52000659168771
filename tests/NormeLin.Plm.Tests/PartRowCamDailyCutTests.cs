using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartRowCamDailyCutTests
    {
        // A CAM holding only its outline list (its constructor reads stored texts).
        private static CCam Cam(params CamContour[] outlines)
        {
            var cam = (CCam)FormatterServices.GetUninitializedObject(typeof(CCam));
            cam.Outline = new List<CamContour>(outlines);
            return cam;
        }

        [Fact]
        public void An_outline_on_the_recto_face_is_copied_unchanged_into_the_cut_cam()
        {
            var row = new Part_Row(new DataTable("PART").Rows.Add());
            CCam cut = Cam();

            typeof(Part_Row).GetMethod("InverseX2", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(row, new object[] { Cam(new CamContour(Niveau.Recto, 1500.0, -20.0, 0.0)), cut, 6000.0 });

            CamContour outline = Assert.Single(cut.Outline);
            Assert.Equal((Niveau.Recto, 1500.0, -20.0), (outline.niv, outline.X, outline.Y));
        }
    }
}
