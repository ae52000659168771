using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The nomenclature table whose name Part_Factory's filtered part query looks for in the filter conditions. The name did not come
    /// with the commit and nothing in the tree spells it: it throws NotSupportedException when reached.
    /// </summary>
    internal static class Global
    {
        internal static class c_Nomenclature
        {
            public static string TableName
            {
                get { throw new NotSupportedException("Global.c_Nomenclature.TableName: its body did not come with the commit"); }
            }
        }
    }
}
