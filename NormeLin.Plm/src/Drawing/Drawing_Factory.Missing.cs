using System;
using System.Data.Common;

namespace NormeLin.Plm.Drawing
{
    public static partial class Drawing_Factory
    {
        /// <summary>The drawing code column, as a row filter names it (141's standard-project node looks a copied drawing up by it).</summary>
        public const string DWG_NAM = "DWG_NAM";

        /// <summary>
        /// The delete command of the drawing adapter that Save sets. Its text did not come with the
        /// commit: it throws NotSupportedException when reached.
        /// </summary>
        private static DbCommand GetCommandDeleteDrawing()
        {
            throw new NotSupportedException("Drawing_Factory.GetCommandDeleteDrawing: its body did not come with the commit");
        }
    }

    /// <summary>
    /// The assembly type of another version's service tables (pdmorgatypepartassembly) that
    /// Drawing_Factory.GetAdditionalsInformationsForDrawings joins on. Its value did not come with the commit: it throws NotSupportedException.
    /// </summary>
    internal static class TypeServiceSpecific
    {
        public static int ComponentAssembly
        {
            get { throw new NotSupportedException("TypeServiceSpecific.ComponentAssembly: its body did not come with the commit"); }
        }
    }

    /// <summary>
    /// The drawing state of another version (pdmdrw.STATUS) that Drawing_Factory.GetAdditionalsInformationsForDrawings sets once the PLM
    /// service is done. Its value did not come with the commit: it throws NotSupportedException.
    /// </summary>
    internal static class DrawingState
    {
        public static int PlmService
        {
            get { throw new NotSupportedException("DrawingState.PlmService: its body did not come with the commit"); }
        }
    }
}
