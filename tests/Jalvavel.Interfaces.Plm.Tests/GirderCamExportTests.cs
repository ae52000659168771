using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Design = devDept.Eyeshot.Control.Design;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Xunit;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;
using GirderOptions = Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam.ExportOptions;
using Assembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
using GirderCamExport = Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam.Export;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The girder CAM export (project export 17) stops at its constructor's licence lookup and, past it, at SetAssemblyRow's
    // and SearchPartGraphics' hidden log texts (ih.ffq). Its stages after SearchPartGraphics (the pieces Export.PrepareMesh to Export.getMinMaxVector of
    // another version) run here on one welded girder assembly (web and two flanges), from the state SearchPartGraphics
    // leaves: the meshes are prepared; the structure stage loads and orients the parts, sorts them by their axis and stops
    // at the crossing analysis' hidden log texts (ih.ffq); the CAM file stage creates its file (named after the project and
    // the assembly) and stops, logged, at its CAM program's constructor (CCam reads ValvoNia.Cad's hidden strings), so the
    // STEP stage, which converts only after a CAM program was made, writes no file.
    public class GirderCamExportTests
    {
        private static readonly BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static MeshData Box(int partId, double x0, double y0, double z0, double x1, double y1, double z1)
        {
            var v = new[]
            {
                new Point3D(x0, y0, z0), new Point3D(x1, y0, z0), new Point3D(x1, y1, z0), new Point3D(x0, y1, z0),
                new Point3D(x0, y0, z1), new Point3D(x1, y0, z1), new Point3D(x1, y1, z1), new Point3D(x0, y1, z1),
            };
            int[][] faces = { new[] { 0, 2, 1 }, new[] { 0, 3, 2 }, new[] { 4, 5, 6 }, new[] { 4, 6, 7 }, new[] { 0, 1, 5 }, new[] { 0, 5, 4 },
                              new[] { 1, 2, 6 }, new[] { 1, 6, 5 }, new[] { 2, 3, 7 }, new[] { 2, 7, 6 }, new[] { 3, 0, 4 }, new[] { 3, 4, 7 } };
            var triangles = Array.ConvertAll(faces, f => new IndexTriangle(f[0], f[1], f[2]));
            var data = new MeshData(new Mesh(v, triangles));
            data.ItemData = new ItemData(ObjectType.Part, EntityType.Part) { Id = partId };
            return data;
        }

        private static void Set(object export, string field, object value) => typeof(GirderCamExport).GetField(field, Private).SetValue(export, value);

        private static T Get<T>(object export, string field) => (T)typeof(GirderCamExport).GetField(field, Private).GetValue(export);

        private static object Run(object export, string stage, params object[] args) => typeof(GirderCamExport).GetMethod(stage, Private).Invoke(export, args);

        [Fact]
        public void The_stages_on_one_girder_assembly_run_as_far_as_the_hidden_texts_and_the_routines_no_piece_holds()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var project = new Project { Name = "Pr1" };
            cam3d.ProjectStructure.Projects.Add(project);
            var drawing = new Drawing("D1") { ProjectId = project.Id };
            cam3d.ProjectStructure.Drawings.Add(drawing);
            var assembly = new Assembly("G1");
            cam3d.ProjectStructure.Assemblies.Add(assembly);
            assembly.Drawings.Add(new AssemblyDrawing(drawing.Id, 2));
            var profile = new I_Profile(430, 200, 10, 15);
            cam3d.BaseData.Profiles.Add(profile);

            // key -> (part, box): the web, then the top and the bottom flange of a girder 2000 long along X.
            var meshes = new Dictionary<int, MeshData>();
            var keys = new List<int>();
            var transforms = new Dictionary<int, Matrix>();
            double[][] boxes = { new double[] { 0, 0, 0, 2000, 10, 400 }, new double[] { 0, -95, 400, 2000, 105, 415 }, new double[] { 0, -95, -15, 2000, 105, 0 } };
            for (int i = 0; i < boxes.Length; i++)
            {
                var item = new PartProfileItem { ProfileId = profile.Id, Length = 2000 };
                cam3d.ProfileItems.PartProfileItems.Add(item);
                var part = new Part("P" + (i + 1)) { ProfileItemId = item.Id };
                cam3d.ProjectStructure.Parts.Add(part);
                int key = 101 + i;
                double[] b = boxes[i];
                meshes.Add(key, Box(part.Id, b[0], b[1], b[2], b[3], b[4], b[5]));
                keys.Add(key);
                transforms.Add(key, Matrix.Identity(4));
            }

            var export = (GirderCamExport)FormatterServices.GetUninitializedObject(typeof(GirderCamExport));
            Set(export, "_options", new GirderOptions());
            Set(export, "_cam3D", cam3d);
            Set(export, "_deformedDic", meshes);
            Set(export, "_partIdBradavan", keys);
            Set(export, "_transformationMatrixDic", transforms);
            Set(export, "_partsIdDic", new Dictionary<int, int>());
            Set(export, "_partStillExists", new Dictionary<int, bool>());

            Assert.True((bool)Run(export, "PrepareMesh"));
            Assert.Equal(3, Get<Dictionary<int, Entity>>(export, "_progressiveItemIdDic").Count);

            var stop = Assert.Throws<TargetInvocationException>(() => Run(export, "CreateStructure"));
            Assert.IsType<TypeInitializationException>(stop.InnerException);
            Assert.Contains("ih.ffq", stop.InnerException.StackTrace);
            Assert.Contains("LaserWeldTest", stop.InnerException.StackTrace);
            Assert.All(Get<Dictionary<int, PartErrorType>>(export, "_inputErrorDic").Values, e => Assert.Equal(PartErrorType.None, e));
            Assert.Equal(3, Get<Design>(export, "_design").Entities.Count);
            // turned so that the girder runs along X, its plates are sorted by their axis before the analysis stops
            Assert.Equal(keys, Get<List<int>>(export, "_hiddenPartIds"));

            string folder = Path.Combine(Path.GetTempPath(), "girder-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Run(export, "ExportCam3D", folder);
                string file = Path.Combine(folder, "PR1_G1.ncf");
                Assert.True(File.Exists(file));
                Assert.Equal(0, new FileInfo(file).Length);
                Assert.Null(Get<ValvoNia.Cad.Cam.CCam>(export, "_cCamExportPart"));

                Run(export, "ExportStp", folder);
                Assert.False(File.Exists(Path.Combine(folder, "PR1_G1.stp")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
