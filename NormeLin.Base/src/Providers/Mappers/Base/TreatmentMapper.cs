/*
 * Extension methods map between treatment data rows and logic objects in both directions. ToPoco
 * reads a Treatment_Row, or every row of a Treatment_Table, into ITreatment objects and turns
 * integer columns into enum values. ToNewRow creates a row for a given table and fills it through
 * ToRow, which writes a save object's fields back and stores the enums as integers. The same
 * ToNewRow and ToRow pair exists for the link between a treatment and a tooling.
 */
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Treatment;
using NormeLin.Base.Treatment_Tooling;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Base;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.Base
{
    internal static class TreatmentMapper
    {
        //Treatment_Table (DataSet from Data Source)
        internal static ITreatment ToPoco(this Treatment_Row treatmentRow)
        {
            ITreatment treatment = null;

            // A null row gives null instead of a treatment.
            if (treatmentRow != null)
            {
                treatment = MapperHelper.GetLogicObjectReference<Logic.Objects.Base.Treatment>(treatmentRow);
                treatment.Id = treatmentRow.TRT_ID.ToInt32(0);
                treatment.Name = treatmentRow.TRT_NOM.ToTrim();
                treatment.Description = treatmentRow.TRT_DES.ToTrimNullable();
                treatment.ToolingPartType = treatmentRow.TRT_TYP.ToEnumType<ToolingPartType>();
                treatment.ToolingStatus = treatmentRow.TRT_USI.ToEnumType<ToolingStatus>();
                treatment.Scope = treatmentRow.TRT_SCOPE.ToEnumType<TreatmentScope>();
            }
            return treatment;
        }

        internal static List<ITreatment> ToPoco(this Treatment_Table treatmentTable)
        {
            var treatments = new List<ITreatment>();
            // A null or empty table gives an empty list, never null; otherwise each row is added
            // in table order.
            if (treatmentTable != null && treatmentTable.Count > 0)
            {
                treatments = new List<ITreatment>();
                foreach (var treatmentRow in treatmentTable)
                {
                    treatments.Add(treatmentRow.ToPoco());
                }
            }
            return treatments;
        }

        //Treatment save by user
        internal static Treatment_Row ToNewRow(this ITreatmentSave treatment, Treatment_Table treatmentTable)
        {
            // The row is built against the table's underlying table so its columns match; ToRow
            // then fills it.
            var treatmentRow = new Treatment_Row(treatmentTable.GetTable());
            treatment.ToRow(treatmentRow);
            return treatmentRow;
        }

        internal static void ToRow(this ITreatmentSave treatment, Treatment_Row treatmentRow)
        {
            // The explicit cast throws InvalidCastException if the save object does not also
            // implement ILogicObject.
            treatmentRow.LogicObject = (ILogicObject)treatment;
            // Enums are stored by their integer values, the form that ToPoco converts back with
            // ToEnumType.
            treatmentRow.TRT_TYP = (int)treatment.ToolingPartType;
            treatmentRow.TRT_NOM = treatment.Name;
            treatmentRow.TRT_DES = treatment.Description;
            treatmentRow.TRT_USI = (int)treatment.ToolingStatus;
            treatmentRow.TRT_SCOPE = (int)treatment.Scope;
        }

        internal static Treatment_Tooling_Row ToNewRow(this ITreatmentToolingSave treatmentTooling, Treatment_Tooling_Table treatmentToolingTable)
        {
            // The row is built the same way as a treatment row, against the given table's
            // underlying table, before ToRow fills it.
            var treatmentToolingRow = new Treatment_Tooling_Row(treatmentToolingTable.GetTable());
            treatmentTooling.ToRow(treatmentToolingRow);
            return treatmentToolingRow;
        }

        internal static void ToRow(this ITreatmentToolingSave treatmentTooling, Treatment_Tooling_Row treatmentToolingRow)
        {
            // Only the two ids are written besides the logic object, linking one treatment to one
            // tooling.
            treatmentToolingRow.LogicObject = (ILogicObject)treatmentTooling;
            treatmentToolingRow.TRT_ID = treatmentTooling.TreatmentId;
            treatmentToolingRow.TOL_ID = treatmentTooling.ToolingId;
        }
    }
}
