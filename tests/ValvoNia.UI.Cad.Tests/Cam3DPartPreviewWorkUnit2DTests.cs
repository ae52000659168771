using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Preview;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using ValvoNia.UI.Cad.WorkUnits;
using Xunit;

namespace ValvoNia.UI.Cad.Tests
{
    public class Cam3DPartPreviewWorkUnit2DTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static FieldInfo Field(Type type, string name)
        {
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            return type.GetField(name, Private);
        }

        // An I 300 x 150 beam, 1000 long, in a CAM3D as the part preview receives it.
        private static GraphicsData BeamData()
        {
            var cam3D = new ValvoNia.Cad.Cam3D.Cam3D(Cam3DType.Part);
            var material = new Material { Name = "S355", Density = 7.85 };
            cam3D.BaseData.Materials.Add(material);
            var profile = new I_Profile(300, 150, 7.1, 10.7) { Name = "IPE300" };
            cam3D.BaseData.Profiles.Add(profile);
            var item = new PartProfileItem { ProfileId = profile.Id, ProfileType = ProfileType.Beam, Length = 1000 };
            cam3D.ProfileItems.PartProfileItems.Add(item);
            cam3D.ProjectStructure.Projects.Add(new Project { Name = "P1" });
            cam3D.ProjectStructure.Parts.Add(new Part("A1") { MaterialId = material.Id, ProfileItemId = item.Id });
            return new GraphicsData { Cam3D = cam3D };
        }

        // The part preview manager's 2D viewport and work unit, with the viewport options AddViewport gives a viewport
        // without saved defaults (their 2D representation holds each section's faces, as Representation2DOptions.GetByProfil
        // reads them). The control, its tabs and the job's worker pass read hidden strings, so the control's options are put
        // in place by hand and the loading and modelling steps are run directly. Loading lays out the faces the I section's
        // options hold (front web as reference, top flange below it, bottom flange above it, in the options' adaptive
        // mode, 100 apart); modelling then stops at its part block: the model 171's part manager builds holds the beam
        // object itself, not an instance of a part block, so nothing is drawn.
        [Fact]
        public void The_2D_part_preview_lays_out_the_faces_of_its_options_and_stops_at_the_part_block()
        {
            var control = (PreviewControl)FormatterServices.GetUninitializedObject(typeof(PreviewControl));
            var controlOptions = (ControlOptions)FormatterServices.GetUninitializedObject(typeof(ControlOptions));
            Field(typeof(ControlOptions), "viewportOptions").SetValue(controlOptions, new ViewportOptionList());
            var graphicsOptions = new GraphicsOptions();
            graphicsOptions.Controls.Add(controlOptions);
            control.GraphicsOptions = graphicsOptions;
            var manager = new PartPreviewManager(control);
            var viewport = (ViewportEyeshot2D)typeof(PartPreviewManager).GetMethod("CreateViewport", Private)
                .Invoke(manager, new object[] { DisplayType.Display2D, ModellerType.Cam3DWith2DGeometries, "" });
            control.ControlOptions[viewport.Name] = new ViewportOptions(viewport.Name, DisplayType.Display2D);
            viewport.InitializeViewport();
            viewport.Size = new System.Drawing.Size(1200, 600);
            var unit = (Cam3DPartPreviewWorkUnit2D)Field(viewport.GetType(), "workUnit").GetValue(viewport);
            Field(typeof(Cam3DPartPreviewWorkUnit2D), "data").SetValue(unit, BeamData());

            unit.RunLoading();

            var faces = (Dictionary<PartPlane, Transformation>)Field(typeof(Cam3DWorkUnit2D), "planeTransformations").GetValue(unit);
            Assert.Equal(new[] { PartPlane.FrontWeb, PartPlane.TopFlange, PartPlane.BottomFlange, PartPlane.BackWeb }, faces.Keys.ToArray());
            Assert.Equal(0, faces[PartPlane.FrontWeb].TransformPoint(new Point3D(0, 0, 0)).Y, 6);
            Assert.Equal(-300 - 100 - 75, faces[PartPlane.TopFlange].TransformPoint(new Point3D(0, 0, 0)).Y, 6);
            Assert.Equal(100 + 75, faces[PartPlane.BottomFlange].TransformPoint(new Point3D(0, 0, 0)).Y, 6);

            unit.RunModelling();

            Assert.Empty((Dictionary<ValvoNia.Cad.Graphics.BlockItemType, devDept.Eyeshot.Block>)Field(typeof(Cam3DWorkUnit2D), "blocks").GetValue(unit));
            Assert.Equal(0, viewport.Entities.Count);
        }
    }
}
