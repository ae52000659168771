/*
 * Serializable holder of a Pni string, a link id and a PlmBaseFolder value.
 */
using System;

namespace Jalvavel.Interfaces.Solvivan.WebApi
{
    [Serializable]
    public class PniWebApiImportProcessArgs
    {
        public String Pni { get; set; }

        public int LnkId { get; set; }

        public String PlmBaseFolder { get; set; }
    }
}
