/*
 * Builds SQL query text that selects workstation rows for one workshop, matching the given cpyId
 * against WsWorkShopId; no method runs a query. Most queries left-join WorkingCapacity on a single
 * fixed CaseDay, so workstations without that row still appear with null capacity columns. The
 * methods differ in which process, group, machine or type tables they join and in how they narrow
 * the rows: by start process, by one workstation id, by an id set, by nesting type, or by the
 * parts a workstation can take. Each method builds its text independently of the others, so no
 * call order is required.
 */
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Ws
{
    // Enums here are ValvoNia.Base's (NormeLin.Plm.Enums, nearer, holds no NestingType).
    using Enums = ValvoNia.Base.Enums;
    using WorkstationType = ValvoNia.Base.WorkstationType;
    public static partial class Ws_Factory
    {

        #region Attribut
        private static System.Data.Common.DbDataAdapter dataAdapter = default(System.Data.Common.DbDataAdapter);        // Data Adapter
        #endregion



        /// <summary>
        /// Uses the sup-qualified tables, and the inner join to wsprocess keeps only workstations
        /// that have a wsprocess row, giving one row per such match. Each fragment ends in a space
        /// or Environment.NewLine so the keywords stay separated; for example, cpyId 5 ends the
        /// text with "where WsWorkShopId = 5" and "and wstypeint&lt;99".
        /// </summary>
        public static string RequeteWsForCompany(int cpyId)
        {
            string orad = "";
            orad += $"select * from sup.ws " + Environment.NewLine;
            orad += $"inner join sup.wsprocess on (wsprocess.idws = ws.id) " + Environment.NewLine;
            orad += $"left outer join DEV.WorkingCapacity on (Ws.Id = WorkingCapacity.WsId and WorkingCapacity.CaseDay = '01-01-1900') " + Environment.NewLine;
            orad += $"where WsWorkShopId = {cpyId}" + Environment.NewLine;
            orad += $"and wstypeint<99";

            return orad;
        }

        /// <summary>
        /// Unlike the other builders, this filters on an exact WsWSType equal to the enum's integer
        /// value and adds no "&lt;99" limit.
        /// </summary>
        public static string RequeteWsTypeForCompany(int cpyId, WorkstationType.WsType type)
        {
            string orad = "";
            orad += $"select * from ws " + Environment.NewLine;
            orad += $"inner join wsprocess on (wsprocess.idws = ws.id) " + Environment.NewLine;
            orad += $"left outer join WorkingCapacity on (Ws.Id = WorkingCapacity.WsId and WorkingCapacity.CaseDay = '01-01-1900') " + Environment.NewLine;
            orad += $"where WsWorkShopId = {cpyId}" + Environment.NewLine;
            orad += $"and WsWSType  ={(int)type}";

            return orad;
        }

        public static string RequeteWsForCompanyWithStartWs(int cpyId, string startPointName)
        {
            // Doubling each single quote keeps the name inside its SQL literal, so O'Neil becomes
            // O''Neil. A null startPointName leaves startPoint null, which interpolates as an
            // empty string, so the query then compares against ''.
            string startPoint = startPointName?.Replace("'", "''");

            var oradd = "";
            oradd += $"select * from ws " + Environment.NewLine;
            oradd += $"inner join Process on (ws.processId = Process.Id) " + Environment.NewLine;
            oradd += $"inner join Groupe on (Process.groupeId = Groupe.Id) " + Environment.NewLine;
            // Groupe is joined back to Process under the alias Process1, which is the group's own
            // process; the start point is matched against that alias by code or label, while
            // Nature and Active are tested on the workstation's own process.
            oradd += $"inner join Process as Process1 on (Process1.Id = Groupe.ProcessId) " + Environment.NewLine;
            oradd += $"left outer join WorkingCapacity on (Ws.Id = WorkingCapacity.WsId and WorkingCapacity.CaseDay = '01-01-1900') " + Environment.NewLine;
            oradd += $"where WsWorkShopId = {cpyId}" + Environment.NewLine;
            oradd += $"and (Process1.Code ='{startPoint}' or Process1.Libelle = '{startPoint}') " + Environment.NewLine;
            oradd += $"and Process.Nature=0 " + Environment.NewLine;
            oradd += $"and Process.Active=1 " + Environment.NewLine;
            oradd += $"and WsWSType<99";

            return oradd;
        }

        public static string RequeteWsForCompanyAndtWs1Id(int cpyId, int ws1Id)
        {
            var oradd = "";
            oradd += $"select * from ws " + Environment.NewLine;
            oradd += $"inner join Process on (ws.processId = Process.Id) " + Environment.NewLine;
            oradd += $"inner join Groupe on (Process.groupeId = Groupe.Id) " + Environment.NewLine;
            oradd += $"left outer join WorkingCapacity on (Ws.Id = WorkingCapacity.WsId and WorkingCapacity.CaseDay = '01-01-1900') " + Environment.NewLine;
            oradd += $"where WsWorkShopId = {cpyId}" + Environment.NewLine;
            // A ws1Id of zero or below adds no id filter, so the query returns every matching
            // workstation of the workshop. For example, 42 adds "and (Ws.Id = 42)".
            if (ws1Id > 0)
                oradd += $"and (Ws.Id = {ws1Id.ToString()}) " + Environment.NewLine;
            oradd += $"and Process.Nature=0 " + Environment.NewLine;
            oradd += $"and WsWSType<99 " + Environment.NewLine;
            oradd += $"and Process.Active=1 " + Environment.NewLine;
            // This builder additionally requires an active group, which
            // RequeteWsForCompanyWithStartWs does not check.
            oradd += $"and Groupe.Active=1 " + Environment.NewLine;
            return oradd;
        }

        public static string RequeteWsFromList(int cpyId, HashSet<int> wsIds)
        {
            var osal = "";
            // Only ws and WorkingCapacity columns are selected, because no process table is joined
            // here.
            osal += $"select ws.*, WorkingCapacity.* from ws " + Environment.NewLine;
            osal += $"left outer join WorkingCapacity on (Ws.Id = WorkingCapacity.WsId and WorkingCapacity.CaseDay = '01-01-1900') " + Environment.NewLine;
            osal += $"where WsWorkShopId = {cpyId}" + Environment.NewLine;
            osal += $"and ID in ( " + Environment.NewLine;
            // The HashSet holds each id once, and the list follows the set's enumeration order;
            // for example, {3, 8} gives "3,8". A null set throws from the LINQ Select call.
            string wssss = string.Join(",", wsIds.Select(id => id.ToString()));

            osal += $"{wssss} " + Environment.NewLine;
            osal += $" )" + Environment.NewLine;

            return osal;
        }

        public static string RequeteWorkstationForType(int cpyId, Enums.NestingType nestingType)
        {
            string oraya = "select * from ws " + Environment.NewLine +
                            "inner join process on ws.processId = process.Id " + Environment.NewLine +
                            "left outer join ressource on ws.firsAvlblRessId=ressource.Id " + Environment.NewLine +
                            "left outer join ressource as ressource1 on ws.currAvlblRessId=ressource1.Id " + Environment.NewLine +
                            "left outer join WorkingCapacity on(Ws.Id = WorkingCapacity.WsId and WorkingCapacity.CaseDay = '01-01-1900') " + Environment.NewLine +
                            "where WsWorkShopId = " + cpyId + Environment.NewLine;

            // Each interpolation such as {type = 1} is an assignment expression whose value is the
            // assigned number, so that number is written into the SQL text.
            int type;
            // NestingType values with no case here add no type condition, so every workstation
            // type of the workshop is returned.
            switch (nestingType)
            {
                case Enums.NestingType.Barre:

                    // The opening "(" here and the closing " )" on the last line group the OR
                    // terms, so they apply together under the single AND.
                    oraya += $"and (WsWsType = {type = 1}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 131073}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 65537}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 262145} ) ";
                    break;

                case Enums.NestingType.Tole:
                    oraya += $"and (WsWsType = {type = 7}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 196615}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 65543}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 262151}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 131079} ) ";
                    break;

                // None combines the Tole and Barre lists into one OR group.
                case Enums.NestingType.None:
                    oraya += $"and (WsWsType = {type = 7}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 196615}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 65543}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 262151}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 131079}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 1}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 131073}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 65537}" + Environment.NewLine;
                    oraya += $"or WsWsType = {type = 262145} ) ";
                    break;
            }
            return oraya;
        }


        /// <summary>
        /// Returns the distinct placeable-workstation rows for the given parts, with the process
        /// label; bradavanPart must not be null or empty.
        /// </summary>
        public static string RequeteWorkstationForTypeAndPart(int cpyId, Enums.NestingType nestingType, List<int> bradavanPart, bool gestionT = false, bool gestionHaunch = false, int qty = 1)
        {
            string orao = string.Empty;

            // A single part is matched with FromDefPartId equality, while several parts take the
            // IN list built in the else branch. The two branches also differ: only the multi-part
            // branch adds process.nature=0.
            if (bradavanPart.Count == 1)
            {
                orao += $"select distinct TableWsPosableSurPart.* , Process.Libelle from  TableWsPosableSurPart inner join Process on(Process.Id = TableWsPosableSurPart.processId) " + Environment.NewLine;
                orao += $"inner join ws on TableWsPosableSurPart.WsId=ws.id " + Environment.NewLine;
                orao += $"left outer join RefIdMachine on RefIdMachine.WsId=Ws.Id " + Environment.NewLine;
                orao += $"left outer join MachineParameter on MachineParameter.RefId=RefIdMachine.Id " + Environment.NewLine;

                if (gestionT)
                {
                    orao += $"left outer join MachineTParameter on MachineTParameter.machineId=MachineParameter.Id " + Environment.NewLine;
                    orao += $"left outer join MachineGroupeT on MachineGroupeT.machineId=MachineParameter.Id " + Environment.NewLine;
                    // After the two left joins, this inner join keeps only machines that belong to
                    // a GroupeT, so enabling gestionT can drop rows.
                    orao += $"inner join GroupeT on MachineGroupeT.groupeId=GroupeT.Id " + Environment.NewLine;
                }
                if (gestionHaunch)
                {
                    // Both joins are inner, so with gestionHaunch only machines that have a
                    // MachineHaunch entry linked to a CompanyHaunch row remain.
                    orao += $"inner join MachineHaunch on MachineHaunch.machineId=MachineParameter.Id " + Environment.NewLine;
                    orao += $"inner join CompanyHaunch  on CompanyHaunch.Id=MachineHaunch.CompanyHaunchId " + Environment.NewLine;
                }
                // A qty above 1 requires a GeomDisplayParameter row, reached through the machine's
                // geometry rows, so machines without display geometry are excluded.
                if (qty > 1)
                {
                    orao += $"left outer join RefIdMachineGeom on RefIdMachine.Id=RefIdMachineGeom.RefIdMachineId  " + Environment.NewLine;
                    orao += $"inner join GeomDisplayParameter on GeomDisplayParameter.MacGeomId = RefIdMachineGeom.Id " + Environment.NewLine;
                }

                // Param.WsToolingForGrpFab is read at call time; when set, it adds both this
                // WsProcess join and the extra type filter after the part condition.
                if (Param.WsToolingForGrpFab)
                {
                    orao += $"inner join WsProcess on Ws.Id = WsProcess.IdWs " + Environment.NewLine;
                }

                orao += $"where ws.WsWorkShopId = {cpyId}" + Environment.NewLine;
                // This excludes workstations whose WorkingCapacity row for the fixed CaseDay
                // satisfies both pause comparisons; workstations without such a row are kept.
                orao += $"and ws.Id not in (select wsId from WorkingCapacity where CaseDay='01-01-1900' and (WorkingCapacity.MorningStartPause<=WorkingCapacity.MorningEndPause and WorkingCapacity.AfternoonStartPause<= WorkingCapacity.AfternoonEndPause + '23:59:59')) " + Environment.NewLine;
                orao += $"and (WsWsType<99) " + Environment.NewLine;
                // Only Barre and Tole add a type list here, so None adds nothing beyond "<99". In
                // RequeteWorkstationForType, by contrast, None lists both sets.
                switch (nestingType)
                {
                    case Enums.NestingType.Barre:
                        orao += $"and (WsWSType=1 or WsWSType=131073 or  WsWSType=65537 or  WsWSType=262145) " + Environment.NewLine;
                        break;
                    case Enums.NestingType.Tole:
                        orao += $"and ( WsWSType=7 or  WsWSType=196615 or  WsWSType=65543 or  WsWSType=262151 or  WsWSType=131079) " + Environment.NewLine;
                        break;
                }
                // This fragment has no trailing newline, so the optional clause below begins with
                // a space to keep the tokens apart.
                orao += $"and FromDefPartId = {bradavanPart[0]}";

                if (Param.WsToolingForGrpFab)
                {
                    orao += $" and (WsType <=99 and  (WsWSType=1 or WsWSType=131073 or  WsWSType=65537 or  WsWSType=262145 or  WsWSType=7 or  WsWSType=196615 or  WsWSType=65543 or  WsWSType=262151 or  WsWSType=131079 )) ";
                }
            }
            else
            {
                // Builds a comma-separated id list, e.g. parts 12, 40, 7 give "12,40,7)". An empty
                // bradavanPart throws on bradavanPart[0] here, and the Count == 1 test above also reads
                // bradavanPart[0], so callers must pass at least one part.
                string _part = $"{bradavanPart[0]}";
                // The loop starts at index 1 because element 0 has already been written without a
                // leading comma.
                int i = 1;
                while (i < bradavanPart.Count)
                {
                    _part += $",{bradavanPart[i]}";
                    i++;
                }
                // The trailing ")" closes the "in(" written in the where clause below.
                _part += $")";

                orao += $"select distinct TableWsPosableSurPart.* , Process.Libelle from  TableWsPosableSurPart inner join Process on(Process.Id = TableWsPosableSurPart.processId) " + Environment.NewLine;
                orao += $@"inner join ws on TableWsPosableSurPart.WsId=ws.id " + Environment.NewLine;
                orao += $"left outer join RefIdMachine on RefIdMachine.WsId=Ws.Id " + Environment.NewLine;
                orao += $"left outer join MachineParameter on MachineParameter.RefId=RefIdMachine.Id " + Environment.NewLine;

                if (gestionT)
                {
                    orao += $"left outer join MachineTParameter on MachineTParameter.machineId=MachineParameter.Id " + Environment.NewLine;
                    orao += $"left outer join MachineGroupeT on MachineGroupeT.machineId=MachineParameter.Id " + Environment.NewLine;
                    orao += $"inner join GroupeT on MachineGroupeT.groupeId=GroupeT.Id " + Environment.NewLine;
                }

                if (gestionHaunch)
                {
                    orao += $"inner join MachineHaunch on MachineHaunch.machineId=MachineParameter.Id " + Environment.NewLine;
                    orao += $"inner join CompanyHaunch  on CompanyHaunch.Id=MachineHaunch.CompanyHaunchId " + Environment.NewLine;
                }
                if (qty > 1)
                {
                    orao += $"left outer join RefIdMachineGeom on RefIdMachine.Id=RefIdMachineGeom.RefIdMachineId  " + Environment.NewLine;
                    orao += $"inner join GeomDisplayParameter on GeomDisplayParameter.MacGeomId = RefIdMachineGeom.Id " + Environment.NewLine;
                }

                if (Param.WsToolingForGrpFab)
                {
                    orao += $"inner join WsProcess on Ws.Id = WsProcess.IdWs " + Environment.NewLine;
                }

                orao += $"where ws.WsWorkShopId = {cpyId}" + Environment.NewLine;
                orao += $"and FromDefPartId in(" + Environment.NewLine;
                // _part already holds the closing parenthesis, so the next AND follows the
                // finished IN list directly.
                orao += $"{_part}" + Environment.NewLine;
                orao += $"and process.nature=0 " + Environment.NewLine;
                orao += $"and ws.Id not in (select wsId from WorkingCapacity where CaseDay='01-01-1900' and (WorkingCapacity.MorningStartPause<=WorkingCapacity.MorningEndPause and WorkingCapacity.AfternoonStartPause<= WorkingCapacity.AfternoonEndPause + '23:59:59'))" + Environment.NewLine;
                orao += $"and (WsWsType<99)" + Environment.NewLine;
                switch (nestingType)
                {
                    case Enums.NestingType.Barre:
                        orao += $"and (WsWSType=1 or WsWSType=131073 or  WsWSType=65537 or  WsWSType=262145) " + Environment.NewLine;
                        break;
                    case Enums.NestingType.Tole:
                        orao += $"and (WsWSType=7 or  WsWSType=196615 or  WsWSType=65543 or  WsWSType=262151 or  WsWSType=131079) " + Environment.NewLine;
                        break;
                }
                if (Param.WsToolingForGrpFab)
                {
                    orao += $" and (WsType <=99 and  (WsWSType=1 or WsWSType=131073 or  WsWSType=65537 or  WsWSType=262145 or  WsWSType=7 or  WsWSType=196615 or  WsWSType=65543 or  WsWSType=262151 or  WsWSType=131079 )) ";
                }
                // These append only line breaks and add no conditions to the query.
                orao += $"" + Environment.NewLine;
                orao += $"" + Environment.NewLine;
            }

            return orao;
        }
    }
}
