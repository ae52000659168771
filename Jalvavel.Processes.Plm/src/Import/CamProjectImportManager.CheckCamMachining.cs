/*
 * Validates and normalises the machining data of one CAM beam during project import, and resolves
 * the profile name and probing references for it. CheckCamMachining reparses a copy of the beam
 * and uses its coordinates to find drillings on the axis of an oblong hole, holes and marks
 * outside their face, and holes too close together. It flags the offending items on the beam
 * itself, logs each part once per error kind and records it in listPartHoleError or
 * listPartMarkError. The other methods fill undefined marking and scribing processes from global
 * parameters and choose a profile name. They also set probing references from part-type keys and
 * probing options, both built or loaded lazily and then kept in fields for later beams.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Services;
using NormeLin.Base.Part_Type;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.PartAction.Actions;
using TeldaRia;
using ValvoNia.Base.Tools;
using Jalvavel.Logic.Objects;
using NormeLin;
using NormeLin.Base.Profile;

using Math = System.Math;
namespace Jalvavel.Processes.Plm.Import {
    public partial class CamProjectImportManager : FileProjectImportManager {

        /// <summary>
        /// Works on the beam in place: holes may be removed, web oblong holes get Y overwritten by
        /// Z, statuses change and inch diameters are rounded; a beam with an empty shape is left
        /// untouched.
        /// </summary>
        private void CheckCamMachining(CCam a) {
            if (a.Shape.isEmpty()) {
                return;
            } else {
                bool hoChanged = false;
                bool maChanged = false;
                bool drillLogged = false;
                double lg = 0;
                string str = "";
                string pa = "";
                // Serialising the beam and reading it back gives a separate CPostCam, so the
                // initialisation below works on the copy while the checks write statuses only on
                // the original.
                a.Ecrire(ref str);
                CPostCam postam = new CPostCam();
                postam.Lire(str);
                // These snapshots are compared with a.Hole and a.Mark by position, so the checks
                // below rely on both lists keeping the same order as the beam.
                CamHole[] ch = postam.Hole.ToArray() as CamHole[];
                CamMark[] cma = postam.Mark.ToArray() as CamMark[];
                postam.motrice = Motrice.charpente;
                CamPost cp = new CamPost("");
                postam.Post.Add(cp);
                postam.initialise_postcam(true, false);
                // Merge pass: a drilling of the same diameter and level whose centre lies on the
                // centre segment of an oblong hole is removed from the beam.
                for (int i = 0; (i < a.Hole.Count); i++) {
                    CamHole cho = a.Hole[i];
                    if ((cho.Type == CamHoleType.P_OBLONG)) {
                        // Brings the slot angle into (-90, 90], e.g. -135 becomes 45 and 200
                        // becomes 20; the direction of the axis is unchanged.
                        while (cho.V1 <= -90) {
                            cho.V1 = (cho.V1 + 180);
                        }
                        while (cho.V1 > 90) {
                            cho.V1 = (cho.V1 - 180);
                        }
                        // On web levels the in-face coordinate is Z, so it is copied into Y for
                        // the geometry below; this changes the stored hole.
                        if (((cho.niv == Niveau.AME) 
                                    || (cho.niv == Niveau.AME_ARRIERE))) {
                            cho.Y = cho.Z;
                        }
                        // The axis endpoints lie (V0 - Dia) / 2 either side of the centre along
                        // V1, e.g. X=100, Y=50, V0=40, Dia=20, V1=0 gives (90,50) and (110,50).
                        double px1 = (cho.X 
                                    - ((((cho.V0 - cho.Dia) 
                                    / 2) 
                                    * Math.Cos(((cho.V1 * Math.PI) / 180)))));
                        double py1 = (cho.Y 
                                    - ((((cho.V0 - cho.Dia) 
                                    / 2) 
                                    * Math.Sin(((cho.V1 * Math.PI) / 180)))));
                        double py2 = (cho.Y 
                                    + ((((cho.V0 - cho.Dia) 
                                    / 2) 
                                    * Math.Sin(((cho.V1 * Math.PI) / 180)))));
                        double px2 = (cho.X 
                                    + ((((cho.V0 - cho.Dia) 
                                    / 2) 
                                    * Math.Cos(((cho.V1 * Math.PI) / 180)))));
                        // A lone hole has nothing to merge with.
                        if ((a.Hole.Count <= 1)) {
                            continue;
                        }
                        // Scanning from the end means RemoveAt does not shift the indices still to
                        // be visited.
                        for (int j = (a.Hole.Count - 1); (j >= 0); j--) {
                            if ((((a.Hole[j].Type == CamHoleType.P_PERCAGE) 
                                        || (a.Hole[j].Type == CamHoleType.P_LAMAGE)) 
                                        || (a.Hole[j].Type == CamHoleType.oublie))) {
                                // Diameters are compared exactly, so a drilling that differs by
                                // rounding is kept.
                                if (((cho.Dia == a.Hole[j].Dia) 
                                            && (cho.niv == a.Hole[j].niv))) {
                                    double px3 = a.Hole[j].X;
                                    // Flange drillings use Y and web drillings use Z, matching the
                                    // substitution done for the oblong hole.
                                    double py3 = ((a.Hole[j].niv == Niveau.AILE_SUP) 
                                                || (a.Hole[j].niv == Niveau.AILE_INF)) ? a.Hole[j].Y : a.Hole[j].Z;
                                    // Perpendicular distance from the drilling to the axis line,
                                    // via the cross product over the axis length; it must be under
                                    // 1. If V0 equals Dia the endpoints coincide, the result is
                                    // NaN and no drilling is removed.
                                    if (((Math.Abs((((px3 - px1) 
                                                    * (py2 - py1)) 
                                                    - ((px2 - px1) 
                                                    * (py3 - py1)))) / Math.Sqrt((((px2 - px1) 
                                        * (px2 - px1)) 
                                        + ((py2 - py1) 
                                        * (py2 - py1))))) < 1)) {
                                        double u;
                                        // Projection parameter along the axis: 0 at the first
                                        // endpoint and 1 at the second. With the example axis, a
                                        // drilling at (105,50.5) is 0.5 off the line and gives u =
                                        // 100 / 400 = 0.25, so it is removed.
                                        u = ((((px3 - px1) 
                                                    * (px2 - px1)) 
                                                    + ((py3 - py1) 
                                                    * (py2 - py1))) 
                                                    / (((px2 - px1) 
                                                    * (px2 - px1)) 
                                                    + ((py2 - py1) 
                                                    * (py2 - py1))));
                                        if (((u >= 0) 
                                                    && (u <= 1))) {
                                            a.Hole.RemoveAt(j);
                                            // Removing an entry before the oblong hole shifts it
                                            // down one place, so i is moved back to keep pointing
                                            // at it.
                                            if ((j < i)) {
                                                i--;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Bounds checks skip the V, Z and fer_marque_cadre categories; holes are checked
                // only when drill checking is on.
                if (((a.Shape.Category != Profile_Category.V) 
                            && ((a.Shape.Category != Profile_Category.Z) 
                            && (a.Shape.Category != Profile_Category.fer_marque_cadre)))) {
                    if (import.DrillChecking) {
                        // A different count, for example after the merge removed a drilling,
                        // counts as a change and skips the per-hole test, because the indices
                        // would no longer match ch.
                        if ((ch.Length != a.Hole.Count)) {
                            hoChanged = true;
                        }
                        if (!hoChanged) {
                            for (int x = 0; (x < a.Hole.Count); x++) {
                                CamHole ca = ch[x];
                                // lg is the face width for the level: H for flanges, C or B for
                                // the web, and B + 2 * (C - A) for the back web of an OMEGA; any
                                // other level keeps the previous lg.
                                switch (ca.niv) {
                                    case ValvoNia.Cad.Cam.Niveau.AILE_SUP:
                                    case ValvoNia.Cad.Cam.Niveau.AILE_INF:
                                        lg = postam.Shape.H;
                                        break;
                                    case ValvoNia.Cad.Cam.Niveau.AME:
                                        if ((a.Shape.Category 
                                                    == Profile_Category.C)) {
                                            lg = postam.Shape.C;
                                        }
                                        else {
                                            lg = postam.Shape.B;
                                        }
                                        break;
                                    case ValvoNia.Cad.Cam.Niveau.AME_ARRIERE:
                                        if ((a.Shape.Category 
                                                    == Profile_Category.OMEGA)) {
                                            lg = (postam.Shape.B 
                                                        + (2 * (postam.Shape.C - postam.Shape.A)));
                                        }
                                        else {
                                            lg = postam.Shape.B;
                                        }
                                        break;
                                }
                                // The whole circle must fit on the face, e.g. with Length 1000 and
                                // Dia 20, X must lie in [10, 990]; on the bottom flange only |Y|
                                // is tested against the radius.
                                if (((ca.X > (postam.Shape.Length - (ca.Dia / 2))) 
                                            || ((ca.X < (ca.Dia / 2)) 
                                            || ((ca.Y > (lg - (ca.Dia / 2))) 
                                            || (((ca.Y < (ca.Dia / 2)) 
                                            && (a.Hole[x].niv != Niveau.AILE_INF)) 
                                            || ((Math.Abs(ca.Y) 
                                            < (ca.Dia / 2)) 
                                            && (a.Hole[x].niv == Niveau.AILE_INF))))))) {
                                    // Only a newly flagged hole sets hoChanged, so a beam whose
                                    // bad holes were already flagged is not logged again.
                                    if ((a.Hole[x].Status 
                                                != HoleStatus.incorrect_position)) {
                                        a.Hole[x].Status = HoleStatus.incorrect_position;
                                        hoChanged = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (((a.Shape.Category != Profile_Category.fer_marque_cadre) 
                            && ((a.Shape.Category != Profile_Category.V) 
                            && (a.Shape.Category != Profile_Category.Z)))) {
                    double per_minyresult = 0;
                    // The limit starts from the last hole width and, for a level not listed, keeps
                    // the value from the previous mark.
                    double per_maxy = lg;
                    for (int x = 0; (x < a.Mark.Count); x++) {
                        CamMark cm = cma[x];
                        switch (cm.niv) {
                            case ValvoNia.Cad.Cam.Niveau.AILE_SUP:
                                per_maxy = postam.Shape.H;
                                break;
                            case ValvoNia.Cad.Cam.Niveau.AME:
                                if ((a.Shape.Category 
                                            == Profile_Category.C)) {
                                    per_maxy = postam.Shape.C;
                                }
                                else {
                                    per_maxy = postam.Shape.B;
                                }
                                break;
                            case ValvoNia.Cad.Cam.Niveau.AME_ARRIERE:
                                per_maxy = postam.Shape.B;
                                break;
                            case ValvoNia.Cad.Cam.Niveau.AILE_INF:
                                per_maxy = postam.Shape.H;
                                per_minyresult = 0;
                                break;
                        }
                        // Marks are points, so no radius margin: X must lie in [0, Length] and Y
                        // in [0, per_maxy].
                        if (((cm.X > postam.Shape.Length) 
                                    || ((cm.X < 0) 
                                    || ((cm.Y > per_maxy) 
                                    || (cm.Y < per_minyresult))))) {
                            if ((a.Mark[x].Status != MarkStatus.incorrect_position)) {
                                a.Mark[x].Status = MarkStatus.incorrect_position;
                                maChanged = true;
                            }
                        }
                    }
                }
                // drillLogged stops the spacing check further down from logging the same part a
                // second time.
                if (hoChanged) {
                    drillLogged = true;
                    pa = (string.Format("R{0} B{1} : {2}", a.ReadHead("rep"), a.ReadHead("posgam"), ValvoNia.Base.Traduction.TradWord("Bad drillings")));
                    this.AddLogMessage((pa + System.Environment.NewLine));
                    String prodString1;
                    String prodString2;
                    String prodString3;
                    String prodString4;
                    // GetProjectConversionInfos receives all four strings by reference, and
                    // prodString1 as it returns is what is stored with the posgam header, joined
                    // by "§".
                    prodString1 = a.ReadHead("rep");
                    prodString2 = null;
                    prodString3 = a.ReadHead("");
                    prodString4 = null;
                    import.GetProjectConversionInfos(ref prodString1, ref prodString2, ref prodString3, ref prodString4);
                    listPartHoleError.Add(prodString1 
                                + ("§" 
                                + a.ReadHead("posgam")));
                }
                if (maChanged) {
                    pa = (string.Format("R{0} B{1} : {2}", a.ReadHead("rep"), a.ReadHead("posgam"), ValvoNia.Base.Traduction.TradWord("Incorrect marking position")));
                    this.AddLogMessage((pa + System.Environment.NewLine));
                    String prodString1;
                    String prodString2;
                    String prodString3;
                    String prodString4;
                    prodString1 = a.ReadHead("rep");
                    prodString2 = null;
                    prodString3 = a.ReadHead("");
                    prodString4 = null;
                    import.GetProjectConversionInfos(ref prodString1, ref prodString2, ref prodString3, ref prodString4);
                    listPartMarkError.Add(prodString1 
                                + ("§" 
                                + a.ReadHead("posgam")));
                }
                // Inch diameters are rounded after the bounds checks but before the spacing check,
                // so spacing uses the rounded values; blocage holes are left as they are.
                if (a.Shape.Unit == Unite.Inch) {
                    for (int i = 0; (i < a.Hole.Count); i++) {
                        if ((a.Hole[i].Type != CamHoleType.blocage)) {
                            double dia = a.Hole[i].Dia;
                            a.Hole[i].Dia = ValvoNia.Base.Tools.ConversionFunctions.SetFraction(dia, import.NbUnitRnd);
                        }
                    }
                }
                // The spacing check runs whenever drill checking is on, whatever the profile
                // category.
                if (import.DrillChecking) {
                    bool cv = true;
                    for (int i = 0; (cv && (i < a.Hole.Count)); i++) {
                        ValvoNia.Cad.Cam.Niveau ic = (a.Hole[i].niv);
                        // The inner scan ends at the first hole on another level, so only holes
                        // that follow i without a level change are compared with it.
                        for (int j = (i + 1); (cv && ((j < a.Hole.Count) 
                                    && (ic == a.Hole[j].niv))); j++) {
                            // Spacing uses the 3D distance between the stored X, Y and Z
                            // coordinates.
                            double d = System.Math.Sqrt((System.Math.Pow((a.Hole[i].X - a.Hole[j].X), 2) + (System.Math.Pow((a.Hole[i].Y - a.Hole[j].Y), 2) + System.Math.Pow((a.Hole[i].Z - a.Hole[j].Z), 2))));
                            // With a positive gap, two holes of equal diameter (within 0.001)
                            // closer than the gap mark the later one as incorrect, e.g. gap 5,
                            // both Dia 20, distance 3.
                            if (((import.DrillCheckingGap > 0)
                                     && ((System.Math.Abs((a.Hole[i].Dia - a.Hole[j].Dia)) < 0.001)
                                     && (d < import.DrillCheckingGap)))) {
                                a.Hole[j].Status = HoleStatus.incorrect_position;
                                hoChanged = true;
                            }
                            else if (((a.Hole[i].Dia > 0)
                                     && (d < ((a.Hole[i].Dia / 2)
                                        + ((a.Hole[j].Dia / 2) + import.DrillCheckingGap))))) {
                                cv = false;
                            }
                        }
                    }
                    if (hoChanged) {
                        // hoChanged can only be true here without drillLogged when the spacing
                        // check flagged holes, so each part is logged at most once as bad
                        // drillings.
                        if (!drillLogged) {
                            pa = (string.Format("R{0} B{1} : {2}", a.ReadHead("rep"), a.ReadHead("posgam"), ValvoNia.Base.Traduction.TradWord("Bad drillings")));
                            this.AddLogMessage((pa + System.Environment.NewLine));
                            String prodString1;
                            String prodString2;
                            String prodString3;
                            String prodString4;
                            prodString1 = a.ReadHead("rep");
                            prodString2 = null;
                            prodString3 = a.ReadHead("");
                            prodString4 = null;
                            import.GetProjectConversionInfos(ref prodString1, ref prodString2, ref prodString3, ref prodString4);
                            listPartHoleError.Add(prodString1 
                                        + ("§" 
                                        + a.ReadHead("posgam")));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills only processes still Undefined from the global marking and scribing parameters; a
        /// null beam or empty lists leave nothing to do.
        /// </summary>
        private void AssignDefaultProcesses(CCam a) {
            if ((a == null)) {
                return;
            }
            List<CamMark> marks = a.Mark;
            if (((marks != null) && (marks.Count > 0))) {
                for (int i = 0; (i < a.Mark.Count); i++) {
                    if ((a.Mark[i].Process == MarkProcess.Undefined)) {
                        a.Mark[i].Process = (MarkProcess)ValvoNia.Base.Param.MarkingTechnology;
                    }
                }
            }
            List<CamPath> scribings = a.Scribing;
            if (((scribings != null) && (scribings.Count > 0))) {
                for (int i = 0; (i < a.Scribing.Count); i++) {
                    if ((a.Scribing[i].ScribingProcess == ScribingProcess.Undefined)) {
                        a.Scribing[i].ScribingProcess = (ScribingProcess)ValvoNia.Base.Param.ScribingTechnology;
                    }
                }
            }
        }

        /// <summary>
        /// A profile selected by the user for key a takes priority; otherwise the name is derived
        /// from the beam shape, and a null or empty result falls back to a itself.
        /// </summary>
        private string GetProfileName(string a, CCam b, ImportManager.SelectProfileUnitList c) {
            string tex = string.Empty;

            if (((c != null) && (c.Contains(a) != false))) {
                tex = c[a].GetSelectedProfileName();
            } else {
                tex = Profile_Row.GetProfileNameFromProfileAuto(b.Shape);
            }
            if ((string.IsNullOrEmpty(tex))) {
                tex = a;
            }
            return tex;
        }

        /// <summary>
        /// Probing references are set only for parts with holes, scribings or macros. The part-type
        /// key list is built once and cached in bradavanPartTypeKey for later beams.
        /// </summary>
        private void AssignProbingReferences(CCam a) {
            if ((a != null)) {
                if ((a.Hole.Count > 0 || a.Scribing.Count > 0 || a.Macro.Count > 0)) {
                    // The key list is built on the first beam that needs it and kept for the life
                    // of the manager; an empty list is not rebuilt.
                    if ((bradavanPartTypeKey == null)) {
                        Part_Type_Table partTypes = Part_Type_Factory.GetPartSys();
                        PartTypeSystemCollection partTypeSystems = PartTypeSystemCollection.GetAll();
                        bradavanPartTypeKey = new List<Base_Key>();
                        foreach (PartTypeSystem partTypeSystem in partTypeSystems) {
                            DataRow[] rows = partTypes.SelectDataRows("" + partTypeSystem.Value.ToString());
                            if ((rows.Length != 0)) {
                                // Each key pairs the upper-cased system text with the id from the
                                // first matching row, with 0 if it does not convert; systems
                                // without rows are left out.
                                bradavanPartTypeKey.Add(new Base_Key(partTypeSystem.Text.ToString().ToUpper(), rows[0][""].ToInt32(0), null));
                            }
                        }
                    }
                    int partTypeId = 0;
                    string drillType = a.ReadHead("tou", 31, true);
                    if ((string.IsNullOrWhiteSpace(drillType) != true)
                                && (bradavanPartTypeKey != null)) {
                        // The match is exact and case-sensitive, so the header value must be upper
                        // case to match the stored names; without a match the id stays 0.
                        Base_Key bk0 = bradavanPartTypeKey.Find(w => (w.NAM == drillType));
                        if ((bk0 != null)) {
                            partTypeId = bk0.ID;
                        }
                    }
                    // Negative ids are clamped to 0, so the options lookup below always runs with
                    // an id of 0 or more.
                    if ((partTypeId < 0)) {
                        partTypeId = 0;
                    }
                    ProbingAssign pao0 = null;
                    if ((partTypeId >= 0)) {
                        // Options are loaded once and kept; if loading gives null it is tried
                        // again on the next beam.
                        if ((this.probingAssignOptions == null)) {
                            this.probingAssignOptions =
                                        ProbingAssignOptions.LoadFromCurrentCompany();
                        }
                        if ((this.probingAssignOptions != null)) {
                            pao0 = this.probingAssignOptions[partTypeId];
                        }
                    }
                    // Without an assignment for the id the beam keeps its references and only a
                    // message is logged.
                    if ((pao0 == null)) {
                        this.AddLogMessage(
                                    (ValvoNia.Base.Traduction.TradWord("No percage is assigned to the iso drilling code in question")
                                                + System.Environment.NewLine));
                    } else {
                        // References are passed in the order front web, top flange, bottom flange,
                        // back web.
                        a.SetPercageRef(CamHelper.ToPercageRef(pao0.FrontWebProbing),
                                    CamHelper.ToPercageRef(pao0.TopFlangeProbing),
                                    CamHelper.ToPercageRef(pao0.BottomFlangeProbing),
                                    CamHelper.ToPercageRef(pao0.BackWebProbing));
                    }
                }
            }
        }
    }
}
