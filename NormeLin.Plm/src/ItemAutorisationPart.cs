using System;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;

namespace NormeLin.Plm {
    /// <summary>Représente les données de l'autorisation d'une pièce pour un poste de travail.</summary>
    public abstract class ItemAutorisationPartData : ITrusquinsDiameterPart {
        /// <summary>Catégorie du profilé de la pièce.</summary>
        public abstract Profile_Category ProfileCategory { get; }

        /// <summary>Largeur du profilé de la pièce.</summary>
        public abstract double ProfileWidth { get; }

        /// <summary>Hauteur du profilé de la pièce.</summary>
        public abstract double ProfileHeight { get; }

        /// <summary>Poids linéaire du profilé de la pièce.</summary>
        public abstract double ProfileLinearWeight { get; }

        /// <summary>Peinture avec symétrie X ?</summary>
        public abstract bool PaintingSymX { get; }

        /// <summary>Peinture avec symétrie Y ?</summary>
        public abstract bool PaintingSymY { get; }

        /// <summary>Peinture avec symétrie XY ?</summary>
        public abstract bool PaintingSymXY { get; }

        /// <summary>Données Cam.</summary>
        public abstract CCam Cam { get; }

        /// <summary>Angle flasque arrière (ou nul).</summary>
        public abstract double BackFlangeAngle { get; }

        /// <summary>Angle flasque avant (ou nul).</summary>
        public abstract double FrontFlangeAngle { get; }

        /// <summary>Angle d'âme arrière (ou nul).</summary>
        public abstract double BackWebAngle { get; }

        /// <summary>Angle d'âme avant (ou nul).</summary>
        public abstract double FrontWebAngle { get; }

        /// <summary>Marquage Usinage.</summary>
        public abstract MillingMacroNestingInfo MillingMacroNestingInfo { get; }

        /// <summary>Longueur de la pièce.</summary>
        public abstract double PartLength { get; }

        /// <summary>Indique si les perçages d'âme sont toujours sur les axes ?</summary>
        public abstract bool WebHoleOnAxis { get; }

        /// <summary>Abaques d'encoches utilisables.</summary>
        public abstract NotchToolList BradavanNotchTool { get; }

        /// <summary>Abaques de diamètres de perçages d'âme utilisables.</summary>
        public abstract HoleToolList BradavanWebDiameters { get; }

        /// <summary>Abaques de diamètres de perçages flasque arrière utilisables.</summary>
        public abstract HoleToolList BradavanBackWebDiameters { get; }

        /// <summary>Abaques de diamètres de perçages aile supérieure utilisables.</summary>
        public abstract HoleToolList BradavanTopFlangeDiameters { get; }

        /// <summary>Abaques de diamètres de perçages aile inférieure utilisables.</summary>
        public abstract HoleToolList BradavanBottomFlangeDiameters { get; }

        /// <summary>Hauteur du premier profilé au-delà du Flasque arrière (W17).</summary>
        public abstract double? MinHeightTruAme { get; }

        /// <summary>Hauteur mini de la 2° âme s'il y'en a une (W18).</summary>
        public abstract double? MinHeightTruAileSup { get; }

        /// <summary>Retourne le Cam3D de la pièce.</summary>
        public abstract ValvoNia.Cad.Cam3D.Cam3D GetCam3D(Cam3DUpdateLevel level);

        /// <summary>Méthode pour indiquer si la Pièce ne peut-etre pas pivotée de 90°.</summary>
        /// <returns>vrai si cetta la cas<br /></returns>
        public abstract bool IsR90RotationDisabled();

        /// <summary>Méthode pour indiquer si la Pièce s'exécute sans rotation.</summary>
        /// <returns>vrai si cetta la cas<br /></returns>
        public abstract bool IsAnyRotationDisabled();

        /// <summary>Returns the wsParam of the workshop designed by wsId</summary>
        public abstract ItemAutorisationWsParam GetWsParam(int wsId);

        /// <summary>Indique si le profile est en corniere et si ses 2 cotes sont egaux.</summary>
        public bool IsEqualAngle { get { return IsAngle && ProfileHeight == ProfileWidth; } }

        /// <summary>Indique si c'est une cornière ou non.</summary>
        public bool IsAngle { get { return ProfileCategory.IsAngle(); } }

        /// <summary>Initialise une nouvelle instance de la classe ItemAutorisationPartData.</summary>
        internal ItemAutorisationPartData() {}
    }

    /// <summary>Représente les données de l'autorisation d'une barre Nestdet pour un poste de travail.</summary>
    public class ItemAutorisationNestdet : ItemAutorisationPartData {
        /// <summary>Données Cam.</summary>
        public override CCam Cam { get { return nestdetRow.GetManager().Cam; } }

        /// <summary>Angle flasque arrière (ou nul).</summary>
        public override double BackFlangeAngle { get { return nestdetRow.BackFlangeAngle; } }
        /// <summary>Angle flasque avant (ou nul).</summary>
        public override double FrontFlangeAngle { get { return nestdetRow.FrontFlangeAngle; } }
        /// <summary>Angle d'âme arrière (ou nul).</summary>
        public override double BackWebAngle { get { return nestdetRow.BackWebAngle; } }
        /// <summary>Angle d'âme avant (ou nul).</summary>
        public override double FrontWebAngle { get { return nestdetRow.FrontWebAngle; } }

        /// <summary>Peinture avec symétrie X ?</summary>
        public override bool PaintingSymX { get { return nestdetRow.PNT_SYMX.ToBoolean(true); } }
        /// <summary>Peinture avec symétrie Y ?</summary>
        public override bool PaintingSymY { get { return nestdetRow.PNT_SYMY.ToBoolean(true); } }
        /// <summary>Peinture avec symétrie XY ?</summary>
        public override bool PaintingSymXY { get { return nestdetRow.PNT_SYMXY.ToBoolean(true); } }

        /// <summary>Largeur du profilé de la pièce.</summary>
        public override double ProfileWidth { get { return nestdetRow.PRF_B.ToDouble(0.0); } }
        /// <summary>Catégorie du profilé de la pièce.</summary>
        public override Profile_Category ProfileCategory { get { return nestdetRow.PRF_CAT.ToProfileCategory(Profile_Category.None); } }
        /// <summary>Hauteur du profilé de la pièce.</summary>
        public override double ProfileHeight { get { return nestdetRow.PRF_H.ToDouble(0.0); } }
        /// <summary>Poids linéaire du profilé de la pièce.</summary>
        public override double ProfileLinearWeight { get { return nestdetRow.PRF_PDS.ToDouble(0.0); } }

        /// <summary>Marquage Usinage.</summary>
        public override MillingMacroNestingInfo MillingMacroNestingInfo { get { return nestdetRow.MillingMacroNestingInfo; } }
        /// <summary>Longueur de la pièce.</summary>
        public override double PartLength { get { return nestdetRow.PCE_LEN.ToDouble(0.0); } }
        /// <summary>Indique si les perçages d'âme sont toujours sur les axes ?</summary>
        public override bool WebHoleOnAxis { get { return nestdetRow.WebHoleOnAxis(wsId); } }

        /// <summary>Abaques d'encoches utilisables.</summary>
        public override NotchToolList BradavanNotchTool { get { return nestdetRow.BradavanNotchTool(wsId); } }
        /// <summary>Abaques de diamètres de perçages d'âme utilisables.</summary>
        public override HoleToolList BradavanWebDiameters { get { return nestdetRow.BradavanWebDiameters(wsId); } }
        /// <summary>Abaques de diamètres de perçages flasque arrière utilisables.</summary>
        public override HoleToolList BradavanBackWebDiameters { get { return nestdetRow.BradavanBackWebDiameters(wsId); } }
        /// <summary>Abaques de diamètres de perçages aile supérieure utilisables.</summary>
        public override HoleToolList BradavanTopFlangeDiameters { get { return nestdetRow.BradavanTopFlangeDiameters(wsId); } }
        /// <summary>Abaques de diamètres de perçages aile inférieure utilisables.</summary>
        public override HoleToolList BradavanBottomFlangeDiameters { get { return nestdetRow.BradavanBottomFlangeDiameters(wsId); } }

        /// <summary>Hauteur du premier profilé au-delà du Flasque arrière (W17).</summary>
        public override double? MinHeightTruAme { get { return nestdetRow.MinHeightTruAme(wsId); } }
        /// <summary>Hauteur mini de la 2° âme s'il y'en a une (W18).</summary>
        public override double? MinHeightTruAileSup { get { return nestdetRow.MinHeightTruAileSup(wsId); } }

        /// <summary>
        /// This wsId selects the tool charts and minimum heights read from the row. WebHoleOnAxis
        /// uses it as well, not the row's own WS_ID. They therefore agree when the
        /// bar is looked at for another workstation.
        /// </summary>
        private int wsId;
        private Nestdet.Nestdet_Row nestdetRow;

        /// <summary>Initialise une nouvelle instance de la classe ItemAutorisationNestdet.</summary>
        public ItemAutorisationNestdet(Nestdet.Nestdet_Row nestdetRow, int wsId) {
            // Only the row is checked. The workstation id is not validated and is used as given in
            // every later lookup.
            if (nestdetRow == null) throw new ArgumentNullException("nestdetRow");
            this.wsId = wsId;
            this.nestdetRow   = nestdetRow;
        }

        /// <summary>Retourne le Cam3D de la pièce.</summary>
        public override ValvoNia.Cad.Cam3D.Cam3D GetCam3D(Cam3DUpdateLevel level) { return nestdetRow.GetManager().GetCam3D(level); }

        /// <summary>Méthode pour indiquer si la Pièce ne peut-etre pas pivotée de 90°.</summary>
        /// <returns>vrai si cetta la cas<br /></returns>
        public override bool IsR90RotationDisabled()
        {
            // The nested bar passes the decision to its row, so the answer can differ from bar to
            // bar. A plain part always returns true.
            return nestdetRow.IsR90RotationDisabled();
        }

        /// <summary>Méthode pour indiquer si la Pièce s'exécute sans rotation.</summary>
        /// <returns>vrai si cetta la cas<br /></returns>
        public override bool IsAnyRotationDisabled()
        {
            // This also comes from the row. Do not assume the answer matches
            // IsR90RotationDisabled; the two are read separately.
            return nestdetRow.IsAnyRotationDisabled();
        }

        /// <summary>Returns the wsParam of the workshop designed by wsId</summary>
        public override ItemAutorisationWsParam GetWsParam(int wsId)
        {
            Ws.Ws_Table        wsTable = null;
            System.Data.DataTable wsMacroTable = null;
            WSPARAM_Table wsParamTable = null;
            // The workstation tables are only available when the row belongs to a Nestdet_Table.
            // For any other table, null is passed for all three, and GetFromWsParamTable must
            // handle that case.
            if (nestdetRow.Table is Nestdet.Nestdet_Table){
                wsParamTable = ((Nestdet.Nestdet_Table)nestdetRow.Table).WsParamTable;
                wsTable      = ((Nestdet.Nestdet_Table)nestdetRow.Table).WsTable;
                wsMacroTable = ((Nestdet.Nestdet_Table)nestdetRow.Table).WsMacroTable;
            }
            // The wsId argument, not the one given to the constructor, selects the workstation
            // here.
            return ItemAutorisationWsParam.GetFromWsParamTable(wsParamTable, wsMacroTable, wsTable, wsId);
        }
    }

    /// <summary>Représente l'autorisation d'une pièce pour un poste de travail.</summary>
    public class ItemAutorisationPart : ItemAutorisationPartData, IHoleToolParam {
        /// <summary>Données Cam.</summary>
        public override CCam Cam { get { return partRow.GetManager(false).Cam; } }

        /// <summary>Angle flasque arrière (ou nul).</summary>
        public override double BackFlangeAngle { get { return backFlangeAngle; } }
        /// <summary>Angle flasque avant (ou nul).</summary>
        public override double FrontFlangeAngle { get { return frontFlangeAngle; } }
        /// <summary>Angle d'âme arrière (ou nul).</summary>
        public override double BackWebAngle { get { return backWebAngle; } }
        /// <summary>Angle d'âme avant (ou nul).</summary>
        public override double FrontWebAngle { get { return frontWebAngle; } }

        /// <summary>Peinture avec symétrie X ?</summary>
        public override bool PaintingSymX { get { return partRow.PNT_SYMX.ToBoolean(true); } }
        /// <summary>Peinture avec symétrie Y ?</summary>
        public override bool PaintingSymY { get { return partRow.PNT_SYMY.ToBoolean(true); } }
        /// <summary>Peinture avec symétrie XY ?</summary>
        public override bool PaintingSymXY { get { return partRow.PNT_SYMXY.ToBoolean(true); } }

        /// <summary>Catégorie du profilé de la pièce.</summary>
        public override Profile_Category ProfileCategory { get { return  profileCategory; } }
        /// <summary>Largeur du profilé de la pièce.</summary>
        public override double ProfileWidth { get { return profileWidth; } }
        /// <summary>Hauteur du profilé de la pièce.</summary>
        public override double ProfileHeight { get { return profileHeight; } }
        /// <summary>Poids linéaire du profilé de la pièce.</summary>
        public override double ProfileLinearWeight { get { return partRow.PRF_PDS.ToDouble(0.0); } }

        /// <summary>Marquage Usinage.</summary>
        public override MillingMacroNestingInfo MillingMacroNestingInfo { get { return partRow.MillingMacroNestingInfo; } }
        /// <summary>Longueur de la pièce.</summary>
        public override double PartLength { get { return partRow.PCE_LEN.ToDouble(0.0); } }
        /// <summary>Indique si les perçages d'âme sont toujours sur les axes ?</summary>
        public override bool WebHoleOnAxis { get { return HoleToolManager.WebHoleOnAxis; } }

        /// <summary>Abaques d'encoches utilisables.</summary>
        public override NotchToolList BradavanNotchTool { get { return HoleToolManager.BradavanNotchTool; } }
        /// <summary>Abaques de diamètres de perçages d'âme utilisables.</summary>
        public override HoleToolList BradavanWebDiameters { get { return HoleToolManager.BradavanWebDiameters; } }
        /// <summary>Abaques de diamètres de perçages flasque arrière utilisables.</summary>
        public override HoleToolList BradavanBackWebDiameters { get { return HoleToolManager.BradavanBackWebDiameters; } }
        /// <summary>Abaques de diamètres de perçages aile supérieure utilisables.</summary>
        public override HoleToolList BradavanTopFlangeDiameters { get { return HoleToolManager.BradavanTopFlangeDiameters; } }
        /// <summary>Abaques de diamètres de perçages aile inférieure utilisables.</summary>
        public override HoleToolList BradavanBottomFlangeDiameters { get { return HoleToolManager.BradavanBottomFlangeDiameters; } }

        /// <summary>Hauteur du premier profilé au-delà du Flasque arrière (W17).</summary>
        public override double? MinHeightTruAme { get { return HoleToolManager.MinHeightTruAme; } }
        /// <summary>Hauteur mini de la 2° âme s'il y'en a une (W18).</summary>
        public override double? MinHeightTruAileSup { get { return HoleToolManager.MinHeightTruAileSup; } }

        /// <summary>
        /// The manager is created on first use and then reused. All tool-chart and min-height
        /// properties therefore share one instance built from the Profile-level Cam3D. This object
        /// is passed in as the IHoleToolParam, so the manager can read the slot and punching
        /// settings below.
        /// </summary>
        private TrusquinsDiameterManager HoleToolManager {
            get {
                if (holeToolManager == null)
                    holeToolManager = new TrusquinsDiameterManager(partRow.GetManager(false).GetCam3D(Cam3DUpdateLevel.Profile), this);
                return holeToolManager;
            }
        }

        #region Paramétrage

        /// <summary>Paramètre du poste: indique la manière de réaliser des usinages entre les deux semelles.</summary>
        public SlotProcess SlotProcessParam {
            get {
                if (wsParamTable != null) {
                    // The row is looked up by the pair (workstation, key). If there is no row,
                    // DrillBothEnds is used. The same default also applies when WPM_N cannot be
                    // converted to the enum.
                    WSPARAM_Row wsParamRow = wsParamTable.FindPrimaryKey(wsId, WsParam.KEY_SlotProcess);
                    if (wsParamRow != null)
                        return wsParamRow.WPM_N.ToEnumType<SlotProcess>(SlotProcess.DrillBothEnds);
                }
                return SlotProcess.DrillBothEnds;
            }
        }

        /// <summary>Paramètre du poste: indique le traitement sur les Usinages entre les deux semelles sur les profilés en U.</summary>
        public SlotProcessNibble SlotProcessNibbleParam {
            get {
                if (wsParamTable != null) {
                    // A missing row, or a WPM_N that does not convert, gives SlotNibblingPunching.
                    WSPARAM_Row wsParamRow = wsParamTable.FindPrimaryKey(wsId, WsParam.KEY_SlotProcessNibble);
                    if (wsParamRow != null)
                        return wsParamRow.WPM_N.ToEnumType<SlotProcessNibble>(SlotProcessNibble.SlotNibblingPunching);
                }
                return SlotProcessNibble.SlotNibblingPunching;
            }
        }

        /// <summary>Paramètre du poste: indique le traitement des perçages indéfinis.</summary>
        public UndefinedHoleTooling UndefinedHoleToolingParam {
            get {
                if (wsParamTable != null) {
                    // When no setting exists for this workstation, undefined holes are treated as
                    // drilled.
                    WSPARAM_Row wsParamRow = wsParamTable.FindPrimaryKey(wsId, WsParam.KEY_UndefinedHoleTooling);
                    if (wsParamRow != null)
                        return wsParamRow.WPM_N.ToEnumType<UndefinedHoleTooling>(UndefinedHoleTooling.Drill);
                }
                return UndefinedHoleTooling.Drill;
            }
        }

        /// <summary>Paramètre du poste: indique le diamètre mini de perçage pour autoriser l'oxycoupage.</summary>
        public double MinDiamOxycuttingParam {
            get {
                if (wsParamTable != null) {
                    // A missing row or an unconvertible WPM_N gives 0, the same value as the
                    // fallback below.
                    WSPARAM_Row wsParamRow = wsParamTable.FindPrimaryKey(wsId, WsParam.KEY_MinDiamOxycutting);
                    if (wsParamRow != null)
                        return wsParamRow.WPM_N.ToDouble(0.0);
                }
                // 0 means "no value found". The row either is missing or holds something that does
                // not convert.
                return 0;
            }
        }

        /// <summary>Paramètre du poste: indique le diamètre mini de perçage pour autoriser le poinçonnage.</summary>
        public double MinDiamPunchingParam {
            get {
                if (wsParamTable != null) {
                    // If the value is absent, the minimum punching diameter is 0.
                    WSPARAM_Row wsParamRow = wsParamTable.FindPrimaryKey(wsId, WsParam.KEY_MinDiamPunching);
                    if (wsParamRow != null)
                        return wsParamRow.WPM_N.ToDouble(0.0);
                }
                return 0;
            }
        }

        /// <summary>Paramètre du poste: indique le diamètre maxi de perçage pour autoriser le poinçonnage.</summary>
        public double MaxDiamPunchingParam {
            get {
                if (wsParamTable != null) {
                    // If the value is absent, the maximum punching diameter is also 0. A caller
                    // that compares a diameter against both limits then gets a range of 0 to 0.
                    WSPARAM_Row wsParamRow = wsParamTable.FindPrimaryKey(wsId, WsParam.KEY_MaxDiamPunching);
                    if (wsParamRow != null)
                        return wsParamRow.WPM_N.ToDouble(0.0);
                }
                return 0;
            }
        }

        /// <summary>Paramètre du poste: indique l'épaisseur maxi pour autoriser le poinçonnage.</summary>
        public double MaxThicknessPunchingParam {
            get {
                if (wsParamTable != null) {
                    // A missing setting gives a maximum punching thickness of 0.
                    WSPARAM_Row wsParamRow = wsParamTable.FindPrimaryKey(wsId, WsParam.KEY_MaxThicknessPunching);
                    if (wsParamRow != null)
                        return wsParamRow.WPM_N.ToDouble(0.0);
                }
                return 0;
            }
        }

        /// <summary>Paramètre du poste: indique la Rugosité du meuleur.</summary>
        public double RoughnessParam {
            get {
                if (wsParamTable != null) {
                    // A missing setting gives a roughness of 0.
                    WSPARAM_Row wsParamRow = wsParamTable.FindPrimaryKey(wsId, WsParam.KEY_Roughness);
                    if (wsParamRow != null)
                        return wsParamRow.WPM_N.ToDouble(0.0);
                }
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// The -1 is always replaced by the constructor argument before any use.
        /// </summary>
        private int wsId = -1;
        private Part.Part_Row partRow;
        /// <summary>
        /// This keeps None unless LoadProfileSize finds a Cam3D.
        /// </summary>
        private Profile_Category profileCategory = Profile_Category.None;
        private WSPARAM.WSPARAM_Table wsParamTable;
        private Ws.Ws_Table wsTable;
        private System.Data.DataTable wsMacroTable;
        private double backWebAngle;
        private double frontWebAngle;
        private double backFlangeAngle;
        private double frontFlangeAngle;
        private double profileWidth;
        private double profileHeight;
        /// <summary>
        /// This stays null until HoleToolManager is first read. Reset it to null if the cached
        /// charts must be rebuilt.
        /// </summary>
        private TrusquinsDiameterManager holeToolManager;

        /// <summary>Initialise une nouvelle instance de la classe ItemAutorisationPart.</summary>
        public ItemAutorisationPart(
                    Part.Part_Row    partRow, 
                    WSPARAM.WSPARAM_Table wsParamTable, 
                    Ws.Ws_Table      wsTable, 
                    System.Data.DataTable wsMacroTable, 
                    int              wsId) {
            this.wsId = wsId;
            // The four checks make the tables non-null for the object's lifetime. The null tests
            // in the parameter properties below are therefore never true for this class.
            if (partRow == null) throw new ArgumentNullException("partRow");
            if (wsParamTable == null) throw new ArgumentNullException("wsParamTable");
            if (wsTable == null) throw new ArgumentNullException("wsTable");
            if (wsMacroTable == null) throw new ArgumentNullException("wsMacroTable");

            // The tables are kept by reference. GetWsParam and the parameter properties read them
            // when called, not when the object is constructed.
            this.wsParamTable = wsParamTable;
            this.wsTable      = wsTable;
            this.wsMacroTable = wsMacroTable;
            this.partRow      = partRow;

            // The constructor reads angles and profile size once. Later changes to the part row's
            // Cam3D are not seen by these cached fields. Symmetry, weight and length are read live
            // from the row on every access.
            LoadAngles();
            LoadProfileSize();
        }

        private void LoadAngles() {
            // The angles are reset to zero before reading. A part with no Cam3D, or with no break
            // on a side, therefore reports 0 for that side, which matches the "ou nul" meaning of
            // the properties.
            backWebAngle  = 0;
            frontWebAngle = 0;
            backFlangeAngle  = 0;
            frontFlangeAngle = 0;
            // The Cam3D is fetched at Profile level, which is the same level the hole-tool manager
            // later uses.
            ValvoNia.Cad.Cam3D.Cam3D cam3D = partRow.GetManager(false).GetCam3D(Cam3DUpdateLevel.Profile);
            if (cam3D != null) {
                // Every break is visited in order. If two breaks are on the same side, the later
                // one overwrites the earlier one's angles. Breaks that are neither Front nor Back
                // are ignored. If there is no break on a side, that side keeps the zero set above.
                foreach (ValvoNia.Cad.Cam3D.Toolings.PartBreak partBreak in cam3D.Toolings.Parts.Breaks) {
                    if (partBreak.Side == PartBreakSide.Front) {
                        frontWebAngle  = partBreak.WebAngle;
                        frontFlangeAngle = partBreak.FlangeAngle;
                    }
                    else if (partBreak.Side == PartBreakSide.Back) {
                        backWebAngle  = partBreak.WebAngle;
                        backFlangeAngle  = partBreak.FlangeAngle;
                    }
                }
            }
        }

        private void LoadProfileSize()
        {
            // The Cam3D is fetched again rather than shared with LoadAngles. Both loaders stay
            // independent, so the order in which they run does not matter.
            ValvoNia.Cad.Cam3D.Cam3D cam3D = partRow.GetManager(false).GetCam3D(Cam3DUpdateLevel.Profile);
            // Height and width fall back to 0 when there is no Cam3D. The category is not reset
            // here, so it stays at the None set by its initialiser. IsEqualAngle is then false,
            // because None is not an angle category.
            profileHeight = 0;
            profileWidth = 0;
            // Without a Cam3D, the size stays at 0 by 0. IsEqualAngle would still compare those
            // zeros, but IsAngle is false, so the result is false.
            if (cam3D != null)
            {
                // Height, width and category are all read from the first part of the project
                // structure only. Any further parts in that structure have no effect on the
                // profile size.
                profileHeight = cam3D.ProjectStructure.Parts.GetFirst().GetProfile().GetHeight();
                profileWidth = cam3D.ProjectStructure.Parts.GetFirst().GetProfile().GetWidth();
                profileCategory = cam3D.ProjectStructure.Parts.GetFirst().GetProfile().GetProfileCategory();
            }
        }

        /// <summary>Retourne le Cam3D de la pièce.</summary>
        public override ValvoNia.Cad.Cam3D.Cam3D GetCam3D(Cam3DUpdateLevel level) { return partRow.GetManager(false).GetCam3D(level); }

        /// <summary>Méthode pour indiquer si la Pièce ne peut-etre pas pivotée de 90°.</summary>
        /// <returns>vrai si cetta la cas<br /></returns>
        public override bool IsR90RotationDisabled()
        {
            // Plain parts always report that a 90° rotation is disabled, whatever their profile or
            // workstation. A nested bar instead asks its row.
            return true;
        }

        /// <summary>Méthode pour indiquer si la Pièce s'exécute sans rotation.</summary>
        /// <returns>vrai si cetta la cas<br /></returns>
        public override bool IsAnyRotationDisabled()
        {
            // Plain parts always report that they run without any rotation. Together with the rule
            // above, callers never rotate a plain part. Only the nested-bar class can give false
            // here.
            return true;
        }

        /// <summary>Returns the wsParam of the workshop designed by wsId</summary>
        public override ItemAutorisationWsParam GetWsParam(int wsId)
        {
            // The method parameter hides the wsId field, so the caller's value picks the
            // workstation. The stored tables are the ones checked for null in the constructor.
            return ItemAutorisationWsParam.GetFromWsParamTable(wsParamTable, wsMacroTable, wsTable, wsId);
        }
    }
}
