/*
 * Converts data-layer row objects into API model objects with static, side-effect-free functions.
 * Each function reads columns through conversion extensions (ToInt32, ToTrim, their Nullable
 * variants and enum converters) and builds a new model instance. Company options are copied only
 * for the flags requested by the caller. OperationTableToOperationList builds on
 * OperationRowToOperation, mapping each row of a table in turn.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using NormeLin.Base.Employee;
using NormeLin.Base.Operation;
using NormeLin.Base.OperationType;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Enums;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Ancillary
{
    internal static class Mappers
    {
        /// <summary>
        /// Name and Id are always filled, and each option is added only if its flag is present in
        /// optionsToLoad. The flags are checked in a fixed order, so for example AutomaticMark |
        /// Layout adds exactly two options, AutomaticMark first and Layout second, whatever order
        /// the caller wrote them in. Each option value is taken as a string from its own column.
        /// </summary>
        internal static Jalvavel.Processes.Api.Model.Company CompanyRowToCompany(NormeLin.Base.Company.Company_Row companyRow, CompanyOptionType optionsToLoad)
        {
            Jalvavel.Processes.Api.Model.Company result = new Jalvavel.Processes.Api.Model.Company();
            result.Name = companyRow.CPY_NAM.ToTrim();
            result.Id = companyRow.CPY_ID.ToInt32();
            if (optionsToLoad.HasFlag(CompanyOptionType.AutomaticMark))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.AutomaticMark, companyRow.CPY_AUTO_MARK_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.WeldSymbol))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.WeldSymbol, companyRow.CPY_WELD_SYMBOL_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.Scribing))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.Scribing, companyRow.CPY_SCRIBING_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.LeadCuts))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.LeadCuts, companyRow.CPY_LEADCUTS_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.ShopDrawing))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.ShopDrawing, companyRow.CPY_SHOPDRAWING_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.Dimensioning))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.Dimensioning, companyRow.CPY_DIMENSIONING_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.PositionMark))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.PositionMark, companyRow.CPY_POSMARK_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.Drafter))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.Drafter, companyRow.CPY_DRAFTER_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.Probing))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.Probing, companyRow.CPY_PROBING_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.CuttingZone))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.CuttingZone, companyRow.CPY_CUTTING_ZONE_OPT.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.RotationPriority))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.RotationPriority, companyRow.CPY_ROTATION_PRIORITY.ToStringValue()));
            if (optionsToLoad.HasFlag(CompanyOptionType.Layout))
                result.AddOption(new Jalvavel.Processes.Api.Model.CompanyOption(CompanyOptionType.Layout, companyRow.CPY_LAYOUT.ToStringValue()));

            return result;
        }
        /// <summary>
        /// Unlike the other ids, UserId is read with -1 passed to ToInt32. IsSupervisor counts any
        /// positive value as true, so a stored 2 gives true and 0 or a negative gives false.
        /// IsShipper and IsStocker are both tested against the same EmployeeFunctions flags value,
        /// so one employee can be both.
        /// </summary>
        internal static Jalvavel.Processes.Api.Model.Employee EmployeeRowToEmployee(NormeLin.Base.Employee.Employee_Row employeeRow)
        {
            return new Jalvavel.Processes.Api.Model.Employee()
            {
                Id = employeeRow.EMP_ID.ToInt32(),
                Name = employeeRow.EMP_NAME.ToTrim(),
                Matricule = employeeRow.EMP_REG_NUM.ToTrim(),
                Badge = employeeRow.EMP_BADGE_NUM.ToTrim(),
                FirstName = employeeRow.EMP_1ST_NAME.ToTrim(),
                UserId = employeeRow.USR_ID.ToInt32(-1),
                IsSupervisor = employeeRow.EMP_SUPER.ToInt32() > 0,
                IsShipper = employeeRow.EmployeeFunctions.HasFlag(EmployeeFunction.Shipper),
                IsStocker = employeeRow.EmployeeFunctions.HasFlag(EmployeeFunction.Stocker),
                TodayMoodParam = employeeRow.EMD_MOOD_PARAM.ToEnumType<MoodStatus>(),
                TodayMoodValue = employeeRow.EMD_MOOD.ToEnumType<EmployeeMood>()
            };
        }
        /// <summary>
        /// Enabled is true only for a stored value of exactly 1, so 2 gives false; this is stricter
        /// than the "greater than zero" rule used for IsSupervisor.
        /// </summary>
        internal static OperationType OperationTypeRowToOperationType(OperationType_Row operationTypeRow)
        {
            return new OperationType()
            {
                Id = operationTypeRow.OTY_ID.ToInt32(),
                Name = operationTypeRow.OTY_NAM.ToTrim(),
                Description = operationTypeRow.OTY_DES.ToTrim(),
                DefaultDuration = operationTypeRow.OTY_DUR.ToInt32(),
                Enabled = operationTypeRow.OTY_ACT.ToInt32() == 1
            };
        }
        /// <summary>
        /// Name and Description are read from the operation type's columns (OTY_NAM, OTY_DES), not
        /// from operation-specific ones. Links to project, drawing, employee, workstation, phase
        /// and job use the nullable converters, so a missing link stays null. StartDateTime,
        /// Duration and Validated are always converted to non-null values, while EndDateTime may be
        /// null.
        /// </summary>
        internal static Jalvavel.Processes.Api.Model.Operation OperationRowToOperation(NormeLin.Base.Operation.Operation_Row operationRow)
        {
            return new Jalvavel.Processes.Api.Model.Operation()
            {
                Id = operationRow.OPE_ID.ToInt32(),
                Name = operationRow.OTY_NAM.ToTrim(),
                OperationTypeId = operationRow.OTY_ID.ToInt32(),
                Description = operationRow.OTY_DES.ToTrimNullable(),
                ProjectId = operationRow.COM_ID.ToInt32Nullable(),
                ProjectName = operationRow.COM_NAM.ToTrimNullable(),
                DrawingId = operationRow.DWG_ID.ToInt32Nullable(),
                DrawingName = operationRow.DWG_NAM.ToTrimNullable(),
                EmployeeId = operationRow.EMP_ID.ToInt32Nullable(),
                EmployeeName = operationRow.EMP_NAME.ToTrimNullable(),
                WorkstationId = operationRow.WS_ID.ToInt32Nullable(),
                WorkstationName = operationRow.WS_NAM.ToTrimNullable(),
                CompanyName = operationRow.CPY_NAM.ToTrimNullable(),
                StartDateTime = operationRow.OPE_DAT_STA.ToDateTime(),
                EndDateTime = operationRow.OPE_DAT_END.ToDateTimeNullable(),
                Duration = operationRow.OPE_DUR.ToInt32(),
                Validated = operationRow.OPE_VAL.ToBoolean(),
                PhaseId = operationRow.FAS_ID.ToInt32Nullable(),
                PhaseName = operationRow.FAS_NAM.ToTrimNullable(),
                JobId = operationRow.JOB_ID.ToInt32Nullable(),
                JobName = operationRow.JOB_NAM.ToTrimNullable()
            };
        }
        /// <summary>
        /// Returns null both for a null table and for a table with no rows, never an empty list, so
        /// callers must null-check. Rows are mapped in the table's enumeration order, one model per
        /// row.
        /// </summary>
        internal static List<Jalvavel.Processes.Api.Model.Operation> OperationTableToOperationList(NormeLin.Base.Operation.Operation_Table operationTable)
        {
            List<Jalvavel.Processes.Api.Model.Operation> operationList = null;
            if (operationTable != null)
            {
                if (operationTable.Count > 0)
                {
                    operationList = new List<Jalvavel.Processes.Api.Model.Operation>();
                    foreach (NormeLin.Base.Operation.Operation_Row operationRow in operationTable)
                    {
                        operationList.Add(OperationRowToOperation(operationRow));
                    }
                }
            }
            return operationList;
        }
    }
}
