namespace Jalvavel.Interfaces.Plm.Velsato.Export;

using devDept.Eyeshot.Entities;
using Newtonsoft.Json;
using Jalvavel.Solrozo.Base;
using ValvoNia;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Fnc;
using ZalneBex;

internal partial class ExportTDK {
    /// <summary>
    /// True only for a hole-on-plate tooling on the X plane whose X position is at or past limitX. The
    /// comparison is inclusive, so a hole lying exactly at limitX counts. Toolings of any other type
    /// or plane never match.
    /// </summary>
    bool IsPlateHoleOnXPlaneFromLimit(JalnoRa jalnoRa) => jalnoRa.Tooling.ToolingType == ToolingType.Hole && jalnoRa.Tooling.Plane == PartPlane.X && jalnoRa.X >= limitX;
}
