using System;
using System.Linq;
using System.Reflection;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        /// <summary>
        /// Conversion d'une pièce en texte CAM : la pièce est convertie en CCam, puis écrite.
        /// </summary>
        private static string ConvertPartCam3D(Part part)
        {
            CCam cam = null;
            ConvertPartCam3D(part, ref cam);
            string camString = string.Empty;
            cam.Ecrire(ref camString);
            return camString;
        }

        /// <summary>
        /// Conversion d'une pièce en CCam. A null CCam is created here; an existing one is filled
        /// further, block by block, through the part converters (each one adds its own blocks).
        /// </summary>
        private static void ConvertPartCam3D(Part part, ref CCam cam)
        {
            if (part == null)
                throw new ArgumentNullException("part");

            if (cam == null)
                cam = new CCam();
            cam.type = CamEntitee.CAM_PIECE;

            part.GetCamShapeForPart(ref cam);
            part.ConvertPartOutlineContours(ref cam);
            part.ConvertPartInlineContours(ref cam);
            part.ConvertPartContours(ref cam);
            part.ConvertPartBreaks(ref cam);
            part.ConvertPartHoles(ref cam);
            part.ConvertPartFolds(ref cam);
            part.ConvertPartMarkings(ref cam);
            part.ConvertPartScribings(ref cam);
            part.ConvertPartToolpath(ref cam);
            part.ConvertBeamPartMillings(ref cam);
            part.ConvertPlatePartMillings(ref cam);
            part.ConvertPartLeadCuts(ref cam);
            part.ConvertPartCambers(ref cam);
            part.ConvertPartMacros(ref cam);
            part.ConvertPartMacroFold(ref cam);
            part.ConvertPartNotchs(ref cam);
            part.ConvertPartUnmappedToolings(ref cam);
        }

        /// <summary>
        /// The CAM level of a part face: the reverse of CamHelper.GetPlane(Niveau). Faces with no
        /// level give UNKNOW.
        /// </summary>
        public static Niveau GetPlane(PartPlane plane)
        {
            switch (plane)
            {
                case PartPlane.FrontWeb: return Niveau.AME;
                case PartPlane.TopFlange: return Niveau.AILE_SUP;
                case PartPlane.BottomFlange: return Niveau.AILE_INF;
                case PartPlane.BackWeb: return Niveau.AME_ARRIERE;
                case PartPlane.InternalTopFlange: return Niveau.INTERNAL_AILE_SUP;
                case PartPlane.InternalBottomFlange: return Niveau.INTERNAL_AILE_INF;
                default: return Niveau.UNKNOW;
            }
        }

        /// <summary>
        /// Brings a point of the part (3D) back into the CAM frame of a level: the reverse of
        /// Cam3DHelper.GetCam3DPoint, which ConvertHoleBlock and the other CAM readers use. X is
        /// kept. Y and Z are shifted back by the amount GetCam3DPoint adds on that face; a
        /// coordinate GetCam3DPoint overwrites on that face (the web depth, the flange height) is
        /// written as 0. The part offset is added back last, as the readers take it off first.
        /// </summary>
        private static Point3D ApplyPartProtile(Point3D point, Profile profile, bool useRealProfile, Niveau niv, Cam3DItemOffset offset)
        {
            if (point == null)
                throw new ArgumentNullException("point");
            if (profile == null)
                throw new ArgumentNullException("profile");

            PartPlane plane = CamHelper.GetPlane(niv);
            // Probes at 1 and 2 stay clear of the 0.01 test GetCam3DPoint makes on Y for B and HB
            // sections.
            Point3D p11 = Cam3DHelper.GetCam3DPoint(new Point3D(point.X, 1.0, 1.0), profile, useRealProfile, plane);
            Point3D p21 = Cam3DHelper.GetCam3DPoint(new Point3D(point.X, 2.0, 1.0), profile, useRealProfile, plane);
            Point3D p12 = Cam3DHelper.GetCam3DPoint(new Point3D(point.X, 1.0, 2.0), profile, useRealProfile, plane);

            bool keepsY = System.Math.Abs(p21.Y - p11.Y - 1.0) < 1e-9;
            bool keepsZ = System.Math.Abs(p12.Z - p11.Z - 1.0) < 1e-9;

            Point3D camPoint = new Point3D(point.X,
                keepsY ? point.Y - (p11.Y - 1.0) : 0.0,
                keepsZ ? point.Z - (p11.Z - 1.0) : 0.0);

            if (offset != null && offset.Offset != null)
                camPoint.TransformBy(new Translation3D(new Vector3D(offset.Offset)).Matrix);

            return camPoint;
        }

        /// <summary>
        /// Copies the profile's dimensions into the shape: the reverse of GetProfile(CamShape),
        /// each shape dimension taking the profile value of the same name, and Sect the section.
        /// L2 sections keep their angle in Prc1, as GetL2 reads it.
        /// </summary>
        private static void SetItem(Profile profile, ref CamShape camShape)
        {
            foreach (var shapeProperty in typeof(CamShape).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (shapeProperty.PropertyType != typeof(double) || !shapeProperty.CanWrite)
                    continue;
                var profileProperty = profile.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(p => string.Equals(p.Name, shapeProperty.Name, StringComparison.OrdinalIgnoreCase)
                        && p.PropertyType == typeof(double) && p.CanRead && p.GetIndexParameters().Length == 0);
                if (profileProperty != null)
                    shapeProperty.SetValue(camShape, profileProperty.GetValue(profile));
            }
            camShape.Sect = profile.Section;
            if (profile is L2_Profile l2)
                camShape.Prc1 = l2.Angle;
        }
    }
}
