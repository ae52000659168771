/*
 * Holds the serializable settings for an export link, extending LinkOptions with DSTV export
 * options, two numeric values IX and IY, and a Setup object.
 */
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        DstvExportOptions export;
        double iX;
        double iY;
        Setup setup;

        public ExportOptions()
        {
            // Created here so Export is non-null after construction, while setup stays null until
            // assigned.
            export = new DstvExportOptions();
        }

        public DstvExportOptions Export { get => export; set => export = value; }
        public double IX { get => iX; set => iX = value; }
        public double IY { get => iY; set => iY = value; }
        public Setup SetupProperty { get => setup; set => setup = value; }
    }
}
