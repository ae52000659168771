namespace Jalvavel.Interfaces.Plm.Velsato.Export;

using devDept.Eyeshot.Entities;
using Newtonsoft.Json;
using Jalvavel.Solrozo.Base;
using ValvoNia;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Velsato;
using ValvoNia.Cad.Cam3D.Velsato.TDK;
using ValvoNia.Cad.Cam3D.Velsato.TDK.Contours;
using ValvoNia.Cad.Cam3D.Velsato.TDK.Holes;
using ValvoNia.Cad.Cam3D.Velsato.TDK.Markings;
using ValvoNia.Cad.Cam3D.Velsato.TDK.Tools;
using ValvoNia.Cad.Cam3D.Velsato.TDK.Types;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Drawing;
using ValvoNia.Cad.Math;
using NormeLin.Plm.PlmDbContextModels.Plm;
using Jalvavel.Fnc;
using Jalvavel.Forms.Data.plan;
using Jalvavel.Forms.Data.plan.sheet;
using ZalneBex;
using PartType = ValvoNia.Cad.Cam3D.PartType;

internal partial class ExportTDK {
    /// <summary>
    /// True only for a hole-on-plate tooling on the X plane whose X position is at or past bjn. The
    /// comparison is inclusive, so a hole lying exactly at bjn counts. Toolings of any other type
    /// or plane never match.
    /// </summary>
    bool IsPlateHoleOnXPlaneFromLimit(JalnoRa jalnoRa) => jalnoRa.Tooling.ToolingType == Core.Cad.Cam3D.ToolingType.HoleOnPlate && jalnoRa.Tooling.Plane == Core.Cad.Cam3D.PartPlane.X && jalnoRa.X >= bjn;
}
