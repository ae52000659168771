using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Parameters;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Plate;
using Xunit;
using Assembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
using TelsazoExport = Jalvavel.Interfaces.Plm.Telsazo.Export.Export;
using TelsazoOptions = Jalvavel.Interfaces.Plm.Telsazo.Export.ExportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Telsazo export (project export 23) is listed as the PLM lists it; building it stops at its licence lookup
    // (VelviLor.Manager, over the missing native Sentinel library). Past it, its part program writer (ExportPart, which the
    // run's part pass calls for each part) stops at the FNC profile record's hidden strings, so no program is written here;
    // the bench placement's chuck depths (GetChuckDeepthByPart) follow the plate's work area and the rail's magnets.
    public class TelsazoExportTests
    {
        private static readonly BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void The_loader_lists_the_export_under_its_link_id_and_building_it_stops_at_the_licence_lookup()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, (int)Common.LinkObjectInfoId.TelsazoExport));
            Assert.Equal(typeof(TelsazoExport).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void A_beam_with_holes_stops_at_its_profiles_hidden_strings_and_writes_no_program()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var project = new Project { Name = "Pr1" };
            cam3d.ProjectStructure.Projects.Add(project);
            var drawing = new Drawing("D1") { ProjectId = project.Id };
            cam3d.ProjectStructure.Drawings.Add(drawing);
            var assembly = new Assembly("A1");
            cam3d.ProjectStructure.Assemblies.Add(assembly);
            assembly.Drawings.Add(new AssemblyDrawing(drawing.Id, 3));
            var profile = new I_Profile(300, 150, 7.1, 10.7) { Name = "HEA300" };
            cam3d.BaseData.Profiles.Add(profile);
            var item = new PartProfileItem { ProfileId = profile.Id, Length = 1000 };
            cam3d.ProfileItems.PartProfileItems.Add(item);
            var part = new Part("B1") { ProfileItemId = item.Id };
            cam3d.ProjectStructure.Parts.Add(part);
            part.Assemblies.Add(new PartAssembly(assembly.Id, 2));
            foreach (double x in new[] { 100.0, 900.0 })
            {
                var hole = new PartHole(PartHoleGeometry.Circle) { Diameter = 22, Plane = PartPlane.Web };
                hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.Web, PartHoleReference.Middle, new Point3D(x, 50, 0));
                part.AddTooling(hole, -1);
            }

            // The part's program starts with the FNC record of its profile, whose conversion reads hidden strings (131's
            // ResourceStrings): the writer stops there, swallows the error as it does any, and returns no file.
            var stop = Record.Exception(() => part.GetProfile().ToFnc());
            Assert.Contains("o.oo", stop.InnerException.StackTrace);

            var export = (TelsazoExport)FormatterServices.GetUninitializedObject(typeof(TelsazoExport));
            typeof(TelsazoExport).GetField("options", Private).SetValue(export, new TelsazoOptions { DrillTooling = true });
            var fnc = new CFnc(new FncParameter());
            typeof(TelsazoExport).GetField("fnc", Private).SetValue(export, fnc);

            string folder = Path.Combine(Path.GetTempPath(), "telsazo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string file = (string)typeof(TelsazoExport).GetMethod("ExportPart", Private).Invoke(export, new object[] { part, folder, true });

                Assert.Equal(string.Empty, file);
                Assert.Empty(fnc.Parts);
                Assert.Empty(Directory.GetFileSystemEntries(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void A_bar_without_a_profile_in_a_bundle_mirrored_on_both_axes_is_turned_as_a_section_other_than_L()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var item = new PartProfileItem { Length = 1000 };
            cam3d.ProfileItems.PartProfileItems.Add(item);
            var part = new Part("B2") { ProfileItemId = item.Id };
            cam3d.ProjectStructure.Parts.Add(part);
            Assert.Null(part.GetProfile());

            var export = (TelsazoExport)FormatterServices.GetUninitializedObject(typeof(TelsazoExport));
            var bundle = new ValvoNia.Cad.Cam3D.Optimizing.BarNestingItem { Symmetry = SymmetryType.XY };
            typeof(TelsazoExport).GetMethod("RotateProfilePart", Private).Invoke(export, new object[] { bundle, part });

            Assert.Equal(RotationType.X180AndZ180, Assert.Single(part.GetRotations()).Rotation);
        }

        [Fact]
        public void A_rails_chuck_depth_is_its_active_magnet_or_follows_the_plates_work_area()
        {
            var export = (TelsazoExport)FormatterServices.GetUninitializedObject(typeof(TelsazoExport));
            var fnc = new CFnc(new FncParameter { RailHeight = 200, MagnetParking = 30 });
            typeof(TelsazoExport).GetField("fnc", Private).SetValue(export, fnc);
            typeof(TelsazoExport).GetField("benchWorkArea", Private).SetValue(export, BenchWorkArea.NONE);
            MethodInfo depth = typeof(TelsazoExport).GetMethod("GetChuckDeepthByPart", Private);
            var rail = new Rail(new BenchWithMagnetsConfiguration(), 0);

            // no area given counts as the bottom; a plate 80 high (not above half the rail) then takes both areas
            rail.TopMagnet.IsActivated = true;
            rail.TopMagnet.Y = 150;
            Assert.Equal(-(150.0 - 30), (double)depth.Invoke(export, new object[] { rail, true, 80.0 }));
            rail.TopMagnet.IsActivated = false;
            Assert.Equal(-(200.0 + 1), (double)depth.Invoke(export, new object[] { rail, false, 80.0 }));

            // a plate 120 high goes to the top area: the top rail's depth then hangs on the bottom magnet and the parking
            rail.BottomMagnet.IsActivated = true;
            rail.BottomMagnet.Y = 40;
            Assert.Equal(-(40.0 + 30), (double)depth.Invoke(export, new object[] { rail, false, 120.0 }));
            // an active magnet gives its own height
            Assert.Equal(40.0, (double)depth.Invoke(export, new object[] { rail, true, 120.0 }));
        }
    }
}
