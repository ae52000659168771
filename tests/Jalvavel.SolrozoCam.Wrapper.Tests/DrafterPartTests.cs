using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// A part handed to the engine through the drafter front: the drafter of the installed version cuts the part's outline
    /// contour as one profile of its sides (drawn with a reset: an earlier drawing of the part is dropped), saves the part's
    /// geometry (the caller's save callback runs with the part id), and reads the part's size back from the engine. (4.0.2's
    /// contour step names its tools by hidden strings, whose resource is not in the tree.)
    /// </summary>
    public class DrafterPartTests
    {
        [Theory]
        [InlineData("4.0.1.1000")]
        [InlineData("4.0.3.1000")]
        [InlineData("4.1.0.2000")]
        public void APartDrawnThroughTheDrafterFrontIsKeptWithItsSize(string installed)
        {
            EngineVersionTests.RegisterEngine(installed);
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "PRT" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machine = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
                machine.Save();
                var part = engine.EntityManager.CreateEntity("_MACHINABLE_PART");
                part.Save();

                var cam = new Cam3D(Cam3DType.Part);
                var toolings = new PartToolings();
                cam.Toolings.Parts.Add(toolings);
                toolings.Add(new PartContour(PartContourType.Outline, PartPlane.Top, new Path3D(new ICurve3D[]
                {
                    new Segment3D(0, 0, 0, 400, 0, 0), new Segment3D(400, 0, 0, 400, 200, 0),
                    new Segment3D(400, 200, 0, 0, 200, 0), new Segment3D(0, 200, 0, 0, 0, 0),
                })));

                var drafter = new Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafter { CutMachineId = machine.Id32 };
                drafter.Init();
                var saved = new List<int>();
                Assert.True(drafter.DrawPart(new SolrozoCamContext(model).Context, part.Id32, cam, new SolrozoCamDrafterToolingGrants(),
                    new List<StartingPoint>(), saved.Add, out _, resetPart: true));

                Assert.Equal(new[] { part.Id32 }, saved);
                var drawing = Actcut.ActcutModelManager.DrafterModule.Saved["PART" + part.Id32];
                Assert.True(drawing.GeometrySaved);
                Assert.Equal(4, Assert.Single(drawing.Profiles).Elements.Count);
                Assert.Equal(400.0, drafter.Length);
                Assert.Equal(200.0, drafter.Width);
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// A round part drawn on a 4.0.1 engine: its full-circle contour reaches the drafter with the circle's centre.
        /// </summary>
        [Fact]
        public void ARoundPartDrawnOnAFourZeroOneEngineGivesTheDrafterTheCircleCentre()
        {
            EngineVersionTests.RegisterEngine("4.0.1.1000");
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "PRT" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machine = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
                machine.Save();
                var part = engine.EntityManager.CreateEntity("_MACHINABLE_PART");
                part.Save();

                var cam = new Cam3D(Cam3DType.Part);
                var toolings = new PartToolings();
                cam.Toolings.Parts.Add(toolings);
                toolings.Add(new PartContour(PartContourType.Outline, PartPlane.Top, new Path3D(new ICurve3D[] { new Circle3D(100, 50, 0, 40) })));

                var drafter = new Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafter { CutMachineId = machine.Id32 };
                drafter.Init();
                Assert.True(drafter.DrawPart(new SolrozoCamContext(model).Context, part.Id32, cam, new SolrozoCamDrafterToolingGrants(),
                    new List<StartingPoint>(), _ => { }, out _, resetPart: true));

                var circle = Assert.Single(Assert.Single(Actcut.ActcutModelManager.DrafterModule.Saved["PART" + part.Id32].Profiles).Elements);
                Assert.Equal(new[] { 100.0, 50.0, 40.0 }, new[] { circle.CenterX, circle.CenterY, circle.Radius });
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// A part whose outline starts with an arc drawn against the outline's direction, so the drafter starts the profile
        /// on the next side: the chamfer asked for on the arc stays on the arc.
        /// </summary>
        [Theory]
        [InlineData("4.0.3.1000")]
        [InlineData("4.1.2.4000")]
        [InlineData("4.1.3.1300")]
        public void AChamferOnTheFirstSideOfARotatedOutlineStaysOnThatSide(string installed)
        {
            EngineVersionTests.RegisterEngine(installed);
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "PRT" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machine = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
                machine.Save();
                var part = engine.EntityManager.CreateEntity("_MACHINABLE_PART");
                part.Save();

                var cam = new Cam3D(Cam3DType.Part);
                var toolings = new PartToolings();
                cam.Toolings.Parts.Add(toolings);
                // The left side is an arc from the bottom corner up, while the outline runs bottom, right side, top and down
                // the left side.
                var outline = new PartContour(PartContourType.Outline, PartPlane.Top, new Path3D(new ICurve3D[]
                {
                    new Arc3D(new Point3D(0, 100, 0), new Point3D(0, 0, 0), new Point3D(0, 200, 0)), new Segment3D(0, 0, 0, 400, 0, 0),
                    new Segment3D(400, 0, 0, 400, 200, 0), new Segment3D(400, 200, 0, 0, 200, 0),
                })) { Id = 1 };
                toolings.Add(outline);
                toolings.Add(new PartChamfer { Id = 2, Type = PartChamferType.V, Angle = 30, ContourId = 1, CurvesId = new List<int> { 0 } });

                var drafter = new Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafter { CutMachineId = machine.Id32 };
                drafter.Init();
                drafter.DrawPart(new SolrozoCamContext(model).Context, part.Id32, cam, new SolrozoCamDrafterToolingGrants(),
                    new List<StartingPoint>(), _ => { }, out _, resetPart: true);

                var profile = Assert.Single(Actcut.ActcutModelManager.DrafterModule.Saved["PART" + part.Id32].Profiles);
                var chamfered = Assert.Single(profile.Elements, e => e.Chamfer.ChamferType != Actcut.ActcutModelManager.ChamferType.None);
                Assert.Equal(100.0, Math.Abs(chamfered.Radius));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }
    }
}
