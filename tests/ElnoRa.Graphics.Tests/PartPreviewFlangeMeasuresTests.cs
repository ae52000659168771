using System;
using System.Collections.Generic;
using System.Reflection;
using ElnoRa.Graphics.Preview;
using ElnoRa.Graphics.Preview.PartPreview;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class PartPreviewFlangeMeasuresTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static Part Plate()
        {
            var cam3D = new Cam3D(Cam3DType.Part);
            var profile = new Plate_Profile(12) { Name = "PL12" };
            cam3D.BaseData.Profiles.Add(profile);
            var item = new PartProfileItem { ProfileId = profile.Id, ProfileType = ProfileType.Plate, Length = 500, Width = 300 };
            cam3D.ProfileItems.PartProfileItems.Add(item);
            var part = new Part("A1") { ProfileItemId = item.Id };
            cam3D.ProjectStructure.Parts.Add(part);
            return part;
        }

        private static void Set(object unit, string name, object value)
        {
            Type type = unit.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(unit, value);
        }

        // Flange measures of one face that has none (an empty list) and of one face left without a list.
        [Fact]
        public void Flange_measures_of_a_face_with_an_empty_or_no_list_draw_nothing()
        {
            using (var control = new PreviewControl())
            {
                var unit = new PartPreviewEyeshotCam2DWorkUnit2D(new PartPreviewEyeshotCam2DViewport(new PartPreviewManager(control)));
                typeof(PartPreviewEyeshotCam2DWorkUnit2D).GetMethod("InitializeData", Private).Invoke(unit, null);
                Set(unit, "part", Plate());
                var flanges = new Dictionary<PartPlane, List<Tuple<devDept.Geometry.Point2D, double>>>
                {
                    { PartPlane.FrontWeb, new List<Tuple<devDept.Geometry.Point2D, double>>() },
                    { PartPlane.TopFlange, null },
                };

                typeof(PartPreviewEyeshotCam2DWorkUnit2D).GetMethod("AddMeasures", Private).Invoke(unit, new object[] { new Dictionary<PartPlane, List<double>>(), flanges });
            }
        }
    }
}
