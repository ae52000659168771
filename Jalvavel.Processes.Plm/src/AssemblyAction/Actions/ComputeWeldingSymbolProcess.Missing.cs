// Members of ComputeWeldingSymbolProcess that the pieces call and that no piece declares (the pieces are of several builds:
// the obfuscated and other-build names are joined to the main piece's fields and the pieces' routines where their uses show
// which). Written from their callers; where nothing shows the work, the routine throws NotImplementedException.
using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using Jalvavel.Graphics;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using CadEyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class ComputeWeldingSymbolProcess
    {
        /// <summary>The texts of the process's messages (LC.G), in no part: each key is its own text (chosen).</summary>
        private static class LC
        {
            public static string G(string key) => key;
        }

        /// <summary>The solid of a part of the assembly preview: its (deformed) profile solid, as the erection-marks
        /// process reads a part's solid; null when the part has none.</summary>
        private static Solid SolidOfGraphics(PartGraphics graphicsItem)
        {
            if (graphicsItem == null)
                return null;
            var profileSolid = graphicsItem.FastDeformedPartProfileSolid ?? graphicsItem.FastPartProfileSolid;
            if (profileSolid?.Solid == null)
                return null;
            var solids = profileSolid.Solid.GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance, null);
            return solids != null && solids.Count > 0 ? solids[0] : null;
        }

        /// <summary>The solid of a face, on which the symbol's text is placed: the face's outline extruded 0.5 against the
        /// frame's normal (as the symbol's own solid is), its inlines removed.</summary>
        private static Solid DevDeptSolidFromSurface(Face3D face, CoordinateSystem3D coordinateSystem, double tolerance)
        {
            if (face?.Outline == null || coordinateSystem == null)
                return null;
            var direction = CadEyeshotHelper.ToVector3D(coordinateSystem.AxisZ * -1.0);
            var solid = CadEyeshotHelper.GetExtrudedSolid(CadEyeshotHelper.ToCompositeCurve(face.Outline), direction, 0.5);
            if (solid != null && face.Inlines != null)
            {
                foreach (var inline in face.Inlines)
                {
                    var hole = CadEyeshotHelper.GetExtrudedSolid(CadEyeshotHelper.ToCompositeCurve(inline), direction, 0.5);
                    if (hole != null)
                        solid = CadEyeshotHelper.GetSolidByRemove(solid, hole, false) ?? solid;
                }
            }
            return solid;
        }

        /// <summary>The outline of an extrusion of a part (the other build's part extrusions): no piece holds the extrusions
        /// or shows how they are read.</summary>
        private Path3D GetExtrusionOutline(int partIndex, int extrusionId)
        {
            throw new NotImplementedException("ComputeWeldingSymbolProcess: the part extrusions are in no piece");
        }
    }
}
