/*
 * Builds PostgreSQL query text for shipping, subcontracting and MEF part lists, runs it through
 * ConnexionManager.Default and returns the filled SP_DataTable. The data adapter is left in the
 * class-wide _da field, so each call replaces the one kept by the previous call.
 * GetShippingSubContractingVentilation writes its SQL by hand, pasting PCE_ID and ASS_ID into the
 * text as integers and switching whole blocks on Param.PackageManagement. The other methods take
 * their SQL from builder methods, and the two MEF selectors bind their values as named parameters.
 * When a builder returns blank text, those methods return null instead of a table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Returns pending shipment and subcontracting rows as three columns: an id, a combined
        /// compile reference and the contract compile reference. Every UNION branch below has to
        /// keep those three columns in that order. A PCE_ID or ASS_ID of zero or less drops that
        /// filter in the branches that test for it, but the recursive MEF anchors always compare
        /// against PCE_ID.
        /// </summary>
        public static DataTable GetShippingSubContractingVentilation(int PCE_ID, int ASS_ID )
        {
            // Fragments are appended in order, so the order of the += statements is the order of
            // the SQL text, and each fragment must begin where the previous one stops.
            string query = string.Empty;

            // With package management on, the command becomes a batch: create temp_shipping, fill
            // it, then run the main SELECT. That SELECT uses the table as an exclusion list at the
            // left join further down. The table is dropped at commit.
            if (Param.PackageManagement)
            {
                query += @"create temp table temp_shipping ( ""pci_id"" integer, ""pci_compile_reference"" character varying(255) ) on commit Drop;" + Environment.NewLine;

                // First filler branch: unshipped shipments whose detail points at PCE_ID, widened
                // by the assembly clause below when ASS_ID is positive.
                query += @"
insert into temp_shipping

SELECT sh_pce_id pci_id  , pce_compile_reference pci_compile_reference
FROM pl_shipping,public.pl_shippingdetail,
    pl_productpceproject
WHERE sh_id = shd_sh_id  and sh_pce_id = pce_id
and ((shd_pcp_id = " + PCE_ID + Environment.NewLine;

                if (ASS_ID > 0 )
                {
                    // Skipped when ASS_ID is zero or less, leaving the match on shd_pcp_id alone.
                    query += " or (pce_ass_id= " + ASS_ID + Environment.NewLine + ")" + Environment.NewLine;

                }
                // These closing parentheses match the "((" opened before the part id; the
                // optional assembly branch sits inside them, so the pairing holds with or without
                // ASS_ID.
                query += " )) and sh_has_shippingdate = 0 " + Environment.NewLine;


                // Second filler branch: shipments whose scale box project falls in a recursive MEF
                // set built from PCE_ID, or whose shd_scb_id falls in a second copy of that
                // recursion.
                query += @"
UNION 
SELECT sh_pce_id pci_id, pce_compile_reference pci_compile_reference
FROM pl_shipping,public.pl_shippingdetail,
pl_scalebox,
    pl_productpceproject
WHERE shd_scb_id = scb_id
and shd_sh_id = sh_id and scb_pce_id = pce_id

and ((scb_pce_id in ( with recursive MEF as (  
with FORDISP as (
     select mef.* 
from pl_productpceproject mef
     inner join pl_productpceproject pj
     on pj.pce_id = " + PCE_ID + Environment.NewLine;
                // AND binds tighter than OR, so with ASS_ID 7 the join reads pj.pce_id = PCE_ID or
                // (pj.pce_ass_id = 7 and mef.pce_mef_id = pj.pce_mef_id).
                if (ASS_ID > 0)
                {
                    query += " or pj.pce_ass_id=  " + ASS_ID + Environment.NewLine;

                }
                // An anchor row gets disp true when the highest mas_code over the FORDISP codes
                // beats the highest for 'assembly', or when pce_scs_id is 1. If either max finds
                // no rows it yields null, the comparison is not true, and the CASE falls to false
                // unless pce_scs_id is 1. The path array starts with the row's pce_pce_id.
                query += @" 

     and mef.pce_mef_id = pj.pce_mef_id where pj.pce_mef_id is not null
    
)
    
    select mef.pce_mef_id, mef.pce_id, mef.pce_pce_id , case when  
(( select max(mas_code) from pl_mef_has_ficenv     , pl_mef_assembly
where  mfe_mef_id=mef.pce_mef_id and mfe_code in (select mfe_code from fordisp)
)> ( select max(mas_code) from pl_mef_has_ficenv     , pl_mef_assembly
where  mfe_mef_id=mef.pce_mef_id and mfe_code = 'assembly')  or mef.pce_scs_id = 1) then true else false end as disp
    , ARRAY[mef.pce_pce_id] AS path
    
    from pl_productpceproject mef
    where mef.pce_id = " + PCE_ID + Environment.NewLine;
                // Same optional assembly widening, here on the anchor rows of the recursion.
                if (ASS_ID > 0)
                {
                    query += " or mef.pce_ass_id=   " + ASS_ID + Environment.NewLine;

                }
                // The recursive step pulls rows whose pce_mef_id equals a found row's pce_pce_id
                // and appends that id to path. disp is ORed down the chain, so once true it stays
                // true for descendants. The outer select keeps distinct contract ids of
                // displayable rows whose contract sits in packing prevision with muc id 57 and has
                // no shipping date.
                query += @" 

    union all
    
    select mef.pce_mef_id, mef.pce_id, mef.pce_pce_id ,(MEF.disp or pj1.pce_scs_id = 1)
as disp,  path || mef.pce_pce_id
    from pl_productpceproject mef
        INNER JOIN MEF on
     MEF.pce_pce_Id = mef.pce_mef_id 
    )        
select distinct pci_id  from               MEF
         INNER JOIN pl_productfic on pfi_id = mef.pce_pfi_id

            inner join pl_productpceproject pj1 on pj1.pce_obj_id=   mef.pce_id
             inner join  pl_productshippingcontract on pj1.pce_pci_id = pci_id
            where  mef.disp = true and pci_psc_id in ( 
select scb_pce_id from pl_packingprevision where scb_muc_id = 57 )
and pci_has_shippingDate= 0
    )
)"
+
@")
OR
((shd_scb_id in 
( with recursive MEF as (  
with FORDISP as (
     select mef.* 
from pl_productpceproject mef
     inner join pl_productpceproject pj
     on pj.pce_id = " + PCE_ID   + Environment.NewLine;
                // Start of the second copy of the recursion, using the same optional ASS_ID
                // widening as the first.
                if (ASS_ID > 0)
                {
                    query += " or pj.pce_ass_id= " + ASS_ID  + Environment.NewLine;

                }
                // Repeats the disp rule of the first recursion. The final select returns
                // shd_scb_id instead, and also requires the shipment's contract to equal the MEF
                // row's contract.
                query += @"

     and mef.pce_mef_id = pj.pce_mef_id where pj.pce_mef_id is not null
    
)
    
    select mef.pce_mef_id, mef.pce_id, mef.pce_pce_id , case when  
(( select max(mas_code) from pl_mef_has_ficenv     , pl_mef_assembly
where  mfe_mef_id=mef.pce_mef_id and mfe_code in (select mfe_code from fordisp)
)> ( select max(mas_code) from pl_mef_has_ficenv     , pl_mef_assembly
where  mfe_mef_id=mef.pce_mef_id and mfe_code = 'assembly')    or mef.pce_scs_id = 1) then true else false end as disp    , ARRAY[mef.pce_pce_id] AS path
    
    from pl_productpceproject mef
    where mef.pce_id =  " + PCE_ID + Environment.NewLine;
                if (ASS_ID > 0)
                {
                    query += " or mef.pce_ass_id= " + ASS_ID  + Environment.NewLine;

                }
                // The text closes with ");" to end the INSERT, so the main SELECT appended next
                // runs as its own statement.
                query += @"

    union all
    
    select mef.pce_mef_id, mef.pce_id, mef.pce_pce_id , (MEF.disp or pj1.pce_scs_id = 1)
as disp,  path || mef.pce_pce_id
    from pl_productpceproject mef
        INNER JOIN MEF on
     MEF.pce_pce_Id = mef.pce_mef_id 
    )        
select distinct shd_scb_id  from               MEF
         INNER JOIN pl_productfic on pfi_id = mef.pce_pfi_id
             INNER JOIN 
        pl_productpceproject project
     on mef.pce_id= project.pce_id
          inner join pl_productpceproject pj1 on pj1.pce_obj_id=   mef.pce_id
        inner join  pl_productshippingcontract on pj1.pce_pci_id = pci_id
        
         inner join pl_packingprevision on scb_id=shd_scb_id 
        INNER JOIN  public.pl_shipping ON shd_sh_id = sh_id  
            where  mef.disp = true and pci_psc_id in ( 
select scb_pce_id from pl_packingprevision where scb_muc_id = 57 )
            and  sh_pci_id = mef.pce_pci_id

        and sh_has_shippingdate = 0
    )
)"
+
@");"

 ;
            }

            // Three nested SELECT wrappers open here. They close, innermost first, at ") as sh",
            // ")dd" and ") as dd".
            query += @"
select * from (
select * from (
select * from (
select distinct sh_pce_id
, pce_compile_reference
    , pci_compile_reference  
     FROM
        public.pl_shipping
    INNER JOIN 
        public.pl_shippingdetail
    ON 
       shd_sh_id = sh_id  
            and shd_with_purchase = true
         INNER JOIN pl_productpceproject on pce_id = sh_pce_id
     INNER JOIN 
        pl_productshippingcontract
     on sh_pci_id = pci_id
        inner join pl_shippingstatus on ssh_id= sh_ssh_id" + Environment.NewLine;
            // A left join plus the IS NULL test below form an anti-join that drops shipments whose
            // project contract was put into temp_shipping. Both sit under the same flag, since the
            // table exists only then.
            if (Param.PackageManagement)
            {
                query += "    left join temp_shipping on temp_shipping.pci_id = pl_productpceproject.pce_pci_id" + Environment.NewLine;
            }
            query += @"  WHERE  (ssh_prepared or  ssh_delivered) and shd_return_best = 0  
and sh_has_shippingdate = 0" + Environment.NewLine;
            if (Param.PackageManagement)
            {
                query += "            and temp_shipping.pci_id is null" + Environment.NewLine;
            }

            // PCE_ID takes precedence. With PCE_ID 12 and ASS_ID 3 only shd_pcp_id = 12 is added,
            // and with both at zero this branch is unfiltered.
            if (PCE_ID > 0 )
            {
                query += @"
and  pl_shippingdetail.shd_pcp_id = " + PCE_ID + Environment.NewLine; 
            }else if (ASS_ID > 0)
            {
                query += @"
and  pce_ass_id = " + ASS_ID + Environment.NewLine;

            }
            query += @"
";


            // Shipments without a minimum date are excluded from this branch.
            query += " and  sh_datemin is not null";

            query += @") as sh";

            // Second branch: unequipped subcontracting contracts whose project has no shipping
            // date and that no project uses as its service contract. The outer LEFT JOIN with
            // sh_id IS NULL keeps only contracts that have no shipment row at all.
            query += @"

Union 


select sco_id, CONCAT(project.pce_compile_reference,'/', sco.pci_compile_reference) , sco.pci_compile_reference 
from 
    (
        SELECT 
            pci_id
            , pci_compile_reference 
            , pce_compile_reference 
        FROM 
            public.pl_productsubcontracting
        INNER JOIN 
            pl_productshippingcontract 
        ON 
            psb_pci_id_subcontractor = pci_id 
            and  pci_id not in (
	select pci_srv_id as srv_id
from pl_productpceproject
where pci_srv_id is not null)

        INNER JOIN 
            pl_productpceproject 
        ON 
            pce_pci_id =psb_pci_id 
        WHERE 
            pce_has_shippingdate = 0 

          and psb_pci_isequipped = false  " + Environment.NewLine;

            // Filters inside the sco subquery with the same PCE_ID-over-ASS_ID precedence as the
            // first branch.
            if (PCE_ID > 0)
            {
                query += " and psb_pce_id =  " + PCE_ID + Environment.NewLine;
            }else if (ASS_ID > 0)
            {
                query += " and pce_ass_id =  " + ASS_ID + Environment.NewLine;

            }
            query += @"
    ) as sco 
 INNER JOIN 
    pl_productshippingcontract 
 ON 
    sco.pci_id = pci_id 
 INNER JOIN 
    pl_productpceproject project 
 ON 
    pce_pci_id = pci_id
LEFT JOIN pl_shipping 
ON  
     sh_pci_id=sco.pci_id
    where sh_id is Null";

            // Third branch: the recursive MEF set again, then subcontracting rows whose contract's
            // place, country, workload or duration differ from the project's. Rows must also be
            // displayable and in packing prevision with muc id 57.
            query += @" Union 
     select * from (
with recursive MEF as (  
with FORDISP as (
     select mef.* 
from pl_productpceproject mef
     inner join pl_productpceproject pj
     on pj.pce_id = " + PCE_ID + Environment.NewLine;
            if (ASS_ID > 0)
            {
                query += " or pj.pce_ass_id= " + ASS_ID + Environment.NewLine;

            }
            query += @"

     and mef.pce_mef_id = pj.pce_mef_id where pj.pce_mef_id is not null
    
)
    
    select mef.pce_mef_id, mef.pce_id, mef.pce_pce_id , case when  
(( select max(mas_code) from pl_mef_has_ficenv     , pl_mef_assembly
where  mfe_mef_id=mef.pce_mef_id and mfe_code in (select mfe_code from fordisp)
)> ( select max(mas_code) from pl_mef_has_ficenv     , pl_mef_assembly
where  mfe_mef_id=mef.pce_mef_id and mfe_code = 'assembly')   or mef.pce_scs_id = 1) then true else false end as disp
    , ARRAY[mef.pce_pce_Id] AS path

    from pl_productpceproject mef
    where mef.pce_id = " + PCE_ID + Environment.NewLine;
            if (ASS_ID > 0)
            {
                query += " or mef.pce_ass_id= " + ASS_ID + Environment.NewLine;

            }
            query += @"

    union all
    
    select mef.pce_mef_id, mef.pce_id, mef.pce_pce_id , MEF.disp or pj1.pce_scs_id = 1
, path||mef.pce_pce_id
    from pl_productpceproject mef
 
        INNER JOIN MEF on
     MEF.pce_pce_Id = mef.pce_mef_id 
    )         
select sco.pco_id , CONCAT(project.pce_compile_reference,'/', pci.pci_compile_reference )  as pce_compile_reference             , pci.pci_compile_reference
from 
            pl_productsubcontracting as sco
         INNER JOIN 
        pl_productpceproject project
     on sco.pce_id= project.pce_id
        inner join pl_productshippingcontract as pci
      on sco.pci_id = pci.pci_id 
and not((mef.pce_id = mef.pce_mef_pce_id) and
        (pci.pci_has_shippingDate= 0 )
        and psb_pci_isequipped = false 
        and pci_srv_id is null )
         inner join pl_packingprevision on sco.pci_id=pl_packingprevision.scb_pce_id 
        INNER JOIN  public.pl_shipping ON sco.pci_id = pl_shipping.sh_pci_id 
            where  mef.disp = true and pl_packingprevision.scb_muc_id = 57
            and  sh_pci_id = mef.pce_pci_id
            and (( pci.pci_place_id <> project.pce_place_id ) 
                 or( pci.pci_country_id <> project.pce_country_id ) 
                or project.pce_workload<> pci_shippingworkload
                or project.pce_workhours<> pci_shippingduration ) 
        and sh_has_shippingdate = 0 
) sco
     INNER JOIN 
        pl_productshippingcontract pci
     ON pci.pci_id = sco.pci_id
        INNER JOIN 
        pl_productpceproject project
     ON pce_pci_id = pci.pci_id "
 ;
            // LEFT JOIN plus IS NULL keeps only contracts with no shipment row.
            query += " LEFT JOIN pl_shipping ON  sh_pci_id=sco.pci_id" ;

            query += " where sh_id is Null" + Environment.NewLine;

            // Skipped when PCE_ID is zero or less, so ASS_ID alone does not narrow this branch.
            if (PCE_ID > 0)
            {
                query += " and mef.pce_mef_id=  " + PCE_ID + Environment.NewLine;
            }

            // Fourth branch: contracts in packing prevision with muc id 57, no service id and no
            // shipping date.
            query += @"
UNION
select scb_pce_id as 	pce_id
, CONCAT(project.pce_compile_reference,'/', pci.pci_compile_reference)         as  pce_compile_reference
, pci.pci_compile_reference 
    from  pl_productpceproject project
    inner join pl_productshippingcontract pci
on project.pce_pci_id = pci.pci_id
inner join pl_packingprevision
on pl_packingprevision.scb_pce_id = pci.pci_id
and scb_muc_id = 57
and pci_has_shippingDate= 0 
where  pci_srv_id is null " + Environment.NewLine;

            if (PCE_ID > 0)
            {
                query += " and pce_id=    " + PCE_ID + Environment.NewLine;
            }
            // Fifth branch: the same packing prevision contracts when they do have a service id.
            // The shipping-date test is not applied here.
            query += @"
UNION
select scb_pce_id as pce_id
, CONCAT(project.pce_compile_reference,'/', pci.pci_compile_reference)         as pce_compile_reference
            , pci.pci_compile_reference 
from  pl_productpceproject project
    inner join pl_productshippingcontract pci
on project.pce_pci_id = pci.pci_id
inner join pl_packingprevision
    on pl_packingprevision.scb_pce_id = pci.pci_id
and scb_muc_id = 57
where  pci_srv_id is not null " + Environment.NewLine;

            if (PCE_ID > 0)
            {
                query += " and pce_id=    " + PCE_ID + Environment.NewLine;
            }
            // Sixth branch: child projects (pj2) of a project whose contract has a subcontracting
            // row tied to that project's parent. The contract must be unshipped and have a service
            // id. The output uses the child's own id and compile reference.
            query += @"
UNION
select pj2.pce_id as pce_id
, CONCAT(pj1.pce_compile_reference,'/', pj2.pce_compile_reference)         as pce_compile_reference
, pj2.pce_compile_reference 
    
from  pl_productpceproject pj1
    inner join pl_productpceproject pj2
on pj1.pce_id = pj2.pce_mef_id
    inner join pl_productpceproject
on pj1.pce_pce_id = pl_productpceproject.pce_id
    inner join pl_productshippingcontract pci
on pj1.pce_pci_id = pci.pci_id
    inner join pl_productsubcontracting pco
on pci.pci_id = pco.pci_id
    and pco.pce_id = pj1.pce_pce_id
    
where pci.pci_has_shippingDate= 0 and
        pci_srv_id is not null
        " + Environment.NewLine;
            // Filters on the parent project, by id or else by assembly.
            if (PCE_ID > 0)
            {
                query += " and pl_productpceproject.pce_id= " + PCE_ID + Environment.NewLine;
            }else if (ASS_ID > 0)
            {
                query += @"
and  pl_productpceproject.pce_ass_id = " + ASS_ID + Environment.NewLine;

            }
            // The parent must carry a positive pce_mef_id. The trailing UNION joins onto the next
            // fragment, which therefore has to start with a SELECT.
            query += @"
and pl_productpceproject.pce_mef_id is not null
and pl_productpceproject.pce_mef_id > 0
UNION";

            // Seventh branch: packing prevision contracts without a service id that already have a
            // shipping date.
            query += @"
select scb_pce_id as pce_id
, CONCAT(project.pce_compile_reference,'/', pci.pci_compile_reference)         as pce_compile_reference
            , pci.pci_compile_reference 
    from  pl_productpceproject project
    inner join pl_productshippingcontract pci
on project.pce_pci_id = pci.pci_id
inner join pl_packingprevision
    on pl_packingprevision.scb_pce_id = pci.pci_id
and scb_muc_id = 57" + Environment.NewLine;
            query += @"
            and pci.pci_has_shippingdate > 0
          and  pci.pci_srv_id is  null" + Environment.NewLine;

            if (PCE_ID > 0)
            {
                query += " and pce_id= " + PCE_ID + Environment.NewLine;
            }
            // Closes the second wrapper. The final line closes the outermost one, and both aliases
            // are required for derived tables.
            query += @")dd
";


            query += @") as dd ";
            DbCommand Command;
            SP_DataTable _resultSP = null;
            // The whole text, including the temp-table statements when present, goes out as a
            // single command.
            Command = ConnexionManager.Default.GetCommand(query);
            // The table comes back through the out argument, and the adapter replaces whatever _da
            // held.
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Command, out _resultSP);
            return _resultSP;
        }

        /// <summary>
        /// Counts assemblies per subassembly for the ids in Bradavan; the SQL is built by
        /// sRequeteGetNbAssemblyForSubAssembly.
        /// </summary>
        public static DataTable GetNbAssemblyForSubAssembly(List<int> Bradavan)
        {
            SP_DataTable _resultSP = null;
            DbCommand Command;
            string sqlQuery = sRequeteGetNbAssemblyForSubAssembly(Bradavan);
            Command = ConnexionManager.Default.GetCommand(sqlQuery);

            // Same execution path as the shipping query: the adapter goes to _da and the table is
            // returned through the out argument.
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Command, out _resultSP);
            return _resultSP;
        }

        public static DataTable GetPartForSelectMEF(int comId, int mefId, DrawingStatus status, int cpyId)
        {
            DbCommand Command;
            // status is passed by ref, so the builder may change it, and the AllStatus check
            // further down sees the updated value. comId is the second argument, and no filter
            // list is given here.
            string sqlQuery = DataRequestSelectMEF(ref status, comId, mefId, null);
            // Blank or whitespace-only text skips execution and yields null rather than an empty
            // table.
            if (sqlQuery.ToString().Trim() != string.Empty)
            {
                SP_DataTable _resultSP = null;
                Command = ConnexionManager.Default.GetCommand(sqlQuery.ToString().Trim());

                // pcu_id is always bound. The optional parameters below follow their guards, which
                // should stay in step with the statement DataRequestSelectMEF produces.
                ConnexionManager.Default.AddParameter(Command, "pcu_id", DbType.Int32, cpyId);

                if (mefId > 0)
                {
                    ConnexionManager.Default.AddParameter(Command, "pce_mef_id", DbType.Int32, mefId);
                }
                if (comId > 0)
                {
                    ConnexionManager.Default.AddParameter(Command, "pce_com_id", DbType.Int32, comId);
                }
                // The cast binds the enum's underlying integer as pfi_pds_id.
                if (status != DrawingStatus.AllStatus)
                {
                    ConnexionManager.Default.AddParameter(Command, "pfi_pds_id", DbType.Int32, (Int32)status);
                }

                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Command, out _resultSP, false, false);
                return _resultSP;
            }
            return null;
        }

        public static DataTable GetProdSubassemblyAddInMef(int pceId)
        {
            DbCommand Command;
            // Takes the SQL from GetProdSubassemblyAddInMefQuery and binds no parameters. Blank
            // text returns null.
            string sqlQuery = GetProdSubassemblyAddInMefQuery(pceId);
            if (sqlQuery.ToString().Trim() != string.Empty)
            {
                SP_DataTable _resultSP = null;
                Command = ConnexionManager.Default.GetCommand(sqlQuery.ToString().Trim());
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Command, out _resultSP, false, false);
                return _resultSP;
            }
            return null;
        }

        /// <summary>
        /// status is ref, so any change DataRequestSelectMEF makes to it reaches the caller.
        /// </summary>
        public static DataTable GetPartForSelectFilter(FilterStringList sqlWhere, int mefId, DateTime DateDebut, DateTime DateFin, ref DrawingStatus status, int cpyId)
        {
            DbCommand Command;

            // A null list is replaced by a new one. An empty list gets a default condition
            // requiring a positive cpc_cop_id, and it is added to the caller's own list object.
            if (sqlWhere == null)        sqlWhere = new FilterStringList();
            if (sqlWhere.Count <= 0)       sqlWhere.Add(" cpc_cop_id is not null and cpc_cop_id  > 0 ");

            // Passes null in place of a com id and hands over the filter list instead.
            string sqlQuery = DataRequestSelectMEF(ref status, null, mefId, sqlWhere);
            if (sqlQuery.ToString().Trim() != string.Empty)
            {
                SP_DataTable _resultSP = null;
                Command = ConnexionManager.Default.GetCommand(sqlQuery.ToString().Trim());

                if (mefId > 0)     ConnexionManager.Default.AddParameter(Command, "pce_mef_id", DbType.Int32, mefId);
                ConnexionManager.Default.AddParameter(Command, "pcu_id", DbType.Int32, cpyId);

                // DateTime.MinValue means no lower date bound and DateTime.MaxValue means no upper
                // date bound, so each date is bound only when it differs from its sentinel.
                if (DateDebut != DateTime.MinValue)
                {
                    ConnexionManager.Default.AddParameter(Command, "cop_ending_date", DbType.DateTime, DateDebut);
                }
                if (DateFin != DateTime.MaxValue)    ConnexionManager.Default.AddParameter(Command, "cop_ending_date", DbType.DateTime, DateFin);
                if (status != DrawingStatus.AllStatus)     ConnexionManager.Default.AddParameter(Command, "pfi_pds_id", DbType.Int32, (Int32)status);

                // Same execution as GetPartForSelectMEF, except the third argument is true.
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Command, out _resultSP, true, false);
                return _resultSP;
            }
            return null;
        }
    }
}
