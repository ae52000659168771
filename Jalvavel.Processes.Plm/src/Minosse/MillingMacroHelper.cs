/*
 * Fills in the tool fields of every macro of a converted part from a tool table, or from
 * caller-supplied defaults when the table has no matching row. The part-level overload looks up a
 * row for each macro and hands it to the macro-level overload, which copies the row's tool slots
 * onto that macro. The only outside state read is the shared `Param` diameter and code, used as
 * the milling fallback.
 */
using ValvoNia.Cad.Cam3D;
using Jalvavel.Fnc.Entity;
using System;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.BaseData;
using System.Linq.Expressions;
using NormeLin.Base.ToolMill;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Quando in estrusione è stato inserito un p-Part con una OpenCloseMacro e non è stato 
    /// specificato il diametro, il codice, allora va a cercare nella tabella della forze utemsili
    /// il tipo di oft e se lo trova setta i valori
    /// Dal 1-1-2021 viene effettuato sempre anche se sono diametro e codice sono valorizzati
    /// </summary>
    public static class MillingMacroHelper
    {
        public static void SetToolMillValuesToCoping(this PartEntity part, PrfEntity profile, ToolMill_Table toolMillTable,
            string defaultCod = null, string defaultTs = null, double? defaultDn = null)
        {
            // Declared outside the loop but reassigned on every iteration by `FirstOrDefault`, so
            // a match for one macro never carries over to the next.
            ToolMill_Row toolMillRow = null;

            foreach (var coping in part.Liste_Macro)
            {
                // The match is case- and whitespace-insensitive on both name and category, and the
                // first matching row wins if the table holds duplicates. `coping.Mac` and
                // `profile.CP` must not be null, because `Trim` is called on them.
                toolMillRow = toolMillTable.FirstOrDefault(t => t.TOM_NAM.ToString().Trim().ToUpper() == coping.Mac.Trim().ToUpper() &&
                                                                       t.TOM_CAT.ToString().Trim().ToUpper() == profile.CP.Trim().ToUpper());

                // Only macros of type `Mill` get the `MILLING_TOOL` fallback when the row has no
                // first tool.
                if (toolMillRow != null)
                    SetToolMillValuesToCoping(coping, toolMillRow, coping.Type == Jalvavel.Fnc.FncMacroType.Mill);
                else
                {
                    // Each default is applied on its own and only when supplied; a null default
                    // leaves that field as it was.
                    if (defaultTs != null)
                        coping.TS = defaultTs;

                    if (defaultDn != null)
                        coping.DN = (double)defaultDn;

                    if (defaultCod != null)
                        coping.COD = defaultCod;
                }
            }
        }

        /// <summary>
        /// Slot 1 overwrites the primary `TS`/`DN`/`COD`, or for milling macros falls back to the
        /// `Param` tool. Each further slot (B to F and the pre slot) is written only when its tool
        /// column is present, so absent slots keep their earlier values. The primary `TS` is stored
        /// as text, while the other tool columns go through `ToInt32`.
        /// </summary>
        public static void SetToolMillValuesToCoping(this Jalvavel.Fnc.PartBlock.CopeBlock coping, ToolMill_Row toolMillRow, bool isMilling)
        {
            if (!toolMillRow.TOM_TOOL1.IsNullOrDbNull())
            {
                coping.TS = toolMillRow.TOM_TOOL1.ToString();
                coping.COD = toolMillRow.TOM_COD1.ToString();
                coping.DN = toolMillRow.TOM_DIA1.ToDouble();
            }
            else if (isMilling)
            {
                // The fallback uses the same `Param` diameter and code that the checking process
                // passes as defaults, so both paths give the same tool.
                coping.TS = "MILLING_TOOL";
                coping.DN = Param.CheckGrugeageToolDiameter;
                coping.COD = Param.CheckGrugeageToolCode;
            }

            if (!toolMillRow.TOM_TOOL2.IsNullOrDbNull())
            {
                coping.TS_B = toolMillRow.TOM_TOOL2.ToInt32();
                coping.DN_B = toolMillRow.TOM_DIA2.ToDouble();
                coping.COD_B = toolMillRow.TOM_COD2.ToString();
            }

            if (!toolMillRow.TOM_TOOL3.IsNullOrDbNull())
            {
                coping.TS_C = toolMillRow.TOM_TOOL3.ToInt32();
                coping.DN_C = toolMillRow.TOM_DIA3.ToDouble();
                coping.COD_C = toolMillRow.TOM_COD3.ToString();
            }

            if (!toolMillRow.TOM_TOOL4.IsNullOrDbNull())
            {
                coping.TS_D = toolMillRow.TOM_TOOL4.ToInt32();
                coping.DN_D = toolMillRow.TOM_DIA4.ToDouble();
                coping.COD_D = toolMillRow.TOM_COD4.ToString();
            }

            // The pre slot fills the `TSI`/`DNI`/`CODI` fields and is checked independently of the
            // numbered slots.
            if (!toolMillRow.TOM_TOOL_PRE.IsNullOrDbNull())
            {
                coping.TSI = toolMillRow.TOM_TOOL_PRE.ToInt32();
                coping.DNI = toolMillRow.TOM_DIA_PRE.ToDouble();
                coping.CODI = toolMillRow.TOM_COD_PRE.ToString();
            }

            if (!toolMillRow.TOM_TOOL5.IsNullOrDbNull())
            {
                coping.TS_E = toolMillRow.TOM_TOOL5.ToInt32();
                coping.DN_E = toolMillRow.TOM_DIA5.ToDouble();
                coping.COD_E = toolMillRow.TOM_COD5.ToString();
            }

            if (!toolMillRow.TOM_TOOL6.IsNullOrDbNull())
            {
                coping.TS_F = toolMillRow.TOM_TOOL6.ToInt32();
                coping.DN_F = toolMillRow.TOM_DIA6.ToDouble();
                coping.COD_F = toolMillRow.TOM_COD6.ToString();
            }
        }
    }
}
