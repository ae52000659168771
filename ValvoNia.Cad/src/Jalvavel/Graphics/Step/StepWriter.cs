/*
 * Configures Eyeshot's WriteSTEP for a viewport and file name, with fixed author and organization
 * header text and millimetre units.
 */
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Translators;
using devDept.Graphics;
using ValvoNia.Cad.Geometry.Array;

namespace Jalvavel.Graphics.Step {
    internal class StepWriter : WriteSTEP {
        internal StepWriter(devDept.Eyeshot.Control.Design viewport, string fileName): base(new WriteParamsWithUnits(viewport, false, false), fileName) {
            this.author = "Architectural design";
            this.organization = "Advanced design of architectural solutions(patents,bodywork,Design)";
            this.units = devDept.Geometry.linearUnitsType.Millimeters;
            // The originating system is the running application's product name followed by its
            // product version.
            this.originatingSystem = System.Windows.Forms.Application.ProductName + " " + System.Windows.Forms.Application.ProductVersion;
        }
    }
}
