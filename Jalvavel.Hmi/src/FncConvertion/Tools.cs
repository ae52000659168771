/*
 * Converts HMI tool descriptions and machine tool-table records into FNC tool file rows for
 * sheet-cutting costing. Hmi2FncTool maps a tool's type to an FNC tool category and builds a punch
 * or drill row. A helper then copies geometry and thickness limits into the row. If a table is
 * given, the helper replaces the thickness limits with those of the first table record whose
 * diameter and code match. Hmi2FncPlasma and Hmi2FncOxy build rows directly from one table
 * record's string filters and numeric attributes, and the plasma row also gets a material code
 * through Hmi2FncMat.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Fnc.Enums;
using Jalvavel.Fnc.Tools;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Hmi.Machine.Model;
using Jalvavel.Hmi.Models;
using FncToolType = ValvoNia.Base.Enums.ToolType;
using ToolType = Jalvavel.Hmi.Models.ToolType;

namespace Jalvavel.Hmi.FncConvertion
{
    public static class Tools
    {

        /// <summary>
        /// Converts Tool from MachineSettings Service and StatusSource into fncToolFileRow that is suitable for Sheet cutting costing
        /// </summary>
        /// <param name="tool">Tool from MachineSettings and StatusSource </param>
        /// <param name="punchTable">Device specific tool description like Catalog code</param>
        /// <param name="drillTable">Device specific tool description like Catalog code</param>
        /// <returns>FncToolFileRow converted object to be used in costing</returns>
        public static FncToolFileRow Hmi2FncTool(ToolDescription tool, List<ToolTableRecord>? punchTable, List<ToolTableRecord>? drillTable)
        {
            //Conversion from HMI to FNC
            ToolType toolType = (ToolType)tool.Type;
            // Stays null for any type not listed in the switch, so such tools come back as null
            // and callers must check.
            FncToolFileRow? fncToolFileRow = null;
            switch (toolType)
            {
                // Every punch variant builds an FncToolFileRowPunch and is filled from the punch
                // table. Every other listed group builds an FncToolFileRowDrill and is filled from
                // the drill table.
                case ToolType.PUNCH:    //Round Punch
                case ToolType.PUNCH_12:    //Round Punch
                case ToolType.PUNCH_13:  //Round Special
                case ToolType.PUNCH_14:
                case ToolType.PUNCH_15:
                case ToolType.PUNCH_MK:
                case ToolType.PUNCH_NOTCH:
                case ToolType.PUNCH_18:
                case ToolType.PUNCH_19:
                case ToolType.PUNCH_POINT:
                    fncToolFileRow = new FncToolFileRowPunch(FncToolType.Punching, tool.Code.ToString(), tool.Type.ToString(), tool.Mat);
                    HmiAttributes2FncFileRowPunch(fncToolFileRow, tool, punchTable);
                    break;
                case ToolType.DRILL_31:
                case ToolType.DRILL_32:
                case ToolType.DRILL_33:
                    fncToolFileRow = new FncToolFileRowDrill(FncToolType.Drilling, tool.Code.ToString(), tool.Type.ToString(), tool.Mat);
                    HmiAttributes2FncFileRowPunchDrill(fncToolFileRow, tool, drillTable);
                    break;
                case ToolType.DEBURR:
                case ToolType.DEBURR_36:
                    fncToolFileRow = new FncToolFileRowDrill(FncToolType.Deburring, tool.Code.ToString(), tool.Type.ToString(), tool.Mat);
                    HmiAttributes2FncFileRowPunchDrill(fncToolFileRow, tool, drillTable);
                    break;
                case ToolType.FLARE:
                    fncToolFileRow = new FncToolFileRowDrill(FncToolType.Countersink, tool.Code.ToString(), tool.Type.ToString(), tool.Mat);
                    HmiAttributes2FncFileRowPunchDrill(fncToolFileRow, tool, drillTable);
                    break;
                // BORE gets the same Drilling category as DRILL_31 to DRILL_33. Only the type
                // string passed to the row tells them apart.
                case ToolType.BORE:
                    fncToolFileRow = new FncToolFileRowDrill(FncToolType.Drilling, tool.Code.ToString(), tool.Type.ToString(), tool.Mat);
                    HmiAttributes2FncFileRowPunchDrill(fncToolFileRow, tool, drillTable);
                    break;
                case ToolType.POINT:
                    fncToolFileRow = new FncToolFileRowDrill(FncToolType.Pointing, tool.Code.ToString(), tool.Type.ToString(), tool.Mat);
                    HmiAttributes2FncFileRowPunchDrill(fncToolFileRow, tool, drillTable);
                    break;
                // Milling and all pocket types become Router rows.
                case ToolType.POCKET_75:
                case ToolType.MILL:
                case ToolType.POCKET:
                case ToolType.POCKET_55:
                case ToolType.POCKET_OBLONG_57:
                case ToolType.POCKET_67:
                case ToolType.POCKET_68:
                case ToolType.POCKET_69:
                    fncToolFileRow = new FncToolFileRowDrill(FncToolType.Router, tool.Code.ToString(), tool.Type.ToString(), tool.Mat);
                    HmiAttributes2FncFileRowPunchDrill(fncToolFileRow, tool, drillTable);
                    break;
                case ToolType.TAP:    
                case ToolType.TAP_71:
                    fncToolFileRow = new FncToolFileRowDrill(FncToolType.Tapping, tool.Code.ToString(), tool.Type.ToString(), tool.Mat);
                    HmiAttributes2FncFileRowPunchDrill(fncToolFileRow, tool, drillTable);
                    break;
                default:
                    break;
            }
            
            // LifeTime is copied from Percentage only when a row was built.
            if (fncToolFileRow != null)
                fncToolFileRow.LifeTime = tool.Percentage;

            return fncToolFileRow;
        }

        /// <summary>
        /// A blank table code acts as a wildcard: null, empty or whitespace gives true. Otherwise
        /// the codes must match exactly and case-sensitively. For example ("", "X") gives true and
        /// ("A", "a") gives false.
        /// </summary>
        private static bool COD_Compare(string tableCod, string partCod)
        {
            if (string.IsNullOrWhiteSpace(tableCod)) return true;
            if (string.IsNullOrWhiteSpace(tableCod)) return true;
            else return tableCod == partCod;
        }

        /// <summary>
        /// Takes the base row type, so a row that is not an FncToolFileRowDrill is left unchanged.
        /// The thickness limits are set first from the tool and may be replaced later by a table
        /// record.
        /// </summary>
        private static void HmiAttributes2FncFileRowPunchDrill(FncToolFileRow fncToolFileRow, ToolDescription tool, List<ToolTableRecord>? drillTable)
        {
            // Turn into Dto
            FncToolFileRowDrill? fncFileRow = fncToolFileRow as FncToolFileRowDrill;

            if (fncFileRow == null) return;

            ((FncToolFileRowPunchDrill)fncFileRow).E_min= tool.ThkMin;
            ((FncToolFileRowPunchDrill)fncFileRow).E_max= tool.ThkMax;

            // A non-positive DMin falls back to the diameter. For example, DMin 0 with Diameter 8
            // gives Min 8, while DMin 6 keeps 6. Max follows the same rule with DMax.
            fncFileRow.Min = tool.DMin > 0 ? tool.DMin : tool.Diameter;
            fncFileRow.Max = tool.DMax > 0 ? tool.DMax : tool.Diameter;
            fncFileRow.Vit = tool.Speed;
            fncFileRow.Ang = tool.Angle;
            fncFileRow.Len = tool.Length;
            fncFileRow.Dia = tool.Diameter;
            fncFileRow.Deb_h = tool.DebH;
            fncFileRow.Fin_h = tool.FinH;


            // With no table, the thickness limits stay as copied from the tool.
            if (drillTable == null) return;

            // DN is compared as text with the diameter's ToString output, so the two formats must
            // be identical to match. The first record whose DN matches and whose COD is blank or
            // equal to the row's Cod is chosen.
            var sel_dt = drillTable.Where(dtr => dtr.Filters.DN == tool.Diameter.ToString() && COD_Compare(dtr.Filters.COD, ((FncToolFileRowPunchDrill)fncFileRow).Cod.ToString())).FirstOrDefault();
            // A matching record's thicknesses replace the tool's ThkMin and ThkMax. With no match,
            // the tool's values stay.
            if (sel_dt != null)
            {
                ((FncToolFileRowPunchDrill)fncFileRow).E_min = sel_dt.Filters.MinThickness;
                ((FncToolFileRowPunchDrill)fncFileRow).E_max = sel_dt.Filters.MaxThickness;
            }
        }


        /// <summary>
        /// Hmi2FncTool passes the punch table here, even though the parameter is named drillTable.
        /// The flow matches the drill helper but copies only diameter, length, thickness and width.
        /// </summary>
        private static void HmiAttributes2FncFileRowPunch(FncToolFileRow fncToolFileRow, ToolDescription tool, List<ToolTableRecord>? drillTable)
        {
            // Turn into Dto
            FncToolFileRowPunch? fncFileRow = fncToolFileRow as FncToolFileRowPunch;

            if (fncFileRow == null) return;

            fncFileRow.Dia = tool.Diameter;
            fncFileRow.Len = tool.Length;



            ((FncToolFileRowPunchDrill)fncFileRow).E_min = tool.ThkMin;
            ((FncToolFileRowPunchDrill)fncFileRow).E_max = tool.ThkMax;

            // Width is set only for punch rows.
            fncFileRow.Wid = tool.Width;

            if (drillTable == null) return;

            // Same first-match lookup on DN and blank-or-equal COD as the drill helper.
            var sel_dt = drillTable.Where(dtr => dtr.Filters.DN == tool.Diameter.ToString() && COD_Compare(dtr.Filters.COD, ((FncToolFileRowPunchDrill)fncFileRow).Cod.ToString())).FirstOrDefault();
            if (sel_dt != null)
            {
                ((FncToolFileRowPunchDrill)fncFileRow).E_min = sel_dt.Filters.MinThickness;
                ((FncToolFileRowPunchDrill)fncFileRow).E_max = sel_dt.Filters.MaxThickness;
            }
        }

        /// <summary>
        /// Converts one tool from HMI ToolDTO to FNC (wrapped lib) tool entry
        /// </summary>
        /// <param name="r">HMI tool</param>
        /// <returns>converted FNC tool</returns>
        public static FncToolFileRow Hmi2FncPlasma(Jalvavel.Hmi.Machine.Model.ToolTableRecord r)
        {
            // double.Parse uses the current culture and throws on null or non-numeric text in
            // MinThickness, MaxThickness or AM. Hmi2FncMat also throws when the material name is
            // not a MaterialType member.
            FncToolFileRowPlasma fncToolPlasma = new FncToolFileRowPlasma(string.Empty)
            {   
                Min=double.Parse(r.Filters.MinThickness),
                Max=double.Parse(r.Filters.MaxThickness),
                Kerf=r.Attributes.Kerf,
                Vit=r.Attributes.TangentialSpeed,
                Amo=r.Attributes.PierceDelay,
                Amp=double.Parse(r.Filters.AM),
                Cm=(int)Hmi2FncMat(r.Filters.MaterialType)
            };

            return fncToolPlasma;
        }

        /// <summary>
        /// Converts one tool from HMI ToolDTO to FNC (wrapped lib) tool entry
        /// </summary>
        /// <param name="r">HMI tool</param>
        /// <returns>converted FNC tool</returns>
        public static FncToolFileRow Hmi2FncOxy(Jalvavel.Hmi.Machine.Model.ToolTableRecord r)
        {
            // Oxy rows put PreHeatTime in Amo where plasma rows use PierceDelay. They set no
            // amperage or material code.
            FncToolFileRowOxy fncToolPlasma = new FncToolFileRowOxy(string.Empty)
            {
                Min = double.Parse(r.Filters.MinThickness),
                Max = double.Parse(r.Filters.MaxThickness),
                Kerf = r.Attributes.Kerf,
                Vit=r.Attributes.TangentialSpeed,
                Amo=r.Attributes.PreHeatTime
            };

            return fncToolPlasma;
        }

        /// <summary>
        /// Converts HMI material code into FNC material code
        /// </summary>
        /// <param name="hmiMatTypeString">HMI material type but as string</param>
        /// <returns>FNC material type</returns>
        public static FncMaterialCode Hmi2FncMat(string hmiMatTypeString)
        {
            // Enum.Parse is case-sensitive here. It throws ArgumentException for names not in
            // MaterialType and ArgumentNullException for null.
            return Hmi2FncMat((MaterialType)System.Enum.Parse(typeof(MaterialType), hmiMatTypeString));
        }

        /// <summary>
        /// Converts HMI material code into FNC material code
        /// </summary>
        /// <param name="hmiMatType">HMI material code</param>
        /// <returns>FNC material type</returns>
        public static FncMaterialCode Hmi2FncMat(MaterialType hmiMatType)
        {
            // Only StainlessSteel and Aluminum get their own mapping. Every other material,
            // including unrecognised values, becomes MildSteel.
            switch (hmiMatType)
            {
                case MaterialType.  StainlessSteel:
                    return FncMaterialCode.StainlessSteel;
                case MaterialType.Aluminum:
                    return FncMaterialCode.Aluminium;
                default:
                    return FncMaterialCode.MildSteel;
            }
        }

        /// <summary>
        /// Fills an oxy row from the tool: thickness range, kerf, speed, and priming duration into
        /// Amo. VitLame is forced to 0. Rows of other types are left unchanged.
        /// </summary>
        private static void HmiAttributes2FncFileRowOxy(FncToolFileRow fncToolFileRow, ToolDescription tool, List<ToolTableRecord>? drillTable)
        {
            // Turn into Dto
            FncToolFileRowOxy? fncFileRow = fncToolFileRow as FncToolFileRowOxy;

            if (fncFileRow == null) return;

            fncFileRow.Min = tool.ThkMin;
            fncFileRow.Max = tool.ThkMax;

            fncFileRow.Kerf = tool.Kerf;
            fncFileRow.Vit = tool.Speed;
            fncFileRow.VitLame = 0;
            fncFileRow.Amo = tool.PrimingDuration;

            if (drillTable == null) return;

            var sel_dt = drillTable.Where(dtr => dtr.Filters.DN == tool.Diameter.ToString()).FirstOrDefault();
        }

        /// <summary>
        /// Fills a plasma row by putting the tool's Mat into Amp and zeroing Cm and Mk. Rows of
        /// other types are left unchanged.
        /// </summary>
        private static void HmiAttributs2FncFileRowPlasma(FncToolFileRow fncToolFileRow, ToolDescription tool, List<ToolTableRecord>? drillTable)
        {
            // Turn into Dto
            FncToolFileRowPlasma? fncFileRow = fncToolFileRow as FncToolFileRowPlasma;

            if (fncFileRow == null) return;

            fncFileRow.Amp = tool.Mat;
            fncFileRow.Cm = 0;
            fncFileRow.Mk = 0;

            if (drillTable == null) return;

            var sel_dt = drillTable.Where(dtr => dtr.Filters.DN == tool.Diameter.ToString()).FirstOrDefault();
        }
    }
}
