/*
 * Builds SQL Server query text for project part components and runs it, either on the shared main
 * connection or on a connection passed in. The two import queries pick component rows for one
 * import number and the current company, and the first can narrow them further by two optional
 * lists of drawing references sent as table parameters. The two search methods share one shape:
 * FillSearchConditions turns the criteria into optional filter fragments, the fixed text and those
 * fragments are joined after WHERE 1 = 1, and GetSearchTable runs the result. Readers and commands
 * go back to the caller to read or execute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Base.Filter;
using NormeLin.Base.Properties;
using NormeLin.Base.Tools;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        /// <summary>
        /// Returns a reader over the components of drawings whose num, read as a number, equals
        /// iNoImport, within the current company and with disabled components left out. Passing
        /// bridadorDrawing or bridadorKeyDwg adds a fixed exclusion list and an inclusion test
        /// against that list's Item1 values. Passing both applies both tests, so a row must satisfy
        /// each of them. The reader goes back to the caller to read and dispose.
        /// </summary>
        public static DbDataReader GetProjectComponentForImport(int iNoImport, IEnumerable<ITabGenericStringString> bridadorDrawing = null, IEnumerable<ITabGenericStringStringString> bridadorKeyDwg = null)
        {
            DbCommand cmd = null;
            // mainphase is always the constant 1 here. isWithMaterialCut is 1 only when the linked
            // component's idArcState equals 4. A missing component or a NULL state gives 0,
            // because a NULL comparison is never true. Length and measureUnit come through left
            // joins, so they are NULL when the component has no indicators row.
            string selectText = "select pp.id , pp.idprojectpart as project , 1 as mainphase, pp.number , dr.number as drawingnumber , dr.idref as Ref , g.englishlabel as measureUnit , pi.length ,   pp.mass , pp.density ,  pp.Area , pp.Quantity ,  pp.description , pp.Idstdgroup as ProjectComponentType ,pp.IsVF  as IsDetailed, pp.idprojectpartphase ,(Select f.englishlabel from fluidity f  where f.id  = (select top(1) fk.idfluidity from fluidisation fk where fk.ProjectPartComponent = pp.id  and fk.iscurrent =1 and fk.isdisbled =0 and fk.IsActive=1  ) ) as Fluidity , case when (select top 1 idArcState from component c where c.id = pi.idcomponent) = 4 then 1 else 0 end as isWithMaterialCut " + Environment.NewLine;
            // Only ProjectPartComponent is read WITH(NOLOCK), and the inner join drops components
            // whose drawing row does not exist.
            selectText += "from ProjectPartComponent pp  with(nolock) inner join Drawing dr  on dr.id = pp.idDrawing " + Environment.NewLine;
            selectText += "left outer join projectpartphase ph on ph.id = pp.idprojectpartphase " + Environment.NewLine;
            selectText += "left outer join projectpartindicators pi  on pi.idprojectpartcomponent = pp.id " + Environment.NewLine;
            selectText += "left outer join measureUnit g on g.id = pi.idmeasureunit " + Environment.NewLine;
            // This guard drops only the rows whose own drawing has an empty idref.
            selectText += "where dr.idref <> '' " + Environment.NewLine;
            // When a drawing list is given, rows must also fall outside the fixed reference list
            // and inside @refDrawing.
            if (bridadorDrawing != null)
            {
                selectText += "and" + Environment.NewLine;
                selectText += "dr.idref not in (" + Environment.NewLine;
                selectText += "'GEN152-ST-016-541'," + Environment.NewLine;
                selectText += "'GEN142-ST-008-503'," + Environment.NewLine;
                selectText += "'GEN142-ST-032-504'," + Environment.NewLine;
                selectText += "'GEN116-ST-008-521'," + Environment.NewLine;
                selectText += "'GEN106-ST-008-501'," + Environment.NewLine;
                selectText += "'GEN118-ST-008-011'," + Environment.NewLine;
                selectText += "'GEN156-ST-008-512'," + Environment.NewLine;
                selectText += "'GEN118-ST-008-501'," + Environment.NewLine;
                selectText += "'GEN130-ST-008-011'," + Environment.NewLine;
                selectText += "'GEN130-ST-008-511'," + Environment.NewLine;
                selectText += "'GEN116-ST-008-002'," + Environment.NewLine;
                selectText += "'GEN130-ST-060-512'," + Environment.NewLine;
                selectText += "'GEN888-210-OOO-541'," + Environment.NewLine;
                selectText += "'GEN888-220-OOO-541'," + Environment.NewLine;
                // The inclusion test reads column Item1 of the table parameter, so the list items
                // must supply their value in that column.
                selectText += "'GEN152-ST-032-504') and dr.idref in (select d.Item1 from @refDrawing d) " + Environment.NewLine;
            }
            else
            {
                // Without a list, only a null test is added here, so the clause can still be
                // followed by the later AND conditions.
                selectText += "and dr.idref is not null " + Environment.NewLine;
            }
            // The key-drawing list adds a second fixed exclusion list, which even contains a blank
            // entry, plus a looser match on the reference.
            if (bridadorKeyDwg != null)
            {
                selectText += "and" + Environment.NewLine;
                selectText += "dr.idref not in (" + Environment.NewLine;
                selectText += "'GEN152-ST-016-541'," + Environment.NewLine;
                selectText += "'BENDING TEST APPARATUS -30275'," + Environment.NewLine;
                selectText += "'BLASTING CABINET -203316-401'," + Environment.NewLine;
                selectText += "'PLATFORM SCALE 600kg -300086'," + Environment.NewLine;
                selectText += "'GEN118-ST-008-011'," + Environment.NewLine;
                selectText += "'GEN156-ST-008-512'," + Environment.NewLine;
                selectText += "'GEN118-ST-008-501'," + Environment.NewLine;
                selectText += "'GEN130-ST-008-011'," + Environment.NewLine;
                selectText += "'BRINELL HARDNESS TESTER -301935-401'," + Environment.NewLine;
                selectText += "'FO-ACE-005-12'," + Environment.NewLine;
                selectText += "'  '," + Environment.NewLine;
                selectText += "'GEN116-ST-008-002'," + Environment.NewLine;
                selectText += "'GEN130-ST-060-512'," + Environment.NewLine;
                selectText += "'GEN888-210-OOO-541'," + Environment.NewLine;
                selectText += "'GEN888-220-OOO-541'," + Environment.NewLine;
                // A reference matches either as it stands or rebuilt from its first 10 and last 11
                // characters joined by '-'. For a 22-character reference this swaps the 11th
                // character for a hyphen. For a 21-character one it inserts a hyphen after the
                // 10th. The rows are also held to num '00', which converts to 0 below, so they can
                // only pass when iNoImport is 0.
                selectText += "'GEN152-ST-032-504') and ((dr.idref in (select k.Item1 from @refkeydwg k) or left(dr.idref, 10) + '-' + right(dr.idref, 11) in (select k.Item1 from @refkeydwg k)) and dr.num = '00') " + Environment.NewLine;
            }
            else
            {
                // Without a key list, any non-null num passes this step, and the numeric test on
                // num below then does the selecting.
                selectText += "and dr.num is not null " + Environment.NewLine;
            }
            selectText += "and dr.idcompany = @idcompany " + Environment.NewLine;
            // The IN list holds a single parameter, so this acts as equality with iNoImport after
            // num is converted to bigint.
            selectText += "and Convert(bigint,dr.num) in (" + Environment.NewLine;
            selectText += "@noImport ) " + Environment.NewLine;
            selectText += "and pp.IsDisbled = 0 " + Environment.NewLine;
            // Sorting by reference, then num, number, phase and id keeps all rows of one drawing
            // together for a caller that reads them in sequence.
            selectText += "order by " + Environment.NewLine;
            selectText += "dr.idref , " + Environment.NewLine;
            selectText += "dr.num , " + Environment.NewLine;
            selectText += "pp.number , " + Environment.NewLine;
            selectText += "pp.idprojectpartphase , " + Environment.NewLine;
            selectText += "pp.id";
            cmd = ConnexionManager.PlmMain.GetCommand(selectText);
            // Both scalar parameters are bound on every call, while the table parameters are bound
            // only when their clauses were written into the text.
            ConnexionManager.PlmMain.AddParameter(cmd, "@noImport", DbType.Int32, iNoImport);
            ConnexionManager.PlmMain.AddParameter(cmd, "@idcompany", DbType.Int32, CurrentCompany.ID);
            // The direct cast throws InvalidCastException if the main connection is not a
            // ConnectionMsSqlBase, and only that type offers the list parameter.
            if (bridadorDrawing != null)
            {
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddGenericListParameter(cmd, "@refDrawing", bridadorDrawing);
            }
            if (bridadorKeyDwg != null)
            {
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddGenericListParameter(cmd, "@refkeydwg", bridadorKeyDwg);
            }
            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// Returns an unsorted reader over the components of the drawings whose num equals
        /// iNoImport in the current company. It has no reference filters and no disabled-component
        /// filter. Unlike the method above, it also keeps components whose drawing idref is empty.
        /// </summary>
        public static DbDataReader GetProjectPartComponentForImport(int iNoImport)
        {
            DbCommand cmd = null;
            // isMainphase is 1 only when the phase id is 229. Otherwise it is 0, and also 0 when
            // there is no phase row.
            string selectText = "select d.idref as Ref , pp.number  , pi.Length , pp.mass , pp.Density , pp.Area ,pp.Quantity , lUnit.Englishlabel  as MeasureUnit  , case when ph.id  = 229 then 1 else 0 end as isMainphase " + Environment.NewLine;
            // The simple CASE maps isVF 0 to 0 and every other value to 1, NULL included, since
            // NULL never equals 0.
            selectText += "                            ,pp.description   , d.num as drawingnumber , pp.idstdgroup as ProjectComponentType , case pp.isVF when  0 then 0   else 1 end  as IsDetailed  " + Environment.NewLine;
            selectText += "                            ,fluidity.Englishlabel as Fluidity" + Environment.NewLine;
            selectText += "                            from ProjectPartComponent pp" + Environment.NewLine;
            selectText += "                            left outer join projectpartindicators pi" + Environment.NewLine;
            selectText += "                            on pi.idprojectpartcomponent = pp.id " + Environment.NewLine;
            selectText += "                            inner join Drawing d on d.id = pp.idDrawing " + Environment.NewLine;
            selectText += "                            left outer join projectpartphase ph on ph.id = pp.idprojectpartphase " + Environment.NewLine;
            selectText += "                            left outer join measureUnit lUnit on pi.IdMeasureUnit = lUnit.id " + Environment.NewLine;
            // This fluidity lookup checks iscurrent and isdisbled but not IsActive, so it can pick
            // a row that the first import query would skip.
            selectText += "                            left outer join fluidity on fluidity.id = (select top(1) fk.idfluidity from fluidisation fk where fk.ProjectPartComponent = pp.id and fk.iscurrent = 1 and fk.isdisbled = 0) " + Environment.NewLine;
            selectText += "                            where d.idcompany = @idcompany " + Environment.NewLine;
            selectText += "                            and Convert(bigint,d.num) in (@noImport)";
            cmd = ConnexionManager.PlmMain.GetCommand(selectText);
            ConnexionManager.PlmMain.AddParameter(cmd, "@noImport", DbType.Int32, iNoImport);
            ConnexionManager.PlmMain.AddParameter(cmd, "@idcompany", DbType.Int32, CurrentCompany.ID);
            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// Runs a named query on the caller's connection rather than the main one, with the archive
        /// state as its only parameter. How the name becomes SQL is left to that connection's
        /// GetCommand.
        /// </summary>
        public static DbDataReader GetWithArcState(int comArcState, ConnectionFlavorBase cnx)
        {
            DbCommand cmd = cnx.GetCommand("QUERY_capp_projectpart.selectWhitFilter_v1.1");
            cnx.AddParameter(cmd, "@idarcstate", DbType.Int32, comArcState);
            return cnx.GetReader(cmd);
        }

        /// <summary>
        /// Returns an unexecuted command that adds DisplayOrder = 1 to the text built by
        /// RequeteIdNamProjectWithoutStdProject. The appended "and" needs that text to end inside a
        /// WHERE clause.
        /// </summary>
        public static DbCommand GetCommandProjectWithoutStandard(int cpyId)
        {
            string selectText = RequeteIdNamProjectWithoutStdProject(cpyId);
            selectText += "                     and pp.DisplayOrder = 1 " + Environment.NewLine;
            return ConnexionManager.PlmMain.GetCommand(selectText);
        }

        /// <summary>
        /// Searches ProjectPartPhaseInfo for current, enabled, main-phase rows with a positive
        /// quantity that are not cancelled, newest id first. The criteria narrow the rows further,
        /// and null criteria throw before any SQL is built.
        /// </summary>
        public static DataTable FindPhaseInfoLikeNam(int cpyId, ComponentSearchCriteria criteria)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException("criteria");
            }
            string arcStateCondition2 = null;
            string itemLabelCondition = null;
            string itemIdrefCondition = null;
            // FillSearchConditions fills the three fragments through ref. Any that stay null or
            // blank are skipped below, and each one is appended as is, so it must begin with AND.
            FillSearchConditions(criteria, ref arcStateCondition2, ref itemLabelCondition, ref itemIdrefCondition);
            string selectText = "";
            selectText += "SELECT " + Environment.NewLine;
            // Only the FabricationJob target adds the three leading id columns. Callers reading
            // Id, ProjectID or WorkpartID must use that target.
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                selectText += "  ppp.id          AS Id ," + Environment.NewLine;
                selectText += "  ppp.projectpartID   AS ProjectID ," + Environment.NewLine;
                selectText += "  ppp.WorkpartID      AS WorkpartID ," + Environment.NewLine;
            }
            selectText += "  ppp.ComponentID     AS ComponentIDStudy ," + Environment.NewLine;
            selectText += "  ppp.DrawingNumber   AS ComponentIDRef ," + Environment.NewLine;
            selectText += "  ppp.Labelphase      AS  ProjectPartPhaseLabelEn ," + Environment.NewLine;
            selectText += "  ppp.Mass            AS Mass ," + Environment.NewLine;
            selectText += "  ppp.Density         AS Density," + Environment.NewLine;
            selectText += "  ppp.Area         AS  Area," + Environment.NewLine;
            selectText += "  ppp.Quantity            AS Quantity ," + Environment.NewLine;
            selectText += "  ppp.status           AS status  ," + Environment.NewLine;
            selectText += "  ppp.Startingdate as StartingDate , " + Environment.NewLine;
            // The aliases are the column names callers see, so DeviveryDate has to be read under
            // exactly that spelling.
            selectText += "  ppp.Deliverydate as DeviveryDate , " + Environment.NewLine;
            selectText += "  ppp.Mainphase as mainPhase " + Environment.NewLine;
            // WHERE 1 = 1 lets every later condition, fixed or from criteria, start with AND
            // whatever comes first.
            selectText += "FROM ProjectPartPhaseInfo ppp WITH(NOLOCK) WHERE 1 = 1 " + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(arcStateCondition2))
            {
                selectText += arcStateCondition2;
            }
            selectText += "    AND ppp.IsDisbled = 0 " + Environment.NewLine;
            selectText += "    AND ppp.IsCurrent = 1 " + Environment.NewLine;
            selectText += "    AND ppp.Mainphase = 1 " + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                selectText += "    AND ppp.id in (" + Environment.NewLine;
                selectText += "      SELECT pp.id FROM ProjectPartComponent pp WITH(NOLOCK) " + Environment.NewLine;
                selectText += "      INNER JOIN arcstate r ON r.id = pp.idarcstate " + Environment.NewLine;
                // A component passes when any non-read-only archive state has an OrderValue no
                // more than 100 above its own. For a component at 300, any writable state up to
                // 400 will do, earlier ones included.
                selectText += string.Format("      INNER JOIN arcstate f ON f.OrderValue <= (r.OrderValue + {0}) ", 100) + Environment.NewLine;
                selectText += "      WHERE f.Readonly = 0 " + Environment.NewLine;
                selectText += "    AND pp.WithMaterialCut = 1" + Environment.NewLine;
                selectText += "    )" + Environment.NewLine;
            }
            else
            {
                // For other targets, only rows flagged as not excluded from fabrication remain.
                selectText += "    AND ppp.Nofabrication = 0 " + Environment.NewLine;
            }
            if (!string.IsNullOrWhiteSpace(itemLabelCondition))
            {
                selectText += itemLabelCondition;
            }
            selectText += "    AND ppp.Quantity > 0 " + Environment.NewLine;
            selectText += "    AND ppp.status <> 'cancelled' " + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(itemIdrefCondition))
            {
                selectText += itemIdrefCondition;
            }
            selectText += " order by ppp.id desc" + Environment.NewLine;
            return GetSearchTable(cpyId, selectText, criteria);
        }

        /// <summary>
        /// Searches ProjectPartJobInfo for current, open jobs that are started or closed, have a
        /// positive quantity and a starting date, highest number first. It runs through the same
        /// fragment and GetSearchTable path as the phase search.
        /// </summary>
        public static DataTable FindJobInfoLikeNam(int cpyId, ComponentSearchCriteria criteria)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException("criteria");
            }
            string arcStateCondition2 = null;
            string itemLabelCondition = null;
            string itemIdrefCondition = null;
            FillSearchConditions(criteria, ref arcStateCondition2, ref itemLabelCondition, ref itemIdrefCondition);
            string selectText = "";
            selectText += "SELECT " + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                // Id is converted to 36-character text, so this column reaches the DataTable as a
                // string.
                selectText += "  convert(nvarchar(36), ppp.Id) AS Id ," + Environment.NewLine;
                selectText += "  ppp.TPID            AS TP ," + Environment.NewLine;
                selectText += "  ppp.workpartid       AS WorkpartID ," + Environment.NewLine;
            }
            selectText += "  ppp.ComponentID     AS ComponentIDStudy ," + Environment.NewLine;
            selectText += "  ppp.ComponentIDRef  AS ComponentIDRef ," + Environment.NewLine;
            selectText += "  ppp.Number          AS NChronoRef ," + Environment.NewLine;
            // Missing project and order sheet values become empty strings, and the project is
            // upper-cased so callers compare in one case.
            selectText += "  upper(coalesce(ppp.Project, '')) AS ProjectNumberRef ," + Environment.NewLine;
            selectText += "  coalesce(ppp.Ordersheet, '') AS OrderSheetRef ," + Environment.NewLine;
            selectText += "  ppp.Status          AS Status ," + Environment.NewLine;
            selectText += "  ppp.Mass            AS Mass ," + Environment.NewLine;
            selectText += "  ppp.UnitMasse        AS UnitOfMasse ," + Environment.NewLine;
            selectText += "  ppp.Startingdate    AS Startingdate  ," + Environment.NewLine;
            selectText += "  ppp.Deliverydate  As DeliveryDate ," + Environment.NewLine;
            selectText += "  ppp.ItemClosed      AS ItemClosed " + Environment.NewLine;
            selectText += "FROM ProjectPartJobInfo ppp WITH(NOLOCK) WHERE 1 = 1 " + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(arcStateCondition2))
            {
                selectText += arcStateCondition2;
            }
            selectText += "    AND ppp.IsCurrent = 1 " + Environment.NewLine;
            selectText += "    AND ppp.ItemClosed = 0 " + Environment.NewLine;
            selectText += "    AND ppp.Status In ('started','closed') " + Environment.NewLine;
            if (criteria.TargetModule == ComponentSearchTargetModule.FabricationJob)
            {
                selectText += "    AND ppp.Id in (" + Environment.NewLine;
                selectText += "      SELECT pp.id FROM ProjectPartComponent pp WITH(NOLOCK) " + Environment.NewLine;
                selectText += "      INNER JOIN arcstate r ON r.id = pp.idarcstate " + Environment.NewLine;
                // Unlike the phase search, this needs a writable state exactly 100 above the
                // component's own. A component at 300 passes only if the state at 400 is not
                // read-only.
                selectText += string.Format("      INNER JOIN arcstate f ON f.OrderValue = (r.OrderValue + {0}) ", 100) + Environment.NewLine;
                selectText += "      WHERE f.Readonly = 0 AND pp.WithMaterialCut = 1 " + Environment.NewLine;
                selectText += "    )" + Environment.NewLine;
            }
            else
            {
                // For other targets, jobs that already have a batch are left out.
                selectText += "    AND ppp.Hasbatch = 0 " + Environment.NewLine;
            }
            selectText += "    AND ppp.Quantity > 0 " + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(itemLabelCondition))
            {
                selectText += itemLabelCondition;
            }
            selectText += "    AND ppp.Status <> 'cancelled' " + Environment.NewLine;
            selectText += "    AND ppp.Startingdate is not null " + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(itemIdrefCondition))
            {
                selectText += itemIdrefCondition;
            }
            // Sorting happens in SQL, so the DataTable arrives ordered by job number, highest
            // first.
            selectText += " order by ppp.Number desc" + Environment.NewLine;
            return GetSearchTable(cpyId, selectText, criteria);
        }
    }
}
