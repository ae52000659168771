/*
 * Each method here builds SQL text against the part table, binds its values as named parameters,
 * and fills an SP_DataTable through GetSPTableEtDataAdapter, which it then wraps in a new
 * Part_Table. Every query stores the data adapter it gets back in the shared static _da field, so
 * each call replaces the adapter left by the previous one. The name-based lookups and GetAll take
 * an optional connection object and fall back to ConnexionManager.Default when it is null; the
 * other methods always use the default connection. Optional filters are added as AND clauses in a
 * fixed order after the base WHERE.
 */
using System;
using System.Linq;
using System.Data;
using ValvoNia;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        public static Part_Table GetByAssId(int assId, bool withProductPart = true,
                                                    bool withSubAssemblyPart = false,
                                                    bool withPrfCat = false,
                                                    bool withComNbRev = false,
                                                    Profile_Category[] excludedCategory = null,
                                                    bool withPaintingInfo = false,
                                                    bool excludedErrorImport = false,
                                                    CheckPartFilter filter = CheckPartFilter.AllParts)
        {
            SP_DataTable lrecTb = null;

            string lstrSQLCommand = "";
            lstrSQLCommand += " SELECT p.* " + Environment.NewLine;
            lstrSQLCommand += " FROM part AS p " + Environment.NewLine;
            lstrSQLCommand += " WHERE p.id IN (SELECT rpa.prassd_part_id " + Environment.NewLine;
            // The FROM clause of the subquery and its closing parenthesis are added only in this
            // branch.
            if (withPrfCat)
            {
                lstrSQLCommand += " FROM r_prfcat_ass AS rpa " + Environment.NewLine;
                lstrSQLCommand += " WHERE rpa.prfcatassd_sdp_id = @PARAM_SDP) " + Environment.NewLine;
            }

            if (withPaintingInfo)
            {
                lstrSQLCommand += " INNER JOIN job AS job ON job.j_prassm_id = rpa.prassd_assm_id " + Environment.NewLine;
                lstrSQLCommand += " INNER JOIN nomenclature AS nmc ON nmc.nmc_id = job.j_nmc_id " + Environment.NewLine;
                lstrSQLCommand += " WHERE rpa.prfcatassd_sdp_id = @PARAM_SDP " + Environment.NewLine;
            }

            if (withComNbRev)
            {
                lstrSQLCommand += " WHERE rpa.prfcatassd_sdp_id = @PARAM_SDP" + Environment.NewLine;
            }

            lstrSQLCommand += " WHERE rpa.prfcatassd_sdp_id = @PARAM_SDP " + Environment.NewLine;

            // Rows with the category codes 'P' and 'B' are excluded on every call, whatever the
            // flags.
            lstrSQLCommand += "AND p.pcePrfCat NOT IN ('P','B')" + Environment.NewLine;

            // Only when product parts are not wanted does this drop parts whose pceAssSdpId equals
            // the same bound value and whose pceFat is 1.
            if (withProductPart == false)
            {
                lstrSQLCommand += " AND not ((p.pceAssSdpId = @PARAM_SDP )and (p.pceFat = 1)) " + Environment.NewLine;
            }

            // A null or empty array adds nothing. Each element is cast to its char code and adds
            // one <> clause, so two categories give two AND lines, and a duplicate only repeats a
            // line.
            if (excludedCategory != null)
            {
                if (excludedCategory.Length > 0)
                {
                    foreach (Profile_Category lprfCat in excludedCategory)
                    {
                        lstrSQLCommand += " AND p.pcePrfCat <> '" + ((char)lprfCat).ToString() + "'" + Environment.NewLine;
                    }
                }
            }

            if (excludedErrorImport)
            {
                lstrSQLCommand += " AND p.pceFra <> 1 " + Environment.NewLine;
            }

            // Only FilterOutContractual adds a clause; AllParts and any other value leave the
            // query unchanged.
            if (filter == CheckPartFilter.FilterOutContractual)
            {
                lstrSQLCommand += " AND p.pceFeat <> 1 " + Environment.NewLine;
            }

            System.Data.Common.DbCommand lSqlCmd = ConnexionManager.Default.GetCommand(lstrSQLCommand);
            // One named parameter serves every @PARAM_SDP occurrence in the text.
            ConnexionManager.Default.AddParameter(lSqlCmd, "PARAM_SDP", DbType.Int32, assId);
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(lSqlCmd, ref lrecTb);

            return new Part_Table(lrecTb);
        }

        public static Part_Table GetByDwgId(int dwgId, bool withProductPart = true,
                                                    bool withSubAssemblyPart = false,
                                                    bool withPrfCat = false,
                                                    bool withComNbRev = false,
                                                    Profile_Category[] excludedCategory = null,
                                                    bool withPaintingInfo = false,
                                                    bool excludedErrorImport = false,
                                                    CheckPartFilter filter = CheckPartFilter.AllParts)
        {
            SP_DataTable lrecTb = null;

            string lstrSQLCommand = "";
            lstrSQLCommand += " SELECT p.* " + Environment.NewLine;
            lstrSQLCommand += " FROM part AS p " + Environment.NewLine;
            lstrSQLCommand += " INNER JOIN assembling AS a ON p.id = a.prassd_part_id " + Environment.NewLine;

            // The job and complement joins below refer to the rpa alias, so r_prfcat_ass is joined
            // whenever any of these three flags is set.
            if (withPrfCat || withPaintingInfo || withComNbRev)
            {
                lstrSQLCommand += " INNER JOIN r_prfcat_ass AS rpa ON p.id = rpa.prassd_id " + Environment.NewLine;
            }

            if (withPaintingInfo)
            {
                lstrSQLCommand += " INNER JOIN job AS job ON job.j_prassm_id = rpa.prassd_assm_id " + Environment.NewLine;
                lstrSQLCommand += " INNER JOIN nomenclature AS nmc ON nmc.nmc_id = job.j_nmc_id " + Environment.NewLine;
            }

            if (withComNbRev)
            {
                // Complement rows are matched on both folder number and revision number, so a part
                // is kept only when both values agree.
                lstrSQLCommand += " INNER JOIN complement AS cmpl ON rpa.prfcatassd_fol_nb = cmpl.cmp_folder_number AND rpa.prfcatassd_rev_nb = cmpl.cmp_revision_number " + Environment.NewLine;
            }

            // This WHERE opens the filter list, and every later clause is appended with AND.
            lstrSQLCommand += " WHERE p.pcePrfCat NOT IN ('P','B')" + Environment.NewLine;

            // The drawing restriction and the product-part exclusion exist only in this branch.
            // With the default withProductPart = true, @PARAM_DWG is bound but does not appear in
            // the text.
            if (withProductPart == false)
            {
                lstrSQLCommand += " AND a.prassd_dwg_id = @PARAM_DWG " + Environment.NewLine;
                lstrSQLCommand += " AND not ((p.pceAssSdpId = @PARAM_DWG )and (p.pceFat = 1)) " + Environment.NewLine;
            }

            // The exclusion list works as in GetByAssId: null or empty adds nothing, and each
            // category adds one <> clause on its char code.
            if (excludedCategory != null)
            {
                if (excludedCategory.Length > 0)
                {
                    foreach (Profile_Category lprfCat in excludedCategory)
                    {
                        lstrSQLCommand += " AND p.pcePrfCat <> '" + ((char)lprfCat).ToString() + "'" + Environment.NewLine;
                    }
                }
            }

            if (excludedErrorImport)
            {
                lstrSQLCommand += " AND p.pceFra <> 1 " + Environment.NewLine;
            }

            // As in GetByAssId, only FilterOutContractual drops rows whose pceFeat is 1.
            if (filter == CheckPartFilter.FilterOutContractual)
            {
                lstrSQLCommand += " AND p.pceFeat <> 1 " + Environment.NewLine;
            }

            System.Data.Common.DbCommand lSqlCmd = ConnexionManager.Default.GetCommand(lstrSQLCommand);
            ConnexionManager.Default.AddParameter(lSqlCmd, "PARAM_DWG", DbType.Int32, dwgId);
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(lSqlCmd, ref lrecTb);

            return new Part_Table(lrecTb);
        }

        /// <summary>
        /// Matches a part by exact name and by pceSubFraSdpId equal to comId. Both values go
        /// through the typed string and int helpers.
        /// </summary>
        public static Part_Table GetByPceNamAndComId(string pceName, int comId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable lrecTb = null;

            string lstrSQLCommand = "";
            lstrSQLCommand += " SELECT pce.* " + Environment.NewLine;
            lstrSQLCommand += " FROM part AS pce " + Environment.NewLine;
            lstrSQLCommand += " WHERE pce.pce_nam = @PARAM_NAM " + Environment.NewLine;
            lstrSQLCommand += " AND pce.pceSubFraSdpId = @PARAM_COM; " + Environment.NewLine;

            System.Data.Common.DbCommand lSqlCmd = cnxObject.GetCommand(lstrSQLCommand);
            cnxObject.AddStringParameter(lSqlCmd, "PARAM_NAM", pceName);
            cnxObject.AddIntParameter(lSqlCmd, "PARAM_COM", comId);
            _da = cnxObject.GetSPTableEtDataAdapter(lSqlCmd, ref lrecTb);

            return new Part_Table(lrecTb);
        }

        /// <summary>
        /// This overload takes the complement by name instead of by id and also requires sdp_typ to
        /// be 'Complement'. The argument order (comName first) is the reverse of the int overload.
        /// </summary>
        public static Part_Table GetByPceNamAndComId(string comName, string pceName, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable lrecTb = null;

            string lstrSQLCommand = "";
            lstrSQLCommand += " SELECT pce.* " + Environment.NewLine;
            lstrSQLCommand += " FROM part AS pce " + Environment.NewLine;
            lstrSQLCommand += " WHERE pce.sdp_typ = 'Complement' " + Environment.NewLine;
            lstrSQLCommand += " AND pce.pce_nam = @PARAM_NAM " + Environment.NewLine;
            lstrSQLCommand += " AND pce.pceSubFraLoaNam = @PARAM_COM; " + Environment.NewLine;

            System.Data.Common.DbCommand lSqlCmd = cnxObject.GetCommand(lstrSQLCommand);
            // The parameters are added in a different order from their place in the text, and they
            // are bound by name.
            cnxObject.AddStringParameter(lSqlCmd, "PARAM_COM", comName);
            cnxObject.AddStringParameter(lSqlCmd, "PARAM_NAM", pceName);
            _da = cnxObject.GetSPTableEtDataAdapter(lSqlCmd, ref lrecTb);

            return new Part_Table(lrecTb);
        }

        /// <summary>
        /// Same name pair as the string overload above but without the sdp_typ restriction, so rows
        /// of any type match. The parameters are bound through AddParameter with an explicit
        /// DbType.String.
        /// </summary>
        public static Part_Table GetByPceNamAndComNam(string comNam, string pceNam, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable lrecTb = null;

            string lstrSQLCommand = "";
            lstrSQLCommand += " SELECT pce.* " + Environment.NewLine;
            lstrSQLCommand += " FROM part AS pce " + Environment.NewLine;
            lstrSQLCommand += " WHERE pce.pce_nam = @PARAM_NAM " + Environment.NewLine;
            lstrSQLCommand += " AND pceSubFraLoaNam = @PARAM_COM " + Environment.NewLine;

            System.Data.Common.DbCommand lSqlCmd = cnxObject.GetCommand(lstrSQLCommand);
            cnxObject.AddParameter(lSqlCmd, "PARAM_NAM", DbType.String, pceNam);
            cnxObject.AddParameter(lSqlCmd, "PARAM_COM", DbType.String, comNam);
            _da = cnxObject.GetSPTableEtDataAdapter(lSqlCmd, ref lrecTb);

            return new Part_Table(lrecTb);
        }

        public static Part_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // GetSPAll receives _da by ref, which is how this method also replaces the shared
            // adapter, and it loads the whole part table with no filter.
            return new Part_Table(cnxObject.GetSPAll("part", ref _da));
        }


        /// <summary>
        /// Returns the parts referenced as assPceId by r_part_copy rows for the given cpyId. The IN
        /// test returns each part row at most once, even when several copy rows point to it.
        /// </summary>
        public static Part_Table GetCamByCpyId(int cpyId)
        {
            SP_DataTable lrecTb = null;

            string lstrSQLCommand = "";
            lstrSQLCommand += " SELECT pce.* " + Environment.NewLine;
            lstrSQLCommand += " FROM part AS pce " + Environment.NewLine;

            lstrSQLCommand += "WHERE pce.id IN (Select Distinct rpc.assPceId From r_part_copy As rpc Where rpc.cpyId = @PARAM_CPY_ID)" + Environment.NewLine;

            System.Data.Common.DbCommand lSqlCmd = ConnexionManager.Default.GetCommand(lstrSQLCommand);
            ConnexionManager.Default.AddParameter(lSqlCmd, "PARAM_CPY_ID", DbType.Int32, cpyId);
            // As in the other queries, the adapter returned here overwrites _da.
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(lSqlCmd, ref lrecTb);

            return new Part_Table(lrecTb);
        }
    }
}
