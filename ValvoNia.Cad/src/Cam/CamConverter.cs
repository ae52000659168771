using System;
using System.Collections.Generic;
using System.IO;

using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;

using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    /// <summary>
    /// Classe contenant les fonctions pour convertir les objets 
    /// </summary>
    public static partial class CamConverter
    {
        #region Constants

        /// <summary>
        /// Nombre des headers dans les fichiers CAM.
        /// </summary>
        private const int NbrHeaderInCam = 6;

        private const int NbrFieldsInHeader = 8;

        #endregion Constants

        #region Public methodes

        #region String/Byte[] to Cam3D

        /// <summary>
        /// Builds a part from CAM text; an empty or null string skips reading, so the result comes
        /// from a CCam that has read nothing.
        /// </summary>
        private static Cam3D ginit_camString_toCam3D(string camdata)
        {
            CCam cam = new CCam();
            if (!string.IsNullOrEmpty(camdata))
                cam.Lire(camdata);
            return ToCam3D(cam);
        }

        /// <summary>
        /// A null byte array becomes an empty string, which then skips reading in the string
        /// overload instead of throwing.
        /// </summary>
        private static Cam3D ginit_camBytes_toCam3D(byte[] camdata)
        {
            string strCam = string.Empty;
            if (camdata != null)
                strCam = CamHelper.GetCamString(camdata);
            return ginit_camString_toCam3D(strCam);
        }

        #endregion String/Byte[] to Cam3D

        #region Cam3D Converters

        /// <summary>
        /// Convert Cam to Cam3D
        /// 
        /// ATTENTION : Renseigner la CAM par rapport à la pièce modifiée
        /// 
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="Exception"/>
        public static void ToCam3D(ref Cam3D cam3D, CCam cam)
        {
            if (cam3D == null)
                throw new ArgumentNullException("La pièce en cours doit-être instantiée");

            if (cam == null)
                throw new ArgumentNullException("L'objet CAM ne doit pas être NULL");

            // The null checks above already guarantee both arguments; only a Part-typed Cam3D is
            // filled, any other type returns unchanged without error.
            if (cam != null && cam3D != null && cam3D.Type == Cam3DType.Part)
                ConvertPartCam(ref cam3D, cam);
        }

        /// <summary>
        /// Converter Cam into a Cam3D
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="NotImplementedException"/>
        public static Cam3D ToCam3D(CCam cam)
        {
            if (cam == null)
                throw new ArgumentNullException("The cam parameter must not be null");

            Cam3D cam3D = null;
            // Only a part entity is supported; any other entity type throws, so callers iterating
            // a file must filter on CAM_PIECE first.
            switch (cam.type)
            {
                case CamEntitee.CAM_PIECE:
                    {
                        // Création de la pièce
                        cam3D = new Cam3D(Cam3DType.Part);
                        ConvertPartCam(ref cam3D, cam);

                        break;
                    }
                default:
                    {
                        throw new NotImplementedException("Ce type de Cam n'est pas encore pris en charge");
                    }
            }

            return cam3D;
        }

        /// <summary>
        /// Converter Cam into a list of Cam3D
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        public static List<Cam3D> ToCam3DList(CCam cam)
        {
            if (cam == null)
                throw new ArgumentNullException("The cam parameter must not be null");

            List<Cam3D> parts = new List<Cam3D>();
            // The file is opened and rewound to position zero so every entity is read from the
            // start, whatever position a previous read left.
            cam.Open();
            cam.SetPos(0L);
            // Each call advances to the next entity and loads it into the same CCam, so ToCam3D
            // converts the current entity only.
            while (cam.LitNextEntite())
            {
                if (cam.type == CamEntitee.CAM_PIECE)
                {
                    // Création de la pièce
                    var item = ToCam3D(cam);
                    parts.Add(item);
                }
            }
            // Closing happens only after the loop; an exception thrown during conversion leaves
            // the file open.
            cam.CloseFile();

            return parts;
        }

        /// <summary>
        /// Converter Cam into a list of Cam3D
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        public static List<Cam3D> ToCam3DList(string camPath)
        {
            if (camPath == null)
                throw new ArgumentNullException("The cam parameter must not be null");

            List<Cam3D> parts = new List<Cam3D>();
            // A missing file yields an empty list rather than an exception; only a null path
            // throws.
            if (File.Exists(camPath))
            {
                CCam cam = new CCam(camPath);
                cam.Open();
                cam.SetPos(0L);
                while (cam.LitNextEntite())
                {
                    if (cam.type == CamEntitee.CAM_PIECE)
                    {
                        // Création de la pièce
                        var item = ToCam3D(cam);
                        parts.Add(item);
                    }
                }
                cam.CloseFile();
            }
            return parts;
        }

        #endregion Cam3D Converters

        #region Sub Cam Properties converters

        /// <summary>
        /// Conversion du processus de contour en cam
        /// </summary>
        /// <param name="cam3DProcess">Processus de contour Cam3D</param>
        public static ContourProcess GetCamContourProcess(PartContourProcess cam3DProcess)
        {
            switch (cam3DProcess)
            {
                case PartContourProcess.Oxycutting:
                    return ContourProcess.Oxycutting;
                case PartContourProcess.Plasma:
                    return ContourProcess.Plasma;
                case PartContourProcess.PlasmaHD:
                    return ContourProcess.PlasmaHD;
                case PartContourProcess.Shear:
                    return ContourProcess.Shear;
                case PartContourProcess.Notch:
                    return ContourProcess.Notch;
                case PartContourProcess.Milling:
                    return ContourProcess.Milling;
                default:
                    // Any value without a CAM counterpart, including Undefined, maps to Undefined.
                    return ContourProcess.Undefined;
            }
        }

        /// <summary>
        /// Conversion du processus de contour en cam3D
        /// </summary>
        /// <param name="contourProcess">Processus de contour Cam</param>
        public static PartContourProcess ToCam3D(this ContourProcess contourProcess)
        {
            // Starts as Undefined so any value not listed below comes back as Undefined.
            PartContourProcess contourProcessCam3D = PartContourProcess.Undefined;
            switch (contourProcess)
            {
                case ContourProcess.Oxycutting:
                    contourProcessCam3D = PartContourProcess.Oxycutting;
                    break;
                case ContourProcess.Plasma:
                    contourProcessCam3D = PartContourProcess.Plasma;
                    break;
                case ContourProcess.PlasmaHD:
                    contourProcessCam3D = PartContourProcess.PlasmaHD;
                    break;
                case ContourProcess.Shear:
                    contourProcessCam3D = PartContourProcess.Shear;
                    break;
                case ContourProcess.Notch:
                    contourProcessCam3D = PartContourProcess.Notch;
                    break;
                case ContourProcess.Milling:
                    contourProcessCam3D = PartContourProcess.Milling;
                    break;
                default:
                    break;
            }
            return contourProcessCam3D;
        }

        /// <summary>
        /// Conversion du processus de marquage
        /// </summary>
        /// <param name="markProcess">Processus de marquage cam</param>
        public static PartMarkingProcess ToCam3D(this MarkProcess markProcess)
        {
            switch (markProcess)
            {
                case MarkProcess.Scribing:
                    {
                        return PartMarkingProcess.Scribing;
                    }
                case MarkProcess.Punching:
                    {
                        // Punching has no dedicated 3D value and is mapped to Normal marking.
                        return PartMarkingProcess.Normal;
                    }
                case MarkProcess.Leadcut:
                    {
                        return PartMarkingProcess.LeadCut;
                    }
                case MarkProcess.Inkjet:
                    {
                        return PartMarkingProcess.Inkjet;
                    }
                case MarkProcess.DotMarking:
                    {
                        return PartMarkingProcess.DotMarking;
                    }
                // Undefined and any unlisted value both fall back to Undefined.
                case MarkProcess.Undefined:
                default:
                    {
                        return PartMarkingProcess.Undefined;
                    }
            }
        }

        /// <summary>
        /// Conversion de la qualité du processus
        /// </summary>
        /// <param name="markProcessQuality">Qualité du processus de marquage en cam</param>
        public static Mark3DProcessQuality ToCam3D(this MarkProcessQuality markProcessQuality)
        {
            switch (markProcessQuality)
            {
                case MarkProcessQuality.High:
                    return Mark3DProcessQuality.High;
                case MarkProcessQuality.Low:
                    return Mark3DProcessQuality.Low;
                // Default and any unlisted quality fall back to Default.
                case MarkProcessQuality.Default:
                default:
                    return Mark3DProcessQuality.Default;
            }
        }

        /// <summary>
        /// Conversion de la qualité du processus de traçage
        /// </summary>
        /// <param name="scribingProcessQuality">Qualité du processus de traçage en cam</param>
        public static PartScribingProcessQuality ToCam3D(this ScribingProcessQuality scribingProcessQuality)
        {
            switch (scribingProcessQuality)
            {
                case ScribingProcessQuality.High:
                    return PartScribingProcessQuality.High;
                case ScribingProcessQuality.Low:
                    return PartScribingProcessQuality.Low;
                // Default and any unlisted quality fall back to Default.
                case ScribingProcessQuality.Default:
                default:
                    return PartScribingProcessQuality.Default;
            }
        }

        /// <summary>
        /// Methode d'extension permettant de récupérer un profil depuis catégorie d'un profil.
        /// </summary>
        /// <param name="parametre">paramètre contenant la catégorie profil</param>
        /// <param name="defaultSection">Profil par défaut a attribué en cas d'erreur</param>
        public static SectionType ToProfileSection(this object parametre, SectionType defaultSection = SectionType.Unknown)
        {
            // Null and DBNull return the caller's fallback section, Unknown unless given.
            if (parametre.IsNullOrDbNull())
                return defaultSection;
            // Only the section part of the returned pair is used; the category conversion itself
            // is not guarded by the fallback.
            return GetProfileSection(parametre.ToProfileCategory()).Item1;
        }

        #endregion Sub Cam Properties converters

        #region Part Converters

        /// <summary>
        /// Méthode d'extension conversion d'une pièce en String
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        public static string ToCamString(this Part part)
        {
            if (part == null)
                throw new ArgumentNullException("The part parameter must not be null");

            return ConvertPartCam3D(part);
        }

        /// <summary>
        /// Méthode d'extension conversion d'une pièce en CCam
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        public static CCam ToCam(this Part part)
        {
            if (part == null)
                throw new ArgumentNullException("The part parameter must not be null");

            // Variable cam211 en retour.
            CCam cam = null;
            // The CCam starts null and is created by the conversion through the ref argument.
            ConvertPartCam3D(part, ref cam);
            return cam;
        }

        /// <summary>
        /// Méthode d'extension conversion d'un Cam3D en CCam
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        public static CCam ToCam(this Cam3D cam3D)
        {
            if (cam3D == null)
                throw new ArgumentNullException("The cam3D parameter must not be null");

            // Stays null when the project holds no parts, so callers must handle a null return.
            CCam cam = null;
            if (cam3D.ProjectStructure.Parts != null && cam3D.ProjectStructure.Parts.Count > 0)
            {
                // The same CCam is passed by ref for every part, so each conversion works on the
                // instance left by the previous one.
                foreach (var part in cam3D.ProjectStructure.Parts)
                    ConvertPartCam3D(part, ref cam);
            }
            return cam;
        }

        /// <summary>
        /// Méthode d'extension conversion d'un Cam3D en liste de String
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        public static List<string> ToCamList(this Cam3D cam3D)
        {
            if (cam3D == null)
                throw new ArgumentNullException("The cam3D parameter must not be null");

            List<string> cams = new List<string>();
            // An empty or null parts collection yields an empty list, one string per part
            // otherwise, in project order.
            if (cam3D.ProjectStructure.Parts != null && cam3D.ProjectStructure.Parts.Count > 0)
            {
                foreach (var part in cam3D.ProjectStructure.Parts)
                {
                    var strCam = ConvertPartCam3D(part);
                    cams.Add(strCam);
                }
            }
            return cams;
        }

        #endregion Part Converters

        #region Tooling Converters

        /// <summary>
        /// Convertie un Tooling scribing d'une pièce en objet CamPath
        /// </summary>
        /// <param name="partScribing">Tooling scribing de la pièce à convertir en camPath</param>
        public static List<CamPath> ToCamPath(this PartScribing partScribing)
        {
            var converter = new ScribingBaseCamPathConverter(partScribing);
            return converter.ToCamPath();
        }

        /// <summary>
        /// Convertie une liste de Tooling scribing d'une pièce en liste d'objet CamPath
        /// </summary>
        /// <param name="partScribingList">Liste de tooling scribing de la pièce à convertir en camPath</param>
        public static List<CamPath> ToCamPath(this IEnumerable<PartScribing> partScribingList)
        {
            var camPathList = new List<CamPath>();
            foreach (var item in partScribingList)
            {
                var pathList = item.ToCamPath();
                // Converters returning null are skipped so the combined list never holds a null
                // range.
                if (pathList != null)
                    camPathList.AddRange(pathList);
            }
            return camPathList;
        }

        /// <summary>
        /// Convertie le Tooling trousage Point en objet CamContour
        /// </summary>
        /// <param name="partHole">Tooling trousage point de la pièce à convertir en camContour</param>
        /// <param name="usePartOrigin">Utilise l'origine de la pièce plutôt que la localPlacement du tooling ?</param>
        public static List<CamContour> ToCamContour(this PartHole partHole, bool usePartOrigin = true)
        {
            var converter = new PartHoleCamContourConverter(partHole);
            // The second argument is always false here; only the origin choice is exposed to
            // callers.
            return converter.ToCamContour(usePartOrigin, false);
        }

        #endregion Tooling Converters
        #endregion Methodes publiques

        #region Methodes privées

        /// <summary>
        /// Ecriture du CAM dans la pièce 3D
        /// </summary>
        internal static void ConvertPartCam(ref Cam3D cam3D, CCam cam)
        {
            if (cam3D == null)
                throw new ArgumentNullException("La pièce doit être instantiée");

            if (cam == null)
                throw new ArgumentNullException("L'objet CAM ne doit pas être NULL");

            // Récupération du profil cam pour la recherche de la catégory du profil
            profileCat = string.Empty;
            profileName = string.Empty;
            // If either header is missing or unreadable the conversion stops silently and the
            // Cam3D is left unchanged.
            try
            {
                profileCat = cam.ReadHead("MHC");
                profileName = cam.ReadHead("F");
            }
            catch { return; }

            //Vérification du profil
            Part part = GetElementDependOnProfile(cam3D, cam);
            // The source CAM is attached only when the part has none, so an existing CAD file is
            // never replaced.
            if (part.GetCadFile() == null)
                part.SetCadFile(cam);

            // Without a profile item nothing can be parsed, so the part is kept but no tooling is
            // converted.
            if (part.GetProfileItem() == null)
                return;

            // CAM data is parsed before CAD data, and faces are updated last so they reflect both
            // parses.
            ConvertCAMParser(part, cam);
            ConveryCadParser(part, cam);
            AutoUpdateFacesForPart(part);
        }

        #endregion Methodes privées
    }
}
