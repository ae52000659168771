using System;

namespace NormeLin.Plm.WsMacro
{
    /// <summary>
    /// Material kinds of the macro mouchard view (MAMV_MAM_TYP) that MacroAggregateView filters on
    /// for the stozza, mill, robot and SP macro files. Their stored codes did not come with the
    /// commit and nothing in the tree gives them: each one throws NotSupportedException when reached.
    /// </summary>
    internal static class MacroMaterialType
    {
        public static int Stozza
        {
            get { throw new NotSupportedException("MacroMaterialType.Stozza: its body did not come with the commit"); }
        }

        public static int Mil
        {
            get { throw new NotSupportedException("MacroMaterialType.Mil: its body did not come with the commit"); }
        }

        public static int Rob
        {
            get { throw new NotSupportedException("MacroMaterialType.Rob: its body did not come with the commit"); }
        }

        public static int SP
        {
            get { throw new NotSupportedException("MacroMaterialType.SP: its body did not come with the commit"); }
        }
    }
}
