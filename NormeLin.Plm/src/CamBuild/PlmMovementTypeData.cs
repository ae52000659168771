using System;

namespace NormeLin
{
    /// <summary>
    /// Codes of the stock movement types that CamBuilder.GetNest filters the platform output on; MVTYPE.FER is the one it names.
    /// The body of GetCode did not come with the commit and nothing in the tree shows it: it throws NotSupportedException when
    /// reached.
    /// </summary>
    internal static class PlmMovementTypeData
    {
        public enum MVTYPE
        {
            FER,
        }

        public static string GetCode(MVTYPE type)
        {
            throw new NotSupportedException("PlmMovementTypeData.GetCode: its body did not come with the commit");
        }
    }
}
