/*
 * Builds and returns one text by appending fragments fetched through lm.iwe in a fixed order, most
 * of them followed by Environment.NewLine. Which fragments appear depends on the arguments (bTest,
 * nestingType, prodStatus, bCadCalcul) and on settings read from Param (DisplayToolingCod, bPhase,
 * ProdPriorityMode, DrawingStatus, bPreAssemblage). Between fragments it splices runtime values as
 * text: nestingDrawingRef, iQantity, CurrentCompany.ID, Variables.Langue and
 * Param.ProfileThicknessTolerance. The middle section also takes pieces from
 * GetJoinNestdesignation(false) and JoinCondition.GetJoinFabdetNestdet(true). The method only
 * reads Param, so callers change the output by changing those settings before the call.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Nesting;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        /// <summary>
        /// Each call starts from an empty string and appends in a fixed sequence, so moving any
        /// append changes where its text lands in the result. bTest defaults to true. The arguments
        /// are inserted without any range check, so zero or negative values appear in the text as
        /// they are.
        /// </summary>
        private static string GetJoinFabdetNestdetPriorityMode(int nestingDrawingRef, int iQantity, NestingType nestingType, int prodStatus, bool bCadCalcul, bool bTest = true)
        {
            string strValret = string.Empty;
            // DisplayToolingCod also gates the single fragment before the designation and the
            // six-fragment block after the phase block, so this flag adds three separate pieces
            // that belong together.
            if (Param.DisplayToolingCod)
            {
                strValret = strValret + lm.iwe(1380874) + Environment.NewLine;
                strValret += Environment.NewLine;

                strValret = strValret + lm.iwe(1381658) + Environment.NewLine;

                strValret = strValret + lm.iwe(1382281) + Environment.NewLine;
                // The drawing reference is placed between two fragments on the same line, using
                // int's default text form.
                strValret = strValret + lm.iwe(1382140) + nestingDrawingRef + lm.iwe(1382017) + Environment.NewLine;
                strValret = strValret + lm.iwe(1381997) + Environment.NewLine;
                strValret = strValret + lm.iwe(1381983) + Environment.NewLine;
                strValret += Environment.NewLine;
            }

            strValret = strValret + lm.iwe(1382882) + Environment.NewLine;
            // Exactly one of these two three-fragment groups is written.
            if (bTest)
            {
                strValret = strValret + lm.iwe(1382586) + Environment.NewLine;
                strValret = strValret + lm.iwe(1382474) + Environment.NewLine;
                // The literals 1 and 0 fill the placeholders of the fetched format; a placeholder
                // index above {1} would make string.Format throw FormatException.
                strValret = strValret + string.Format(lm.iwe(1383403), 1, 0) + Environment.NewLine;

            }
            else
            {
                strValret = strValret + lm.iwe(1383139) + Environment.NewLine;
                strValret = strValret + lm.iwe(1383159) + Environment.NewLine;
                strValret = strValret + lm.iwe(1383120) + Environment.NewLine;
            }

            // bPhase also adds two fragments after the prodStatus line, so both places follow the
            // same setting.
            if (Param.bPhase)
            {
                strValret = strValret + lm.iwe(1383098) + Environment.NewLine;
            }

            strValret = strValret + lm.iwe(1383038) + Environment.NewLine;

            strValret = strValret + lm.iwe(1383855) + Environment.NewLine;
            strValret = strValret + lm.iwe(1383706) + Environment.NewLine;
            strValret = strValret + lm.iwe(1383592) + Environment.NewLine;
            strValret = strValret + lm.iwe(1383473) + Environment.NewLine;

            strValret = strValret + lm.iwe(1384433) + Environment.NewLine;
            strValret = strValret + lm.iwe(1384328) + Environment.NewLine;
            strValret = strValret + lm.iwe(1384222) + Environment.NewLine;
            strValret = strValret + lm.iwe(1384102) + Environment.NewLine;

            // Only Section2 adds these six fragments; Simple and any other value skip them.
            if (nestingType == NestingType.Section2)
            {
                strValret = strValret + lm.iwe(1384913) + Environment.NewLine;
                strValret = strValret + lm.iwe(1384865) + Environment.NewLine;
                strValret = strValret + lm.iwe(1384680) + Environment.NewLine;
                strValret = strValret + lm.iwe(1384628) + Environment.NewLine;
                strValret = strValret + lm.iwe(1384541) + Environment.NewLine;
                strValret = strValret + lm.iwe(1384475) + Environment.NewLine;

            }
            // The default label shares the BurnAndTime branch, so any mode not listed writes the
            // same fragment as BurnAndTime. Destoking writes one of two fragments depending on
            // DrawingStatus.
            switch (Param.ProdPriorityMode)
            {
                case ProdPriorityMode.Laser:
                    strValret = strValret + lm.iwe(1385311) + Environment.NewLine;
                    break;
                case ProdPriorityMode.Destoking:
                    strValret = strValret + (Param.DrawingStatus ? lm.iwe(1385271) : lm.iwe(1388198)) + Environment.NewLine;
                    break;
                case ProdPriorityMode.BurnAndTime:
                default:
                    strValret = strValret + lm.iwe(1389050) + Environment.NewLine;
                    break;
            }

            strValret = strValret + lm.iwe(1389003) + Environment.NewLine;

            if (Param.DrawingStatus)
                strValret = strValret + lm.iwe(1388927) + Environment.NewLine;

            if (Param.DisplayToolingCod)
            {
                strValret = strValret + lm.iwe(1388862) + Environment.NewLine;
            }
            strValret = strValret + lm.iwe(1388780) + Environment.NewLine;
            // The designation text from GetJoinNestdesignation(false) gets a line of its own
            // between two fixed fragments.
            strValret = strValret + GetJoinNestdesignation(false) + Environment.NewLine;
            strValret = strValret + lm.iwe(1388751) + Environment.NewLine;

            strValret = strValret + lm.iwe(1388694) + Environment.NewLine;

            if (Param.bPreAssemblage)
            {
                strValret = strValret + lm.iwe(1388629) + Environment.NewLine;
            }

            strValret = strValret + lm.iwe(1388562) + Environment.NewLine;

            strValret = strValret + lm.iwe(1389506) + Environment.NewLine;

            strValret = strValret + lm.iwe(1428660) + Environment.NewLine;
            strValret = strValret + lm.iwe(1428580) + Environment.NewLine;
            strValret = strValret + lm.iwe(1431179) + Environment.NewLine;
            // When DrawingStatus is true this block is written. When it is false, the else branch
            // writes something only for Destoking, so every other mode adds nothing here.
            if (Param.DrawingStatus)
            {
                strValret = strValret + lm.iwe(1439812) + Environment.NewLine;
                if (Param.ProdPriorityMode == ProdPriorityMode.Destoking)
                    strValret = strValret + lm.iwe(1410392) + Environment.NewLine;
                strValret = strValret + lm.iwe(1410390) + Environment.NewLine;
                strValret = strValret + lm.iwe(1410348) + Environment.NewLine;
                strValret = strValret + lm.iwe(1410355) + Environment.NewLine;
                if (Param.ProdPriorityMode == ProdPriorityMode.Destoking)
                    strValret = strValret + lm.iwe(1410128) + Environment.NewLine;
                strValret = strValret + lm.iwe(1410058) + Environment.NewLine;
                strValret = strValret + lm.iwe(1411660) + Environment.NewLine;
                // The helper's text follows the fragment on the same line.
                strValret = strValret + lm.iwe(1422032) + JoinCondition.GetJoinFabdetNestdet(true) + Environment.NewLine;
                strValret = strValret + lm.iwe(1412190) + Environment.NewLine;
                // The same pair of fragments around nestingDrawingRef and iQantity is used in the
                // Destoking branch below, so both branches carry these two values.
                strValret = strValret + lm.iwe(1421978) + nestingDrawingRef + lm.iwe(1421921) + iQantity + Environment.NewLine;
                strValret = strValret + lm.iwe(1413113) + Environment.NewLine;
                strValret = strValret + lm.iwe(1412371) + Environment.NewLine;
                strValret = strValret + lm.iwe(1412309) + Environment.NewLine;
                // The cast writes the numeric value of Variables.Langue. No newline follows, so
                // the next fragment continues the same line.
                strValret = strValret + lm.iwe(1412096) + (int)Variables.Langue;
                strValret = strValret + lm.iwe(1412597) + Environment.NewLine;
            }

            else
            {
                // Several fragments here also appear in the DrawingStatus branch, with a different
                // set around them.
                if (Param.ProdPriorityMode == ProdPriorityMode.Destoking)
                {
                    strValret = strValret + lm.iwe(1462204) + Environment.NewLine;
                    strValret = strValret + lm.iwe(1410348) + Environment.NewLine;
                    strValret = strValret + lm.iwe(1489906) + Environment.NewLine;
                    strValret = strValret + lm.iwe(1410058) + Environment.NewLine;
                    strValret = strValret + lm.iwe(1462275) + Environment.NewLine;
                    // The closing fragment after the helper's text is the same one that closes the
                    // integer lists in the nestingType switch further down.
                    strValret = strValret + lm.iwe(1489830) + JoinCondition.GetJoinFabdetNestdet(true) + lm.iwe(1489757) + Environment.NewLine;
                    strValret = strValret + lm.iwe(1489668) + Environment.NewLine;
                    strValret = strValret + lm.iwe(1421978) + nestingDrawingRef + lm.iwe(1421921) + iQantity + Environment.NewLine;
                    strValret = strValret + lm.iwe(1489599) + Environment.NewLine;
                    strValret = strValret + lm.iwe(1489560) + Environment.NewLine;
                }
            }


            // CurrentCompany.ID is written here and again four lines into the next block.
            strValret = strValret + lm.iwe(1489527) + CurrentCompany.ID + lm.iwe(1489445) + Environment.NewLine;

            strValret = strValret + lm.iwe(1490410) + Environment.NewLine;
            strValret = strValret + lm.iwe(1490397) + Environment.NewLine;
            strValret = strValret + lm.iwe(1490309) + Environment.NewLine;
            strValret = strValret + lm.iwe(1490255) + Environment.NewLine;
            strValret = strValret + lm.iwe(1490118) + Environment.NewLine;
            strValret = strValret + lm.iwe(1490048) + Environment.NewLine;
            strValret = strValret + lm.iwe(1490013) + Environment.NewLine;
            strValret = strValret + lm.iwe(1489946) + nestingDrawingRef + Environment.NewLine;
            // prodStatus is written only when positive, and with no newline, so it runs straight
            // into the next fragment. For example, 3 gives the prodStatus fragment, then "3", then
            // the fragment that follows on the same line. Zero or negative values leave out both
            // the fragment and the number.
            if (prodStatus > 0)
            {
                strValret = strValret + lm.iwe(1490941) + prodStatus;
            }
            strValret = strValret + lm.iwe(1490883) + Environment.NewLine;
            if (Param.bPhase)
            {
                strValret = strValret + lm.iwe(1490839) + Environment.NewLine;
                strValret = strValret + lm.iwe(1490768) + Environment.NewLine;
            }
            strValret = strValret + lm.iwe(1490655) + Environment.NewLine;
            strValret = strValret + lm.iwe(1490584) + Environment.NewLine;

            if (Param.DisplayToolingCod)
            {
                strValret = strValret + lm.iwe(1490493) + Environment.NewLine;
                strValret = strValret + lm.iwe(1524171) + Environment.NewLine;
                strValret = strValret + lm.iwe(1524135) + Environment.NewLine;
                strValret = strValret + lm.iwe(1523977) + Environment.NewLine;
                strValret = strValret + lm.iwe(1525727) + Environment.NewLine;
                strValret = strValret + lm.iwe(1525562) + Environment.NewLine;
            }
            strValret = strValret + lm.iwe(1525472) + Environment.NewLine;
            strValret = strValret + lm.iwe(1525463) + Environment.NewLine;
            strValret = strValret + lm.iwe(1525404) + Environment.NewLine;
            // The ID ends a line of its own.
            strValret = strValret += lm.iwe(1525337) + CurrentCompany.ID + Environment.NewLine;

            // Simple and Section2 each write a fixed list of integer literals. There is no default
            // branch, so any other NestingType adds nothing here.
            switch (nestingType)
            {
                case NestingType.Simple:
                    // Four literals are joined by the shared separator fragment and closed by the
                    // same closing fragment used in the Destoking branch.
                    strValret = strValret + lm.iwe(1525287) + 1 + lm.iwe(1525249) + 131073 + lm.iwe(1525249) + 65537 + lm.iwe(1525249) + 262145 + lm.iwe(1489757) + Environment.NewLine;
                    break;
                case NestingType.Section2:
                    // Seven literals are written. Between 11 and 7 a different separator fragment
                    // is used instead of the shared one.
                    strValret = strValret + lm.iwe(1525251) + 1 + lm.iwe(1525249) + 11 + lm.iwe(1525271) + 7 + lm.iwe(1525249) + 196615 + lm.iwe(1525249) + 65543 + lm.iwe(1525249) + 262151 + lm.iwe(1525249) + 131079 + lm.iwe(1489757) + Environment.NewLine;
                    break;
            }
            strValret = strValret + lm.iwe(1526259) + Environment.NewLine;
            // The drawing reference fills a format fragment with no newline appended, so the next
            // fragment continues the same line. bCadCalcul adds one more fragment after the
            // pre-assembly check.
            if (bCadCalcul)
            {
                strValret += string.Format(lm.iwe(1526199), nestingDrawingRef);
            }



            // Section2 writes two similar runs, each starting with the same two fragments and each
            // inserting Param.ProfileThicknessTolerance with its default text form.
            if (nestingType == NestingType.Section2)
            {
                strValret = strValret + lm.iwe(1525904) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527146) + Environment.NewLine;
                strValret = strValret + lm.iwe(1526346) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527187) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527199) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527002) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527171) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527277) + Environment.NewLine;
                strValret = strValret + lm.iwe(1526274) + Environment.NewLine;
                strValret = strValret + lm.iwe(1526765) + Param.ProfileThicknessTolerance + Environment.NewLine;
                strValret = strValret + lm.iwe(1527499) + Environment.NewLine;
                strValret = strValret + lm.iwe(1526845) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527546) + Environment.NewLine;
                strValret = strValret + lm.iwe(1525869) + Environment.NewLine;
                strValret = strValret + lm.iwe(1525904) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527146) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527797) + Environment.NewLine;
                strValret = strValret + lm.iwe(1526645) + Environment.NewLine;
                strValret = strValret + lm.iwe(1527648) + Param.ProfileThicknessTolerance + Environment.NewLine;
                strValret = strValret + lm.iwe(1527333) + Environment.NewLine;
            }
            strValret = strValret + lm.iwe(1527305) + nestingDrawingRef + Environment.NewLine;
            // The fragment before iQantity is the same one that precedes it in both DrawingStatus
            // branches.
            strValret = strValret + lm.iwe(1421921) + iQantity + Environment.NewLine;

            // Only Simple takes the first fragment; Section2 and every other value take the
            // second.
            if (nestingType == NestingType.Simple)
                strValret = strValret + lm.iwe(1527314) + Environment.NewLine;
            else
                strValret = strValret + lm.iwe(1528166) + Environment.NewLine;

            if (Param.bPreAssemblage)
            {
                strValret = strValret + lm.iwe(1528148) + Environment.NewLine;
            }
            if (bCadCalcul)
            {
                strValret = strValret + lm.iwe(1528116) + Environment.NewLine;
            }

            // The last fragments get no newline, so the returned text has no trailing line break.
            // For a NestingType other than Simple or Section2, only this one fragment ends the
            // text.
            strValret += lm.iwe(1528041);
            switch (nestingType)
            {
                case NestingType.Simple:
                    strValret += lm.iwe(1528704);
                    break;
                case NestingType.Section2:
                    strValret += lm.iwe(1528694);
                    break;
            }

            return strValret;
        }
    }
}
