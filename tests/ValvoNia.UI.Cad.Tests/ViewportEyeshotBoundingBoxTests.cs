using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Preview;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using Xunit;

namespace ValvoNia.UI.Cad.Tests
{
    public class ViewportEyeshotBoundingBoxTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static FieldInfo Field(Type type, string name)
        {
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            return type.GetField(name, Private);
        }

        // The part preview manager's 2D viewport, made as in Cam3DPartPreviewWorkUnit2DTests (the control's options are
        // put in place by hand, since the control itself reads hidden strings).
        private static ViewportEyeshot2D Viewport()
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
            return viewport;
        }

        private static Line RegeneratedLine(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            var line = new Line(new Point3D(x1, y1, z1), new Point3D(x2, y2, z2));
            line.Regen(0.1);
            return line;
        }

        // Two lines whose extents differ on every axis: the box runs from the lowest to the highest coordinate on each
        // axis, and its size label sits at that highest corner.
        [Fact]
        public void ShowBoundingBox_TakesTheCornersAxisByAxis()
        {
            var viewport = Viewport();
            viewport.Entities.Add(RegeneratedLine(0, 50, 0, 10, 60, 0));
            viewport.Entities.Add(RegeneratedLine(50, 0, 0, 60, 10, 20));

            viewport.ShowBoundingBox();

            var label = viewport.ActiveViewport.Labels.Single(l => (l.LabelData as string) == Constants.BLOCK_BOUNDING_BOX);
            Assert.Equal(60, label.AnchorPoint.X, 6);
            Assert.Equal(60, label.AnchorPoint.Y, 6);
            Assert.Equal(20, label.AnchorPoint.Z, 6);
            var edges = viewport.Blocks[Constants.BLOCK_BOUNDING_BOX].Entities.Cast<Line>().ToList();
            Assert.Equal(12, edges.Count);
            Assert.Equal(0, edges.Min(e => Math.Min(e.StartPoint.X, e.EndPoint.X)), 6);
            Assert.Equal(0, edges.Min(e => Math.Min(e.StartPoint.Y, e.EndPoint.Y)), 6);
        }
    }
}
