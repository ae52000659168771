using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Names of the macro parameters (PartMacroParameters keys) that Part_Row.UpdateDrilling compares drilling rules with.
    /// The names did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class TypeDim
    {
        public static string Diameter
        {
            get { throw new NotSupportedException("TypeDim.Diameter: its body did not come with the commit"); }
        }

        public static string Length
        {
            get { throw new NotSupportedException("TypeDim.Length: its body did not come with the commit"); }
        }

        public static string Ortho
        {
            get { throw new NotSupportedException("TypeDim.Ortho: its body did not come with the commit"); }
        }

        public static string Width
        {
            get { throw new NotSupportedException("TypeDim.Width: its body did not come with the commit"); }
        }
    }
}
