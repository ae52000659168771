using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.Toolings;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam {
    /// <summary>
    /// Ligne Entete CCAM.
    /// Exemple : "AL1  180 30 4 1 2 6"
    ///           Nom  Org_1 2 3 4 5 6 7 8 9 ou 1234
    ///                Ref  Epa Cat Dev Sec Section
    ///                Epa : Epaisseur du profil
    ///                Cat : 1 = Cornière
    ///                      2 = Profil Z
    ///                      3 = Profil U
    ///                      4 = Tube Rectangle
    ///                      5 = Rond 
    ///                      6 = Carré
    ///                Dev : 2 développé, 1 non développé
    ///                Sec : Section
    /// </summary>
    public partial class CCam : ICamFile {

        public ICadFile ConvertCam3D(ICam3DItem cam3D, object options = null) {
            if(cam3D is ValvoNia.Cad.Cam3D.Cam3D cam) { // Convert One Part
                List<string> bradavan = new List<string>();
                // Conversion errors are swallowed, so a failing part gives null instead of an
                // exception; bradavan can also become null, hence the null check below.
                try { bradavan = CamConverter.ToCamList(cam); } catch { }
                if(bradavan != null && bradavan.Count > 0) {
                    var ss = string.Empty;
                    // The pieces are joined with nothing between them, so each piece must already
                    // carry its own line endings for Lire to split it back into lines.
                    for(int i = 0; i < bradavan.Count; i++) if(!string.IsNullOrEmpty(bradavan[i])) ss += bradavan[i];
                    if(!string.IsNullOrEmpty(ss)) {
                        CCam ccam = new CCam();
                        ccam.Lire(ss);
                        return ccam;
                    }
                }
            } else if(cam3D is Part piece) { // Convert One Part
                var ss = string.Empty;
                // A conversion failure leaves ss empty, so the method returns null rather than
                // throwing.
                try { ss = CamConverter.ToCamString(piece); } catch(Exception) { }
                if(!string.IsNullOrEmpty(ss)) {
                    var ccam = new CCam();
                    ccam.Lire(ss);
                    return ccam;
                }
            }
            // Returned for any other item type, or when conversion produced no text.
            return null;
        }
        public ICadFile GetFromString(string content) {
            // A null or empty string gives null instead of an empty CCam.
            if(!string.IsNullOrEmpty(content)) {
                var ccam = new CCam();
                ccam.Lire(content);
                return ccam;
            }
            return null;
        }
        /// <summary>
        /// Utilisé pour tester que les coupes sont correctes et définir les contour manquant
        /// </summary>
        public ValvoNia.Cad.Cam3D.Cam3D AnalyzeCam3DContours(ICam3DItem cam3D) {
            if(cam3D is Part part) {
                var cam = CamConverter.ToCam(part);
                if(cam != null) {
                    // AnalyzeCuts recomputes the cuts and contours before conversion, unlike
                    // CreateCam3DContours, which keeps the contours already present.
                    cam.AnalyzeCuts(false, false, true, false, 0, 0, 0, 0, 0, true, true);
                    // Only a piece-type cam is turned back into a Cam3D; any other entity gives
                    // null.
                    if(cam.type == CamEntitee.CAM_PIECE)
                        return cam.ConvertToCam3D(null);
                }
            }
            return null;
        }
        /// <summary>
        /// Methode utilisé pour convertir un cam avec des contours presents en cam3D sans recalcul des contours
        /// </summary>
        public ValvoNia.Cad.Cam3D.Cam3D CreateCam3DContours(ICam3DItem cam3D) {
            if(cam3D is Part part) {
                var cam = CamConverter.ToCam(part);
                if(cam != null) {
                    cam.GenereContour(true);
                    if(cam.type == CamEntitee.CAM_PIECE)
                        return cam.ConvertToCam3D(null);
                }
            }
            return null;
        }
        public object Clone() {
            return new CCam(this);
        }
        /// <summary>
        /// Converti se profil en angle 
        /// </summary>
        /// <param name="profiles"></param>
        /// <returns></returns>
        public IProfileDim ConvertToAngle(IEnumerable<IProfileDim> profiles) {
            return AngleConverter.Convert(this, profiles);
        }
        /// <summary>
        /// Fourni l'aile concerné par une operation
        /// </summary>
        /// <param name="camPath">le chemin concerné</param>
        /// <returns></returns>
        public InnerFacePart GetInnerFacePart(CamPath camPath) {
            if(camPath == null) throw new ArgumentNullException("camPath");
            if(camPath.niv == Niveau.INTERNAL_AILE_INF || camPath.niv == Niveau.INTERNAL_AILE_SUP) {
                // Only the inner flange levels are resolved here; any other level is rejected as
                // an exterior operation by the final else.
                switch(Shape.Category) {
                    // Single inner-face sections always map to the front face, whatever the Z of
                    // the path.
                    case Profile_Category.A:
                    case Profile_Category.T:
                    case Profile_Category.N:
                    case Profile_Category.D:
                    case Profile_Category.L:
                        return InnerFacePart.Front;
                    case Profile_Category.B:
                    case Profile_Category.C:
                    case Profile_Category.P:
                        // For two-flange sections the face depends on where the path's Z sits
                        // relative to the flange centre, and that centre moves with the origin
                        // reference: Z = 0 for Org_1 to Org_3, B/2 for Org_4 to Org_6, -B/2 for
                        // Org_7 to Org_8. With B = 80 under Org_5, a path at Z = 40 is Front and
                        // one at Z = 39 is Back.
                        if(Shape.Reference == Origine.Org_1 || Shape.Reference == Origine.Org_2 || Shape.Reference == Origine.Org_3)
                            return camPath.Z >= 0 ? InnerFacePart.Front : InnerFacePart.Back;
                        if(Shape.Reference == Origine.Org_4 || Shape.Reference == Origine.Org_5 || Shape.Reference == Origine.Org_6)
                            return camPath.Z >= Shape.B / 2 ? InnerFacePart.Front : InnerFacePart.Back;
                        if(Shape.Reference == Origine.Org_7 || Shape.Reference == Origine.Org_8 || Shape.Reference == Origine.Org_9)
                            return camPath.Z >= -(Shape.B / 2) ? InnerFacePart.Front : InnerFacePart.Back;
                        // Reached when the reference is outside the nine known origins, so an
                        // unset origin throws rather than picking a face.
                        throw new InvalidOperationException("Operation error: Unknown reference");
                    default:
                        throw new InvalidOperationException("Operation error: Unsupported profile");
                }
            } else throw new ArgumentException("Operation error: Exterior operation");
        }
        public void CheckPart() {
            // Closed and round sections here have no separate rear web, so rear-web contours are
            // dropped. Y keeps its break values because the second block below leaves it out.
            if(Shape.Category == Profile_Category.EH || Shape.Category == Profile_Category.O || Shape.Category == Profile_Category.Tube_Carre || Shape.Category == Profile_Category.Y) {
                // The loop runs backwards so that RemoveAt does not shift the items still to be
                // checked.
                if(Outline != null) for(int i = Outline.Count - 1; i >= 0; i--) if(Outline[i].niv == Niveau.AME_ARRIERE) Outline.RemoveAt(i);
                if(Inline != null) for(int i = Inline.Count - 1; i >= 0; i--) if(Inline[i].niv == Niveau.AME_ARRIERE) Inline.RemoveAt(i);
            }
            // Breaks on web and flange are zeroed for closed sections; the Abs test also catches
            // negative values.
            if(Shape.Category == Profile_Category.EH || Shape.Category == Profile_Category.O || Shape.Category == Profile_Category.Tube_Carre) {
                if(Math.Abs(Break[CutLevel.Web, Side.Front]) > 0) Break[CutLevel.Web, Side.Front] = 0;
                if(Math.Abs(Break[CutLevel.Web, Side.Back]) > 0) Break[CutLevel.Web, Side.Back] = 0;
                if(Math.Abs(Break[CutLevel.Flange, Side.Front]) > 0) Break[CutLevel.Flange, Side.Front] = 0;
                if(Math.Abs(Break[CutLevel.Flange, Side.Back]) > 0) Break[CutLevel.Flange, Side.Back] = 0;
            }
        }
        /// <summary>
        /// Trie les niveaux de contours
        /// </summary>
        public void SortOutlineLevel() {
            SortContourLevel(Outline);
        }
        /// <summary>
        /// Trie les niveaux de contours
        /// </summary>
        public void SortInlineLevel() {
            SortContourLevel(Inline);
        }
        /// <summary>
        /// Tourne les cotés d'un angle en suivant les normes
        /// </summary>
        /// <returns></returns>
        public ValvoNia.Cad.Cam3D.Cam3D RotateAngle(ICam3DItem cam3D) {
            if(cam3D is Part part) {
                var cam = CamConverter.ToCam(part);
                if(cam != null && cam.type == CamEntitee.CAM_PIECE) { // convert Part
                    // The part is returned only when Rotate reports success; otherwise the caller
                    // gets null even if the conversion worked.
                    if(global::ValvoNia.Cad.Cam.RotateAngles.Rotate(cam))
                        return cam.ConvertToCam3D(null);
                }
            }
            return null;
        }
        /// <summary>
        /// Tourne le tube en fonction du résultat de vérification fourni
        /// </summary>
        public bool RotateTubes(TubeCheckingRet.Ret ret) {
            return TubeCheckingRet.TurnCam(this, ret);
        }
        /// <summary>
        /// Methode permettant de répartir les cotés d'un cornière suivants les normes et les referenciel de coupe
        /// </summary>
        /// <returns></returns>
        public bool RotateAngles() {
            return global::ValvoNia.Cad.Cam.RotateAngles.Rotate(this);
        }
        /// <summary>
        /// Libere la memoire occupée
        /// </summary>
        public void Libere() {
            // Every collection is emptied, so each of them must be non-null here, or this throws.
            type = CamEntitee.CAM_UNKNOW;
            Head.Clear();
            Job.Clear();
            Shape.RemoveAll();
            Input.Clear();
            Break.RemoveAll();
            Path.Clear();
            Hole.Clear();
            Path3D.Clear();
            Outline.Clear();
            Inline.Clear();
            Machining.Clear();
            Revision.Clear();
            Prevision.Clear();
            Unknown.Clear();
            this.Macro.Clear();
            Item.Clear();
            Cnc.Clear();
            Post.Clear();
            this.Scribing.Clear();
            Mark.Clear();
            Fold.Clear();
            Iso.Clear();
            Notch.Clear();
            Grugeage.Clear();
            MacroFold.Clear();
            PosItem.Clear();
            Weld.Clear();
            Guid.Clear();
            Milling.Clear();
            Probing.Clear();
            Toolpath.Clear();
        }
        /// <summary>
        /// affecte le nom du fichier ccam
        /// </summary>
        /// <param name="_nom"></param>
        public void SetFile(String _nom) {
            // A null or empty name leaves the current content and read position untouched.
            if(!String.IsNullOrEmpty(_nom)) {
                // The old content is cleared and the read offsets reset before the new name is
                // stored, so no data from the previous file carries over.
                Libere();
                pos = 0;
                deb_pos = 0;
                nom = _nom;
            }
        }
        #region "Fonctions d'exploitation du produit"

        /// <summary>
        /// Returns Cam's profile
        /// </summary>
        /// <param name="pds">pds param</param>
        /// <param name="srf">srf param</param>
        /// <returns></returns>
        public ProfileCam GetProfileCam(double pds = 0, double srf = 0) {
            // Name comes from the PNOM head entry; weight and surface are not stored in the shape
            // and are taken from the caller, defaulting to 0.
            if(Shape != null) {
                return new ProfileCam {
                    A = Shape.A,
                    A1 = Shape.A1,
                    B = Shape.B,
                    B1 = Shape.B1,
                    C = Shape.C,
                    C1 = Shape.C1,
                    Category = Shape.Category,
                    Description = String.Empty,
                    E = Shape.E,
                    E1 = Shape.E1,
                    Ex = Shape.Ex,
                    Ey = Shape.Ey,
                    H = Shape.H,
                    H1 = Shape.H1,
                    Name = ReadHead("PNOM"),
                    Pds = pds,
                    Prc = Shape.Prc,
                    Prc1 = Shape.Prc1,
                    R = Shape.R,
                    R1 = Shape.R1,
                    R2 = Shape.R2,
                    Sec = Shape.Sect,
                    Srf = srf,
                    Tr = Shape.Tr, Tr1 = Shape.Tr1, Unit = Shape.Unit
                };
            }
            return null;
        }
        /// <summary>
        /// Fournis un CCAM en fonction du profil et des dimensions fourni
        /// </summary>
        /// <param name="profil">Profil d'origine sur lequel ce base le calcul</param>
        /// <param name="len">Longueur</param>
        /// <param name="wdt">Largeur</param>
        /// <param name="uni">Unite</param>
        /// <param name="regenerecontour">true : regenere les contours</param>
        public void InitCam(IProfileDim profil, double len, double wdt, Unite uni, bool regenerecontour = true) {
            // The exception names "profile" while the parameter is profil.
            if(profil == null)
                throw new ArgumentNullException("profile");
            Profile_Category cat = profil.Category;
            // Conversion if needed
            ProfileCam profileCam = profil as ProfileCam;
            // Cat 
            Origine _org = GetOriForProfileCat(cat);
            // Type de piece
            type = CamEntitee.CAM_PIECE;
            // The profile's A value fills both the A slot and the slot that follows wdt.
            Shape.Affecte(_org, cat, profil.H, profil.B, profil.C, profil.A, profil.E, profil.R, profil.H1, profil.B1, profil.C1, profil.A1, profil.E1, profil.R1, profil.R2, profil.EX, profil.EY, profil.TR, profil.TR1, profil.PRC, profil.PRC1, len, wdt, profil.A, profileCam != null ? profileCam.Sec : 0, uni, profil.GEO, profil.IMG);
            if(regenerecontour) {
                // Add some contours 
                switch(Shape.Category) {
                    case Profile_Category.O:
                    case Profile_Category.EH:
                    case Profile_Category.Tube_Carre:
                        // For tubes, four web points are added at the corners of the len × wdt
                        // rectangle, for example (0,0), (0,wdt), (len,0) and (len,wdt). This
                        // happens only when no outline exists yet, so calling InitCam again does
                        // not duplicate them.
                        if(Outline.Count == 0) {
                            Outline.Add(new CamContour(Niveau.AME, 0, 0, 0));
                            Outline.Add(new CamContour(Niveau.AME, 0, wdt, 0));
                            Outline.Add(new CamContour(Niveau.AME, len, 0, 0));
                            Outline.Add(new CamContour(Niveau.AME, len, wdt, 0));
                        }
                        break;
                    case Profile_Category.Q:
                    case Profile_Category.S:
                    case Profile_Category.X:
                        // These categories get no generated contour at all.
                        break;
                    default:
                        GenereContour(true);
                        break;
                }
            }
        }
        /// <summary>
        /// Concverti le camf ichier en string
        /// </summary>
        /// <returns>Cam en string</returns>
        public override String ToString() {
            string ss = string.Empty;
            // Ecrire fills the string by reference; if nothing is written, the result stays empty.
            Ecrire(ref ss);
            return ss;
        }
        #endregion
    }
}
