/*
 * Provides SQL text for loading nesting batches for a MEF id and model group, and for loading all
 * way rows for a MEF id. Each query expects the caller to bind its named parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.ProductionTree
    {
    public class Queries
        {
        /// <summary>
        /// Selects open nesting rows at level 9 or 99, left joined to the RT table. Rows with no RT
        /// match still pass the RTDATEOUT filter because the joined columns are null. Rows are
        /// ordered by NSTGRP and then by batch number, with negative BATNO values placed in the
        /// first bucket.
        /// </summary>
        public static string BatchListQry =>
            @"
SELECT  
	N.[NSTGRP] BAT_NSTGRP, --as WebDriverWait_ID,
	N.[DWGGRP] BAT_DWGGRP,--  as  BAT_DWGGRPWebDriverWait_ID,
	N.[MEFID] , 
	N.[NSTID] BAT_NSTID,-- as BAT_NSTWebDriverWait_ID,
	N.[MODGRP] BAT_MODGRP,
	N.[BATNO] BAT_ID, --BAT_BATNO,
	N.[LENGTHLEFT] BAT_LENGTHLEFT,
	N.[LENGTHRIGHT] BAT_LENGTHRIGHT,
	N.[LENGTH] BAT_LENGTH,
	N.[NU] BAT_NU,
	N.[BO] BAT_BO,
	N.[BASEDRILLING] BAT_BASEDRILLING,
	N.[CLOSEST] BAT_CLOSEST,
	N.[CLOSEST2] BAT_CLOSEST2,
	N.[CROSSEDMATERIALHOLEQUEUE] BAT_CROSSEDMATERIALHOLEQUEUE,
	N.[CROSSEDMATERIALHOLEQUEUE2] BAT_CROSSEDMATERIALHOLEQUEUE2,
	N.[LPFISRT] BAT_LPFISRT,
	N.[LPLAST] BAT_LPLAST,
	N.[LPNEXTTOFIRST] BAT_LPNEXTTOFIRST,
	N.[LPBEFORELAST] BAT_LPBEFORELAST,
	N.[ECD_UUID] as BAT_ECD_UUID, 
	N.[ECD_USER] as BAT_ECD_USER, 
	N.[ECD_MACHINE] as BAT_ECD_MACHINE, 
	N.[ECD_DATE] as BAT_ECD_DATE,
	R.[IN_MTO] IN_MTO  --WebDriverWait_EM4  todo hvis det ikke kører!!!
FROM		PLM.[PARID[NestingProd] N 
			left outer join [PLM].[PARID[NestingProdRT] R on N.NSTID = R.RSTID 
WHERE			
			N.NSTDATEOUT IS NULL 
            and N.NSTLEVEL in (9,99)
and R.RTDATEOUT is null
and N.MEFID = @mefID
and N.MODGRP = @modGrp
order by N.NSTGRP, case when N.BATNO < 0 then 0 else 1 end, N.BATNO";

        /// <summary>
        /// Reads the same batch columns from the pseudo nesting table, but without IN_MTO, with no
        /// level filter and no join. Rows are ordered by NSTGRP, then BATNO.
        /// </summary>
        public static string PseudoBatchListQry => @"
--WebDriverWait_ID prime
--bv lavet pseudo i dag d 7/3
SELECT  
	N.[NSTGRP] BAT_NSTGRP, --as WebDriverWait_ID,
	N.[DWGGRP] BAT_DWGGRP,--  as  BAT_DWGGRPWebDriverWait_ID,
	N.[MEFID] , 
	N.[NSTID] BAT_NSTID,-- as BAT_NSTWebDriverWait_ID,
	N.[MODGRP] BAT_MODGRP,
	N.[BATNO] BAT_ID, --BAT_BATNO,
	N.[LENGTHLEFT] BAT_LENGTHLEFT,
	N.[LENGTHRIGHT] BAT_LENGTHRIGHT,
	N.[LENGTH] BAT_LENGTH,
	N.[NU] BAT_NU,
	N.[BO] BAT_BO,
	N.[BASEDRILLING] BAT_BASEDRILLING,
	N.[CLOSEST] BAT_CLOSEST,
	N.[CLOSEST2] BAT_CLOSEST2,
	N.[CROSSEDMATERIALHOLEQUEUE] BAT_CROSSEDMATERIALHOLEQUEUE,
	N.[CROSSEDMATERIALHOLEQUEUE2] BAT_CROSSEDMATERIALHOLEQUEUE2,
	N.[LPFISRT] BAT_LPFISRT,
	N.[LPLAST] BAT_LPLAST,
	N.[LPNEXTTOFIRST] BAT_LPNEXTTOFIRST,
	N.[LPBEFORELAST] BAT_LPBEFORELAST,
	N.[ECD_UUID] as BAT_ECD_UUID, 
	N.[ECD_USER] as BAT_ECD_USER, 
	N.[ECD_MACHINE] as BAT_ECD_MACHINE, 
	N.[ECD_DATE] as BAT_ECD_DATE
FROM		[PLM].[PARID[NestingProdPseudo] N 
WHERE	
			N.NSTDATEOUT IS NULL
and N.MEFID = @mefID
and N.MODGRP = @modGrp
order by N.NSTGRP, BATNO
";


        /// <summary>
        /// Returns every way row for one MEF id, ordered by way then level. The rows of each way
        /// are therefore contiguous and rise through their levels.
        /// </summary>
        public static string MefAllBarList => @"
		SELECT	 
                   GWW_WAY
                   ,GWW_LEVEL
                   ,GWW_FR
                   ,GWW_STATE
                   ,WS_ID
                   ,GGW_ID
                   ,EXIT_WSCTS
                   ,GWW_SUCC_BAR_ID
                   ,GWW_CONS_BAR_ID
                   ,ECD_UUID
				   ,ECD_USER
				   ,ECD_MACHINE
				   ,ECD_DATE
				   ,GWW_FLAG_ERP 
		from		[PLM].[PLM[Grp_Ws_Way]		
        where MEF_ID = @mefId
        order by GWW_WAY, GWW_LEVEL";

        /// <summary>
        /// Builds the query from the allowed workstation ids that are not excluded, in allowed-list
        /// order. A null or empty excluded list filters nothing. A null or empty allowed list, or
        /// one whose ids are all excluded, leaves no ids to append.
        /// </summary>
        public static string PrfGroupToolingOnPerimetrQry(List<int> wsAllowedList, List<int> wsExcludedList)
            {
            string wsList = "";
            string separator = "";
            if (wsAllowedList != null && wsAllowedList.Count > 0)
                {
                foreach (int wsId in wsAllowedList)
                    {
                    if (wsExcludedList == null || wsExcludedList.Count <= 0 || !wsExcludedList.Contains(wsId))
                        {
                        wsList = wsList + separator + wsId.ToString();
                        separator = "";
                        }
                    }
                }

            if (wsList.Length > 0)
                wsList += "";

            string query = "";
            query += "";
            query += "";
            query += "";
            query += "";
            if (wsList.Length > 0)
                query = query + "" + wsList;

            return query;
            }
        }

    }
