/*
 * Converts DSTV steel NC data, given as text, a DstvFile, a Dstv object or a file path, into Cam3D
 * part models, and maps DSTV faces and radii onto CAM levels and signs. The text and path
 * overloads load a DstvFile (Read, then CloseFile) and pass it to the DstvFile overload, where the
 * models are built. The Dstv overload serialises its argument, goes through the text path and
 * keeps only the first model. The DstvFile overload runs a full conversion when the file reports
 * itself loaded and valid and header is false; otherwise it reads the file again and builds each
 * part from header fields only.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;


using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;


namespace ValvoNia.Cad.Dstv
{
    public static partial class DstvConverter
    {
        /// <summary>
        /// The text is turned into bytes and loaded into an in-memory DstvFile that has an empty
        /// file name, then converted by the DstvFile overload. Any exception while reading or
        /// converting is caught and gives null, so null covers both a failure and a file that
        /// yields no list.
        /// </summary>
        public static List<Cam3D.Cam3D> ToCam3D(string cNCData, DstvOptions options)
        {
            List<Cam3D.Cam3D> cam3DList = null;

            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Code page 1252 maps each character to one byte; characters it cannot encode
                    // are replaced by the encoder's default fallback character instead of raising
                    // an error.
                    byte[] bytes = Encoding.GetEncoding(1252).GetBytes(cNCData);

                    memoryStream.Write(bytes, 0, bytes.Length);

                    DstvFile dstvFile = new DstvFile("", options);
                    dstvFile.OpenFile(memoryStream);

                    dstvFile.Read();

                    dstvFile.CloseFile();

                    // Called with header left false, so the full conversion is tried first
                    // whenever the loaded file reports itself valid.
                    cam3DList = DstvConverter.ToCam3D(dstvFile);

                }
            }
            catch
            {
                cam3DList = null;
            }

            return cam3DList;

        }


        /// <summary>
        /// Returns null when the file gives no CAM entities, and a list otherwise; that list may be
        /// empty. Passing header as true skips the full conversion even for a valid file, so only
        /// head data is used.
        /// </summary>
        public static List<Cam3D.Cam3D> ToCam3D(DstvFile dstv, bool header = false)
        {
            Profile_Category category;
            string name, length, width;
            Cam3D.Cam3D cam3DPart;
            Cam.CCam cCam;
            Cam3D.ProjectStructure.Part part;
            PartProfileItem partProfileItem;
            Profile profile;
            Material material;
            PartAssembly assembly;

            if (dstv == null) { throw new ArgumentNullException("dstv"); }

            List<Cam3D.Cam3D> cam3DList = null;

            if (dstv.IsLoaded)
            {
                if(dstv.IsValid && !header)// on a déja lu le fichier DSTV
                    {
                    // Only CAM_PIECE entities are converted. A model is kept only if CamConverter
                    // gives one and its project structure has a first part; that part records this
                    // file and the index i. The index counts every entity in camList2, including
                    // non-piece ones.
                    List<CCam> camList2 = dstv.ConvertToCam();

                    if (camList2 != null && camList2.Count > 0)
                    {
                        cam3DList = new List<Cam3D.Cam3D>();

                        for (int i = 0; i < camList2.Count; i++)
                        {
                            cCam = camList2[i];

                            if (cCam.type == ValvoNia.Cad.Cam.CamEntitee.CAM_PIECE)
                            {
                                cam3DPart = CamConverter.ToCam3D(cCam);
                                if (cam3DPart != null)
                                {
                                    part = cam3DPart.ProjectStructure.Parts.GetFirst();
                                    if (part != null)
                                    {
                                        part.SetCadFile(dstv, i);
                                        cam3DList.Add(cam3DPart);
                                    }
                                }
                            }
                        }
                    }
                    // Returning here means the header path below runs only when the file is not
                    // loaded, not valid, or header is true.
                    return cam3DList;
                }

               
            }

            // on parcours le fichier CNC

            dstv.Read();

            // Only head data is converted on this path, and the file is closed before any model is
            // built from it.
            List<CCam> camList=  dstv.ConvertToCamHead() ;
            dstv.CloseFile();

            

            // si la liste est valide
            if (camList != null && camList.Count > 0)
            {
                // Every CAM_PIECE entity adds one model, even when no Part can be created for it.
                // As in the full path, i also counts skipped entities, so the index given to
                // SetCadFile matches the position in camList.
                cam3DList = new List<Cam3D.Cam3D>();

                for (int i = 0; i < camList.Count; i++)
                {
                    cCam = camList[i]; 


                    if (cCam.type == ValvoNia.Cad.Cam.CamEntitee.CAM_PIECE)
                    {
                        Cam3D.Cam3D part3D = new Cam3D.Cam3D(Cam3DType.Part);

                        Part part3DPart = null;

                        // The part is named after the file name without its extension. If FileName
                        // is empty or has no name part, part3DPart stays null and the model is
                        // added with no part, material, project or profile.
                        if (!String.IsNullOrEmpty(dstv.FileName))
                        {
                            string fileName = Path.GetFileNameWithoutExtension(dstv.FileName);
                            if (!String.IsNullOrEmpty(fileName))
                            {
                                part3DPart = new Part(fileName);
                                part3D.ProjectStructure.Parts.Add(part3DPart);

                            }
                        }

                        if (part3DPart != null)
                        {
                            part3DPart.SetCadFile(dstv, i);

                            category = Profile_Category.Unknown;
                            // Both the part name and marque come from the same "Marque" head key.
                            // The material and project below are created from "Nuance" and
                            // "Chantier" whatever those return, so each named part has exactly one
                            // of each.
                            part3DPart.Name = cCam.ReadHead("Marque");

                            string marque = cCam.ReadHead("Marque");
                            name = cCam.ReadHead("Profil");
                            length = cCam.ReadHead("Longeur");
                            width = cCam.ReadHead("Largeur");

                            material = new Material();
                            material.Name = cCam.ReadHead("Nuance");
                            part3D.BaseData.Materials.Add(material);

                            // The part points to its material by Id. In the same way, below, it
                            // points to a profile item, and that item points to a profile.
                            part3DPart.MaterialId = material.Id;

                            // on crée un projet pour ne pas avoir d'erreur
                            Project project = new Project();
                            project.Name = cCam.ReadHead("Chantier");
                            part3D.ProjectStructure.Projects.Add(project);

                            // A shaped profile is built only when the mark, profile name and
                            // length head values are all non-empty. Otherwise the else branch adds
                            // an UnknownProfile, linked the same way, so every named part still
                            // ends up with a profile item.
                            if (!String.IsNullOrEmpty(marque) && !String.IsNullOrEmpty(name) && !String.IsNullOrEmpty(length))
                            {
                                profile = CamConverter.GetProfile(cCam.Shape);
                                profile.Name = name;

                                part3D.BaseData.Profiles.Add(profile);

                                partProfileItem = new PartProfileItem();

                                partProfileItem.ProfileId = profile.Id;

                                part3D.ProfileItems.PartProfileItems.Add(partProfileItem);

                                part3DPart.ProfileItemId = partProfileItem.Id;

                                if (category == Profile_Category.Plate)
                                {
                                    partProfileItem.ProfileType = ProfileType.Plate;

                                    double lengthD = 0;
                                    double widthD = 0;
                                    // Double.TryParse uses the current culture. If a value does
                                    // not parse, the item keeps its existing Length or Width. For
                                    // example, "6000" sets Length to 6000.
                                    if (Double.TryParse(length, out lengthD))
                                    {
                                        partProfileItem.Length = lengthD;
                                    }
                                    if (Double.TryParse(width, out widthD))
                                    {
                                        partProfileItem.Width = widthD;
                                    }
                                }
                                else
                                {
                                    // Beam items take only the length; the width head value is not
                                    // used here.
                                    partProfileItem.ProfileType = ProfileType.Beam;

                                    double lengthD = 0;
                                    if (Double.TryParse(length, out lengthD))
                                    {
                                        partProfileItem.Length = lengthD;
                                    }

                                }

                                int nbre;
                                // A quantity is recorded only when "Nbre" parses to a positive
                                // integer and the part has an existing, empty PartItems
                                // collection. For example, "4" adds PartAssembly(-1, 4), while
                                // "0", "abc" or an empty value adds nothing.
                                if ((Int32.TryParse(cCam.ReadHead("Nbre"), out nbre))
                                    && ((nbre > 0) && (part3DPart.PartItems != null) && (part3DPart.PartItems.Count == 0)))
                                {
                                    assembly = new PartAssembly(-1, nbre);
                                    part3DPart.Assemblies.Add(assembly);

                                }
                            }
                            else
                            {

                                profile = new ValvoNia.Cad.Cam3D.BaseData.UnknownProfile();

                                part3D.BaseData.Profiles.Add(profile);

                                partProfileItem = new PartProfileItem();

                                partProfileItem.ProfileId = profile.Id;

                                part3D.ProfileItems.PartProfileItems.Add(partProfileItem);

                                part3DPart.ProfileItemId = partProfileItem.Id;
                            }
                        }

                        // The model is added whether or not a part, profile or material was
                        // attached to it above.
                        cam3DList.Add(part3D);
                    }
                }
            }

            return cam3DList;
        }

        /// <summary>
        /// Serialises the Dstv object to text and converts it through the text overload, so any
        /// failure there ends as null here. Only the first model is returned; any other models from
        /// the same data are dropped.
        /// </summary>
        public static Cad.Cam3D.Cam3D ToCam3D(Dstv dstv, DstvOptions options)
        {
            if (dstv == null) { throw new ArgumentNullException("dstv"); }
            List<Cam3D.Cam3D> cam3DList = ToCam3D(dstv.ToDstvString(), options);

            if (cam3DList != null && cam3DList.Count > 0)
            {
                return cam3DList[0];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Returns null if no file exists at the path. Unlike the text overload, this one catches
        /// no exceptions, so read or conversion errors reach the caller. The DstvFile is built from
        /// the path alone, without options, and is read and closed before conversion.
        /// </summary>
        public static List<Cam3D.Cam3D> ToCam3D(string dstvPath)
        {
            if (File.Exists(dstvPath))
            {
                DstvFile dstvFile;

                dstvFile = new DstvFile(dstvPath);
                dstvFile.Read();

                dstvFile.CloseFile();

                return DstvConverter.ToCam3D(dstvFile);
            }

            return null;
        }

        /// <summary>
        /// Converti un DstvNiveau en cam.Niveau
        /// </summary>
        public static Cad.Cam.Niveau ConvertNiv_DSTV_TO_CAM(DstvProfil dstvProfil, DstvNiv dstvSide, ValvoNia.Cad.Cam.Niveau dstvPrecedent, bool webThrough = true, bool flangeThrough = true)
        {
            // Checks the profile-specific table first, then the generic table below. A side that a
            // profile block does not list falls through to the generic mapping, and any side the
            // generic mapping does not list gives UNKNOW. An UNKNOW side returns dstvPrecedent
            // unchanged. For example, PRF_L with WEB gives AME when webThrough is true and
            // AME_ARRIERE when it is false.
            Cad.Cam.Niveau niveau = Cad.Cam.Niveau.UNKNOW;

            if (dstvSide == DstvNiv.UNKNOW)
            {
                niveau = dstvPrecedent;
                return niveau;
            }

            // For T profiles, both web faces map to the upper flange level and both flange faces
            // map to AME, swapping the generic assignment.
            if (dstvProfil == DstvProfil.PRF_T)
            {
                if ((dstvSide == DstvNiv.BACK_WEB) || (dstvSide == DstvNiv.WEB))
                {
                    niveau = Cad.Cam.Niveau.AILE_SUP;
                    return niveau;
                }

                if ((dstvSide == DstvNiv.TOP_FLANGE) || (dstvSide == DstvNiv.BOTTOM_FLANGE))
                {
                    niveau = Cad.Cam.Niveau.AME;
                    return niveau;
                }
            }


            // flangeThrough is read only in this block: a TOP_FLANGE on an L gives AILE_INF, or
            // AILE_SUP when flangeThrough is true.
            if (dstvProfil == DstvProfil.PRF_L)
            {
                if (dstvSide == DstvNiv.WEB)
                {
                    niveau = Cad.Cam.Niveau.AME_ARRIERE;
                    if (webThrough)
                    {
                        niveau = Cad.Cam.Niveau.AME;
                    }
                    return niveau;
                }

                if (dstvSide == DstvNiv.BACK_WEB)
                {
                    niveau = Cad.Cam.Niveau.AME;
                    return niveau;
                }

                if (dstvSide == DstvNiv.BOTTOM_FLANGE)
                {
                    niveau = Cad.Cam.Niveau.AILE_SUP;
                    return niveau;
                }

                if (dstvSide == DstvNiv.TOP_FLANGE)
                {
                    niveau = Cad.Cam.Niveau.AILE_INF;

                    if (flangeThrough)
                    {
                        niveau = Cad.Cam.Niveau.AILE_SUP;
                    }
                    return niveau;
                }
            }

            // For U profiles, webThrough affects only WEB, and the flanges are swapped compared
            // with the generic table (top gives AILE_INF, bottom gives AILE_SUP).
            if (dstvProfil == DstvProfil.PRF_U)
            {
                if (dstvSide == DstvNiv.WEB)
                {
                    niveau = Cad.Cam.Niveau.AME_ARRIERE;
                    if (webThrough)
                    {
                        niveau = Cad.Cam.Niveau.AME;
                    }
                    return niveau;
                }


                if (dstvSide == DstvNiv.TOP_FLANGE)
                {
                    niveau = Cad.Cam.Niveau.AILE_INF;
                    return niveau;
                }

                if (dstvSide == DstvNiv.BOTTOM_FLANGE)
                {
                    niveau = Cad.Cam.Niveau.AILE_SUP;
                    return niveau;
                }

                if (dstvSide == DstvNiv.BACK_WEB)
                {
                    niveau = Cad.Cam.Niveau.AME;
                    return niveau;
                }


            }

            // Same mapping as U, except that WEB always gives AME_ARRIERE whatever webThrough is.
            if (dstvProfil == DstvProfil.PRF_C)
            {
                if (dstvSide == DstvNiv.WEB)
                {
                    niveau = Cad.Cam.Niveau.AME_ARRIERE;
                    return niveau;
                }

                if (dstvSide == DstvNiv.TOP_FLANGE)
                {
                    niveau = Cad.Cam.Niveau.AILE_INF;
                    return niveau;
                }

                if (dstvSide == DstvNiv.BOTTOM_FLANGE)
                {
                    niveau = Cad.Cam.Niveau.AILE_SUP;
                    return niveau;
                }

                if (dstvSide == DstvNiv.BACK_WEB)
                {
                    niveau = Cad.Cam.Niveau.AME;
                    return niveau;
                }

            }

            // M profiles use a fixed mapping in which BACK_WEB always gives AME_ARRIERE, so
            // webThrough has no effect here, unlike the generic table.
            if (dstvProfil == DstvProfil.PRF_M)
            {
                if (dstvSide == DstvNiv.WEB)
                {
                    niveau = Cad.Cam.Niveau.AME;
                    return niveau;
                }

                if (dstvSide == DstvNiv.TOP_FLANGE)
                {
                    niveau = Cad.Cam.Niveau.AILE_SUP;
                    return niveau;
                }

                if (dstvSide == DstvNiv.BOTTOM_FLANGE)
                {
                    niveau = Cad.Cam.Niveau.AILE_INF;
                    return niveau;
                }

                if (dstvSide == DstvNiv.BACK_WEB)
                {
                    niveau = Cad.Cam.Niveau.AME_ARRIERE;
                    return niveau;
                }

            }

            // Generic mapping, used for any other profile and for sides that a profile block above
            // does not list.
            if (dstvSide == DstvNiv.WEB)
            {
                niveau = Cad.Cam.Niveau.AME;
                return niveau;
            }

            if (dstvSide == DstvNiv.TOP_FLANGE)
            {
                niveau = Cad.Cam.Niveau.AILE_SUP;
                return niveau;
            }

            if (dstvSide == DstvNiv.BOTTOM_FLANGE)
            {
                niveau = Cad.Cam.Niveau.AILE_INF;
                return niveau;
            }


            // With webThrough, the back web shares the AME level with the front web; without it,
            // it keeps its own AME_ARRIERE level.
            if (dstvSide == DstvNiv.BACK_WEB)
            {
                niveau = Cad.Cam.Niveau.AME_ARRIERE;
                if (webThrough)
                {
                    niveau = Cad.Cam.Niveau.AME;
                }
                return niveau;
            }

            return niveau;
        }

        /// <summary>
        /// Returns the radius unchanged or negated, depending on profile and side; zero stays zero.
        /// T, M and C profiles never change the sign.
        /// </summary>
        public static double ConvertRadius_DSTV_TO_CAM(double radius, DstvProfil dstvProfil, DstvNiv dstvSide, ValvoNia.Cad.Cam.Niveau dstvPrecedent, bool webThrough = true, bool flangeThrough = true)
        {
            double length = radius;

            if ((dstvProfil == DstvProfil.PRF_T) || (dstvProfil == DstvProfil.PRF_M) || (dstvProfil == DstvProfil.PRF_C))
            {
                return length;
            }


            // On an L, the radius is negated for WEB when webThrough is true, and always for
            // BOTTOM_FLANGE. For example, 12.5 on a bottom flange becomes -12.5. The two cases
            // apply to different sides, so they never cancel each other out.
            if (dstvProfil == DstvProfil.PRF_L)
            {
                if ((dstvSide == DstvNiv.WEB) && webThrough)
                {
                    length *= -1;
                }

                if (dstvSide == DstvNiv.BOTTOM_FLANGE)
                {
                    length *= -1;
                }

                return length;
            }

            // On a U, the radius is negated for WEB whatever webThrough is; other sides keep their
            // sign.
            if (dstvProfil == DstvProfil.PRF_U)
            {
                if (dstvSide == DstvNiv.WEB)
                {
                    length = radius * -1;
                }

                return length;
            }

            // For all remaining profiles, only BACK_WEB with webThrough is negated; for example, 8
            // becomes -8.
            if ((dstvSide == DstvNiv.BACK_WEB) && webThrough)
            {
                length = radius * -1;
            }

            return length;

        }
    }

}
