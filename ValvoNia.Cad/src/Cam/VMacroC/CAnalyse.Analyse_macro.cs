using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Math = System.Math;
using System.Linq;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CAnalyse
    {
        /// <summary>
        /// Works in place on _Cam: the Cam field is set to the same object, so every clear, reload
        /// and macro edit below changes the caller's profile. When limitNotchForAngle is true, an
        /// angle profile whose H or B is larger than Param.MacroNotchWidth, or whose A is larger
        /// than Param.MacroNotchThickness, gets no notch search.
        /// </summary>
        public void Analyse_macro(CCam _Cam, bool isFromPlm = false, bool limitNotchForAngle = true)
        {
            // Clears the four detection flags at the start of each analysis, so values from a
            // previous profile do not carry over.
            findOxyPlasmaExt = findOxyPlasmaInt = findMillingExt = findMillingInt = false;
            VMacroTrace.Write("Model Analysis " + _Cam.ReadHead("@NOM@"));
            Cam = _Cam; //Profil a analyser
            // Records the shape height before any contour processing runs.
            VMacro.hOriginal = Cam.Shape.H;

            // Maps the shape category to a text label. Later branches compare cat against these
            // exact literals, so a label changed here silently disables the branches that test for
            // it. Categories with no case get an empty label, which matches none of those tests.
            switch (Cam.Shape.Category)
            {
                case Profile_Category.B:
                case Profile_Category.C:
                    cat = "NERVURE D.3/4/5";
                    break;

                case Profile_Category.A:
                case Profile_Category.N:
                case Profile_Category.T:
                    cat = "TWISTED BEAM";
                    break;

                case Profile_Category.D:
                case Profile_Category.L:
                    cat = "ANGLE PROFILE";
                    break;

                case Profile_Category.E:
                    cat = "RT BULB PROFILE";
                    break;

                case Profile_Category.Y:
                    cat = "BULB T PROFILE";
                    break;

                // P profiles are split by their B and C values. For example, B = 40 and C = 40
                // gives the NERVURE label, and B = 40 with C = 60 gives FUSELAGE FRAME.
                case Profile_Category.P:
                    if (Cam.Shape.B == Cam.Shape.C)
                    {
                        cat = "NERVURE D.3/4/5";
                    }
                    else
                    {
                        cat = "FUSELAGE FRAME";
                    }

                    break;

                case Profile_Category.M:
                    cat = "CONSTANT PROFILE";
                    break;

                case Profile_Category._1:
                    cat = "MICRO-OXY UP";
                    break;

                case Profile_Category.I:
                    cat = "ST FRT PROFILE";
                    break;

                case Profile_Category.F:
                case Profile_Category.G:
                    cat = "H-I-U PROFILE";
                    break;

                case Profile_Category.U:
                case Profile_Category.Z:
                    cat = "H-I-U DIRECTION";
                    break;

                default:
                    cat = "";
                    break;
            }

            // De-polygonisation is optional and runs separately on the outer and inner contours,
            // with the boolean telling the call which of the two it has. An empty contour is
            // skipped.
            if (VMacro.unpolygonize > 0)
            {
                if (_Cam.Outline.Count > 0)
                {
                    De_Polygonisation(Cam.Outline, 6.0, false, _Cam.Shape.Category, 3.0);
                }

                if (_Cam.Inline.Count > 0)
                {
                    De_Polygonisation(Cam.Inline, 6.0, true, _Cam.Shape.Category, 3.0);
                }
            }

            // The contour is cleaned with a 0.0001 tolerance before it is ordered. Both steps must
            // finish before the point lists are built, because that code reads Outline in sequence
            // and relies on elements of one level being consecutive.
            Cam.EpureContour(true, true, 0.0001);
            OrdonneContour(ref Cam);
            // Re-bases the profile along its length. Test_Longueur gives the minimum and maximum
            // extent of the outline on the web and on both flanges. Only when all three minima
            // exceed 1 is the smallest minimum used as the shift and the largest maximum as the
            // end. Example: minima 5, 3 and 4 with maxima 1000, 1003 and 998 translate the profile
            // by -3 and set Length to 1003 - 3 = 1000.
            if (VMacro.longueur > 0)
            {
                double minam = 0D, maxam = 0D, minas = 0D, maxas = 0D, minai = 0D, maxai = 0D;
                Test_Longueur(_Cam.Outline, out minam, out maxam, Niveau.AME);
                Test_Longueur(_Cam.Outline, out minas, out maxas, Niveau.AILE_SUP);
                Test_Longueur(_Cam.Outline, out minai, out maxai, Niveau.AILE_INF);
                if (minam > 1 && minas > 1 && minai > 1)
                {
                    if (minam > minas)
                        minam = minas;
                    if (minam > minai)
                        minam = minai;
                    if (maxam < maxas)
                        maxam = maxas;
                    if (maxam < maxai)
                        maxam = maxai;
                    Translation(ref _Cam, -minam);
                    _Cam.Shape.Length = maxam - minam;
                }

                if (Math.Abs(_Cam.Shape.Length - maxam) > VMacro.M_PRECISION ||
                    Math.Abs(_Cam.Shape.Length - maxas) > VMacro.M_PRECISION ||
                    Math.Abs(_Cam.Shape.Length - maxai) > VMacro.M_PRECISION)
                {
                    if (maxam < maxas)
                        maxam = maxas;
                    if (maxam < maxai)
                        maxam = maxai;
                }
            }

            // The redo flag drives the do-while loop below. endamAsIs is a clone taken after
            // re-basing, so a repeated pass restarts from the cleaned and shifted contours without
            // running those steps again.
            bool redo = false;
            var endamAsIs = Cam.Clone() as CCam;
            var list = new List<CamMacro>();
            // For H-I-U PROFILE the macros already on the profile are saved here, because the loop
            // clears Cam.Macro. They are put back after the loop when at least one was saved.
            if (cat == "H-I-U PROFILE")
            {
                for (int Ibcl = 0; Ibcl < Cam.Macro.Count; Ibcl++)
                    list.Add(Cam.Macro[Ibcl]);
            }

            do
            {
                // On a repeated pass Cam was pointed at the clone, so this line points it back at
                // _Cam, which by then has been reloaded from that clone.
                Cam = _Cam; //Profil a analyser
                // Takes a copy of the incoming breaks before they are cleared. The copy is later
                // filtered by the angle limits and decides which macros the cut-substitution step
                // removes.
                var bkUserCut = Cam.Break.Copy();
                // Breaks, macros and notches are cleared only when there is an outer contour. For
                // a profile with no outline, the existing entries are kept.
                if (Cam.Outline.Count > 0)
                {
                    Cam.Break.RemoveAll();
                    Cam.Macro.Clear();
                    Cam.Notch.Clear();
                }

                VMacroTrace.Write("Start Figure Research");
                Niveau niv = Niveau.AME;
                int a = 0;
                anl.Clear();
                nb_anl = 0;
                // Splits Outline into runs of consecutive elements on the same level. The run is
                // [debut, a), and deb is the position in anl where the run's points will start,
                // which the duplicate test below needs.
                while (a < Cam.Outline.Count)
                {
                    int debut = a;
                    niv = Cam.Outline[a].niv;
                    while ((a < Cam.Outline.Count) && (niv == Cam.Outline[a].niv))
                        a++;
                    int deb = nb_anl;

                    for (int Ibcl = debut; Ibcl < a; Ibcl++)
                    {
                        var def_anl1 = new def_anl1();
                        def_anl1.niv = Cam.Outline[Ibcl].niv;
                        def_anl1.End = Cam.Outline[Ibcl].End;
                        // X and Y go through CCam.CamReel and back to double, so the analysis
                        // works on the same values that CamReel produces.
                        def_anl1.X = ConversionFunctions.StringToDouble(CCam.CamReel(Cam.Outline[Ibcl].X));
                        // Web levels take their second coordinate from Y and flange levels take it
                        // from Z, so each level is analysed as a flat 2D contour.
                        if (Cam.Outline[Ibcl].niv == Niveau.AME || Cam.Outline[Ibcl].niv == Niveau.AME_ARRIERE)
                        {
                            def_anl1.Y = ConversionFunctions.StringToDouble(CCam.CamReel(Cam.Outline[Ibcl].Y));
                        }
                        else
                        {
                            def_anl1.Y = ConversionFunctions.StringToDouble(CCam.CamReel(Cam.Outline[Ibcl].Z));
                        }

                        def_anl1.Y *= -1; // inverse les "y"
                        def_anl1.Radius = Cam.Outline[Ibcl].Radius;
                        // Arc elements are typed by their angular span after modulo360. For
                        // example, a 180° arc gives w and a 90° arc gives t. Straight elements get
                        // Null, which leaves their code letter unchanged later.
                        if (Cam.Outline[Ibcl].Radius != 0)
                        {
                            if (CCam.modulo360(Cam.Outline[Ibcl].EndAngle - Cam.Outline[Ibcl].StartAngle) > 92)
                            {
                                def_anl1.typ = TypeChanfrein.w;
                            }
                            else
                            {
                                def_anl1.typ = TypeChanfrein.t;
                            }
                        }
                        else
                        {
                            def_anl1.typ = TypeChanfrein.Null;
                        }

                        def_anl1.W1 = 0;
                        def_anl1.Chamfer = Cam.Outline[Ibcl].Chamfer;
                        def_anl1.V0 = Cam.Outline[Ibcl].V0;
                        def_anl1.V1 = Cam.Outline[Ibcl].V1;
                        def_anl1.V2 = Cam.Outline[Ibcl].V2;
                        def_anl1.V3 = Cam.Outline[Ibcl].V3;

                        // A point is kept only if it differs by at least 0.001 in X, Y, Radius,
                        // typ or W1 from the last kept point of this run, and also from the first
                        // kept point of the run. The second test drops a closing point that
                        // repeats the start. The first element of a run always passes both tests,
                        // because nb_anl <= deb and deb >= nb_anl are then true.
                        if ((nb_anl <= deb || Math.Abs(def_anl1.X - anl[nb_anl - 1].X) >= 0.0010D || Math.Abs(def_anl1.Y - anl[nb_anl - 1].Y) >= 0.0010D ||
                             Math.Abs(def_anl1.Radius - anl[nb_anl - 1].Radius) >= 0.0010D || Math.Abs((int)def_anl1.typ - (int)anl[nb_anl - 1].typ) >= 0.0010D || Math.Abs(def_anl1.W1 - anl[nb_anl - 1].W1) >= 0.0010D) &&
                            (deb >= nb_anl || Math.Abs(def_anl1.X - anl[deb].X) >= 0.0010D || Math.Abs(def_anl1.Y - anl[deb].Y) >= 0.0010D || Math.Abs(def_anl1.Radius - anl[deb].Radius) >=
                             0.0010D || Math.Abs((int)def_anl1.typ - (int)anl[deb].typ) >= 0.0010D || Math.Abs(def_anl1.W1 - anl[deb].W1) >= 0.0010D))
                        {
                            // anl[anl.Count - 1] can belong to the previous run, so the level test
                            // lets a new run start even when its first point lies within 0.10 of
                            // the last one. Inside one run, a point closer than 0.10 to the
                            // previous kept point is dropped. For example, points 0.05 apart on
                            // the same level keep only the first.
                            if ((anl.Count > 0) && ((int)def_anl1.niv < 3)) // RT_BULB profiles have its first block associated with ame_ar
                            {
                                var pt0 = anl[anl.Count - 1]; // Previous point stored in anl
                                if ((Math.Sqrt(Math.Pow(pt0.X - def_anl1.X, 2.0) + Math.Pow(pt0.Y - def_anl1.Y, 2.0)) >= 0.10 || (pt0.niv != def_anl1.niv)))
                                {
                                    anl.Add(def_anl1);
                                    nb_anl++;
                                }
                            }
                            else
                            {
                                anl.Add(def_anl1);
                                nb_anl++;
                            }
                        }
                    }
                }

                // ahau[1] and ahau[2] hold the incoming and outgoing directions at a vertex, and
                // ahau[0] holds the turn between them. str3 and ind3 have one slot per level,
                // indexed by (int)niv. com only numbers the vertices in the trace.
                double ang;
                double[] ahau = new double[4] { 0, 0, 0, 0 };

                str3 = new string[] { "", "", "", "" };
                ind3 = new List<int>[] { new List<int>(), new List<int>(), new List<int>(), new List<int>() };
                bool deb1 = true;
                int dref = 0;
                int[] com = new int[4];
                // Groups anl into closed polygons that end at an End flag, at the last point, or
                // where the level changes. The a == nb_anl - 1 test is checked before the level
                // comparison, so the last point closes its group before any following index is
                // read.
                for (a = 0; a < nb_anl; a++)
                {
                    niv = anl[a].niv;
                    if (deb1)
                    {
                        deb1 = false;
                        dref = a;
                    }

                    if (anl[a].End || a == nb_anl - 1 || anl[a].niv != anl[a + 1 % nb_anl].niv)
                    {
                        // Each group is treated as a closed loop: its first vertex takes the
                        // group's last point as its predecessor, and its last vertex takes the
                        // group's first point as its successor. Patterns can therefore match
                        // across the start of the contour.
                        for (int c = dref; c < a + 1; c++)
                        {
                            if (c == dref)
                                ahau[1] = angle_figure(c, a);
                            else
                                ahau[1] = angle_figure(c, c - 1);

                            if (c == a)
                                ahau[2] = angle_figure(dref, c);
                            else
                                ahau[2] = angle_figure(c + 1, c);

                            // The turn is normalised into 0–360. For example, if angle_figure
                            // gives 0 for the incoming direction and 90 for the outgoing one,
                            // ahau[0] = modulo360(180 + 90 - 0) = 270. Equal directions give 180.
                            ahau[0] = CCam.modulo360(180 + ahau[2] - ahau[1]);
                            char car1 = '?';
                            // A turn strictly inside a quadrant gets E, F, G or H. A turn of
                            // exactly 0, 90, 180 or 270 keeps '?' unless one of the tolerance
                            // checks below catches it. With a tolerance of 0, that can happen.
                            if (ahau[0] > 0 && ahau[0] < 90)
                                car1 = 'E';
                            else if (ahau[0] > 90 && ahau[0] < 180)
                                car1 = 'F';
                            else if (ahau[0] > 180 && ahau[0] < 270)
                                car1 = 'G';
                            else if (ahau[0] > 270 && ahau[0] < 360)
                                car1 = 'H';

                            var t1 = c == a ? anl[dref] : anl[c + 1 % nb_anl];
                            // The snap tolerance becomes 15° when the vertex or its successor is
                            // an arc, because directions near arcs are looser than
                            // VMacro.macro_angle allows.
                            var ecart = VMacro.macro_angle;
                            if (anl[c].Radius > 0 || t1.Radius > 0)
                                ecart = 15;

                            // The four snap checks run in order and a later match overrides an
                            // earlier one, but they only overlap when the tolerance exceeds 45.
                            // Example with a tolerance of 15: a turn of 100 gives |100 - 90| = 10,
                            // so the letter becomes 'A'. A turn of 350 becomes 'D'.
                            if (Math.Abs(ahau[0] - 90) < ecart)
                                car1 = 'A';
                            if (Math.Abs(ahau[0] - 270) < ecart)
                                car1 = 'B';
                            if (Math.Abs(ahau[0] - 180) < ecart)
                                car1 = 'C';
                            if (Math.Abs(ahau[0] - 360) < ecart || Math.Abs(ahau[0]) < ecart)
                                car1 = 'D';

                            // The chamfer or arc type shifts the letter by ASCII offsets, so the
                            // pattern tables can tell the same turn on different element types
                            // apart. For example, 'A' becomes 'a' for _1 or _2, 'I' for w (+8),
                            // 'Q' for t (+16) and 'i' for W (+40).
                            switch (anl[c].typ)
                            {
                                case TypeChanfrein._1:
                                case TypeChanfrein._2:
                                    car1 = (char)(car1 + 32);
                                    break;

                                case TypeChanfrein.w:
                                    car1 = (char)(car1 + 8);
                                    break;

                                case TypeChanfrein.t:
                                    car1 = (char)(car1 + 16);
                                    break;

                                case TypeChanfrein.W:
                                    car1 = (char)(car1 + 8 + 32);
                                    break;

                                case TypeChanfrein.T:
                                    car1 = (char)(car1 + 16 + 32);
                                    break;
                            }

                            // Each letter's anl index is stored next to it, so that after the
                            // string is rotated or cut, a position in str3 still maps back to its
                            // point.
                            ind3[(int)niv].Add(c);
                            str3[(int)niv] += car1.ToString();
                            VMacroTrace.Write(string.Format("{0} X={1:0.0#} Y={2:0.0#} RADIUS={3:0.0#} End={4} Chanfrein={5} n° figure 2={6} V0={7:0.0#}, V1={8:0.0#}, V2={9:0.0#}, V3={10:0.0#}", anl[c].niv,
                                anl[c].X, anl[c].Y, anl[c].Radius, anl[c].End, car1, com[(int) anl[c].niv], anl[c].V0, anl[c].V1, anl[c].V2, anl[c].V3));
                            com[(int)anl[c].niv]++;
                        }

                        // The next point starts a new group and becomes its reference dref.
                        deb1 = true;
                    }
                }

                VMacroTrace.Write(string.Format("Figures Interne milieu desc = {0}, Figures Interne milieu montante = {1}, Figures Interne sup = {2}, Figures Interne inf = {3}", str3[0], str3[1], str3[2], str3[3]));
                // Logs the code strings a second time after inverse_str, which is the form the
                // pattern search falls back to after a full rotation.
                VMacroTrace.Write(string.Format("Figures Interne milieu desc = {0}, Figures Interne milieu montante = {1}, Figures Interne sup = {2}, Figures Interne inf = {3}", inverse_str(str3[0], false),
                    inverse_str(str3[1], false), inverse_str(str3[2], false), inverse_str(str3[3], false)));

                // With cut substitution at priority 1, the profile is saved to text, FindAngleCut
                // runs, and its resulting breaks are kept as bkUserCut. The profile is then
                // emptied and reloaded from the text. Cam is the caller's object, so everything
                // except the captured breaks returns to its state before FindAngleCut.
                if (VMacro.cut_substitution != 0 && VMacro.cut_priority == 1)
                {
                    string sauv = string.Empty;
                    Cam.Ecrire(ref sauv);
                    FindAngleCut();
                    bkUserCut = new CamBreak(Cam.Break);
                    Cam.Libere();
                    Cam.Lire(sauv);
                }

                VMacroTrace.Write("Find The Figures");

                // Notch search runs for angle profiles only when notch_angle is set, and for bulb
                // T profiles only when notch_flat is set.
                if ((VMacro.notch_angle != 0 && cat == "ANGLE PROFILE") || (cat == "BULB T PROFILE" && VMacro.notch_flat != 0))
                {
                    bool test_2 = true;
                    if (limitNotchForAngle)
                    {
                        if (cat == "ANGLE PROFILE")
                        {
                            if (Cam.Shape.H > Param.MacroNotchWidth || Cam.Shape.B > Param.MacroNotchWidth || Cam.Shape.A > Param.MacroNotchThickness)
                            {
                                test_2 = false;
                            }
                        }
                    }

                    if (test_2)
                    {
                        // Each of the first 62 ok_notch entries is tried in turn. face[level] =
                        // true means that level needs no match, either because the entry's init
                        // flag says so or because the category has no such face. Angle profiles
                        // always skip level 2, and also level 1 for entries whose name starts with
                        // TW. Bulb T profiles skip levels 1 and 2 and must match level 0.
                        for (int ok = 0; ok < 62; ok++)
                        {
                            CAnalyseVar.ok_notch[ok].face[0] = CAnalyseVar.ok_notch[ok].face[1] = CAnalyseVar.ok_notch[ok].face[2] = false;
                            if (CAnalyseVar.ok_notch[ok].init_0)
                                CAnalyseVar.ok_notch[ok].face[0] = true;
                            if (CAnalyseVar.ok_notch[ok].init_1)
                                CAnalyseVar.ok_notch[ok].face[1] = true;
                            if (CAnalyseVar.ok_notch[ok].init_2)
                                CAnalyseVar.ok_notch[ok].face[2] = true;
                            if (cat == "ANGLE PROFILE")
                            {
                                CAnalyseVar.ok_notch[ok].face[2] = true;
                                if (CAnalyseVar.ok_notch[ok].nom.Left(2) == "TW")
                                {
                                    CAnalyseVar.ok_notch[ok].face[1] = true;
                                }
                            }
                            else if (cat == "BULB T PROFILE")
                            {
                                CAnalyseVar.ok_notch[ok].face[0] = false;
                                CAnalyseVar.ok_notch[ok].face[1] = CAnalyseVar.ok_notch[ok].face[2] = true;
                            }

                            // Resets the shared macro buffer to zeros and makes macro1 and macro2
                            // copies of it before the notch entry is dimensioned.
                            macro = new CamMacro();
                            macro.a = macro.b = macro.c = macro.d = macro.e = macro.f = macro.g = macro.h = macro.i = macro.j = macro.k = macro.l = macro.m =
                                macro.n = macro.o = macro.p = macro.q = macro.r = macro.s = macro.t = macro.u = macro.v = macro.w = macro.z = macro.alpha = macro.beta = 0;
                            macro1 = new CamMacro(macro);
                            macro2 = new CamMacro(macro);
                            // Walks the entry's tabNotch range from deb to fin. A candidate whose
                            // level is already satisfied is skipped, so at most one candidate per
                            // level is accepted.
                            for (int b = CAnalyseVar.ok_notch[ok].deb; b <= CAnalyseVar.ok_notch[ok].fin; b++)
                            {
                                if (CAnalyseVar.ok_notch[ok].face[CAnalyseVar.tabNotch[b].niv])
                                    continue;
                                Niveau nivTab = (Niveau)CAnalyseVar.tabNotch[b].niv;
                                // Sets haut and bas, the level's bounds, before verif_notch and
                                // cotes_notch run. NERVURE flanges are centred on zero: with B =
                                // 100 they span -50 to 50. Other flanges span 0 to B, and the web
                                // spans 0 to H.
                                switch (nivTab)
                                {
                                    case Niveau.AILE_SUP:
                                    case Niveau.AILE_INF:
                                        if (cat == "NERVURE D.3/4/5")
                                        {
                                            haut = -Cam.Shape.B / 2;
                                            bas = -haut;
                                        }
                                        else
                                        {
                                            haut = 0;
                                            bas = Cam.Shape.B;
                                        }

                                        break;

                                    case Niveau.AME:
                                        haut = 0;
                                        bas = Cam.Shape.H;
                                        break;
                                }

                                str = str3[CAnalyseVar.tabNotch[b].niv];
                                ind = new List<int>(ind3[CAnalyseVar.tabNotch[b].niv].ToList());
                                int longu_str = str.Length;
                                bool premier = true;
                                // Searches the level string for the candidate pattern. When it is
                                // not found or not verified, one character is rotated from the
                                // front to the back of str, and likewise in ind, so matches across
                                // the contour start are tried. After one full turn, the string is
                                // reversed once with inverse_str and given a second full turn.
                                // Example: "ABCD" is tried as "BCDA", "CDAB" and "DABC", and then
                                // the reversed form.
                                while (!CAnalyseVar.ok_notch[ok].face[CAnalyseVar.tabNotch[b].niv] && longu_str != 0)
                                {
                                    int j = str.IndexOf(CAnalyseVar.tabNotch[b].str);
                                    if (j != -1)
                                    {
                                        if (verif_notch(CAnalyseVar.tabNotch[b].niv, b, j))
                                        {
                                            CAnalyseVar.ok_notch[ok].face[CAnalyseVar.tabNotch[b].niv] = true;
                                            CAnalyseVar.ok_notch[ok].num[CAnalyseVar.tabNotch[b].niv] = b;
                                            cotes_notch(ok, b, j);
                                            // The rotated string and index list are written back
                                            // so that position j, which cotes_notch used, stays
                                            // valid in str3 and ind3 for the removal step below.
                                            str3[CAnalyseVar.tabNotch[b].niv] = str;
                                            ind3[CAnalyseVar.tabNotch[b].niv] = new List<int>(ind.ToList());
                                            break;
                                        }
                                    }

                                    str = str.Substring(1) + str[0];
                                    int e = ind[0];
                                    ind.RemoveAt(0);
                                    ind.Add(e);
                                    longu_str--;

                                    if (longu_str == 0 && premier)
                                    {
                                        str = inverse_str(str, true);
                                        premier = false;
                                        longu_str = str.Length;
                                    }
                                }
                            }

                            bool cool = false;

                            // If either of the two MA-…-CH names passes Test_MacroIni, the notch
                            // is generated without checking its own name, and genere_notch is told
                            // so through cool.
                            cool = Test_MacroIni("MA-SUP-SUP-CH", true, true);

                            if (!cool)
                                cool = Test_MacroIni("MA-INF-SUP-CH", true, true);


                            // A notch is generated only when all three levels are satisfied,
                            // whether by a match or because they needed none.
                            if (CAnalyseVar.ok_notch[ok].face[0] && CAnalyseVar.ok_notch[ok].face[1] && CAnalyseVar.ok_notch[ok].face[2])
                            {
                                if (cool || Test_MacroIni(CAnalyseVar.ok_notch[ok].nom, true, true))
                                {
                                    genere_notch(ok, cool);

                                    // Cuts the accepted pattern out of each level's string at its
                                    // first occurrence and removes the same number of entries from
                                    // ind3. RemoveAt(b) is repeated because each removal shifts
                                    // the next entry to position b.
                                    for (int lv = 0; lv < 3; lv++)
                                    {
                                        int b = str3[lv].IndexOf(CAnalyseVar.tabNotch[CAnalyseVar.ok_notch[ok].num[lv]].str);
                                        if (b > -1)
                                        {
                                            str3[lv] = str3[lv].Remove(b, CAnalyseVar.tabNotch[CAnalyseVar.ok_notch[ok].num[lv]].str.Length);
                                            for (int c = 0; c < CAnalyseVar.tabNotch[CAnalyseVar.ok_notch[ok].num[lv]].str.Length; c++)
                                                ind3[lv].RemoveAt(b);
                                        }
                                    }

                                    // Decrementing ok makes the loop try the same notch entry
                                    // again, so every repeated occurrence produces its own notch.
                                    // The retry stops once the entry no longer finds all its
                                    // faces.
                                    ok--;
                                }
                            }
                        }
                    }
                }

                // Param.MacroFenlavan chooses between two passes: a grugeage-only search, or the
                // full search for macros, notch figures and internal figures.
                if (Param.MacroFenlavan)
                {
                    VMacroTrace.Write("Find The Grugeage");

                    // Levels 0 to 2 are scanned, and level 3 is added only for RT BULB profiles.
                    int no = 3;
                    if (cat == "RT BULB PROFILE")
                        no = 4;
                    for (int ok = 0; ok < no; ok++)
                    {
                        str = str3[ok];
                        ind = new List<int>(ind3[ok].ToList());
                        int longu_str = str.Length;
                        bool premier = true;
                        // At each rotation, the Cam.tab_figure patterns are tried in order, and
                        // the first one that verifies is dimensioned by CoteGrugeage and cut out.
                        // longu_str is then reset, so the shorter string gets a new full turn. The
                        // string rotates only when no pattern matched. The loop ends when the
                        // string is empty or when the forward turn and the single reversed turn
                        // both end without a match.
                        while (str.Length > 0 && longu_str != 0)
                        {
                            int g;
                            for (g = 0; g < Cam.tab_figure.Length; g++)
                            {
                                int j = str.IndexOf(Cam.tab_figure[g].str);
                                if (j != -1)
                                {
                                    if (verif_figure_grugeage((Niveau)ok, g, j))
                                    {
                                        CoteGrugeage((Niveau)ok, g, j);
                                        str = str.Remove(j, Cam.tab_figure[g].str.Length);
                                        for (int pp = 0; pp < Cam.tab_figure[g].str.Length; pp++)
                                            ind.RemoveAt(j);
                                        longu_str = str.Length;
                                        break;
                                    }
                                }
                            }

                            if (g >= Cam.tab_figure.Length)
                            {
                                str = str.Substring(1) + str[0];
                                int e = ind[0];
                                ind.RemoveAt(0);
                                ind.Add(e);
                                longu_str--;
                            }

                            if (longu_str == 0 && premier)
                            {
                                str = inverse_str(str, true);
                                premier = false;
                                longu_str = str.Length;
                            }
                        }
                    }
                }
                else
                {
                    // Sets every num slot of the 976 ok_figure3 entries to -1, which the removal
                    // step reads as "no candidate accepted on this level".
                    for (int ok = 0; ok < 976; ok++)
                    {
                        for (int lv = 0; lv < 3; lv++)
                            CAnalyseVar.ok_figure3[ok].num[lv] = -1;
                    }

                    VMacroTrace.Write("Find The Macro");
                    for (int ok = 0; ok < 976; ok++)
                    {
                        // face[3] starts true for entries without test_3, so only those with
                        // test_3 need a level-3 match. Bulb T profiles skip levels 1 and 2, and
                        // angle profiles skip level 2.
                        CAnalyseVar.ok_figure3[ok].face[0] = CAnalyseVar.ok_figure3[ok].face[1] = CAnalyseVar.ok_figure3[ok].face[2] = CAnalyseVar.ok_figure3[ok].face[3] = false;
                        if (CAnalyseVar.ok_figure3[ok].init_0)
                            CAnalyseVar.ok_figure3[ok].face[0] = true;
                        if (CAnalyseVar.ok_figure3[ok].init_1)
                            CAnalyseVar.ok_figure3[ok].face[1] = true;
                        if (CAnalyseVar.ok_figure3[ok].init_2)
                            CAnalyseVar.ok_figure3[ok].face[2] = true;
                        if (!CAnalyseVar.ok_figure3[ok].test_3)
                            CAnalyseVar.ok_figure3[ok].face[3] = true;
                        else
                            CAnalyseVar.ok_figure3[ok].face[3] = false;
                        if (cat == "BULB T PROFILE")
                        {
                            CAnalyseVar.ok_figure3[ok].face[1] = true;
                            CAnalyseVar.ok_figure3[ok].face[2] = true;
                        }

                        if (cat == "ANGLE PROFILE")
                        {
                            CAnalyseVar.ok_figure3[ok].face[2] = true;
                        }

                        macro = new CamMacro();
                        macro.a = macro.b = macro.c = macro.d = macro.e = macro.f = macro.g = macro.h = macro.i = macro.j = macro.k = macro.l = macro.m =
                            macro.n = macro.o = macro.p = macro.q = macro.r = macro.s = macro.t = macro.u = macro.v = macro.w = macro.z = macro.alpha = macro.beta = 0;
                        macro1 = new CamMacro(macro);
                        macro2 = new CamMacro(macro);

                        for (int b = CAnalyseVar.ok_figure3[ok].deb; b <= CAnalyseVar.ok_figure3[ok].fin; b++)
                        {
                            // Level-3 candidates bypass the skip test here, but the while
                            // condition below still prevents a search when face[3] is already
                            // true. For a level not named in the switch, haut and bas keep their
                            // previous values.
                            if (CAnalyseVar.tab3[b].niv != 3)
                                if (CAnalyseVar.ok_figure3[ok].face[CAnalyseVar.tab3[b].niv])
                                    continue;

                            Niveau nivTab = (Niveau)CAnalyseVar.tab3[b].niv;
                            switch (nivTab)
                            {
                                case Niveau.AILE_SUP:
                                case Niveau.AILE_INF:
                                    if (cat == "NERVURE D.3/4/5")
                                    {
                                        haut = -Cam.Shape.B / 2;
                                        bas = -haut;
                                    }
                                    else
                                    {
                                        haut = 0;
                                        bas = Cam.Shape.B;
                                    }

                                    break;

                                case Niveau.AME:
                                    haut = 0;
                                    bas = Cam.Shape.H;
                                    break;
                            }

                            str = str3[CAnalyseVar.tab3[b].niv];
                            ind = new List<int>(ind3[CAnalyseVar.tab3[b].niv].ToList());
                            int longu_str = str.Length;
                            bool premier = true;
                            // Uses the same rotate-then-reverse search as the notch pass, writing
                            // the accepted rotation back to str3 and ind3 so that j stays valid.
                            while (!CAnalyseVar.ok_figure3[ok].face[CAnalyseVar.tab3[b].niv] && longu_str != 0)
                            {
                                int j = str.IndexOf(CAnalyseVar.tab3[b].str);
                                // Any exception thrown while verifying or dimensioning a candidate
                                // is discarded, and the search goes on with the next rotation as
                                // if there had been no match.
                                try
                                {
                                    if (j != -1)
                                    {
                                        if (verif_figure3(ok, (Niveau)CAnalyseVar.tab3[b].niv, b, j))
                                        {
                                            CAnalyseVar.ok_figure3[ok].face[CAnalyseVar.tab3[b].niv] = true;
                                            CAnalyseVar.ok_figure3[ok].num[CAnalyseVar.tab3[b].niv] = b;
                                            cotes_figure3(ok, b, j);
                                            str3[CAnalyseVar.tab3[b].niv] = str;
                                            ind3[CAnalyseVar.tab3[b].niv] = new List<int>(ind.ToList());
                                            break;
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                str = str.Substring(1) + str[0];
                                int e = ind[0];
                                ind.RemoveAt(0);
                                ind.Add(e);
                                longu_str--;

                                if (longu_str == 0 && premier)
                                {
                                    str = inverse_str(str, true);
                                    premier = false;
                                    longu_str = str.Length;
                                }
                            }
                        }


                        // A macro from ok_figure3 is generated only when all four faces are
                        // satisfied and its name passes Test_MacroIni.
                        if (CAnalyseVar.ok_figure3[ok].face[0] && CAnalyseVar.ok_figure3[ok].face[1] && CAnalyseVar.ok_figure3[ok].face[2] && CAnalyseVar.ok_figure3[ok].face[3])
                        {
                            if (Test_MacroIni(CAnalyseVar.ok_figure3[ok].nom, false, true))
                            {
                                // genere_figure3 returns vex. A level's matched pattern is cut
                                // from str3 and ind3 only when vex is true and that level was not
                                // marked as not required by its init flag. Level 3 is never cut
                                // here.
                                bool vex = genere_figure3(ok);

                                for (int lv = 0; lv < 3; lv++)
                                {
                                    if (CAnalyseVar.ok_figure3[ok].num[lv] > -1)
                                    {
                                        int b = str3[lv].IndexOf(CAnalyseVar.tab3[CAnalyseVar.ok_figure3[ok].num[lv]].str);
                                        if (b > -1)
                                        {
                                            bool bn = true;
                                            switch (lv)
                                            {
                                                case 0:
                                                    bn = !CAnalyseVar.ok_figure3[ok].init_0;
                                                    break;
                                                case 1:
                                                    bn = !CAnalyseVar.ok_figure3[ok].init_1;
                                                    break;
                                                case 2:
                                                    bn = !CAnalyseVar.ok_figure3[ok].init_2;
                                                    break;
                                            }

                                            if ((vex && b > -1) && bn)
                                            {
                                                if (CAnalyseVar.ok_figure3[ok].num[lv] != -1)
                                                {
                                                    str3[lv] = str3[lv].Remove(b, CAnalyseVar.tab3[CAnalyseVar.ok_figure3[ok].num[lv]].str.Length);
                                                    for (int e = 0; e < CAnalyseVar.tab3[CAnalyseVar.ok_figure3[ok].num[lv]].str.Length; e++)
                                                        ind3[lv].RemoveAt(b);
                                                }
                                            }
                                        }
                                    }
                                }

                                if (vex)
                                {
                                    // For these four JAM-JAM names, a successful generation makes
                                    // the same entry run again, so repeated occurrences each
                                    // produce a macro. Other entries are tried once.
                                    if (CAnalyseVar.ok_figure3[ok].nom.Equals("MA-FLG-SUP-JAM-JAM") || CAnalyseVar.ok_figure3[ok].nom.Equals("MA-INF-SUP-JAM-JAM"))
                                    {
                                        ok--;
                                    }
                                }

                                if (vex)
                                {
                                    if (CAnalyseVar.ok_figure3[ok].nom.Equals("MA-FLG-INF-JAM-JAM") || CAnalyseVar.ok_figure3[ok].nom.Equals("MA-SUP-INF-JAM-JAM"))
                                    {
                                        ok--;
                                    }
                                }
                            }
                        }
                    }

                    // Each remaining level string is matched against the 972 entries of
                    // CAnalyseVar.tab.
                    VMacroTrace.Write("Find The Notch");

                    int no = 3;
                    if (cat == "RT BULB PROFILE")
                        no = 4;
                    for (int ok = 0; ok < no; ok++)
                    {
                        Niveau nivTab = (Niveau)ok;
                        // haut and bas are set per level as in the earlier passes. Level 3 for RT
                        // BULB keeps whatever bounds were set last.
                        switch (nivTab)
                        {
                            case Niveau.AILE_SUP:
                            case Niveau.AILE_INF:
                                if (cat == "NERVURE D.3/4/5")
                                {
                                    haut = -Cam.Shape.B / 2;
                                    bas = -haut;
                                }
                                else
                                {
                                    haut = 0;
                                    bas = Cam.Shape.B;
                                }

                                break;

                            case Niveau.AME:
                                haut = 0;
                                bas = Cam.Shape.H;
                                break;
                        }

                        str = str3[ok];
                        ind = new List<int>(ind3[ok].ToList());
                        int longu_str = str.Length;
                        bool premier = true;
                        while (str.CompareTo("") != 0 && str.Length > 0 && longu_str != 0)
                        {
                            int i;
                            // A pattern is accepted only if verif_figure, Test_NiveauFigure on the
                            // entry's level test and start, and Test_MacroIni on its name all
                            // agree. After a match, the break ends the for loop with i < 972, so
                            // the string is not rotated and the next while iteration rescans from
                            // the first pattern.
                            for (i = 0; i < 972; i++)
                            {
                                int j = str.IndexOf(CAnalyseVar.tab[i].str);

                                try
                                {
                                    if (j > -1)
                                    {
                                        if (verif_figure((Niveau)ok, i, j))
                                        {
                                            if (str.Length > 0)
                                            {
                                                if (Test_NiveauFigure(CAnalyseVar.tab[i].test_niv, CAnalyseVar.tab[i].debut))
                                                {
                                                    if (Test_MacroIni(CAnalyseVar.tab[i].nom, false, true))
                                                    {
                                                        cotes_figure(ok, i, j);
                                                        int th = 0;
                                                        // For entries 193, 194, 225 and 226, the pattern's
                                                        // last letter stays in the string. Example: with a
                                                        // 3-letter pattern, th = 1 removes 2 letters from
                                                        // str and 2 entries from ind, and the third letter
                                                        // moves to position j.
                                                        if ((i > 192 && i < 195) || (i > 224 && i < 227))
                                                            th = 1;
                                                        str = str.Remove(j, CAnalyseVar.tab[i].str.Length - th);
                                                        for (int pp = th; pp < CAnalyseVar.tab[i].str.Length; pp++)
                                                            ind.RemoveAt(j);
                                                        longu_str = str.Length;
                                                        // For names starting with MA, a new anl point is
                                                        // added. Its Y is H when the name's third character
                                                        // is F and 0 when it is M. Its X is 0 when the
                                                        // fourth character is T and Length when it is U. An
                                                        // "M" is then inserted at j, with its index pointing
                                                        // at the new point, so later patterns can match
                                                        // against it.
                                                        string brk = CAnalyseVar.tab[i].nom;
                                                        if (brk.Left(2) == "MA")
                                                        {
                                                            var anl1 = new def_anl1();
                                                            anl1.W1 = anl1.Radius = 0D;
                                                            anl1.niv = niv;

                                                            if (brk.Substring(2, 1) == "F")
                                                            {
                                                                anl1.Y = Cam.Shape.H;
                                                            }
                                                            else if (brk.Substring(2, 1) == "M")
                                                            {
                                                                anl1.Y = 0;
                                                            }

                                                            if (brk.Substring(3, 1) == "T")
                                                            {
                                                                anl1.X = 0;
                                                            }
                                                            else if (brk.Substring(3, 1) == "U")
                                                            {
                                                                anl1.X = Cam.Shape.Length;
                                                            }

                                                            anl.Add(anl1);
                                                            str = str.Insert(j, "M");
                                                            ind.Insert(j, anl.Count - 1);
                                                        }

                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            if (i >= 972)
                            {
                                str = str.Substring(1) + str[0];
                                int e = ind[0];
                                ind.RemoveAt(0);
                                ind.Add(e);
                                longu_str--;
                            }

                            if (longu_str == 0 && premier)
                            {
                                str = inverse_str(str, true);
                                premier = false;
                                longu_str = str.Length;
                            }
                        }
                    }

                    // The outer contour analysis ends here. anl is rebuilt from Inline one group
                    // at a time, so ind3 indices below refer only to the current internal group.
                    anl.Clear();
                    nb_anl = 0;
                    // ***************************************************************
                    // pour retrouver les profils des figures int
                    // ***************************************************************
                    niv = Niveau.AME;
                    a = 0;
                    nb_anl = 0;
                    // Each run of Inline is closed by an element flagged End, which is included,
                    // or by a change of level. AME_ARRIERE runs are skipped for categories other
                    // than RT BULB. The skip happens after a has advanced, so the loop still moves
                    // forward.
                    while (a < Cam.Inline.Count)
                    {
                        int debut = a;
                        niv = Cam.Inline[a].niv;

                        while ((a < Cam.Inline.Count) && (niv == Cam.Inline[a].niv))
                        {
                            if (Cam.Inline[a++].End)
                            {
                                break;
                            }
                        }

                        if (niv == Niveau.AME_ARRIERE)
                        {
                            if (cat != "RT BULB PROFILE")
                            {
                                continue;
                            }
                        }

                        int deb = nb_anl;
                        VMacroTrace.Write("Build Figure");
                        for (int Ibcl = debut; Ibcl < a; Ibcl++)
                        {
                            var def_anl1 = new def_anl1();
                            def_anl1.niv = Cam.Inline[Ibcl].niv;
                            def_anl1.X = ConversionFunctions.StringToDouble(CCam.CamReel(Cam.Inline[Ibcl].X));
                            if (Cam.Inline[Ibcl].niv == Niveau.AME || Cam.Inline[Ibcl].niv == Niveau.AME_ARRIERE)
                            {
                                def_anl1.Y = ConversionFunctions.StringToDouble(CCam.CamReel(Cam.Inline[Ibcl].Y));
                            }
                            else
                            {
                                def_anl1.Y = ConversionFunctions.StringToDouble(CCam.CamReel(Cam.Inline[Ibcl].Z));
                            }

                            def_anl1.Y *= -1; // inverse les "y"
                            def_anl1.Radius = Cam.Inline[Ibcl].Radius;
                            // Internal arcs are typed with two rules. A raw span under 0.5 in
                            // magnitude gives w: for example, StartAngle 45 with EndAngle 45.2.
                            // Otherwise, a span after modulo360 above 90.5 gives w and anything
                            // else gives t.
                            if (Cam.Inline[Ibcl].Radius != 0)
                            {
                                // le bloc est un anneau
                                if (Math.Abs(Cam.Inline[Ibcl].EndAngle - Cam.Inline[Ibcl].StartAngle) < 0.5)
                                {
                                    def_anl1.typ = TypeChanfrein.w;
                                }
                                else if (CCam.modulo360(Cam.Inline[Ibcl].EndAngle - Cam.Inline[Ibcl].StartAngle) > 90.5)
                                {
                                    def_anl1.typ = TypeChanfrein.w;
                                }
                                else
                                {
                                    def_anl1.typ = TypeChanfrein.t;
                                }
                            }
                            else
                            {
                                def_anl1.typ = TypeChanfrein.Null;
                            }

                            def_anl1.W1 = 0;
                            // Uses the same duplicate test as for the outline, against the
                            // previous kept point and the group's first point, but without the
                            // 0.10 distance filter.
                            if ((nb_anl <= deb || Math.Abs(def_anl1.X - anl[nb_anl - 1].X) >= 0.0010D || Math.Abs(def_anl1.Y - anl[nb_anl - 1].Y) >= 0.0010D ||
                                 Math.Abs(def_anl1.Radius - anl[nb_anl - 1].Radius) >= 0.0010D || Math.Abs((int)def_anl1.typ - (int)anl[nb_anl - 1].typ) >= 0.0010D || Math.Abs(def_anl1.W1 - anl[nb_anl - 1].W1) >= 0.0010D) &&
                                (deb >= nb_anl || Math.Abs(def_anl1.X - anl[deb].X) >= 0.0010D || Math.Abs(def_anl1.Y - anl[deb].Y) >= 0.0010D || Math.Abs(def_anl1.Radius - anl[deb].Radius) >=
                                 0.0010D || Math.Abs((int)def_anl1.typ - (int)anl[deb].typ) >= 0.0010D || Math.Abs(def_anl1.W1 - anl[deb].W1) >= 0.0010D))
                            {
                                VMacroTrace.Write(string.Format("{0}:{1}:{2}:{3}", nb_anl, niv, CCam.CamReel(def_anl1.X), CCam.CamReel(def_anl1.Y)));
                                nb_anl++;
                                anl.Add(def_anl1);
                            }
                        }

                        // All four level strings are cleared before an internal group is encoded.
                        // From this point, str3 holds the codes of the internal contour processed
                        // last, and the lead-cut checks further down read those values.
                        str3[0] = str3[1] = str3[2] = str3[3] = "";
                        for (int c = 0; c < nb_anl;)
                        {
                            int start = c;
                            niv = anl[c].niv;

                            // Each run of one level inside the group is encoded as a closed loop,
                            // with the first vertex's predecessor taken from the run's last point.
                            while ((c < nb_anl) && (niv == anl[c].niv))
                            {
                                c++;
                            }

                            str3[(int)niv] = "";
                            ind3[(int)niv] = new List<int>();
                            for (int Ibcl = start; Ibcl < c; Ibcl++)
                            {
                                if (Ibcl == start)
                                    ahau[1] = angle_figure(Ibcl, c - 1);
                                else
                                    ahau[1] = angle_figure(Ibcl, Ibcl - 1);

                                if (Ibcl == c - 1)
                                    ahau[2] = angle_figure(start, Ibcl);
                                else
                                    ahau[2] = angle_figure(Ibcl + 1, Ibcl);

                                ahau[0] = CCam.modulo360(180 + ahau[2] - ahau[1]);
                                char car1 = '?';
                                if (ahau[0] > 0 && ahau[0] < 90)
                                    car1 = 'E';
                                else if (ahau[0] > 90 && ahau[0] < 180)
                                    car1 = 'F';
                                else if (ahau[0] > 180 && ahau[0] < 270)
                                    car1 = 'G';
                                else if (ahau[0] > 270 && ahau[0] < 360)
                                    car1 = 'H';
                                // Internal contours use VMacro.macro_angle as the snap tolerance,
                                // raised to at least 1°, with no arc widening. This means exact
                                // turns such as 90 always snap.
                                ang = VMacro.macro_angle;
                                if (ang < 1)
                                    ang = 1;
                                if (Math.Abs(ahau[0] - 90) < ang)
                                    car1 = 'A';
                                if (Math.Abs(ahau[0] - 270) < ang)
                                    car1 = 'B';
                                if (Math.Abs(ahau[0] - 180) < ang)
                                    car1 = 'C';
                                if (Math.Abs(ahau[0] - 360) < ang || Math.Abs(ahau[0]) < ang)
                                    car1 = 'D';

                                switch (anl[Ibcl].typ)
                                {
                                    case TypeChanfrein._1:
                                    case TypeChanfrein._2:
                                        car1 = (char)(car1 + 32);
                                        break;

                                    case TypeChanfrein.w:
                                        car1 = (char)(car1 + 8);
                                        break;

                                    case TypeChanfrein.t:
                                        car1 = (char)(car1 + 16);
                                        break;

                                    case TypeChanfrein.W:
                                        car1 = (char)(car1 + 8 + 32);
                                        break;

                                    case TypeChanfrein.T:
                                        car1 = (char)(car1 + 16 + 32);
                                        break;
                                }

                                ind3[(int)niv].Add(Ibcl);
                                str3[(int)niv] += car1.ToString();
                            }
                        }

                        VMacroTrace.Write(string.Format("figure {0} :{1}", niv, str3[(int)niv]));
                        VMacroTrace.Write(string.Format("Montage {0} :{1}", niv, inverse_str(str3[(int)niv], false)));
                        switch (niv)
                        {
                            case Niveau.AILE_SUP:
                            case Niveau.AILE_INF:
                                if (cat == "NERVURE D.3/4/5")
                                {
                                    haut = -Cam.Shape.B / 2;
                                    bas = -haut;
                                }
                                else
                                {
                                    haut = 0;
                                    bas = Cam.Shape.B;
                                }

                                break;

                            case Niveau.AME:
                                haut = 0;
                                bas = Cam.Shape.H;
                                break;

                            // The rear web is bounded from 0 to -H, on the opposite side from the
                            // web's 0 to H.
                            case Niveau.AME_ARRIERE:
                                haut = 0;
                                bas = -Cam.Shape.H;
                                break;
                        }

                        str = str3[(int)niv];
                        ind = new List<int>(ind3[(int)niv].ToList());
                        int longu_str = str.Length;
                        bool premier = true;
                        while (str.Length > 0 && longu_str != 0)
                        {
                            int i;
                            // The 52 tab_int patterns are tried with the same accept, cut and
                            // rotate scheme, dimensioned by cotes_figure_int. The shared macro
                            // buffer is reset for every pattern tried.
                            for (i = 0; i < 52; i++)
                            {
                                int j = str.IndexOf(CAnalyseVar.tab_int[i].str);
                                macro = new CamMacro();

                                if (j != -1)
                                {
                                    if (verif_figure_int(niv, i, j))
                                    {
                                        if (Test_MacroIni(CAnalyseVar.tab_int[i].nom, false, true))
                                        {
                                            cotes_figure_int(niv, i, j);
                                            string x1 = str.Remove(j, CAnalyseVar.tab_int[i].str.Length);
                                            str = x1;
                                            for (int pp = 0; pp < CAnalyseVar.tab_int[i].str.Length; pp++)
                                                ind.RemoveAt(j);
                                            longu_str = str.Length;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (i >= 52)
                            {
                                str = str.Substring(1) + str[0];
                                int e = ind[0];
                                ind.RemoveAt(0);
                                ind.Add(e);
                                longu_str--;
                            }

                            if (longu_str == 0 && premier)
                            {
                                str = inverse_str(str, true);
                                premier = false;
                                longu_str = str.Length;
                            }
                        }

                        anl.Clear();
                        nb_anl = 0;
                    }
                }

                // gpl_mac and gpl_macro start true. They become false when some macro, notch or
                // grugeage involves one end or the other, and are then used to clear that end's
                // small second-level cut.
                bool gpl_mac = true;
                bool gpl_macro = true;
                // Prunes macros of the ends where a first-level cut is set. nom[3] is read, so
                // every macro name must have at least four characters. The listed MA and C name
                // endings are always kept. With no oxy, no plasma and milling on, names whose
                // second character is not C are kept. Otherwise, categories other than TWISTED
                // BEAM and NERVURE lose the macro. Only those two categories keep a macro when the
                // cut sign matches its second character. After a RemoveAt, b is not advanced
                // because the next macro moves into position b.
                for (int b = 0; b < Cam.Macro.Count;)
                {
                    macro = new CamMacro(Cam.Macro[b]);
                    if (Cam.Break.cut[0, 0] != 0 && macro.nom[3] == 'I')
                    {
                        if ((macro.nom.Left(2) == "MA" && (macro.nom.Right(2) == "FI" || macro.nom.Right(2) == "II" || macro.nom.Right(2) == "MI" || macro.nom.Right(2) == "SI" || macro.nom.Right(2) == "CF" || macro.nom.Right(2) == "CL"))
                            || (macro.nom.Left(1) == "C" && macro.nom[1] != 'C' && (macro.nom.Right(2) == "RM" || macro.nom.Right(2) == "IM")))
                        {
                            b++;
                            continue;
                        }

                        if (macro.nom[1] != 'C')
                        {
                            if (VMacro.oxy == 0)
                            {

                                if (VMacro.plasma == 0 && VMacro.milling == 1)
                                {
                                    b++;
                                    continue;
                                }
                            }
                        }

                        if (cat != "TWISTED BEAM" && cat != "NERVURE D.3/4/5")
                        {
                            Cam.Macro.RemoveAt(b);
                            continue;
                        }

                        // For an 'I' macro, a negative cut[0, 0] keeps names with 'A' as their
                        // second character and a positive one keeps 'B'. The 'F' branch below uses
                        // the opposite signs with cut[0, 1].
                        if (Cam.Break.cut[0, 0] < 0 && macro.nom[1] == 'A')
                        {
                            b++;
                            continue;
                        }
                        else if (Cam.Break.cut[0, 0] > 0 && macro.nom[1] == 'B')
                        {
                            b++;
                            continue;
                        }
                        else
                            Cam.Macro.RemoveAt(b);
                    }
                    else if (Cam.Break.cut[0, 1] != 0 && macro.nom[3] == 'F')
                    {
                        if ((macro.nom.Left(2) == "MA" && (macro.nom.Right(2) == "FI" || macro.nom.Right(2) == "MI" || macro.nom.Right(2) == "II" || macro.nom.Right(2) == "SI" || macro.nom.Right(2) == "CF" || macro.nom.Right(2) == "CL"))
                            || (macro.nom.Left(1) == "C" && macro.nom[1] != 'C' && (macro.nom.Right(2) == "RM" || macro.nom.Right(2) == "IM")))
                        {
                            b++;
                            continue;
                        }

                        if (macro.nom[1] != 'C')
                        {
                            if (VMacro.oxy == 0)
                            {

                                if (VMacro.plasma == 0 && VMacro.milling == 1)
                                {
                                    b++;
                                    continue;
                                }
                            }
                        }

                        if (cat != "TWISTED BEAM" && cat != "NERVURE D.3/4/5")
                        {
                            Cam.Macro.RemoveAt(b);
                            continue;
                        }

                        if (Cam.Break.cut[0, 1] > 0 && macro.nom[1] == 'A')
                        {
                            b++;
                            continue;
                        }
                        else if (Cam.Break.cut[0, 1] < 0 && macro.nom[1] == 'B')
                        {
                            b++;
                            continue;
                        }
                        else
                            Cam.Macro.RemoveAt(b);
                    }
                    else
                        b++;
                }

                // A LIK macro of either prefix, and any C macro with T or U as its fourth
                // character whose name does not end in FI, MI, II or SI, marks the matching end as
                // used.
                for (int b = 0; b < Cam.Macro.Count; b++)
                {
                    macro = new CamMacro(Cam.Macro[b]);
                    if (Cam.Macro[b].nom.StartsWith("MA-INF-INF-LIK"))
                    {
                        gpl_mac = false;
                        if (!gpl_mac)
                            continue;
                    }
                    if (Cam.Macro[b].nom.StartsWith("MA-SUP-SUP-LIK"))
                    {
                        gpl_macro = false;
                        if (!gpl_macro)
                            continue;
                    }
                    if (macro.nom.Left(1) == "C")
                    {
                        if (macro.nom.Substring(3, 1) == "T")
                        {
                            if (macro.nom.Right(2) != "FI" && macro.nom.Right(2) != "MI" && macro.nom.Right(2) != "II" && macro.nom.Right(2) != "SI")
                            {
                                gpl_mac = false;
                                if (!gpl_mac)
                                    continue;
                            }
                        }
                        else if (macro.nom.Substring(3, 1) == "U")
                        {
                            if (macro.nom.Right(2) != "FI" && macro.nom.Right(2) != "MI" && macro.nom.Right(2) != "II" && macro.nom.Right(2) != "SI")
                            {
                                gpl_macro = false;
                            }
                        }
                    }
                }

                // Notches starting with GC mark the first end as used and notches starting with GH
                // mark the second end. Only the four listed third letters count.
                for (int b = 0; b < Cam.Notch.Count; b++)
                {
                    macro = new CamMacro(Cam.Notch[b]);
                    if (macro.nom.Left(3) == "GCI" || macro.nom.Left(3) == "GCP" || macro.nom.Left(3) == "GCM" || macro.nom.Left(3) == "GCL")
                    {
                        gpl_mac = false;
                        if (!gpl_mac)
                            continue;
                    }

                    if (macro.nom.Left(3) == "GHI" || macro.nom.Left(3) == "GHP" || macro.nom.Left(3) == "GHM" || macro.nom.Left(3) == "GHL")
                    {
                        gpl_macro = false;
                    }
                }

                // Grugeage entries flagged 'D' mark the first end as used and entries flagged 'F'
                // mark the second end.
                for (int b = 0; b < Cam.Grugeage.Count; b++)
                {
                    if (Cam.Grugeage[b].debfin == 'D')
                    {
                        gpl_mac = false;
                        if (!gpl_mac)
                            continue;
                    }

                    if (Cam.Grugeage[b].debfin == 'F')
                    {
                        gpl_macro = false;
                    }
                }

                // A second-level cut smaller than 1 in magnitude is cleared when its end is used.
                // For example, cut[1, 0] = 0.5 becomes 0 if any front-end item was found, and
                // stays 0.5 otherwise.
                if (Math.Abs(Cam.Break.cut[1, 0]) < 1)
                {
                    if (!gpl_mac)
                    {
                        Cam.Break.cut[1, 0] = 0;
                    }
                }

                if (Math.Abs(Cam.Break.cut[1, 1]) < 1)
                {
                    if (!gpl_macro)
                    {
                        Cam.Break.cut[1, 1] = 0;
                    }
                }

                // If any of these four macros is present, the angle-range filter below is skipped
                // and every cut keeps its value.
                bool gpl = false;
                for (int b = 0; b < Cam.Macro.Count; b++)
                {
                    if (Cam.Macro[b].nom == "MA----SUP-SUP-CP" || Cam.Macro[b].nom == "MA----INF-INF-NP" || Cam.Macro[b].nom == "C-F-SUP-CB" || Cam.Macro[b].nom == "C-L-SUP-CB")
                    {
                        gpl = true;
                        break;
                    }
                }


                // Each cut, on the profile and in bkUserCut, is cleared when its magnitude lies
                // outside the range from cut_angle_min to cut_angle_max. Example with min 5 and
                // max 60: 3 becomes 0, -45 is kept and 70 becomes 0.
                if (!gpl)
                {
                    if (Math.Abs(Cam.Break.cut[0, 0]) > VMacro.cut_angle_max || Math.Abs(Cam.Break.cut[0, 0]) < VMacro.cut_angle_min)
                        Cam.Break.cut[0, 0] = 0;
                    if (Math.Abs(Cam.Break.cut[0, 1]) > VMacro.cut_angle_max || Math.Abs(Cam.Break.cut[0, 1]) < VMacro.cut_angle_min)
                        Cam.Break.cut[0, 1] = 0;
                    if (Math.Abs(Cam.Break.cut[1, 0]) > VMacro.cut_angle_max || Math.Abs(Cam.Break.cut[1, 0]) < VMacro.cut_angle_min)
                        Cam.Break.cut[1, 0] = 0;
                    if (Math.Abs(Cam.Break.cut[1, 1]) > VMacro.cut_angle_max || Math.Abs(Cam.Break.cut[1, 1]) < VMacro.cut_angle_min)
                        Cam.Break.cut[1, 1] = 0;
                    if (Math.Abs(bkUserCut.cut[0, 0]) > VMacro.cut_angle_max || Math.Abs(bkUserCut.cut[0, 0]) < VMacro.cut_angle_min)
                        bkUserCut.cut[0, 0] = 0;
                    if (Math.Abs(bkUserCut.cut[0, 1]) > VMacro.cut_angle_max || Math.Abs(bkUserCut.cut[0, 1]) < VMacro.cut_angle_min)
                        bkUserCut.cut[0, 1] = 0;
                    if (Math.Abs(bkUserCut.cut[1, 0]) > VMacro.cut_angle_max || Math.Abs(bkUserCut.cut[1, 0]) < VMacro.cut_angle_min)
                        bkUserCut.cut[1, 0] = 0;
                    if (Math.Abs(bkUserCut.cut[1, 1]) > VMacro.cut_angle_max || Math.Abs(bkUserCut.cut[1, 1]) < VMacro.cut_angle_min)
                        bkUserCut.cut[1, 1] = 0;
                }

                int ii;
                // For H-I-U profiles, all non-web elements are removed from Outline. The index
                // advances only when an element is kept, so consecutive removals are handled.
                if (cat == "H-I-U PROFILE")
                {
                    for (ii = 0; ii < Cam.Outline.Count;)
                    {
                        if (Cam.Outline[ii].niv != Niveau.AME) Cam.Outline.RemoveAt(ii);
                        else
                        {
                            ii++;
                        }
                    }
                }

                // Collects T_ARC, T_ARD and T_ASD macros whose alpha and b are zero within
                // tolerance, as candidates for merging.
                var cc = Cam.Macro.Where(m => m.nom == "T_ARC" && Math.Abs(m.alpha) < 0.0001 && Math.Abs(m.b) < VMacro.M_PRECISION).ToList();
                var cd = Cam.Macro.Where(m => m.nom == "T_ARD" && Math.Abs(m.alpha) < 0.0001 && Math.Abs(m.b) < VMacro.M_PRECISION).ToList();
                var cs = Cam.Macro.Where(m => m.nom == "T_ASD" && Math.Abs(m.alpha) < 0.0001 && Math.Abs(m.b) < VMacro.M_PRECISION).ToList();

                if (cc != null && cc.Count > 0 && cd != null && cd.Count > 0 && cs != null && cs.Count > 0)
                {
                    // When a T_ARC's d equals a T_ARD's c, and some T_ASD's a equals that same c,
                    // the three are replaced by one T_ASc. It is the T_ASD renamed, with b and c
                    // taken from the T_ARC's c and d, and with d and alpha set to 0. The T_ARC and
                    // T_ARD are removed from Cam.Macro.
                    foreach (var mac in cc)
                    {
                        var det = cd.Where(m => CompareFunctions.EqualWithPrecision(m.c, mac.d, VMacro.M_PRECISION)).FirstOrDefault();
                        if (det != null)
                        {
                            var dia = cs.Where(m => CompareFunctions.EqualWithPrecision(m.a, det.c, VMacro.M_PRECISION)).FirstOrDefault();
                            if (dia != null)
                            {
                                dia.nom = "T_ASc";
                                dia.b = mac.c;
                                dia.c = mac.d;
                                dia.d = 0;
                                dia.alpha = 0;
                                Cam.Macro.Remove(mac);
                                Cam.Macro.Remove(det);
                            }
                        }
                    }
                }

                // Copies of all T_BCISAIL and T_BLSISAIL macros are taken out of the list so they
                // can be put back in a fixed order.
                var cu = new List<CamMacro>();
                var cut = new List<CamMacro>();
                for (int i = 0; i < Cam.Macro.Count; i++)
                {
                    macro = new CamMacro(Cam.Macro[i]);
                    if (macro.nom == "T_BCISAIL")
                    {
                        cu.Add(macro);
                        Cam.Macro.RemoveAt(i);
                        i--;
                    }
                    else if (macro.nom == "T_BLSISAIL")
                    {
                        cut.Add(macro);
                        Cam.Macro.RemoveAt(i);
                        i--;
                    }
                }

                // Each T_BCISAIL goes in front of the first T_BCISAIL already in the list that has
                // a larger a, or at the end if there is none. The result is a block at the end in
                // ascending a order, with equal values kept in arrival order. An empty macro list
                // simply receives the entry.
                for (int i = 0; i < cu.Count; i++)
                {
                    if (Cam.Macro.Count > 0)
                    {
                        for (int j = 0; j < Cam.Macro.Count; j++)
                        {
                            if (Cam.Macro[j].nom == "T_BCISAIL")
                            {
                                if (cu[i].a < Cam.Macro[j].a)
                                {
                                    Cam.Macro.Insert(j, cu[i]);
                                    break;
                                }
                                else
                                {
                                    if (j == Cam.Macro.Count - 1)
                                    {
                                        Cam.Macro.Add(cu[i]);
                                        break;
                                    }

                                    continue;
                                }
                            }
                            else
                            {
                                if (j == Cam.Macro.Count - 1)
                                {
                                    Cam.Macro.Add(cu[i]);
                                    break;
                                }

                                continue;
                            }
                        }
                    }
                    else
                    {
                        Cam.Macro.Add(cu[i]);
                    }
                }

                // T_BLSISAIL entries are placed the same way, so they follow the T_BCISAIL block
                // in ascending a order.
                for (int i = 0; i < cut.Count; i++)
                {
                    if (Cam.Macro.Count > 0)
                    {
                        for (int j = 0; j < Cam.Macro.Count; j++)
                        {
                            if (Cam.Macro[j].nom == "T_BLSISAIL")
                            {
                                if (cut[i].a < Cam.Macro[j].a)
                                {
                                    Cam.Macro.Insert(j, cut[i]);
                                    break;
                                }
                                else
                                {
                                    if (j == Cam.Macro.Count - 1)
                                    {
                                        Cam.Macro.Add(cut[i]);
                                        break;
                                    }

                                    continue;
                                }
                            }
                            else
                            {
                                if (j == Cam.Macro.Count - 1)
                                {
                                    Cam.Macro.Add(cut[i]);
                                    break;
                                }

                                continue;
                            }
                        }
                    }
                    else
                    {
                        Cam.Macro.Add(cut[i]);
                    }
                }

                // T_BCI and T_BLS macros are removed, sorted by a with the stable OrderBy, and
                // appended as two blocks, T_BCI first, after everything else.
                cu = new List<CamMacro>();
                cut = new List<CamMacro>();
                for (int i = 0; i < Cam.Macro.Count; i++)
                {
                    macro = new CamMacro(Cam.Macro[i]);
                    if (macro.nom == "T_BCI")
                    {
                        cu.Add(macro);
                        Cam.Macro.RemoveAt(i);
                        i--;
                    }
                    else if (macro.nom == "T_BLS")
                    {
                        cut.Add(macro);
                        Cam.Macro.RemoveAt(i);
                        i--;
                    }
                }

                cu = cu.OrderBy(p => p.a).ToList();
                cut = cut.OrderBy(p => p.a).ToList();

                for (int i = 0; i < cu.Count; i++)
                {
                    Cam.Macro.Add(cu[i]);
                }

                for (int i = 0; i < cut.Count; i++)
                {
                    Cam.Macro.Add(cut[i]);
                }

                // For each macro, some parameter becomes a length offset and, for some names, a
                // cut angle. isLX also shifts the machining by the offset, isLZ writes the angle
                // to cut[0, 1], and hasExplicitRadius writes it to cut[0, 0]. The edited copy
                // replaces the original.
                for (int i = 0; i < Cam.Macro.Count; i++)
                {
                    macro = new CamMacro(Cam.Macro[i]);
                    double offset = 0;
                    double angle = 0;

                    bool isLX = false;
                    bool isLZ = false;
                    bool hasExplicitRadius = false;

                    // An HD-quality Y_CL_SD or Z_LCY_SD with l above 0.01 takes l as its offset,
                    // returns to default quality and gets "_HD" added to its name. The new name no
                    // longer equals Y_CL_SD or Z_LCY_SD, so the non-HD branches further down skip
                    // this macro.
                    if (macro.nom == "Y_CL_SD" || macro.nom == "Z_LCY_SD")
                    {
                        if (macro.l > 0.01 && macro.ProcessQuality == MacroProcessQuality.HD)
                        {
                            offset = macro.l;
                            macro.l = 0;
                            macro.ProcessQuality = MacroProcessQuality.Default;
                            isLX = true;
                            hasExplicitRadius = true;

                            if (macro.nom == "Y_CL_SD")
                            {
                                angle = -1 * macro.beta;
                            }
                            else
                            {
                                angle = macro.beta;
                            }

                            macro.nom += "_HD";
                        }
                    }


                    // Y_CL moves alpha into the offset but sets no angle, so only the length and
                    // machining change and the cuts do not.
                    if (macro.nom == "Y_CL")
                    {
                        if (macro.beta > 0.01)
                        {
                            offset = macro.alpha;
                            macro.alpha = 0;
                            isLX = true;
                        }
                    }

                    if (macro.nom == "Y_CL_SD")
                    {
                        if (macro.beta > 0.01)
                        {
                            offset = macro.r;
                            macro.r = 0;
                            isLX = true;
                            hasExplicitRadius = true;
                            angle = -1 * macro.beta;
                        }
                    }

                    if (macro.nom == "Z_CY")
                    {
                        if (Math.Abs(macro.beta) > 0.01)
                        {
                            offset = macro.r;
                            macro.r = 0;
                            isLZ = true;
                            angle = macro.beta;
                        }
                    }

                    if (macro.nom == "Z_YS")
                    {
                        if (Math.Abs(macro.beta) > 0.01)
                        {
                            offset = macro.r;
                            macro.r = 0;
                            isLZ = true;
                            angle = -1 * macro.beta;
                        }
                    }

                    if (macro.nom == "Z_LCY_SD")
                    {
                        if (macro.beta > 0.01)
                        {
                            offset = macro.r;
                            macro.r = 0;
                            isLX = true;
                            hasExplicitRadius = true;
                            angle = macro.beta;
                        }
                    }

                    if (macro.nom == "Z_SD")
                    {
                        if (macro.beta > 0.01)
                        {
                            offset = macro.alpha;
                            macro.alpha = 0;
                            isLX = true;
                            hasExplicitRadius = true;
                            angle = -1 * macro.beta;
                        }
                    }

                    // Z_CZ sets an angle for cut[0, 1] but no offset, so the length stays
                    // unchanged.
                    if (macro.nom == "Z_CZ")
                    {
                        if (Math.Abs(macro.beta) > 0.01)
                        {
                            isLZ = true;
                            angle = macro.beta;
                        }
                    }

                    // C_DI with a nonzero beta always sets cut[0, 0] to -beta. The offset from
                    // alpha applies only when alpha exceeds 0.01.
                    if (macro.nom == "C_DI")
                    {
                        if (macro.beta != 0)
                        {
                            if (macro.alpha > 0.01)
                            {
                                offset = macro.alpha;
                                macro.alpha = 0;
                                isLX = true;
                            }

                            hasExplicitRadius = true;
                            angle = -1 * macro.beta;
                        }
                    }

                    if (macro.nom == "Z_CX")
                    {
                        if (Math.Abs(macro.beta) > 0.01)
                        {
                            offset = macro.alpha;
                            macro.alpha = 0;
                            isLZ = true;
                            angle = macro.beta;
                        }
                    }

                    if (macro.nom == "Z_CXD")
                    {
                        if (Math.Abs(macro.beta) > 0.01)
                        {
                            offset = macro.alpha;
                            macro.alpha = 0;
                            isLX = true;
                            hasExplicitRadius = true;
                            angle = -1 * macro.beta;
                        }
                    }

                    if (macro.nom == "Z_CXS")
                    {
                        if (Math.Abs(macro.beta) > 0.01)
                        {
                            offset = macro.alpha;
                            macro.alpha = 0;
                            isLZ = true;
                            angle = macro.beta;
                        }
                    }

                    // The offset is the run along the length that an alpha-degree cut covers over
                    // the height left above e. Example: H = 200, e = 100 and alpha = 45 give |100
                    // × tan 45°| = 100. No flag is set, so the length grows but the machining is
                    // not shifted.
                    if (macro.nom == "MA----INF-INF-CP")
                    {
                        if (macro.alpha > 0)
                        {
                            var beta = macro.alpha * Math.PI / 180;
                            offset = Math.Abs((Cam.Shape.H - macro.e) * Math.Tan(beta));
                        }
                    }

                    if (macro.nom == "MA----INF-INF-CP")
                    {
                        if (macro.alpha > 0)
                        {
                            var beta = macro.alpha * Math.PI / 180;
                            offset = Math.Abs((Cam.Shape.H - macro.e) * Math.Tan(beta));
                        }
                    }

                    // STB-CH with a nonzero alpha moves beta into the offset, shifts the machining
                    // and sets cut[0, 0] to alpha. TRD-CH below does the same with cut[0, 1] set
                    // to -alpha.
                    if (macro.nom == "MA-------STB-CH")
                    {
                        if (Math.Abs(macro.alpha) > 0.01)
                        {
                            offset = macro.beta;
                            macro.beta = 0;
                            isLX = true;
                            hasExplicitRadius = true;
                            angle = macro.alpha;
                        }
                    }

                    if (macro.nom == "MA-------TRD-CH")
                    {
                        if (Math.Abs(macro.alpha) > 0.01)
                        {
                            offset = macro.beta;
                            macro.beta = 0;
                            isLZ = true;
                            angle = -macro.alpha;
                        }
                    }

                    // For _HD names, the first '*' is removed from the name.
                    if (macro.nom.Contains("_HD") && macro.nom.IndexOf('*') >= 0)
                        macro.nom = macro.nom.Remove(macro.nom.IndexOf('*'), 1);

                    Cam.Macro[i] = macro;

                    // Every positive offset adds to Length, and the header is rewritten with the
                    // new value. Example: 1000 + 12.5 is written as "1012.5". Offsets from several
                    // macros add up, while a later macro's angle overwrites an earlier one's cut.
                    if (offset > 0)
                    {
                        Cam.Shape.Length = Cam.Shape.Length + offset;
                        var cara = string.Format("{0:0.0#}", Cam.Shape.Length);
                        Cam.WriteHead("PROFL_LENGTH", cara);
                        if (isLX)
                        {
                            DecalageUsinage(ref Cam, offset);
                        }
                    }

                    if (hasExplicitRadius)
                    {
                        if (Math.Abs(angle) > 0.01)
                        {
                            Cam.Break.cut[0, 0] = angle;
                        }
                    }

                    if (isLZ)
                    {
                        if (Math.Abs(angle) > 0.01)
                        {
                            Cam.Break.cut[0, 1] = angle;
                        }
                    }
                }

                // Sort the macros by name and b value
                a = 0;
                // Macros other than the two CP/NP names keep their order. Each of those two is
                // inserted before the first earlier one with the same name and a smaller b, which
                // gives descending b. Example: b values 10, 30 and 20 arrive as [10], then [30,
                // 10], then [30, 20, 10].
                var tempList = new List<CamMacro>();
                for (a = 0; a < Cam.Macro.Count; a++)
                {
                    CamMacro mac = new CamMacro();
                    mac = new CamMacro(Cam.Macro[a]);
                    if (mac.nom != "MA----SUP-SUP-CP" && mac.nom != "MA----INF-INF-NP")
                    {
                        tempList.Add(mac);
                        continue;
                    }

                    if (tempList.Count == 0)
                    {
                        tempList.Add(mac);
                        continue;
                    }

                    bool placeIt = false;
                    for (int j = 0; j < tempList.Count; j++)
                    {
                        if (mac.nom == tempList[j].nom)
                        {
                            if (mac.b > tempList[j].b)
                            {
                                placeIt = true;
                                tempList.Insert(j, mac);
                                break;
                            }
                        }
                    }

                    if (placeIt)
                        continue;
                    tempList.Add(mac);
                }

                Cam.Macro.Clear();
                for (a = 0; a < tempList.Count; a++)
                {
                    Cam.Macro.Add(tempList[a]);
                }

                // Replace turn flanges

                if (VMacro.cut_substitution != 0 && VMacro.cut_priority == 1)
                {
                    // With cut substitution at priority 1 and a front cut in bkUserCut, the front
                    // features are dropped: macros whose name contains MA but not INF, apart from
                    // the listed names, every notch whose name contains MA, and grugeage entries
                    // flagged 'D'. The back-cut block below does the same for MA macros apart from
                    // its own list, for MA notches, and for grugeage entries flagged 'F'.
                    if (Math.Abs(bkUserCut.cut[0, 0]) > 0)
                    {
                        for (a = 0; a < Cam.Macro.Count; a++)
                            if (Cam.Macro[a].nom.IndexOf("MA") >= 0 && Cam.Macro[a].nom.IndexOf("INF") == -1)
                                if (Cam.Macro[a].nom != "MA----INF-INF-FN" && Cam.Macro[a].nom != "C-F-SUP-CB" && Cam.Macro[a].nom != "C-L-SUP-CB" && Cam.Macro[a].nom != "MA----CP-O" && Cam.Macro[a].nom != "DNP")
                                {
                                    Cam.Macro.RemoveAt(a);
                                    a--;
                                }

                        for (a = 0; a < Cam.Notch.Count; a++)
                        {
                            if (Cam.Notch[a].nom.IndexOf("MA") >= 0)
                            {
                                Cam.Notch.RemoveAt(a);
                                a--;
                            }
                        }

                        for (a = 0; a < Cam.Grugeage.Count; a++)
                        {
                            if (Cam.Grugeage[a].debfin == 'D')
                            {
                                Cam.Grugeage.RemoveAt(a);
                                a--;
                            }
                        }
                    }

                    if (Math.Abs(bkUserCut.cut[0, 1]) > 0)
                    {
                        for (a = 0; a < Cam.Macro.Count; a++)
                            if (Cam.Macro[a].nom.IndexOf("MA") >= 0)
                                if (Cam.Macro[a].nom != "MA----SUP-SUP-CP" && Cam.Macro[a].nom != "C-F-INF-CB" && Cam.Macro[a].nom != "C-L-INF-CB" && Cam.Macro[a].nom != "MA----CP-L" && Cam.Macro[a].nom != "SNP")
                                {
                                    Cam.Macro.RemoveAt(a);
                                    a--;
                                }

                        for (a = 0; a < Cam.Notch.Count; a++)
                        {
                            if (Cam.Notch[a].nom.IndexOf("MA") >= 0)
                            {
                                Cam.Notch.RemoveAt(a);
                                a--;
                            }
                        }

                        for (a = 0; a < Cam.Grugeage.Count; a++)
                        {
                            if (Cam.Grugeage[a].debfin == 'F')
                            {
                                Cam.Grugeage.RemoveAt(a);
                                a--;
                            }
                        }
                    }
                }

                // On the first pass only, with saw macros on and saw_one_cut set to 2, tres
                // records whether any macro name ends with VSE, and plab records whether any other
                // macro exists.
                if (!redo && VMacro.macro_sciage == 1 && VMacro.macro_saw_one_cut == 2)
                {
                    bool plab = false;
                    bool tres = false;
                    for (int bn = 0; bn < Cam.Macro.Count; bn++)
                    {
                        if (Cam.Macro[bn].nom.EndsWith("VSE"))
                            tres = true;
                        else
                            plab = true;

                        if (plab && tres)
                            break;
                    }

                    // With no non-VSE macro, lead cut on (leadcut == 1) can still set plab from
                    // the code strings. On a level with a break, plab is set unless the string is
                    // one of MA, MAO, MAV or MAD. On a level without a break, plab is set unless
                    // the string is empty or exactly C3.
                    if (!plab)
                    {
                        if (Math.Abs(Cam.Break[CutLevel.Web, Side.Front]) > 0 || Math.Abs(Cam.Break[CutLevel.Web, Side.Back]) > 0)
                        {
                            if (!plab && VMacro.leadcut == 1)
                            {
                                if (str3[0] != "MA" && str3[0] != "MAO" && str3[0] != "MAV" && str3[0] != "MAD")
                                {
                                    plab = true;
                                }
                            }
                        }
                        else
                        {
                            if (!plab && VMacro.leadcut == 1)
                            {
                                if (str3[0] != "")
                                    if (str3[0] != "C3")
                                        plab = true;
                            }
                        }

                        if (Math.Abs(Cam.Break[CutLevel.Flange, Side.Front]) > 0 || Math.Abs(Cam.Break[CutLevel.Flange, Side.Back]) > 0)
                        {
                            if (!plab && VMacro.leadcut == 1)
                            {
                                if (str3[1] != "MA" && str3[1] != "MAO" && str3[1] != "MAV" && str3[1] != "MAD")
                                {
                                    plab = true;
                                }
                            }

                            if (!plab && VMacro.leadcut == 1)
                            {
                                if (str3[2] != "MA" && str3[2] != "MAO" && str3[2] != "MAV" && str3[2] != "MAD")
                                {
                                    plab = true;
                                }
                            }
                        }
                        else
                        {
                            if (!plab && VMacro.leadcut == 1)
                            {
                                if (str3[1] != "")
                                    if (str3[1] != "C3")
                                        plab = true;
                            }

                            if (!plab && VMacro.leadcut == 1)
                            {
                                if (str3[2] != "")
                                    if (str3[2] != "C3")
                                        plab = true;
                            }
                        }
                    }

                    // When both kinds are found, the pass is repeated with saw macros off: _Cam is
                    // emptied and reloaded from the clone's text. On that second pass, !redo is
                    // false, so the else branch clears redo and restores macro_sciage from
                    // Param.MacroSawMachine. As a result, there are never more than two passes.
                    if (tres && plab)
                    {
                        redo = true;
                        Cam = endamAsIs;
                        _Cam.Libere();
                        _Cam.Lire(endamAsIs.ToString());
                        VMacro.macro_sciage = 0;
                    }
                }
                else
                {
                    if (redo)
                    {
                        redo = false;
                        VMacro.macro_sciage = Param.MacroSawMachine ? 1 : 0;
                    }
                }
            } while (redo);

            // For H-I-U profiles, the saved macros replace whatever the analysis produced. If none
            // were saved, the new ones are kept.
            if (cat == "H-I-U PROFILE" && list.Count > 0)
            {
                Cam.Macro.Clear();
                for (int Ibcl = 0; Ibcl < list.Count; Ibcl++)
                    Cam.Macro.Add(list[Ibcl]);
            }

            // FindAngleCut runs again whenever cut substitution is enabled, whatever the priority,
            // and RoundAngleCuts always runs last on the final cuts.
            if (VMacro.cut_substitution != 0)
            {
                FindAngleCut();
            }

            RoundAngleCuts(Cam);
        }
    }
}
