/*
 * Builds the Eyeshot solid of one IFC object in Cam3D position. It takes the part solid, subtracts
 * the boolean removal solids, cuts the result by each cut plane, and then shifts it so its
 * bounding box starts at X = 0, and also at Y = 0 for plates. The opposite shift is multiplied
 * into a 4x4 position matrix that starts as identity. GetPositionMatrix therefore only reflects a
 * placement after GetPartSolid has run, and each further call adds another translation.
 */
namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    using System;
    using System.Collections.Generic;
    using Geometry.Array;

    public class IfcPartImportModeler
    {
        private Jalvavel.Graphics.Cad.Ifc.IfcObject _ifcObject;

        private Matrix _positionMatrix;

        public IfcPartImportModeler(Jalvavel.Graphics.Cad.Ifc.IfcObject ifcObject)
        {
            if (ifcObject == null)
            {
                throw new ArgumentNullException(jm.fwd(38842));
            }

            _ifcObject = ifcObject;
            _positionMatrix = Matrix.Identity(4);
        }

        public devDept.Eyeshot.Entities.Solid GetPartSolid(bool isPlateProfile)
        {
            List<devDept.Eyeshot.Entities.Solid> entitiesToRemove = null;
            List<Jalvavel.Graphics.Cad.CadSolid> cadsToRemove = null;

            Jalvavel.Graphics.Cad.CadSolid cadSolid = _ifcObject.GetPartSolid(Jalvavel.Graphics.CadSolidPosition.Cam3DPosition);

            if (cadSolid != null && cadSolid.Entity != null)
            {
                devDept.Eyeshot.Entities.Solid entity = cadSolid.GetEntitySolid();

                if (entity != null)
                {
                    entitiesToRemove = new List<devDept.Eyeshot.Entities.Solid>();

                    cadsToRemove = _ifcObject.GetBooleanSolidsToRemove(Jalvavel.Graphics.CadSolidPosition.Cam3DPosition);

                    if (cadsToRemove != null)
                    {
                        foreach (Jalvavel.Graphics.Cad.CadSolid cadSolidToRemove in cadsToRemove)
                        {
                            entitiesToRemove.Add(cadSolidToRemove.GetEntitySolid());
                        }
                    }

                    // Subtraction runs only when at least one removal solid was collected;
                    // otherwise the part solid is kept as it is.
                    if (entitiesToRemove != null && entitiesToRemove.Count > 0)
                    {
                        entity = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(entity, entitiesToRemove, false);
                    }

                    List<Jalvavel.Graphics.Cad.CadSolid> cripedCads = _ifcObject.GetCutPlanes(Jalvavel.Graphics.CadSolidPosition.Cam3DPosition);

                    // Each cut plane is applied to the solid left by the previous cut, so the cuts
                    // accumulate in the order GetCutPlanes returns them.
                    if (cripedCads != null && cripedCads.Count > 0)
                    {
                        // enumerar los volúmenes a recortar del solid
                        foreach (Jalvavel.Graphics.Cad.CadSolid cripedCad in cripedCads)
                        {
                            devDept.Eyeshot.Entities.PlanarSurface singlePlane = cripedCad.GetEntityPlane();
                            // Cortar sólido
                            entity = ValvoNia.Cad.Graphics.EyeshotHelper.CutSolidByPlane(entity, singlePlane, false, 0.5);
                        }
                    }

                    if (entity.BoxMin != null)
                    {
                        // Example: BoxMin (120, -40, 5) gives p = (-120, 0, 0) for beams and
                        // (-120, 40, 0) for plates; Z is never shifted.
                        Geometry.Geometry3D.Vector3D p = new Geometry.Geometry3D.Vector3D(-entity.BoxMin.X, 0, 0);

                        if (isPlateProfile)
                        {
                            p = new Geometry.Geometry3D.Vector3D(-entity.BoxMin.X, -entity.BoxMin.Y, 0);
                        }

                        entity.Translate(ValvoNia.Cad.Graphics.EyeshotHelper.ToVector3D(p));

                        // The stored translation is -p, which moves the normalized solid back to
                        // its Cam3D position, for example (120, 0, 0) in the case above.
                        Geometry.Geometry3D.Translation3D translation = new Geometry.Geometry3D.Translation3D(-1.0 * p);

                        if (translation.Matrix != null && translation.Matrix != Matrix.Identity(4))
                        {
                            // Multiplying on the right adds this translation to any earlier one
                            // rather than replacing it.
                            _positionMatrix *= translation.Matrix;
                        }
                    }
                    return entity;
                }
            }

            // Reached when the IFC object has no part solid, its entity is missing, or no Eyeshot
            // solid could be obtained; callers must handle null.
            return null;
        }

        /// <summary>
        /// Stays identity until GetPartSolid has translated a solid.
        /// </summary>
        public Matrix GetPositionMatrix()
        {
            return _positionMatrix;
        }
    }
}
