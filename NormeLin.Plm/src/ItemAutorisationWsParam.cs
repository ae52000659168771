/*
 * Gathers the settings one workstation allows for items into a single object, built only through
 * GetFromWsParamTable since the constructor is private. That method looks up each parameter by
 * workstation id and key in the WSPARAM table, and several flags gate the lookup of their
 * dependent values. It then checks the macro table for a coping entry and reads type and brand
 * from the workstation table. Three private helpers turn a missing table or key into a default
 * chosen by the caller. Any of the three tables may be null, which leaves the related properties
 * at their initial values.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin.Plm.Enums;
using NormeLin.Plm.WSPARAM;
using System;
using System.Data;

namespace NormeLin.Plm
{
    public class ItemAutorisationWsParam
    {
        /// <summary>
        /// True only when WsPm_CheckDiameters equals 1; the four diameter count properties are read
        /// only in that case and otherwise stay 0.
        /// </summary>
        public bool CheckDiameter { get; private set; }

        public int DiameterMaxCountWeb { get; private set; }

        public int DiameterMaxCountBackWeb { get; private set; }

        public int DiameterMaxCountTopFlange { get; private set; }

        public int DiameterMaxCountBottomFlange { get; private set; }

        public bool SawingMacroPincherSide { get; private set; }


        /// <summary>
        /// True only when WsPm_OptiCheckCutAngle equals 1; all seven angle and length limits below
        /// are read only then and otherwise stay 0.
        /// </summary>
        public bool CheckCutAngles { get; private set; }

        /// <summary>
        /// Stays -1 when the workstation table is null or has no row for the id.
        /// </summary>
        public int WsBrand { get; private set; } = -1;


        public double MinCutAngle { get; private set; }

        public double MaxCutAngle { get; private set; }

        public double MaxCutLength { get; private set; }

        public double MinCutAngleOxy { get; private set; }

        public double MaxCutAngleOxy { get; private set; }

        public double MinCutAnglePlasma { get; private set; }

        public double MaxCutAnglePlasma { get; private set; }

        public WksCuttingTechno Techno { get; set; }

        public bool Marking { get; private set; }

        public bool BackWebMarking { get; private set; }

        public bool Scribing { get; private set; }

        public bool ScribingInnerFaces { get; private set; }

        public bool BackWebScribing { get; private set; }

        public bool Milling { get; private set; }

        public bool Chamfer { get; private set; }

        public bool Drilling { get; private set; }

        public bool SawingMacro { get; private set; }

        /// <summary>
        /// The -1 initializers on these macro values survive only when the WSPARAM table is null;
        /// with a table present, each value comes from its key, or from the default passed for that
        /// key.
        /// </summary>
        public int SymX { get; private set; } = -1;

        public int SymY { get; private set; } = -1;

        public int SymXY { get; private set; } = -1;
        public int R90 { get; private set; } = -1;
        public int Rotation90 { get; private set; } = -1;
        public int Rotation { get; private set; } = -1;

        /// <summary>
        /// With a table present but no CncMacroR90MaxLinearWeight key, this becomes 220, while
        /// R90MaxLinearWeightForPlate below becomes -1.
        /// </summary>
        public double R90MaxLinearWeight { get; private set; } = -1;
        public double R90MaxLinearWeightForPlate { get; private set; } = -1;
        /// <summary>
        /// Read from CncMacroHolesWebHeightLimit; with a table present but no such key it becomes 0
        /// rather than its -1 initializer.
        /// </summary>
        public double CncR90MaxHeight { get; private set; } = -1;

        public bool Coping { get; private set; }

        public WsType WsType { get; private set; }

        public int Notch { get; private set; } = -1;

        public bool NotchCutting { get; private set; }

        public bool AngleFlangeCut { get; private set; }

        public CncPositionMacro CncPositionMacro { get; set; }
        public UManagement CncUManagement { get; set; }

        public MachineType CncMachineType { get; set; }

        public double CncMillingMacroGrouppingMinLength { get; private set; }

        public bool UnequalAngleRotation { get; private set; }

        public CncHolesFace HolesFace { get; private set; }

        public bool HolesFaceBackWeb { get; private set; }

        public bool HolesFaceDrillThrough { get; private set; }

        /// <summary>
        /// Private, so GetFromWsParamTable is the only way to obtain an instance.
        /// </summary>
        private ItemAutorisationWsParam()
        {

        }

        /// <summary>
        /// Builds the object in three independent passes, over the WSPARAM table, then the macro
        /// table, then the workstation table. Each pass is skipped when its table is null.
        /// </summary>
        public static ItemAutorisationWsParam GetFromWsParamTable(WSPARAM_Table wsParamTable, DataTable wsMacroTable, Ws.Ws_Table wsTable, int wsId)
        {
            ItemAutorisationWsParam result = new ItemAutorisationWsParam();

            if (wsParamTable != null)
            {
                // Flags of the form "value equals 1" treat any other number as off: a
                // WsPm_CheckDiameters value of 2 leaves CheckDiameter false and skips the count
                // lookups.
                WSPARAM_Row row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_CheckDiameters");
                if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                {
                    result.CheckDiameter = true;

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_MaxCountWeb");
                    if (row != null)
                    {
                        result.DiameterMaxCountWeb = Convert.ToInt32(row.WPM_N);
                    }

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_MaxCountSemelle");
                    if (row != null)
                    {
                        result.DiameterMaxCountTopFlange = Convert.ToInt32(row.WPM_N);
                    }

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_MaxCountTalon");
                    if (row != null)
                    {
                        result.DiameterMaxCountBottomFlange = Convert.ToInt32(row.WPM_N);
                    }

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_MaxCountTete");
                    if (row != null)
                    {
                        result.DiameterMaxCountBackWeb = Convert.ToInt32(row.WPM_N);
                    }
                }

                // This check does not depend on the diameter block above, so cut angle limits are
                // read even when diameter checking is off.
                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_OptiCheckCutAngle");
                if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                {
                    result.CheckCutAngles = true;

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_OptiMinimalAngle");
                    if (row != null)
                    {
                        result.MinCutAngle = Convert.ToDouble(row.WPM_N);
                    }
                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_OptiMaximumAngle");
                    if (row != null)
                    {
                        result.MaxCutAngle = Convert.ToDouble(row.WPM_N);
                    }
                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_OptiMaximalLongueur");
                    if (row != null)
                    {
                        result.MaxCutLength = Convert.ToDouble(row.WPM_N);
                    }

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_OptiMinimumOxy");
                    if (row != null)
                    {
                        result.MinCutAngleOxy = Convert.ToDouble(row.WPM_N);
                    }
                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_OptiMaximumOxy");
                    if (row != null)
                    {
                        result.MaxCutAngleOxy = Convert.ToDouble(row.WPM_N);
                    }

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_OptiMinimumPlasma");
                    if (row != null)
                    {
                        result.MinCutAnglePlasma = Convert.ToDouble(row.WPM_N);
                    }
                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_OptiMaximumPlasma");
                    if (row != null)
                    {
                        result.MaxCutAnglePlasma = Convert.ToDouble(row.WPM_N);
                    }
                }

                // Techno is assigned only when the key exists; otherwise it keeps the default
                // value of WksCuttingTechno.
                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_OxyPlasma");
                if (row != null)
                {
                    result.Techno = row.WPM_N.ToEnumType<WksCuttingTechno>();
                }

                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_Marking");
                // BackWebMarking is looked up only inside this block, so it can be true only when
                // Marking is also true.
                if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                {
                    result.Marking = true;

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_MarkingBackWeb");
                    if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                    {
                        result.BackWebMarking = true;
                    }
                }

                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_Milling");
                if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                {
                    result.Milling = true;
                }

                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_Chamfer");
                if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                {
                    result.Chamfer = true;
                }

                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_Scribing");
                // Both scribing sub-options are read only when Scribing is on, so neither can be
                // true without it.
                if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                {
                    result.Scribing = true;

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_ScribingBackWeb");
                    if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                    {
                        result.BackWebScribing = true;
                    }
                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_ScribingInnerFaces");
                    if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                    {
                        result.ScribingInnerFaces = true;
                    }
                }

                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_Drilling");
                if (row != null && Convert.ToInt32(row.WPM_N) == 1)
                {
                    result.Drilling = true;
                }

                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_CoupeMacro");
                // This flag uses "greater than 0" rather than "equals 1": a stored 2 turns
                // SawingMacro on, whereas a 2 for WsPm_Marking leaves Marking off.
                if (row != null && Convert.ToInt32(row.WPM_N) > 0)
                {
                    result.SawingMacro = true;

                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_CoupeMacroSemelle");
                    if (row != null && Convert.ToInt32(row.WPM_N) > 0)
                    {
                        result.SawingMacroPincherSide = true;
                    }
                }

                // A missing key gives -1. NotchCutting is read only when the value is exactly 3;
                // for any other value it stays false.
                result.Notch = FromModelToHostValue_Int(wsParamTable, wsId, "WsPm_Notch");
                if (result.Notch == 3)
                {
                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_NotchCutting");
                    result.NotchCutting = row != null && Convert.ToInt32(row.WPM_N) > 0;
                }
                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPm_AngleCutTop");
                // AngleFlangeCut is assigned on every pass, so a missing key sets it to false
                // instead of leaving it untouched.
                result.AngleFlangeCut = row != null && Convert.ToInt32(row.WPM_N) > 0;

                // The -1 passed here is the value used when a key is missing, which matches the
                // property initializers.
                result.R90 = FromModelToHostValue_Int(wsParamTable, wsId, "CncMacroR90", -1);
                result.Rotation = FromModelToHostValue_Int(wsParamTable, wsId, "CncMacroRotation", -1);
                result.Rotation90 = FromModelToHostValue_Int(wsParamTable, wsId, "CncMacroRotation90", -1);
                result.SymX = FromModelToHostValue_Int(wsParamTable, wsId, "CncMacroSymX", -1);
                result.SymY = FromModelToHostValue_Int(wsParamTable, wsId, "CncMacroSymY", -1);
                result.SymXY = FromModelToHostValue_Int(wsParamTable, wsId, "CncMacroSymXY", -1);
                // The same key feeds both weights. When it is present both get the same number;
                // when it is missing, the plate value is -1 and the other is 220.
                result.R90MaxLinearWeightForPlate = FromModelToHostValue_Double(wsParamTable, wsId, "CncMacroR90MaxLinearWeight", -1);
                result.R90MaxLinearWeight = FromModelToHostValue_Double(wsParamTable, wsId, "CncMacroR90MaxLinearWeight", 220);
                // A missing key gives -1, which these casts turn into the enum value with that
                // number, whether or not the enum names it.
                result.CncPositionMacro = (CncPositionMacro)FromModelToHostValue_Int(wsParamTable, wsId, "CncPositionMacro", -1);
                result.CncUManagement = (UManagement)FromModelToHostValue_Int(wsParamTable, wsId, "CncUManagement", -1);
                result.CncMachineType = (MachineType)FromModelToHostValue_Int(wsParamTable, wsId, "CncMachineType", -1);
                result.CncR90MaxHeight = FromModelToHostValue_Double(wsParamTable, wsId, "CncMacroHolesWebHeightLimit", 0);
                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "CncMillingMacroGrouppingMinLength");
                if (row != null)
                    result.CncMillingMacroGrouppingMinLength = row.WPM_N.ToDouble(0);

                row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "CncUnequalAngleRotation");
                if (row != null)
                {
                    result.UnequalAngleRotation = row.WPM_N.ToBoolean(false);
                }

                // The default is converted to its number and parsed back by FromModelTo_T. With no
                // key, the result is therefore CncHolesFace.NotManaged.
                result.HolesFace = FromModelTo_T<CncHolesFace>(wsParamTable, wsId, "WsPr_CNCHolesFace", CncHolesFace.NotManaged);

                // The comparison is against the enum value 0. The two dependent flags are read
                // only when HolesFace is not 0, and otherwise stay false.
                if (result.HolesFace != 0)
                {
                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPr_CNCBackWeb");
                    result.HolesFaceBackWeb = row != null && Convert.ToInt32(row.WPM_N) > 0;
                    row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), "WsPr_CNPerDrilling");
                    result.HolesFaceDrillThrough = row != null && Convert.ToInt32(row.WPM_N) > 0;
                }
            }

            if (wsMacroTable != null)
            {
                // DataRowCollection.Find searches by the table's primary key and throws when the
                // DataTable has none. Coping is true when a row keyed by wsId exists.
                result.Coping = wsMacroTable.Rows.Find(wsId) != null;
            }

            if (wsTable != null)
            {
                var wsRow = wsTable.FindPrimaryKey(wsId);
                if (wsRow != null)
                {
                    // (WsType)(-1) is the fallback passed to ToEnumType. The branches below assign
                    // the same value when the row or the table is missing, so WsType never keeps
                    // its default when the workstation table lacks the id.
                    result.WsType = wsRow["Nm_TypeWs"].ToEnumType<WsType>((WsType)(-1));
                    result.WsBrand = wsRow["Nm_MarqueWs"].ToInt32(-1);
                }
                else
                {
                    result.WsType = (WsType)(-1);
                }
            }
            else
            {
                result.WsType = (WsType)(-1);
            }

            return result;
        }

        /// <summary>
        /// The default is returned when the table is null or the key is missing. When a row exists,
        /// -1 is the fallback passed to ToInt32, whatever the caller's default.
        /// </summary>
        private static int FromModelToHostValue_Int(WSPARAM_Table wsParamTable, int wsId, string key, int defaultValue = -1)
        {
            if (wsParamTable != null)
            {
                WSPARAM_Row row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), key);
                if (row != null)
                {
                    return row.WPM_N.ToInt32(-1);
                }
                return defaultValue;
            }
            return defaultValue;
        }

        private static T FromModelTo_T<T>(WSPARAM_Table wsParamTable, int wsId, string key, T defaultValue) where T : Enum
        {
            int value = FromModelToHostValue_Int(wsParamTable, wsId, key, Convert.ToInt32(defaultValue));
            // Enum.Parse accepts a numeric string and returns that value even if T defines no
            // member for it. A stored 7 therefore yields (T)7 rather than an exception.
            return (T)Enum.Parse(typeof(T), value.ToString());
        }

        private static double FromModelToHostValue_Double(WSPARAM_Table wsParamTable, int wsId, string key, double defaultValue = 0)
        {
            if (wsParamTable != null)
            {
                WSPARAM_Row row = wsParamTable.FindPrimaryKey(Convert.ToInt32(wsId), key);
                if (row != null)
                {
                    return row.WPM_N.ToDouble(defaultValue);
                }
                return defaultValue;
            }
            return defaultValue;
        }
    }
}
