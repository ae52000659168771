/*
 * Works out the extra gap to leave between neighbouring pieces on a bar when a piece end has
 * ESTx155Macro break tooling. SetDelta gets the break toolings of the previous, current and next
 * items from OptimizeCuttingItem.ApplyRetState. For each neighbouring pair that carries such a
 * macro, it calls CalcDelta. CalcDelta unpacks the two macros' CopeBlock dimensions, using 0 for a
 * missing side, and feeds them with fixed constants and the nesting parameters to
 * DeltaCalculator.CreateDeltaPiece. Results go into parameters.SlNotch when there is no previous
 * item, or into ItemNotch of the previous or current item, and the matching Auto field is set to
 * 0.
 */
using Data = NormeLin;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.LinearNesting;
using ValvoNia.Cad.Cam.Interfaces;
using ValvoNia.Cad.Cam;
using Jalvavel.Fnc.PartBlock;

namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Static helpers for ESTx155Macro spacing, used through SetDelta and UseCustomDelta.
    /// </summary>
    public static class Estx155Manager
    {

        /// <summary>
        /// Returns true as soon as one item shorter than minLength has an ESTx155Macro on its front
        /// or back break. An empty sequence gives false, and items exactly minLength long are not
        /// checked.
        /// </summary>
        public static bool UseCustomDelta<T>(IEnumerable<T> items, double minLength)
            where T : ILinearNestingItem
        {
            foreach (var item in items)
            {
                if (item.Length < minLength)
                {
                    if (IsMacroEstX155(item.FrontBreak) || IsMacroEstX155(item.BackBreak))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lets a missing cope block count as all-zero dimensions, so CalcDelta can pass one-sided
        /// pairs without null checks.
        /// </summary>
        static double ValueOrZero(this CopeBlock block, Func<CopeBlock, double> selector)
        {
            if (block != null)
                return selector(block);
            return 0;
        }

        /// <summary>
        /// Turns a back/front macro pair into a spacing value. At least one macro must be non-null,
        /// since the macro name and D1–D3 come from the back macro, or from the front one when back
        /// is null. Front block values fill CreateDeltaPiece's final-side (F) arguments and back
        /// block values fill its initial-side (I) arguments. Both flange thicknesses are
        /// camShape.E, uc is 1, and blade kerf is parameters.Sl.
        /// </summary>
        private static double CalcDelta(ICamShape camShape, ESTx155Macro backMacro, ESTx155Macro frontMacro, LinearNestingParameters parameters, int partCount)
        {
            // These three constants fill the par802, par803 and par805 slots of CreateDeltaPiece,
            // in that order.
            double AggiuntaFlangiaMostraInizio = 2;
            double AggiuntaFlangiaMostraFine = 2;
            double AggiuntaMostraFineTaglio = 10;

            // Falls back to the front macro, so a pair with only a front macro still has a name
            // and D1–D3 values.
            ESTx155Macro s1_backMacro = backMacro != null ? backMacro : frontMacro;

            CopeBlock s1_back = backMacro == null ? null : backMacro.CopeBlock;
            CopeBlock s1_front = frontMacro == null ? null : frontMacro.CopeBlock;


            // The Oxy machine type is passed as leftMachine, nestingWithCuts is fixed at true, and
            // parameters.Sp is passed as pincherScrap.
            double ret = DeltaCalculator.CreateDeltaPiece(
                s1_backMacro.CopeBlock.Mac,
                  camShape.E
                , camShape.E
                , s1_front.ValueOrZero(m => m.A)
                , s1_front.ValueOrZero(m => m.B)
                , s1_front.ValueOrZero(m => m.D)
                , s1_front.ValueOrZero(m => m.C)
                , s1_front.ValueOrZero(m => m.E)
                , s1_front.ValueOrZero(m => m.F)
                , s1_front.ValueOrZero(m => m.H)
                , s1_front.ValueOrZero(m => m.G)
                , s1_front.ValueOrZero(m => m.Alpha)
                , s1_back.ValueOrZero(m => m.A)
                , s1_back.ValueOrZero(m => m.B)
                , s1_back.ValueOrZero(m => m.D)
                , s1_back.ValueOrZero(m => m.C)
                , s1_back.ValueOrZero(m => m.E)
                , s1_back.ValueOrZero(m => m.F)
                , s1_back.ValueOrZero(m => m.H)
                , s1_back.ValueOrZero(m => m.G)
                , s1_back.ValueOrZero(m => m.Alpha)

                , s1_backMacro.D1
                , s1_backMacro.D2
                , s1_backMacro.D3
                , parameters.Sl //bladeKerf
                , 1
                , AggiuntaFlangiaMostraInizio
                , AggiuntaFlangiaMostraFine
                , AggiuntaMostraFineTaglio
                , parameters.MachineType == ValvoNia.Base.Enums.MachineType.Oxy,
                  true,

                 partCount,
                 parameters.Sp
                );

            return ret;
        }

        /// <summary>
        /// Public form for callers that only need the yes/no answer and not the macro itself.
        /// </summary>
        public static bool IsMacroEstX155(this LinearNestingBreakTooling linearNestingBreakTooling)
        {
            ESTx155Macro macro = null;
            return IsMacroEstX155(linearNestingBreakTooling, out macro);
        }

        /// <summary>
        /// Matches only a Description-type tooling whose BreakDescription reports
        /// BreakType.ESTx155Macro. That description is cast and returned through macro; any other
        /// case yields false and null.
        /// </summary>
        private static bool IsMacroEstX155(this LinearNestingBreakTooling tooling, out ESTx155Macro macro)
        {
            if (tooling.Type == PartBreakType.Description)
            {
                if (tooling.BreakDescription.BreakType == Data.Plm.LinearNesting.BreakType.ESTx155Macro)
                {
                    macro = (ESTx155Macro)tooling.BreakDescription;
                    return true;
                }
            }
            macro = null;
            return false;
        }

        /// <summary>
        /// Sets the notches around item. The previous/current join goes into parameters.SlNotch
        /// when previousItem is null, otherwise into previousItem.ItemNotch. When calcLastNotch is
        /// set, the current/next join goes into item.ItemNotch. Each result zeroes the matching
        /// Auto value.
        /// </summary>
        public static void SetDelta(ILinearNestingBar bar, ILinearNestingItem previousItem, ILinearNestingItem item, ILinearNestingItem nextItem, LinearNestingParameters parameters, bool calcLastNotch, int partCount)
        {

            // Each side starts as a fresh, empty tooling, so a missing neighbour simply fails the
            // macro test instead of being null.
            LinearNestingBreakTooling a = new LinearNestingBreakTooling();
            LinearNestingBreakTooling b = new LinearNestingBreakTooling();
            if (previousItem != null)
                OptimizeCuttingItem.ApplyRetState(bar, previousItem.RetState, previousItem.FrontBreak, previousItem.BackBreak, out a, out b);

            LinearNestingBreakTooling c = new LinearNestingBreakTooling();
            LinearNestingBreakTooling d = new LinearNestingBreakTooling();
            if (item != null)
                OptimizeCuttingItem.ApplyRetState(bar, item.RetState, item.FrontBreak, item.BackBreak, out c, out d);

            LinearNestingBreakTooling e = new LinearNestingBreakTooling();
            LinearNestingBreakTooling f = new LinearNestingBreakTooling();
            if (nextItem != null)
                OptimizeCuttingItem.ApplyRetState(bar, nextItem.RetState, nextItem.FrontBreak, nextItem.BackBreak, out e, out f);



            if (previousItem == null)
            {
                ESTx155Macro backMacro = null;
                ESTx155Macro frontMacro = null;

                // With no previous item only d can match, so backMacro stays null and CalcDelta
                // takes the cam shape from frontMacro.
                if (d.IsMacroEstX155(out frontMacro))
                {
                    parameters.SlNotch = CalcDelta(backMacro != null ? backMacro.CamShape : frontMacro.CamShape, backMacro, frontMacro, parameters, partCount);
                    parameters.SlNotchAuto = 0;
                }
                else
                {
                    parameters.SlNotch = 0;
                    parameters.SlNotchAuto = 0;
                }
            }
            else if (a.IsMacroEstX155() || d.IsMacroEstX155())
            {

                ESTx155Macro backMacro = null;
                ESTx155Macro frontMacro = null;

                // Non-short-circuit | runs both tests, so both out macros get filled. Then
                // CalcDelta sees d's macro as front and a's as back together.
                if (d.IsMacroEstX155(out frontMacro) | a.IsMacroEstX155(out backMacro))
                {
                    previousItem.ItemNotch = CalcDelta(backMacro != null ? backMacro.CamShape : frontMacro.CamShape, backMacro, frontMacro, parameters, partCount);
                    previousItem.ItemNotchAuto = 0;
                }
                else
                {
                    previousItem.ItemNotch = 0;
                    previousItem.ItemNotchAuto = 0;
                }
            }
            else
            {
                previousItem.ItemNotch = 0;
                previousItem.ItemNotchAuto = 0;
            }

            if (calcLastNotch)
            {
                // The nextItem check stops f, an empty default when there is no next item, from
                // being tested.
                if (c.IsMacroEstX155() || (nextItem != null && f.IsMacroEstX155()))
                {
                    ESTx155Macro frontMacro = null;
                    ESTx155Macro backMacro = null;

                    // | again evaluates both sides, so c gives the back macro and f the front
                    // macro for the current/next join.
                    if (
                            (item != null && c.IsMacroEstX155(out backMacro))
                            |
                            (nextItem != null && f.IsMacroEstX155(out frontMacro))
                        )
                    {
                        item.ItemNotch = CalcDelta(backMacro != null ? backMacro.CamShape : frontMacro.CamShape, backMacro, frontMacro, parameters, partCount);
                        item.ItemNotchAuto = 0;
                    }
                    else
                    {
                        item.ItemNotch = 0;
                        item.ItemNotchAuto = 0;
                    }
                }
                else
                {
                    item.ItemNotch = 0;
                    item.ItemNotchAuto = 0;
                }
            }

        }

        /// <summary>
        /// Holds the numeric rules: a per-flange machine delta, a combination rule for two facing
        /// ends, and the entry point that chooses between one-sided and two-sided cases.
        /// </summary>
        private static class DeltaCalculator
        {
            /// <summary>
            /// Returns -1 unless macroName begins "P10" and ends "P22"; names shorter than 3
            /// characters make Substring throw. The result is the larger of a linear term and an
            /// angle term, raised to bladeKerf if either term applied. Example with uc=1, a=5, b=5,
            /// d=0, dt1=30, dt2=25: Ingombro is 10 and DeltaLineare is 20. With alfa=45, c=0,
            /// flangeTk=10, par802=par803=2, dt3=20: Ingombro is 20 and DeltaAngolo is 24+22-20=26.
            /// Result is 26.
            /// </summary>
            private static double CalcolaDeltaMacchina(string macroName, double flangeTk, double a, double b, double d, double c, double alfa, double dt1, double dt2, double dt3, double bladeKerf, double uc, double par802, double par803)
            {
                double DeltaMacchina = 0;
                string MacINI = macroName.Substring(0, 3);
                string MacFIN = macroName.Substring(macroName.Length - 3, 3);
                if ((MacINI == "P10") && (MacFIN == "P22"))
                {
                    double DeltaLineare = 0;
                    bool DeltaLineareUtilizzato = false;
                    double Ingombro = a;
                    if (d == 0)
                    {
                        // b only counts toward Ingombro when d is zero.
                        Ingombro = Ingombro + b;
                    }

                    if (Ingombro > 0)
                    {
                        DeltaLineare = Math.Max(dt1, dt2) * uc - Ingombro;
                        DeltaLineareUtilizzato = true;
                    }

                    double DeltaAngolo = 0;
                    bool DeltaAngoloUtilizzato = false;
                    // The angle term applies only for a positive alfa with c in the range [0,
                    // flangeTk).
                    if (alfa > 0 && c >= 0 && c < flangeTk)
                    {
                        par802 = par802 * uc;
                        par803 = par803 * uc;
                        // atan(1) is π/4, so dividing by 45 gives π/180 for converting degrees to
                        // radians.
                        double GradiInRadianti = Math.Atan(1) / 45;
                        double alfaRad = alfa * GradiInRadianti;
                        Ingombro = a + b + flangeTk * Math.Tan(alfaRad);
                        DeltaAngolo = 2 * (flangeTk + par803) * Math.Tan(alfaRad) + dt3 + par802 - Ingombro;
                        DeltaAngoloUtilizzato = true;
                    }

                    DeltaMacchina = Math.Max(DeltaLineare, DeltaAngolo);
                    // If neither term applied, both stay 0 and the result is 0 with no kerf floor.
                    if ((DeltaLineareUtilizzato || DeltaAngoloUtilizzato) && DeltaMacchina < bladeKerf)
                    {
                        DeltaMacchina = bladeKerf;
                    }
                }
                else
                {
                    DeltaMacchina = -1;
                }

                return DeltaMacchina;
            }

            /// <summary>
            /// Merges the machine deltas of a final (F) and initial (I) end meeting on one flange
            /// into one gap. If one side's delta is zero, the other side's delta plus 5·uc is used.
            /// Otherwise the end with the larger d sets the base (its delta minus kerf). That base
            /// is raised when the other delta overruns the first end's Ingombro plus kerf plus
            /// base. Any positive result is floored at par805·uc + bladeKerf.
            /// </summary>
            private static double CalcolaDeltaTraPezzi(double aF, double bF, double dF, double deltaF, double aI, double bI, double dI, double deltaI, double bladeKerf, double uc, double par805)
            {
                double Delta = 0;
                double IngombroI = aI;
                double IngombroF = aF;
                if (dI == 0)
                {
                    IngombroI = IngombroI + bI;
                }
                if (dF == 0)
                {
                    IngombroF = IngombroF + bF;
                }

                if (deltaI == 0 && deltaF == 0)
                {
                    Delta = 0;
                }
                else if (deltaI > 0 && deltaF == 0)
                {
                    Delta = deltaI + 5 * uc;
                }
                else if (deltaI == 0 && deltaF > 0)
                {
                    Delta = deltaF + 5 * uc;
                }
                else if (dI > dF)
                {
                    // Example: dI=5, dF=0, deltaI=12, deltaF=20, kerf=3, aI=4 gives IngombroI=4
                    // and Delta=9. Since 20 > 16, Delta becomes 13. With par805=10 and uc=1 the
                    // floor is 13, so the result is 13.
                    Delta = deltaI - bladeKerf;
                    if (deltaF > IngombroI + bladeKerf + Delta)
                    {
                        Delta = Delta + deltaF - (IngombroI + bladeKerf + Delta);
                    }
                }
                else if (dI < dF)
                {
                    Delta = deltaF - bladeKerf;
                    if (deltaI > IngombroF + bladeKerf + Delta)
                    {
                        Delta = Delta + deltaI - (IngombroF + bladeKerf + Delta);
                    }
                }
                else
                {
                    // Equal d values: each delta is checked in turn against the opposite end's
                    // Ingombro plus kerf, and any overrun adds up.
                    Delta = 0;
                    if (deltaI > IngombroF + bladeKerf)
                    {
                        Delta = Delta + deltaI - (IngombroF + bladeKerf);
                    }
                    if (deltaF > IngombroI + bladeKerf + Delta)
                    {
                        Delta = Delta + deltaF - (IngombroI + bladeKerf + Delta);
                    }
                }

                if (Delta > 0)
                {
                    Delta = Math.Max(Delta, par805 * uc + bladeKerf);
                }
                return Delta;
            }

            /// <summary>
            /// Returns 0 unless macroName's first and last three characters match the literals. If
            /// either end's nine dimensions are all zero, a one-sided rule is used. Otherwise four
            /// machine deltas are merged per flange, the larger flange gap is kept, and the gap is
            /// topped up so each flange keeps a leftover of at least 5·uc.
            /// </summary>
            public static double CreateDeltaPiece(string macroName, double flangeTkA, double flangeTkB, double aF, double bF, double dF, double cF, double eF, double fF, double hF, double gF, double alfaF, double aI, double bI, double dI, double cI, double eI, double fI, double hI, double gI, double alfaI, double dt1, double dt2, double dt3, double bladeKerf, double uc, double par802, double par803, double par805, bool leftMachine, bool nestingWithCuts, int pieceNum, double pincherScrap)
            {
                double Delta = 0;
                string MacINI = macroName.Substring(0, 3);
                string MacFIN = macroName.Substring(macroName.Length - 3, 3);
                if ((MacINI == "???") && (MacFIN == "???"))
                {
                    bool FinaleVuoto = aF == 0 && bF == 0 && cF == 0 && dF == 0 && eF == 0 && fF == 0 && gF == 0 && hF == 0 && alfaF == 0;
                    bool InizialeVuoto = aI == 0 && bI == 0 && cI == 0 && dI == 0 && eI == 0 && fI == 0 && gI == 0 && hI == 0 && alfaI == 0;

                    // If both ends are empty, Lato becomes -1 because InizialeVuoto is tested
                    // last.
                    if (FinaleVuoto || InizialeVuoto)
                    {
                        int Lato = 1;
                        if (InizialeVuoto)
                        {
                            Lato = -1;
                        }

                        // Continues only for Lato -1 on a left machine or Lato 1 on a non-left
                        // machine; other cases return 0.
                        if (!((Lato == -1 && leftMachine) || (Lato == 1 && !leftMachine)))
                        {
                            return Delta;
                        }

                        if (!nestingWithCuts)
                        {
                            return -1;
                        }

                        // pieceNum 0, or pieceNum 1 with pincherScrap ≤ 0, returns 0. pieceNum 1
                        // with pincherScrap 5, or pieceNum 2, goes on.
                        if (pieceNum <= 1 && (pieceNum != 1 || !(pincherScrap > 0)))
                        {
                            return Delta;
                        }

                        double DeltaA = 0;
                        double DeltaB = 0;
                        // Lato 1 means the final end is empty, so the initial dimensions are
                        // measured, and Lato -1 uses the final ones.
                        if (Lato == 1)
                        {
                            DeltaA = CalcolaDeltaMacchina(macroName, flangeTkA, aI, bI, dI, cI, alfaI, dt1, dt2, dt3, bladeKerf, uc, par802, par803);
                            DeltaB = CalcolaDeltaMacchina(macroName, flangeTkB, eI, fI, hI, gI, alfaI, dt1, dt2, dt3, bladeKerf, uc, par802, par803);
                        }
                        else
                        {
                            DeltaA = CalcolaDeltaMacchina(macroName, flangeTkA, aF, bF, dF, cF, alfaF, dt1, dt2, dt3, bladeKerf, uc, par802, par803);
                            DeltaB = CalcolaDeltaMacchina(macroName, flangeTkB, eF, fF, hF, gF, alfaF, dt1, dt2, dt3, bladeKerf, uc, par802, par803);
                        }

                        // A result above kerf gets 30·uc added; anything else becomes 0.
                        Delta = Math.Max(DeltaA, DeltaB);
                        if (Delta > bladeKerf)
                        {
                            Delta = Delta + 30 * uc;
                        }
                        else
                        {
                            Delta = 0;
                        }
                        return Delta;
                    }

                    // Flange B passes e, f, h, g in the a, b, d, c positions of
                    // CalcolaDeltaMacchina.
                    double DeltaFinaleA = CalcolaDeltaMacchina(macroName, flangeTkA, aF, bF, dF, cF, alfaF, dt1, dt2, dt3, bladeKerf, uc, par802, par803);
                    double DeltaFinaleB = CalcolaDeltaMacchina(macroName, flangeTkB, eF, fF, hF, gF, alfaF, dt1, dt2, dt3, bladeKerf, uc, par802, par803);
                    double DeltaInizialeA = CalcolaDeltaMacchina(macroName, flangeTkA, aI, bI, dI, cI, alfaI, dt1, dt2, dt3, bladeKerf, uc, par802, par803);
                    double DeltaInizialeB = CalcolaDeltaMacchina(macroName, flangeTkB, eI, fI, hI, gI, alfaI, dt1, dt2, dt3, bladeKerf, uc, par802, par803);

                    double DeltaFlangiaA = CalcolaDeltaTraPezzi(aF, bF, dF, DeltaFinaleA, aI, bI, dI, DeltaInizialeA, bladeKerf, uc, par805);
                    double DeltaFlangiaB = CalcolaDeltaTraPezzi(eF, fF, hF, DeltaFinaleB, eI, fI, hI, DeltaInizialeB, bladeKerf, uc, par805);
                    Delta = Math.Max(DeltaFlangiaA, DeltaFlangiaB);

                    double CorrezioneA = 0;
                    if (DeltaFinaleA > 0)
                    {
                        CorrezioneA = CorrezioneA + 0 * bladeKerf;
                    }
                    if (DeltaInizialeA > 0)
                    {
                        CorrezioneA = CorrezioneA + 0 * bladeKerf;
                    }
                    double CorrezioneB = 0;
                    if (DeltaFinaleB > 0)
                    {
                        CorrezioneB = CorrezioneB + 0 * bladeKerf;
                    }
                    if (DeltaInizialeB > 0)
                    {
                        CorrezioneB = CorrezioneB + 0 * bladeKerf;
                    }

                    // The leftover per flange is the chosen gap minus that flange's own final and
                    // initial machine deltas.
                    double ResiduoA = Delta - (DeltaFinaleA + DeltaInizialeA - CorrezioneA);
                    double ResiduoB = Delta - (DeltaFinaleB + DeltaInizialeB - CorrezioneB);
                    double ResiduoMinimo = 5 * uc;
                    double ResiduoMin = 0;
                    double ResiduoMax = 0;

                    // When one leftover is positive and the other is not, the positive one goes in
                    // ResiduoMin and the other in ResiduoMax.
                    if (ResiduoA <= 0 && ResiduoB <= 0)
                    {
                        ResiduoMin = ResiduoMinimo;
                        ResiduoMax = ResiduoMinimo;
                    }
                    else if (ResiduoA <= 0 && ResiduoB > 0)
                    {
                        ResiduoMin = ResiduoB;
                        ResiduoMax = ResiduoA;
                    }
                    else if (ResiduoA > 0 && ResiduoB <= 0)
                    {
                        ResiduoMin = ResiduoA;
                        ResiduoMax = ResiduoB;
                    }
                    else
                    {
                        ResiduoMin = Math.Min(ResiduoA, ResiduoB);
                        ResiduoMax = Math.Max(ResiduoA, ResiduoB);
                    }

                    double Aggiunta = 0;
                    // Example with uc=1, ResiduoA=-1, ResiduoB=3: Min=3 and Max=-1, so Aggiunta=2.
                    // Max+2=1 lies in (0,5), so Aggiunta becomes 2+5-1=6. With both leftovers ≤0,
                    // Min=5 and nothing is added.
                    if (ResiduoMin < ResiduoMinimo)
                    {
                        Aggiunta = ResiduoMinimo - ResiduoMin;
                        if (ResiduoMax + Aggiunta > 0 && ResiduoMax + Aggiunta < ResiduoMinimo)
                        {
                            Aggiunta = Aggiunta + ResiduoMinimo - (ResiduoMax + Aggiunta);
                        }
                    }
                    Delta = Delta + Aggiunta;
                }

                return Delta;
            }
        }

    }
}
