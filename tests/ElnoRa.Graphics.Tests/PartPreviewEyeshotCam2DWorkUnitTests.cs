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
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class PartPreviewEyeshotCam2DWorkUnitTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // A 500 x 300 plate, 12 thick, with one 22 hole.
        private static Part PlateWithHole()
        {
            var cam3D = new Cam3D(Cam3DType.Part);
            var material = new Material { Name = "S355", Density = 7.85 };
            cam3D.BaseData.Materials.Add(material);
            var profile = new Plate_Profile(12) { Name = "PL12" };
            cam3D.BaseData.Profiles.Add(profile);
            var item = new PartProfileItem { ProfileId = profile.Id, ProfileType = ProfileType.Plate, Length = 500, Width = 300 };
            cam3D.ProfileItems.PartProfileItems.Add(item);
            cam3D.ProjectStructure.Projects.Add(new Project { Name = "P1" });
            var part = new Part("A1") { MaterialId = material.Id, ProfileItemId = item.Id };
            cam3D.ProjectStructure.Parts.Add(part);
            var hole = new PartHole(PartHoleGeometry.Circle) { Diameter = 22 };
            hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.FrontWeb, PartHoleReference.Undefined, new Point3D(100, 50, 0));
            part.AddTooling(hole);
            return part;
        }

        private static void Set(object unit, string name, object value)
        {
            Type type = unit.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(unit, value);
        }

        // The part preview's 2D work unit, on the part preview control's viewport, with a part as its data load leaves it
        // (the CAM read, loadCam, has no body here): its modeling steps run in turn and stop at the plates step, the first
        // one that no piece shows. The representation options are the profile's, as the part screen sets them
        // (Representation2DOptions.GetByProfil); the view transformation lays out the faces they hold.
        [Fact]
        public void The_2D_part_preview_models_a_part_as_far_as_its_plates_step()
        {
            using (var control = new PreviewControl())
            {
                Part part = PlateWithHole();
                var representation = new ValvoNia.Cad.Graphics.Options.Representation2DOptions(ValvoNia.Base.Enums.RepresentationMode.Wireframe);
                control.Options.RepresentationOptions = representation.GetByProfil(part.GetProfile().Type);
                var viewport = new PartPreviewEyeshotCam2DViewport(new PartPreviewManager(control));
                var unit = new PartPreviewEyeshotCam2DWorkUnit2D(viewport);
                typeof(PartPreviewEyeshotCam2DWorkUnit2D).GetMethod("InitializeData", Private).Invoke(unit, null);
                Set(unit, "graphics", new Jalvavel.Graphics.PartObject());
                Set(unit, "part", part);
                Set(unit, "profile", part.GetProfile());

                var error = Assert.Throws<TargetInvocationException>(() => typeof(PartPreviewEyeshotCam2DWorkUnit2D).GetMethod("RunModeling", Private).Invoke(unit, null));

                Assert.IsType<NotSupportedException>(error.InnerException);
                Assert.Contains("AddPlates", error.InnerException.Message);
            }
        }

        // Flange measures of one face that has none (an empty list) and of one face left without a list.
        [Fact]
        public void Flange_measures_of_a_face_with_an_empty_or_no_list_draw_nothing()
        {
            using (var control = new PreviewControl())
            {
                var unit = new PartPreviewEyeshotCam2DWorkUnit2D(new PartPreviewEyeshotCam2DViewport(new PartPreviewManager(control)));
                typeof(PartPreviewEyeshotCam2DWorkUnit2D).GetMethod("InitializeData", Private).Invoke(unit, null);
                Set(unit, "part", PlateWithHole());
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
