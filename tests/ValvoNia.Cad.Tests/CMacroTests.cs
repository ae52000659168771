using System;
using System.Reflection;
using System.Runtime.Serialization;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Geometry helpers of the macro drawer (VMacroC.CMacro). Its constructor reads hidden strings,
    /// so it is taken uninitialised; the helpers read none of its fields.
    /// </summary>
    public class CMacroTests
    {
        private static readonly Type MacroType = typeof(CCam).Assembly.GetType("ValvoNia.Cad.Cam.VMacroC.CMacro");

        [Fact]
        public void FilletArcInDegrees_RunsBetweenItsTangentPoints()
        {
            // Corner (10, 10) between the lines from (10, 0) and to (0, 10), rounded with radius 2.
            var arc = new Arc2D();
            object macro = FormatterServices.GetUninitializedObject(MacroType);
            var fillet = MacroType.GetMethod("CadFilletArc", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.True((bool)fillet.Invoke(macro, new object[] { new Point2D(10, 0), new Point2D(10, 10), new Point2D(0, 10), 2.0, arc, true }));

            Assert.Equal(8, arc.Center.X, 6);
            Assert.Equal(8, arc.Center.Y, 6);
            Assert.Equal(10, arc.StartPoint.X, 6);
            Assert.Equal(8, arc.StartPoint.Y, 6);
            Assert.Equal(8, arc.EndPoint.X, 6);
            Assert.Equal(10, arc.EndPoint.Y, 6);
        }
    }
}
