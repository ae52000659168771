using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.BaseData;
using Math = System.Math;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Outil de conversion d'une cam en une cam de HEA STD.
    /// </summary>
    public class FlatStdConverter: IFlatStdConverter
    {
        /// <summary>
        /// Paramètre de conversion.
        /// </summary>
        private FlatStdConverterParams converterParams = null;

        /// <summary>
        /// Row du profil pour le choix de l'unité du flatStc.
        /// </summary>
        private IProfileDim flatStdRow = null;
        public IProfileDim ProfileRowFlatStd
        {
            get { return flatStdRow; }
            set { flatStdRow = value; }
        }

        /// <summary>
        /// Nom du profil flatStd.
        /// </summary>
        private string profileName = string.Empty;
        public string ProfileNameFlatStd
        {
            get { return profileName; }
            set { profileName = value; }
        }
        /// <summary>
        /// Demande de la row du profil flatStd.
        /// </summary>
        public event ProfileFlatStdPlatRequiredEventHandler ProfileFlatStdPlatRequired = null;

        /// <summary>
        /// Demande de sélection de la solution flatStd.
        /// </summary>
        public event FlatStdSelectSolutionEventHandler SelectFlatStdSolution = null;        
        #region Constructeurs

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="param">Paramètres de la transformation.</param>
        public FlatStdConverter(FlatStdConverterParams param)
        {
            //Si le paramètre est null..
            if (param == null)
            {
                //On renvoie une exception.
                throw new ArgumentNullException(SpResources.GetString("GLOBAL_ERROR_PARAM_NULL"));
            }

            //On sauvegarde les param.
            this.converterParams = param;
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Tente la transformation d'une tle en une cam FlatStd (HEA, etc).
        /// </summary>
        /// <param name="cam">Cam à transformer.</param>
        /// <param name="rotationAngle">Angle de rotation de la géométrie.</param>
        /// <param name="newWidth">Nouvelle largeur de la tle FlatStd.</param>
        /// <param name="newHeight">Nouvelle hauteur de la tle FlatStd.</param>        
        /// <returns>True si la transformation est possible, sinon False.</returns>
        public bool TryConvertToFlatStd(CCam cam, out double rotationAngle, out double newWidth, out double newHeight)
        {
            //Variables.
            Matrix matrix = null;

            return TryConvertToFlatStd(cam, out rotationAngle, out newWidth, out newHeight, out matrix);
        }

        /// <summary>
        /// Tente la transformation d'une tle en une cam FlatStd (HEA, etc).
        /// </summary>
        /// <param name="part">Part à transformer.</param>
        /// <returns>True si la transformation est possible, sinon False.</returns>
        public bool TryConvertToFlatStd(Part part)
        {
            //Si la part est pas bonne..
            if (part == null)
            {
                //On lance l'exception.
                throw new ArgumentNullException(SpResources.GetString("GLOBAL_ERROR_PARAM_NULL"));
            }          

            #region Traitement

            //Variables.
            Matrix matrix = null;

            //On crée une cam à partir de la part.
            CCam cam = CamConverter.ToCam(part);

            //Résultat.
            double rotationAngle = 0, newWidth = 0, newHeight = 0;

            //Si la conversion en cam flatStd est..
            if (TryConvertToFlatStd(cam, out rotationAngle, out newWidth, out newHeight, out matrix))
            {                                
                // Notches are only generated here when contour analysis is off globally; otherwise
                // the conversion is assumed to have done it already.
                if (cam.Shape.Category == Profile_Category.FLAT && !Param.ContourAnalysis)
                    VerifieNotchOverrideParam(cam);

                //Part converti.
                Part convertPart = cam.ConvertToCam3D().ProjectStructure.Parts.GetFirst();

                //Récupère le profil du convert.
                Cam3D.BaseData.Profile convProfile = convertPart.GetProfile();

                //Profil dans la part d'origine.
                Cam3D.BaseData.Profile finalProfile = null;
                
                //On récupère le profil de la part de base.
                var origineProfile = part.ItemCam3D;

                //Si le profil PROFILE est pas null alors on met à jour le profil.
                if (convProfile != null)
                {
                    //Si pas trouvé..
                    if ((finalProfile = origineProfile.BaseData.Profiles.FindByName(convProfile.Name)) == null)
                    {
                        //On clone le profile.
                        finalProfile = (Cam3D.BaseData.Profile)convProfile.Clone();

                        //On ajoute le profil.
                        origineProfile.BaseData.Profiles.Add(finalProfile);
                    }
                }

                //Récupère le partItem.
                PartProfileItem profileItem = convertPart.GetPartProfileItem();

                //Item part.
                PartProfileItem finalPartProfile = null;

                //Si il est pas null alors on met à jour le item.
                if (profileItem != null)
                {
                    //On clone.
                    finalPartProfile = (PartProfileItem)profileItem.Clone();

                    //On associe le nouveau profil.
                    if (finalProfile != null)
                    {
                        finalPartProfile.ProfileId = finalProfile.Id;
                    }

                    //On l'ajoute.
                    origineProfile.ProfileItems.PartProfileItems.Add(finalPartProfile);
                }

                //On l'associe.
                if (finalPartProfile != null)
                {
                    //On associe la part au bon profil.
                    part.ProfileItemId = finalPartProfile.Id;
                }

                //On met à jour les analyses.
                part.Analysis = convertPart.Analysis;

                //On met à jour les toolings.
                part.ClearToolings();
                // Toolings are replaced, not merged, with those computed on the converted part.
                part.AddToolings(convertPart.GetToolings());

                //Pour chaque part..
                foreach (var items in part.PartItems)
                {
                    //Si la matrice est pas null..
                    if (items.Matrix != null)
                    {
                        //On recalcule la matrice.
                        items.Matrix = items.Matrix * matrix;
                    }
                }

                //Ok.
                return true;
            }
            //Sinon.
            else
            {
                return false;
            }

            #endregion
        }

        /// <summary>
        /// Tente la transformation d'une tle en une cam FlatStd (HEA, etc).
        /// </summary>
        /// <param name="cam">Cam à transformer.</param>
        /// <param name="rotationAngle">Angle de rotation de la géométrie.</param>
        /// <param name="newWidth">Nouvelle largeur de la tle FlatStd.</param>
        /// <param name="newHeight">Nouvelle hauteur de la tle FlatStd.</param>
        /// <param name="matrix">Matrice de passage de la tle à son emplacement de FlatStd.</param>
        /// <returns>True si la transformation est possible, sinon False.</returns>
        public bool TryConvertToFlatStd(CCam cam, out double rotationAngle, out double newWidth, out double newHeight, out Matrix matrix)
        {            
            //Si init pas fait..
            if (converterParams == null)
            {
                //On lance l'exception.
                throw new ArgumentNullException(SpResources.GetString("GLOBAL_ERROR_PARAM_NULL"));
            }

            //Initialisation.
            matrix = null;
            rotationAngle = 0;
            newWidth = 0;
            newHeight = 0;

            #region Contrôle

            //Si la cam passée en paramètre est nulle..
            if (cam == null)
            {
                //Message.
                throw new ArgumentNullException();
            }

            //Si la cam originale n'est pas une plate..
            if (cam.Shape.Category != Profile_Category.PLATE && cam.Shape.Category != Profile_Category.GUSSET && cam.Shape.Category != Profile_Category.J_PLATE)
            {
                //Retourne en erreur n'est pas une simple plaque.
                return false;
            }

            #endregion

            #region Corrige la cam

            //Liste.
            List<RecPos> recpList = EvaluateFlatStd(cam, converterParams.NoRotation);
            // Sorting by the absolute angle puts the least rotated candidates first.
            // GetFlatStdPosition only replaces a candidate on a strictly better notch count or
            // width, so on a tie the smaller rotation is kept.
            recpList = recpList.OrderBy(r => Math.Abs(r.Angle)).ToList();

            //Position.
            RecPos pos = GetFlatStdPosition(cam, recpList);

            //Si la position est correct.
            if (pos != null)
            {
                //Si le mode total est actif.
                if (converterParams.Total)
                {
                    //Si ya des centre de cercle..
                    if (cam.Outline.Any(outline => outline.Radius != 0 && (Math.Abs(outline.EndAngle) < 0.01 ? 360 : outline.EndAngle) - outline.StartAngle > 90.01))
                    {
                        //Ecrit l'erreur
                        Log.WriteLog(LogEventType.Information, cam.ReadHead("MACROID") + SpResources.GetString("GLOBAL_INFORMATION_CIRCLES_RADIUS"), "", "");

                        //Retourne en erreur.
                        return false;
                    }

                    //Si ya des chanfreins..
                    if (cam.Outline.Any((outline) => outline.Chamfer != ContourChamfer.None))
                    {
                        //Ecrit l'erreur                        
                        Log.WriteLog(LogEventType.Information, cam.ReadHead("MACROID") + SpResources.GetString("GLOBAL_INFORMATION_CHAMFER"), "", "");

                        //Retourne en erreur.
                        return false;
                    }
                }
            }

            #endregion

            #region Crée la cam tampon dans la bonne position

            //Si la position a été trouvée.
            if (pos != null)
            {
                //On crée la cam.
                CCamConvertResult cam2 = CreateCamForFlatStd(cam, pos);

                //Si la cam est pas null..
                if (cam2 != null)
                {
                    //Angle de rotaion.
                    rotationAngle = cam2.RotationAngle;

                    #region Cam FlatStd

                    //Nouvelle dimension.
                    newWidth = cam2.Width;
                    newHeight = cam2.Height;

                    //Sauvegarde le résultat.
                    matrix = cam2.Matrix;

                    //Reset la cam d'entrée.
                    cam.Libere();

                    //Cam string.
                    string camString = "";

                    //On sauvegarde la cam convertie dans la cam string.
                    cam2.Cam.Ecrire(ref camString);

                    //On relit la cam convertie dans la cam d'entrée.
                    cam.Lire(camString);

                    #endregion

                    //Succès.
                    return true;
                }
            }

            #endregion

            return false;
        }

        /// <summary>
        /// Tente la transformation d'une cam FlatStd en plate garde la matrice.
        /// </summary>
        /// <param name="cam">Cam à transformer.</param>      
        /// <returns>True si la transformation est possible, sinon False.</returns>
        public bool TryConvertToPlate(CCam cam)
        {
            //Result.
            Matrix matrix = null;

            return TryConvertToPlate(cam, out matrix);
        }

        /// <summary>
        /// Tente la transformation d'une cam FlatStd en plate garde la matrice.
        /// </summary>
        /// <param name="cam">Cam à transformer.</param>      
        /// <param name="matrix">Matric de retour.</param>   
        /// <returns>True si la transformation est possible, sinon False.</returns>
        public bool TryConvertToPlate(CCam cam, out Matrix matrix)
        {
            //Init.
            matrix = null;

            #region Contrôle

            //Si la cam est nulle..
            if (cam == null)
            {
                //On lance l'exception.
                throw new ArgumentNullException(SpResources.GetString("GLOBAL_ERROR_PARAM_NULL"));
            }

            #endregion

            #region Réintialisation de la cam

            //Vide macro record.
            cam.Macro.Clear();

            //Vide le folds.
            cam.MacroFold.Clear();

            //Vide les références des découpe.
            cam.Notch.Clear();

            //Vide les breaks.
            cam.Break.RemoveAll();

            //Convertit en plat..
            cam.Shape.Category = Profile_Category.PLATE;

            //Vérifie
            cam.UpdateCamContourWithChamfers(false);

            //Si..
            if (cam.Path.Count > 1)
            {
                //epure.
                cam.EpureContour();

                //Calcul le lead cut.
                cam.CheckLeadCut();

                //On associe a l'inline..
                CamHelper.PathToInlineOutline2(cam.Path, cam.Inline, cam.Outline);

                //Supprime le path.
                cam.Path.Clear();

                //Vide la 3D.
                cam.Path3D.Clear();
            }

            #endregion

            #region Flatstd

            //Magic.
            string macroId = string.Empty;

            //Macro.
            macroId = CamHelper.GetGussetProfileName(cam.Shape.Unit, cam.Shape.A, false);

            //Macro.
            cam.WriteHead("MACROID", macroId);

            //Category.
            cam.WriteHead("%CATEGORY", cam.Shape.Category.ToString());

            //Alpha.
            cam.WriteHead("%HPROFILE", cam.Shape.H.ToString());

            //Largeur du flat.
            cam.Shape.Width = cam.Shape.H;

            //Thickness.
            cam.Shape.Thickness = cam.Shape.A;

            //Vide l'input.
            cam.Input.Clear();

            #endregion

            #region Matrice

            //Repositionne l'item au centre de l'axe coordonné.
            Translation3D posInitT = new Translation3D(new Vector3D(0, -(cam.Shape.Width / 2.0), 0));

            //Ok.
            matrix = posInitT.Matrix;

            #endregion

            return true;
        }

        /// <summary>
        /// Convert mode.
        /// </summary>
        /// <param name="cam"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool TryConvert(CCam cam, ConvertMode mode = ConvertMode.PlateToFlatStd)
        {
            //Variables
            double rotAngle = 0;

            //Si le mode de conversion est PlateToFlatStd..
            if (mode == ConvertMode.PlateToFlatStd)
            {
                double newWidth = 0, newHeight = 0;

                return TryConvertToFlatStd(cam, out rotAngle, out newWidth, out newHeight);
            }
            //Si le mode de conversion est FlatStdToPlate..
            else if (mode == ConvertMode.FlatStdToPlate)
            {
                return TryConvertToPlate(cam);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        public bool TryConvert(CCam cam, out double rotationAngle, out double newWidth, out double newHeight, ConvertMode mode = ConvertMode.PlateToFlatStd, FlatStdConverterParams flatStdConverterParams = null)
        {
            rotationAngle = 0;
            newWidth = 0;
            newHeight = 0;

            //Si le mode de conversion est PlateToFlatStd..
            if (mode == ConvertMode.PlateToFlatStd)
            {
                //Si params est null.
                if (flatStdConverterParams == null)
                {
                    //Récupère les params.
                    flatStdConverterParams = FlatStdConverterParams.FromParams();
                }

                // The params argument is resolved but never passed on, so this call uses the
                // params given to the constructor.
                return TryConvertToFlatStd(cam, out rotationAngle, out newWidth, out newHeight);
            }
            //Si le mode de conversion est FlatStdToPlate..
            else if (mode == ConvertMode.FlatStdToPlate)
            {
                return TryConvertToPlate(cam);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        #endregion
        #region Méthodes privées

        /// <summary>
        /// On recrée la part dans la position flat.
        /// </summary>
        /// <param name="cam">Cam itermédiaire.</param>
        /// <param name="pos">Angle de rotation.</param>
        /// <returns></returns>
        private CCamConvertResult CreateCamForFlatStd(CCam cam, RecPos pos)
        {
            #region Variables

            //Variables.
            int i = 0;

            //Cam string.
            string camString = "";

            //On sauvegarde la cam dans la cam string.
            cam.Ecrire(ref camString);

            #endregion

            #region On recrée une cam à partir de la cam string.

            //Cam temporaty.
            CPostCam CamTemp = new CPostCam();

            //Lit la cam.
            CamTemp.Lire(camString);

            #endregion

            #region Rotation de la cam et transfo de la cam en coordonnée cartesienne.

            //epaisseur.
            double epaisseur = 0;

            //Si on peut recupérer la range..
            if (!(double.TryParse(CamTemp.ReadHead("MD_RANGE"), out epaisseur)))
            {
                //On met a 0.
                epaisseur = 0;
            }

            //Stock la largeur du poser.
            double largeur = CamTemp.Shape.Length;

            //Active le calcul cartesien.
            CamTemp.motrice = Motrice.Mot_4;

            //initialise le poser.
            CamTemp.initialise_postcam();

            //on base sur la position ou est l'info du flat tre.
            CamTemp._base = pos.Base;

            //On effectue la rotation et on recalcul les coordonnées X et Y à chaque sommet de la matrice vectorielle.
            CamTemp.rotation(true, pos.AngleDelta);

            //On prend tous les points du profile qd  on a 1 préculation sur le point de base(sup 160);
            for (i = 0; i < CamTemp.Outline.Count; i++)
            {
                //Recalcul les coordonnées X & Y
                CamTemp.calcul_coordonnees(CamTemp.Outline[i], true);

                //Si le segment est un arc de cercle..
                if (CamTemp.Outline[i].Radius != 0)
                {
                    //Calcul l'arc de cercle.
                    CamTemp.calcul_arc(CamTemp.Outline[i]);
                }

                // The flat is laid out on the negative Y side, so any positive Y after rotation is
                // mirrored. The same rule is applied to inner contours, holes, marks, folds and
                // scribing below, and they must stay consistent.
                if (CamTemp.Outline[i].Y > 0)
                    CamTemp.Outline[i].Y = CamTemp.Outline[i].Y * -1;
            }

            //Ajoute le dernier arc.
            if (CamTemp.Outline[CamTemp.Outline.Count - 1].Radius != 0)
            {
                // When the last outline segment is an arc, the first point is appended so that the
                // closing arc has an end point.
                CamTemp.Outline.Add(CamTemp.Outline[0]);
            }

            for (i = 0; i < CamTemp.Inline.Count; i++)
            {
                //Recalcul les coordonnées X & Y
                CamTemp.calcul_coordonnees(CamTemp.Inline[i], true);

                //Si le segment est un arc de cercle..
                if (CamTemp.Inline[i].Radius != 0)
                {
                    //Calcul l'arc de cercle.
                    CamTemp.calcul_arc(CamTemp.Inline[i]);
                }

                if (CamTemp.Inline[i].Y > 0)
                    CamTemp.Inline[i].Y = CamTemp.Inline[i].Y * -1;
            }

            // Pour tous les trous...
            for (i = 0; i < CamTemp.Hole.Count; i++)
            {
                //Recalcul les coordonnées X & Y
                CamTemp.calcul_coordonnees(CamTemp.Hole[i], true);

                if (CamTemp.Hole[i].Y > 0)
                    CamTemp.Hole[i].Y = CamTemp.Hole[i].Y * -1;

                // Oblong and rectangular hole orientations are kept in degrees, so the cam
                // rotation alpha (radians) is converted with 180/PI and subtracted to keep the
                // holes aligned with the rotated part.
                if (CamTemp.Hole[i].Type == CamHoleType.P_OBLONG)
                    CamTemp.Hole[i].V1 = CamTemp.Hole[i].V1 - ((CamTemp.alpha * 180) / Math.PI);
                if (CamTemp.Hole[i].Type == CamHoleType.P_RECT)
                    CamTemp.Hole[i].V2 = CamTemp.Hole[i].V2 - ((CamTemp.alpha * 180) / Math.PI);
            }

            // Pour tous les marks...
            for (i = 0; i < CamTemp.Mark.Count; i++)
            {
                CamMark marking = CamTemp.Mark[i];
                //Recalcul les coordonnées X & Y
                CamTemp.calcul_coordonnees(marking, true);

                if (marking.Y > 0)
                    marking.Y = marking.Y * -1;

                // Marking angles get the same degree correction as the holes so that text stays
                // aligned with the rotated part.
                marking.Angle = marking.Angle - (((CamTemp.alpha * 180) / System.Math.PI));
            }

            //Pour les folds..
            for (i = 0; i < CamTemp.Fold.Count; i++)
            {
                double y1, y2;
                //recalcul les Y du niveau haut
                Niveau niveau_haut = CamTemp.Fold[i].niv;
                double x1 = CamTemp.Fold[i].StartX;
                y1 = CamTemp.Fold[i].StartY;
                // The same variable y1 is passed for both Y references, so the call reads and
                // writes a single value.
                CamTemp.calcul_coordonnees(ref niveau_haut, ref x1, ref y1, ref y1, true);
                CamTemp.Fold[i].StartY = y1;

                CamTemp.Fold[i].niv = niveau_haut;
                CamTemp.Fold[i].StartX = x1;
                CamTemp.Fold[i].StartY = y1;

                //Si c'est un haut..
                if (CamTemp.Fold[i].StartY > 0)
                {
                    // Change de coté.
                    CamTemp.Fold[i].StartY = CamTemp.Fold[i].StartY * -1;
                }

                //recalcul les Y du niveau bas
                Niveau niveau_bas = CamTemp.Fold[i].niv;
                var x2 = CamTemp.Fold[i].EndX;
                y2 = CamTemp.Fold[i].EndY;
                CamTemp.calcul_coordonnees(ref niveau_bas, ref x2, ref y2, ref y2, true);
                CamTemp.Fold[i].EndY = y2;
                CamTemp.Fold[i].niv = niveau_bas;
                CamTemp.Fold[i].EndX = x2;
                CamTemp.Fold[i].EndY = y2;

                //Si c'est un haut..
                if (CamTemp.Fold[i].EndY > 0)
                {
                    CamTemp.Fold[i].EndY = CamTemp.Fold[i].EndY * -1;
                }
            }

            // Pour tous les scribing...
            for (i = 0; i < CamTemp.Scribing.Count; i++)
            {
                //Recalcul les coordonnées X & Y
                CamTemp.calcul_coordonnees(CamTemp.Scribing[i], true);

                if (CamTemp.Scribing[i].Y > 0)
                    CamTemp.Scribing[i].Y = CamTemp.Scribing[i].Y * -1;
            }

            #endregion            

            #region Convertie la cam en flat.

            if (!converterParams.IgnoreProfileName)
            {
                //Si la row du profil n'est pas initialiser..
                if (flatStdRow == null)
                {
                    //Si le profile name est vide..
                    if (string.IsNullOrEmpty(profileName))
                    {
                        //Data.
                        ProfileFlatStdPlatRequiredEventArgs e = new ProfileFlatStdPlatRequiredEventArgs();

                        //On demande a récupérer la row.
                        OnProfileFlatStdPlatRequired(e);

                        // Without a profile name, the size row must come from the event handler.
                        // If nobody handles it or the handler leaves the row null, the conversion
                        // stops with null.
                        if (e.ProfileRowFlatStd == null)
                        {
                            return null;
                        }
                        else
                        {
                            flatStdRow = e.ProfileRowFlatStd;
                        }

                    }                
                }               
            }

            //Update Width.
            CamTemp.Shape.H = pos.Larg;

            //Update thickness.
            CamTemp.Shape.A = pos.Thickness;

            //Macro.
            CamTemp.Shape.Thickness = pos.Thickness;

            //Remove the with.
            CamTemp.Shape.Width = 0;

            //Calcul les dim.
            double dh = CamTemp.Shape.H;
            double dDx = CamTemp.Shape.Length;
            double dAngle = Utility.RadiansToDegrees(CamTemp.alpha);

            //Content.
            string macroId = profileName;

            //Si le profil basic et le final a pas la dim..
            if (flatStdRow != null)
            {
                //Si la dim du profil est en mm..
                if (CamTemp.Shape.Unit == Unite.Metrique)
                {
                    //Si les deux son en mm..
                    if (flatStdRow.Unit == Unite.Metrique)
                    {
                        //Dim en mm.
                        macroId = string.Format(Variables.Culture.NumberFormat, "{0}{1} x {2}", Param.StandardFlatsPrefix, Convert.ToInt32(flatStdRow.H) == 1 ? CamTemp.Shape.H : CamTemp.Shape.A, Convert.ToDouble(flatStdRow.H) == 1 ? CamTemp.Shape.A : CamTemp.Shape.H);
                    }
                    //Si la row est en pouce.
                    else
                    {
                        //Dim en ><.
                        macroId = string.Format(Variables.Culture.NumberFormat, "{0}{1} X {2}", Param.StandardFlatsPrefix, Convert.ToDouble(flatStdRow.H) == 25.4 ? ConversionFunctions.SetPiedPouce(CamTemp.Shape.H) : ConversionFunctions.SetPiedPouce(CamTemp.Shape.A), Convert.ToDouble(flatStdRow.H) == 25.4 ? ConversionFunctions.SetPiedPouce(CamTemp.Shape.A) : ConversionFunctions.SetPiedPouce(CamTemp.Shape.H));
                    }                    
                }
                //Si la dim du profil est en pouce.
                else
                {
                    //Dim en ><.
                    macroId = string.Format(Variables.Culture.NumberFormat, "{0}{1} X {2}", Param.StandardFlatsPrefix, Convert.ToDouble(flatStdRow.H) == 25.4 ? ConversionFunctions.SetPiedPouce(CamTemp.Shape.H) : ConversionFunctions.SetPiedPouce(CamTemp.Shape.A), Convert.ToDouble(flatStdRow.H) == 25.4 ? ConversionFunctions.SetPiedPouce(CamTemp.Shape.A) : ConversionFunctions.SetPiedPouce(CamTemp.Shape.H));
                }
            }

            //On écrit la macroId.
            CamTemp.WriteHead("MACROID", macroId);

            //Flat.
            CamTemp.Shape.Category = Profile_Category.FLAT;

            //Chamfer.
            CamTemp.UpdateCamContourWithChamfers(true);

            //Categorie.
            CamTemp.WriteHead("%CATEGORY", CamTemp.Shape.Category.ToString());

            //Longueur.
            CamTemp.WriteHead("%ANGLE", CamTemp.Shape.Length.ToString(Variables.Culture.NumberFormat));

            //On efface les head inutiles.
            CamTemp.WriteHead("MD_RANGE", "");
            CamTemp.WriteHead("ZZFL", "");

            //Retire le input.
            CamTemp.Input.Clear();
            
            //Récupère la matrice.
            Matrix matrix = GetMatriceForFlatStd(dAngle, dDx, dh, largeur, epaisseur);

            #endregion

            return new CCamConvertResult(CamTemp, dAngle, dDx, dh, matrix);
        }

        /// <summary>
        /// Met automatiquement les contraintes pour forcer l'analyse.
        /// </summary>
        /// <param name="tmpCam"></param>
        public void VerifieNotchOverrideParam(CCam tmpCam)
        {
            //recupere la config avant niveau de l'applisetting 
            bool oldContourAnalysis = Param.ContourAnalysis;
            bool oldCutAnalysis = Param.CutAnalysis;

            //Force dans les applisettings l'attribut ContourAnalysis a True
            Param.ContourAnalysis = true;
            //Force dans les applisettings l'attribut CutAnalysis a True
            Param.CutAnalysis = true;
            //Calcul le VerifieNotch2() avec l'attribut a true
            CamHelper.VerifieNotch(tmpCam);
            //Remet la config avant niveau de l'applisetting 
            Param.ContourAnalysis = oldContourAnalysis;
            //Remet la config avant niveau de l'applisetting 
            Param.CutAnalysis = oldCutAnalysis;

            //Correction à niveau 0 > Si LeadCut = false,
            //supprimer les LeadIn /LeadOut qui ont été ajoutés
            //afin d'avoir un fichier propre et correct

            if (Param.Leadcut == Leadcut.None)
            {
                // With no lead-in configured, the path built by the forced analysis is removed so
                // no lead moves remain.
                tmpCam.Path.Clear();
            }

        }

        /// <summary>
        /// Retourne l'enreg de la position du profile.
        /// </summary>
        /// <param name="cam">Cam à analiser.</param>
        /// <param name="table">Liste des dim.</param>
        /// <returns>Retourne l'enreg de la position du profile.</returns>
        private RecPos GetFlatStdPosition(CCam cam, List<RecPos> table)
        {
            //Variables.
            int bestNotch = -1, bestBase = -1;
            double bestLarg = 0, bestAngle = 0;

            for (int i = 0; i < table.Count; i++)
            {
                //En mode total, on ignore les positions invalides.
                if (converterParams.Total)
                {
                    // In total mode, positions flagged Bad are never chosen. If all are Bad,
                    // bestBase stays -1 and null is returned unless the selection dialog supplies
                    // one.
                    if (converterParams.Total && (table[i].Bad != 0))
                        continue;
                }

                //La 1ere
                if (table[i].Notch > bestNotch)
                {
                    bestNotch = table[i].Notch;
                    bestBase = i;
                    bestLarg = table[i].Larg;
                    bestAngle = table[i].Angle;
                }
                //Sinon on regarde la plus courte
                else if (table[i].Notch == bestNotch)
                {
                    if (converterParams.Width == FlatStdWidthPreference.Minimum && table[i].Larg < bestLarg
                        || converterParams.Width == FlatStdWidthPreference.Maximum   && table[i].Larg > bestLarg)
                    {
                        bestBase = i;
                        bestLarg = table[i].Larg;
                        bestAngle = table[i].Angle;
                        bestNotch = table[i].Notch;
                    }
                }
                //Si on a trouver une plus petite largeur sans notch..
                if (table[i].Notch == 0 && table[i].Notch == bestNotch)
                {
                    if ((converterParams.Width == FlatStdWidthPreference.Minimum && table[i].Larg <= bestLarg)
                        || (converterParams.Width == FlatStdWidthPreference.Maximum && table[i].Larg >= bestLarg))
                    {
                        if (Math.Abs(table[i].Angle) < Math.Abs(bestAngle))
                        {
                            bestBase = i;
                            bestLarg = table[i].Larg;
                            bestAngle = table[i].Angle;
                            bestNotch = table[i].Notch;
                        }
                    }
                }
            }

            //Si on affiche une Dialogbox..
            if (converterParams.SelectSolution && table != null && table.Count > 1)
            {
                //Event.
                FlatStdCamEventHandler flatStdCamEvent = (sender, args) =>
                    {
                        // The dialog can ask for a preview cam of any candidate. It is built
                        // through the same CreateCamForFlatStd path, so it matches what the final
                        // conversion produces.
                        CCamConvertResult camConvertResult = CreateCamForFlatStd(cam, args.RecPos);

                        //Si la cam converted est..
                        if (camConvertResult != null)
                        {

                            #region Met à jour le CCAM

                            args.Cam = camConvertResult.Cam;

                            //On lance la création des écrous.
                            if (args.Cam.Shape.Category == Profile_Category.FLAT)
                                VerifieNotchOverrideParam(args.Cam);

                            #endregion
                        }
                    };

                //Data.
                FlatStdSelectSolutionEventArgs e = new FlatStdSelectSolutionEventArgs(table.ToArray(), bestBase >= 0 ? table[bestBase] : table[0]);

                //On s'abonne a l'event.
                e.CamRequired += flatStdCamEvent;

                //Dialogbox.
                try
                {
                    OnSelectFlatStdSolution(e);
                }
                finally
                {
                    // The handler is removed in finally, so the closure over cam does not outlive
                    // the dialog even if the handler throws.
                    e.CamRequired -= flatStdCamEvent;
                }

                //Si on annule le poçage.
                if (e.Cancel)
                {
                    return null;
                }
                else
                {
                    return e.SelectedRecPos;
                }
            }

            //Position en flat.
            return bestBase >= 0 ? table[bestBase] : (RecPos)null;
        }

        /// <summary>
        /// Extrait tous les angles possibles du contour en flatStd.
        /// </summary>
        /// <param name="cam">La cam à étudier.</param>
        /// <param name="noRotation">
        /// Si vrai, seule la première position sans rotation est retournée.
        /// </param>
        /// <returns></returns>
        private List<RecPos> EvaluateFlatStd(CCam cam, bool noRotation)
        {
            #region Contrôles

            //Si la cam est pas initialisé..
            if (cam == null)
                throw new ArgumentNullException(SpResources.GetString("GLOBAL_ERROR_PARAM_NULL"));

            #endregion

            #region Variables

            //Liste de retour
            List<RecPos> returnList = new List<RecPos>();

            //Count.
            int i = 0;

            //Flat.
            int flat = 0;

            //Register.
            string table = "";
            cam.Ecrire(ref table);

            //Macro CCam.
            CPostCam macroCCam = new CPostCam();

            //Load.
            macroCCam.Lire(table);

            //angles testés que par 0 et 90degré (angle voulu) à refaire si on veut faire comme la saisie.
            List<double> rotationAngles = new List<double>();
            rotationAngles.Add(0);

            //Arc.
            if (cam.Outline.Count == 3)
            {
                rotationAngles.Add(Math.PI);
            }

            #endregion

            #region Traitement

            //Si on n'accepte que des formes rectangulaires…
            if (converterParams.RectangularOutline && CamHelper.CheckRectangle((CPostCam)macroCCam, converterParams.Tolerance) == false)
            {      
                //Rien a faire.
                return returnList;
            }

            //Si on ne doit pas utiliser l'angle libre.
            if (!converterParams.AnyRotation)
            {
                //On prend l'exinscrit de l'outline.
                cam.Rectangle_Exinscrit();
            }

            //Calcul sur chaque angle.
            foreach (double angle in rotationAngles)
            {
                //Pour chaque point du contour..
                for (i = 0; i < macroCCam.Outline.Count; i++)
                {
                    //Si l'outline ne possède pas d'arc de cercle.
                    if (macroCCam.Outline[i].Radius == 0)
                    {
                        //On choisit le mode Cadésien pour la rotation.
                        macroCCam.motrice = Motrice.Mot_4;

                        //on place Xinit a l'axe 0.
                        macroCCam.origine = Origine.Org_4;

                        //Initialise les info sur calcul sur betty-boop.
                        macroCCam.initialise_postcam();

                        //On effectue la base sur le Point 'i' du contour.
                        macroCCam._base = i;

                        //On effectue la rotation et on recalcul les coordonnées X et Y à chaque sommet de la matrice vectorielle.
                        macroCCam.rotation(true, angle);

                        //thk/wdt actuel; côté min; largeur max
                        double width = ValvoNia.Base.Tools.Math.Round(macroCCam.Shape.H, 2, false);
                        double thk = ValvoNia.Base.Tools.Math.Round(macroCCam.Shape.Thickness, 2, false);

                        //Match.
                        bool match = false;

                        //Sans rotation, on ignore le contrôle des dim.
                        if (noRotation)
                        {
                            match = true;
                        }
                        //Check.
                        else if (converterParams.DimCheck == false && converterParams.Table == false)
                        {
                            //On ignore.
                            match = true;
                        }
                        //On vérifie avec la tolérence.
                        else if (converterParams.DimCheck == true && (width <= converterParams.MaxWidth && macroCCam.Shape.Thickness <= converterParams.MaxThickness))
                        {
                            //Ok.
                            match = true;
                        }


                        //Si on doit vérifier les dim..
                        if (match == false && converterParams.Table == true && converterParams.FlatStdTable != null)
                        {
                            //Pour chaque enregistrement de la table..
                            foreach (IFlatStd row in converterParams.FlatStdTable)
                            {
                                //Si la table a la bonne largeur..
                                bool matchWidth = (Math.Abs(macroCCam.Shape.Thickness - Convert.ToDouble(row.FLT_THK)) < converterParams.Tolerance);
                                bool matchThk = (Math.Abs(width - Convert.ToDouble(row.FLT_WDT)) < converterParams.Tolerance);
                                // The assignment inside the condition means match ends up as the
                                // flag of the last row whose width and thickness both fit. A row
                                // that fits but has no "X" flag sets match back to false and the
                                // loop goes on.
                                if (matchWidth && matchThk && (match = (row.FLT_FLG.ToString() == "X")) == true)
                                {
                                    // The table's nominal values replace the measured ones, so the
                                    // profile name and dimensions use the standard size, not the
                                    // rounded measurement.
                                    width = Convert.ToDouble(row.FLT_WDT);
                                    thk = Convert.ToDouble(row.FLT_THK);

                                    //On quitte.
                                    break;
                                }
                            }
                        }

                        if (match)
                        {
                            //Si on prend en compte le sens ou si
                            //on met la même rotation anti-trigo qu'en horaire...
                            if (converterParams.AnyRotation
                                || Math.Abs(width - cam.Shape.Width) <= converterParams.Tolerance)
                            {
                                // With noRotation, only a base whose computed alpha is about 0
                                // (within 0.01) is accepted; the first such base is returned at
                                // once and the rest are never evaluated.
                                if (noRotation)
                                {
                                    //Si l'angle voulu est significatif.
                                    if (!CompareFunctions.EqualWithPrecision(macroCCam.alpha, 0, 0.01))
                                        continue;

                                    //On retourne la position sans rotation.
                                    return new List<RecPos>() { new RecPos(i, width, thk, CamHelper.CalculNotch((CPostCam)macroCCam, i, ref flat), flat, macroCCam.alpha, angle) };
                                }
                                // Save current options
                                bool ContourAnalysis = Param.ContourAnalysis;
                                bool CutAnalysis = Param.CutAnalysis;
                                double CutAngleMin = Param.CutAngleMin;
                                double CutAngleMax = Param.CutAngleMax;

                                // Force analysis
                                Param.ContourAnalysis = true;
                                Param.CutAnalysis = true;
                                // Example: with MacroNotchAngleMax = 60 and CutAngleMin = -45,
                                // CutAngleMin becomes -60. With CutAngleMax = 45, CutAngleMax
                                // becomes 60. A window that is already wider is left as it is.
                                if (Math.Abs(Param.MacroNotchAngleMax) > Math.Abs(Param.CutAngleMin))
                                {
                                    Param.CutAngleMin = -Math.Abs(Param.MacroNotchAngleMax);
                                }
                                if (Math.Abs(Param.MacroNotchAngleMax) > Param.CutAngleMax)
                                {
                                    Param.CutAngleMax = Math.Abs(Param.MacroNotchAngleMax);
                                }

                                // Get notch
                                RecPos tmp = new RecPos(i, width, thk, CamHelper.CalculNotch((CPostCam)macroCCam, i, ref flat), flat, macroCCam.alpha, angle);

                                // Restore option
                                Param.ContourAnalysis = ContourAnalysis;
                                Param.CutAnalysis = CutAnalysis;
                                Param.CutAngleMin = CutAngleMin;
                                Param.CutAngleMax = CutAngleMax;

                                returnList.Add(tmp);
                            }
                        }
                    }
                }
            }
            #endregion

            //Ending.
            return noRotation ? new List<RecPos>() : returnList;
        }
        #endregion

        #region After

        #region Events

        bool IFlatStdConverter.TryConvertToFlatStd(Part part)
        {
            // Through the interface a null part gives false, where the public method throws.
            return part != null && TryConvertToFlatStd(part);
        }

        private void OnProfileFlatStdPlatRequired(ProfileFlatStdPlatRequiredEventArgs e)
        {
            if (ProfileFlatStdPlatRequired != null)
            {
                ProfileFlatStdPlatRequired(this, e);
            }
        }

        private void OnSelectFlatStdSolution(FlatStdSelectSolutionEventArgs e)
        {
            if (SelectFlatStdSolution != null)
            {
                SelectFlatStdSolution(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Retourne la matrice pour mettre une POS bien.
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <returns></returns>
        public static Matrix GetMatriceForFlatStd(double angle, double width, double height, double dx, double dy)
        {
            // Normalizes the angle into (-360, 0] and rounds it to 4 decimals, so the branch tests
            // below see one range. Example: 90 gives 90 + ceil(-0.25)*360 = 90 + 0 = 90; 450 gives
            // 450 + ceil(-1.25)*360 = 450 - 360 = 90; -30 gives -30 + ceil(0.083)*360 = 330.
            angle = Math.Round(angle + Math.Ceiling(-angle / 360.0) * 360, 4);

            Matrix r = GetMatrixRotZ(angle);

            Matrix t = Matrix.Identity(4);

            double x = 0, y = 0;

            //Si rotation est type 0..
            if (Math.Abs(angle) < 0.0001)
            {
                //Met a jour les dim.
                x = 0;
                y = height / 2.0;
            }
            //Si rotation est type 90..
            else if (Math.Abs(Math.Abs(angle) - 90) < 0.0001)
            {
                //Met a jour les dim.
                x = 0;
                y = -(height / 2.0);
            }
            //Si rotation est type 180..
            else if (Math.Abs(Math.Abs(angle) - 180) < 0.0001)
            {
                //Met a jour les dim.
                x = -width;
                y = -height / 2.0;
            }
            //Si rotation est type 270..
            else if (Math.Abs(Math.Abs(angle) - 270) < 0.0001)
            {
                //Met a jour les dim.
                x = -width;
                y = height / 2.0;
            }
            //Si rotation est type 360..
            else if (Math.Abs(Math.Abs(angle) - 360) < 0.0001)
            {
                //Met a jour les dim.
                x = 0;
                y = height / 2.0;
            }
            else
            {
                //Radiant.
                double radiantAngle = Utility.DegreesToRadians(angle);

                //Si l'angle est entre 0 et 90.
                if (Math.Abs(angle) + 0.0001 > 0 && Math.Abs(angle) - 0.0001 < 90)
                {
                    // Example: for angle 30 with dy 100 and height 10, y = cos(30°)*100 - 5 ≈
                    // 81.6.
                    x = 0;
                    y = (Math.Cos(radiantAngle) * dy) - (height / 2.0);
                }
                //Si l'angle est entre 90 et 180.
                else if (Math.Abs(angle) + 0.0001 > 90 && Math.Abs(angle) - 0.0001 < 180)
                {
                    x = (Math.Cos(radiantAngle) * dy) - width;
                    y = -(height / 2.0);
                }
                //Si l'angle est entre 180 et 270.
                else if (Math.Abs(angle) + 0.0001 > 180 && Math.Abs(angle) - 0.0001 < 270)
                {
                    x = -width;
                    y = -(Math.Cos(radiantAngle) * dy) + (height / 2.0);
                }
                //Si l'angle est entre 270 et 360.
                else if (Math.Abs(angle) + 0.0001 > 270 && Math.Abs(angle) - 0.0001 < 360)
                {
                    x = -(Math.Cos(radiantAngle) * dy);
                    y = height / 2.0;
                }
            }

            //on met a jour Translation.
            t = GetMatriceTranslation(x, y, 0);

            //Return.
            return r * t;
        }

        /// <summary>
        /// Retourne la matrice de translation.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        private static Matrix GetMatriceTranslation(double x, double y, double z)
        {
            Matrix matrix = Matrix.Identity(4);
            matrix[0, 3] = x;
            matrix[1, 3] = y;
            matrix[2, 3] = z;

            return matrix;
        }

        /// <summary>
        /// Retourne la matrice Rx.
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        private static Matrix GetMatrixRotX(double angle)
        {
            //Angle.
            double angleRadian = Utility.DegreesToRadians(angle);

            //Retourne la matrice.
            Matrix matrix = new Matrix(4, 4);
            matrix.Values[0, 0] = 1;
            matrix.Values[0, 1] = 0;
            matrix.Values[0, 2] = 0;
            matrix.Values[0, 3] = 0;

            matrix.Values[1, 0] = 0;
            matrix.Values[1, 1] = Math.Cos(angleRadian);
            matrix.Values[1, 2] = -Math.Sin(angleRadian);
            matrix.Values[1, 3] = 0;

            matrix.Values[2, 0] = 0;
            matrix.Values[2, 1] = Math.Sin(angleRadian);
            matrix.Values[2, 2] = Math.Cos(angleRadian);
            matrix.Values[2, 3] = 0;

            matrix.Values[3, 0] = 0;
            matrix.Values[3, 1] = 0;
            matrix.Values[3, 2] = 0;
            matrix.Values[3, 3] = 1;

            return matrix;
        }

        /// <summary>
        /// Retourne la matrice Ry.
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        private static Matrix GetMatrixRotY(double angle)
        {
            //Angle.
            double angleRadian = Utility.DegreesToRadians(angle);

            //Retourne la matrice.
            Matrix matrix = new Matrix(4, 4);
            matrix.Values[0, 0] = Math.Cos(angleRadian);
            matrix.Values[0, 1] = 0;
            matrix.Values[0, 2] = Math.Sin(angleRadian);
            matrix.Values[0, 3] = 0;

            matrix.Values[1, 0] = 0;
            matrix.Values[1, 1] = 1;
            matrix.Values[1, 2] = 0;
            matrix.Values[1, 3] = 0;

            matrix.Values[2, 0] = -Math.Sin(angleRadian);
            matrix.Values[2, 1] = 0;
            matrix.Values[2, 2] = Math.Cos(angleRadian);
            matrix.Values[2, 3] = 0;

            matrix.Values[3, 0] = 0;
            matrix.Values[3, 1] = 0;
            matrix.Values[3, 2] = 0;
            matrix.Values[3, 3] = 1;

            return matrix;
        }

        /// <summary>
        /// Retourne la matrice Rz.
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        private static Matrix GetMatrixRotZ(double angle)
        {
            //Angle.
            double angleRadian = Utility.DegreesToRadians(angle);

            //Retourne la matrice.
            Matrix matrix = new Matrix(4, 4);
            matrix.Values[0, 0] = Math.Cos(angleRadian);
            matrix.Values[0, 1] = -Math.Sin(angleRadian);
            matrix.Values[0, 2] = 0;
            matrix.Values[0, 3] = 0;

            matrix.Values[1, 0] = Math.Sin(angleRadian);
            matrix.Values[1, 1] = Math.Cos(angleRadian);
            matrix.Values[1, 2] = 0;
            matrix.Values[1, 3] = 0;

            matrix.Values[2, 0] = 0;
            matrix.Values[2, 1] = 0;
            matrix.Values[2, 2] = 1;
            matrix.Values[2, 3] = 0;

            matrix.Values[3, 0] = 0;
            matrix.Values[3, 1] = 0;
            matrix.Values[3, 2] = 0;
            matrix.Values[3, 3] = 1;

            return matrix;
        }

        #endregion

        #region Classes

        /// <summary>
        /// Un élément de la liste des flats std.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("RotationAngle={this.RotationAngle},Width={this.Width},Height={this.Height}")]
        private class CCamConvertResult
        {
            #region Attributs

            private CCam cam = null;
            public CCam Cam { get { return cam; } }

            private double rotationAngle = 0;
            public double RotationAngle { get { return rotationAngle; } }

            private double width = 0;
            public double Width { get { return width; } }

            private double height = 0;
            public double Height { get { return height; } }

            private Matrix matrix = null;
            public Matrix Matrix { get { return matrix; } }
            #endregion

            #region Constructeur

            /// <summary>
            /// Constructeur.
            /// </summary>
            /// <param name="cam">Cam flatstd.</param>
            /// <param name="rotationAngle">Angle de rotation du profil.</param>
            /// <param name="width">Sa nouvelle largeur.</param>
            /// <param name="height">Sa nouvelle hauteur.</param>
            /// <param name="matrix">Sa nouvelle matrice.</param>
            public CCamConvertResult(CCam cam, double rotationAngle, double width, double height, Matrix matrix)
            {
                //Sauvegarde les attributs.
                this.cam = cam;
                this.rotationAngle = rotationAngle;
                this.width = width;
                this.height = height;
                this.matrix = matrix;
            }

            #endregion
        }
        #endregion
    }
}
