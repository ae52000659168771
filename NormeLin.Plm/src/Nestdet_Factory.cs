/*
 * Declares a private static data adapter field and a public integer constant, 9999999.
 */
using System.Data.Common;

namespace NormeLin.Plm
{
    namespace Nestdet
    {
        public static partial class Nestdet_Factory
        {
            /// <summary>
            /// Static, so one adapter reference is shared across the whole class.
            /// </summary>
            private static DbDataAdapter da;

            public const int NestdetMaxPriorityValue = 9999999;
        }
    }
}
