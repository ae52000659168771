/*
 * Builds a CamShape from a part's profile and loads it into a CCam object. GetCamShape(Profile)
 * zeroes the dimension fields, sets category and unit, and lets SetItem fill in the rest.
 * GetCamShape(ProfileItem) then adds item sizes for beams and plates. GetCamShapeForPart copies
 * the finished shape into objCam.Shape through Affecte and writes header entries from it.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        /// <summary>
        /// When the part, its profile item or its profile is null, the method returns null and
        /// objCam is left unchanged.
        /// </summary>
        private static CamShape GetCamShapeForPart(this Part part, ref CCam objCam)
        {
            if (part != null && part.GetPartProfileItem()!=null && part.GetProfile()!=null)
            {
                var camShape = GetCamShape(part.GetPartProfileItem());
                    // The origin passed to Affecte depends only on the shape's category.
                    var origine = CCam.GetOriForProfileCat(camShape.Category);
                    objCam.Shape.Affecte(origine,
                        camShape.Category,
                        camShape.H,
                        camShape.B,
                        camShape.C,
                        camShape.A,
                        camShape.E,
                        camShape.R,
                        camShape.H1,
                        camShape.B1,
                        camShape.C1,
                        camShape.A1,
                        camShape.E1,
                        camShape.R1,
                        camShape.R2,
                        camShape.Ex,
                        camShape.Ey,
                        camShape.Tr,
                        camShape.Tr1,
                        camShape.Prc,
                        camShape.Prc1,
                        camShape.Length,
                        camShape.Width,
                        camShape.Thickness,
                        camShape.Sect,
                        camShape.Unit,
                        camShape.Geo,
                        camShape.Img
                        );
                    // These header values are read back from objCam.Shape after Affecte, so they
                    // show what Affecte stored. The profile name comes from the part.
                    objCam.WriteHead("CamCategory", objCam.Shape.Category.ToString());
                    objCam.WriteHead("CamProfile", part.GetProfile().Name);
                    objCam.WriteHead("CamLength", objCam.Shape.Length.ToString());
                    objCam.WriteHead("CamWidth", objCam.Shape.Width.ToString());
                    
                    
                    return camShape;
            }

            return null;
        }

        public static CamShape GetCamShape(ProfileItem profileItem)
        {
            var profile = profileItem.GetProfile();
            if (profile != null)
            {
                var camShape = GetCamShape(profile);
                // Only Beam and Plate items change the shape. Beams get only the item length.
                // Plates also get the item width and the thickness from the profile. Any other
                // type keeps what SetItem produced.
                if (camShape != null)
                    switch (profileItem.ProfileType)
                    {
                        case ProfileType.Beam:
                            camShape.Length = profileItem.Length;
                            break;
                        case ProfileType.Plate:
                            camShape.Length = profileItem.Length;
                            camShape.Width = profileItem.Width;
                            camShape.Thickness = profile.GetThickness();
                            break;
                    }

                return camShape;
            }

            return null;
        }


        public static CamShape GetCamShape(Profile profile)
        {
            // Length, Width, Thickness, Sect, Geo and Img are not set here. They keep whatever
            // CamShape's constructor or SetItem gives them.
            var camShape = new CamShape();
            camShape.R2 = 0;
            camShape.Ey = 0;
            camShape.C = 0;
            camShape.Tr1 = 0;
            camShape.Category = profile.GetProfileCategory();
            camShape.Unit = profile.Unit;
            camShape.Tr = 0;
            camShape.Ex = 0;
            camShape.Prc = 0;
            camShape.B = 0;
            camShape.E1 = 0;
            camShape.B1 = 0;
            camShape.R1 = 0;
            camShape.A = 0;
            camShape.H = 0;
            camShape.E = 0;
            camShape.C1 = 0;
            camShape.A1 = 0;
            camShape.H1 = 0;
            camShape.Prc1 = 0;
            camShape.R = 0;
            // set item
            SetItem(profile, ref camShape);
            return camShape;
        }
    }
}
