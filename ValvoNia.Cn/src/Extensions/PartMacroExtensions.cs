/*
 * Adds extension methods on PartMacro that add no logic of their own, handing the macro, the X and
 * Y symmetry flags and a cam shape or part length straight to PartMacroHelper.
 */
namespace ValvoNia.Cn.Extensions
{
    public static class PartMacroExtensions
    {
               public static bool RotateMacro(this Cad.Cam3D.Toolings.PartMacro partMacro, Cad.Cam.Interfaces.ICamShape camShape, bool symX, bool symY)
        {
            return Macros.PartMacroHelper.RotateMacro(partMacro, camShape, symX, symY);
        }

        /// <summary>
        /// This is the only one of the three that takes the part length instead of a cam shape.
        /// </summary>
        public static Cad.Cam3D.Toolings.PartMacro GetRotatedNotchMacro( this Cad.Cam3D.Toolings.PartMacro partMacro, double partLength, bool symX, bool symY)
        {
            return Macros.PartMacroHelper.GetRotatedNotchMacro(partMacro, partLength, symX, symY);
        }

        public static Cad.Cam3D.Toolings.PartMacro GetRotatedMacro(this Cad.Cam3D.Toolings.PartMacro partMacro, Cad.Cam.Interfaces.ICamShape camShape, bool symX, bool symY)
        {
            return Macros.PartMacroHelper.GetRotatedMacro(partMacro, camShape, symX, symY);
        }

    }
}
