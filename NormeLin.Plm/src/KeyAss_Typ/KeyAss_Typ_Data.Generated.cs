/*
 * Builds T-SQL batches as strings for the KEY_ASS_TYP and ASSEMBLY tables, and loads and saves
 * KEY_ASS_TYP data through ConnexionManager.PlmMain. The insert, delete and update builders each
 * have two overloads, one for a KeyAss row and one for an assembly id with a SubAssembly row. Row
 * values are concatenated into the text, and the strings are returned rather than run here. The
 * load methods store their data adapter in one static field, and Save writes through that field,
 * so Save has to follow the load of the table being saved.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using NormeLin;

namespace NormeLin.Plm.KeyAss_Typ {

    public static class KeyAss_Typ_Factory {
        /// <summary>
        /// Shared by every call: GetKeyAssTypEmpty and GetByMefId each overwrite it, so after two
        /// loads Save uses the adapter of the later one.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static string sQueryInsertNew(KeyAss.KeyAss_Row keyassRow) {

            string sQuery = string.Empty;
            sQuery += @"DECLARE @MAX_ID Int;" + System.Environment.NewLine;
            sQuery += @"SET NOCOUNT ON SELECT @MAX_ID = coalesce(MAX(KAT_ID),0) + 1 FROM dbo.KEY_ASS_TYP INSERT INTO dbo.KEY_ASS_TYP (KAT_ID,ASS_ID,PCE_ID,KAT_SUP_ID,KAT_TYP,KAT_USER_CREATE,KAT_USER_MODIF,KAT_IS_DEL) VALUES (@MAX_ID,";

            sQuery += keyassRow.ASS_ID + ",";
            sQuery += keyassRow.PCE_ID + ",";
            // KAT_SUP_ID is written only for type 1 with a non-blank SUP_ID. Any other type, or a
            // DBNull SUP_ID (whose ToString is empty), stores NULL.
            if (keyassRow.KPCE_TYP.ToInt32() == 1 && keyassRow.SUP_ID.ToString().Trim() != "")
            {
                sQuery += keyassRow.SUP_ID + ",";
            }
            else
            {
                sQuery += "NULL,";
            }

            sQuery += keyassRow.KPCE_TYP + ",";
            sQuery += keyassRow.USR_IDC + ",";
            sQuery += keyassRow.USR_IDM + ",";
            sQuery += "0)";
            sQuery += System.Environment.NewLine;

            return sQuery;

        }

        /// <summary>
        /// Returns a single INSERT with no trailing newline, and rejects an assId of 0 or less
        /// before building any text. Example: assId 7, PRE_ID 3, PCE_ID 12, PRE_PLANE 1, SPCE_TYP
        /// 1, SUP_ID 9 and users 2 and 2 give VALUES (7,3,12,1,1,9,2,2).
        /// </summary>
        public static string sQueryInsertNew(int assId, SubAssembly.SubAssembly_Row subAssemblyRow) {
            if (assId <= 0) {
                throw new ArgumentOutOfRangeException(nameof(assId));
            }


            // The format has {4}{5} with no comma because the If/Else pair supplies it: ",SUP_ID"
            // when SUP_ID is neither null nor DBNull, otherwise ",NULL". SPCE_TYP does not gate
            // SUP_ID here.
            return string.Empty + string.Format(@"INSERT INTO KA_KAT_INSERT_NEW_T0 VALUES ({0},{1},{2},{3},{4}{5},{6},{7})", assId, subAssemblyRow.PRE_ID, subAssemblyRow.PCE_ID, subAssemblyRow.PRE_PLANE, subAssemblyRow.SPCE_TYP,
                ValvoNia.Base.Extensions.StringExtensions.If($",{subAssemblyRow.SUP_ID}", !ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(subAssemblyRow.SUP_ID)).Else(",NULL"), subAssemblyRow.USR_IDC, subAssemblyRow.USR_IDM);
        }

        public static string sQueryDelete(KeyAss.KeyAss_Row keyassRow) {
            string sQuery = string.Empty + System.Environment.NewLine;
            sQuery = sQuery + @"SET NOCOUNT ON" + System.Environment.NewLine;
            sQuery = sQuery + @"DECLARE @PCE_NPI Int" + System.Environment.NewLine;
            sQuery = sQuery + @"SET @PCE_NPI = NULL" + System.Environment.NewLine;
            sQuery = sQuery + @" " + System.Environment.NewLine;
            sQuery = sQuery + @"DELETE" + System.Environment.NewLine;
            sQuery = sQuery + @"FROM dbo.KEY_ASS_TYP" + System.Environment.NewLine;
            sQuery = sQuery + @"WHERE PCE_ID = " + keyassRow.PCE_ID + System.Environment.NewLine;
            // With an ASS_ID of 0 or below, the filter stays on PCE_ID alone, so every KEY_ASS_TYP
            // row of that piece is deleted.
            if (keyassRow.ASS_ID.ToInt32() > 0)
            {
                sQuery = sQuery + @"  AND ASS_ID = " + keyassRow.ASS_ID + System.Environment.NewLine;
            }
            sQuery = sQuery + @"UPDATE dbo.CAD_PIECE " + System.Environment.NewLine;
            sQuery = sQuery + @"SET PCE_NPI = @PCE_NPI WHERE PCE_ID = " + keyassRow.PCE_ID + System.Environment.NewLine;
            sQuery = sQuery + @" " + System.Environment.NewLine;
            sQuery = sQuery + @"SET NOCOUNT OFF" + System.Environment.NewLine;

            return sQuery;
        }

        /// <summary>
        /// Calls SPSubAssemblyRebuild and adds an IF EXISTS delete of the ASSEMBLY row under the
        /// condition assId &gt; 0. Example: PRE_ID 3, PCE_ID 12, PRE_PLANE 1 and assId 7 give
        /// "SPSubAssemblyRebuild 3,12,1", a newline, the delete for ASM_ID = 7, and a final newline
        /// appended outside string.Format.
        /// </summary>
        public static string sQueryDelete(int assId, SubAssembly.SubAssembly_Row subAssemblyRow) {

            return string.Format(string.Empty + "SPSubAssemblyRebuild " + "{0}" + ",{1},{2}" + System.Environment.NewLine + "{3}", subAssemblyRow.PRE_ID, subAssemblyRow.PCE_ID, subAssemblyRow.PRE_PLANE,
                ValvoNia.Base.Extensions.StringExtensions.If($@"IF EXISTS (SELECT ASM_ID FROM dbo.ASSEMBLY WHERE ASM_ID = {assId}) DELETE FROM dbo.ASSEMBLY WHERE ASM_ID = {assId}", assId > 0)) +System.Environment.NewLine;
        }

        /// <summary>
        /// Builds an update-or-insert batch. The next KAT_ID is computed first, the assembly id is
        /// read from ASSEMBLY by PCE_ID, and KEY_ASS_TYP is then searched by that id rather than by
        /// keyassRow.ASS_ID.
        /// </summary>
        public static string sQueryUpdate(KeyAss.KeyAss_Row keyassRow)
        {
            string sQuery = string.Empty + System.Environment.NewLine;
            sQuery = sQuery + @"SET NOCOUNT ON" + System.Environment.NewLine;
            sQuery = sQuery + @"DECLARE @MAXIDKEY_ASS_TYP Int" + System.Environment.NewLine;
            sQuery = sQuery + @"DECLARE @ASS_ID Int" + System.Environment.NewLine;
            sQuery = sQuery + @"DECLARE @KAT_ID Int" + System.Environment.NewLine;
            sQuery = sQuery + @"SELECT @MAXIDKEY_ASS_TYP = coalesce(MAX(KAT_ID),0) + 1 FROM dbo.KEY_ASS_TYP" + System.Environment.NewLine;
            sQuery = sQuery + @"SET @KAT_ID = NULL" + System.Environment.NewLine;
            sQuery = sQuery + @"SELECT @ASS_ID = ASM_ID" + System.Environment.NewLine;
            sQuery = sQuery + @"FROM dbo.ASSEMBLY" + System.Environment.NewLine;
            sQuery = sQuery + @"WHERE PCE_ID = " + keyassRow.PCE_ID + System.Environment.NewLine;
            // A positive ASS_ID narrows the lookup to that ASM_ID. If no ASSEMBLY row matches,
            // @ASS_ID stays NULL, and under the default ANSI_NULLS setting no KAT_ID is found, so
            // the ELSE branch inserts with a NULL ASS_ID.
            if (keyassRow.ASS_ID.ToInt32() > 0)
            {
                sQuery = sQuery + @"  AND ASM_ID = " + keyassRow.ASS_ID + System.Environment.NewLine;
            }
            sQuery = sQuery + @"SELECT @KAT_ID = KAT_ID FROM dbo.KEY_ASS_TYP WHERE ASS_ID = @ASS_ID" + System.Environment.NewLine;
            // IF without BEGIN governs the single UPDATE that spans the next lines, and that
            // UPDATE resets KAT_IS_DEL to 0.
            sQuery = sQuery + @"IF @KAT_ID IS NOT NULL" + System.Environment.NewLine;
            sQuery = sQuery + @"   UPDATE dbo.KEY_ASS_TYP" + System.Environment.NewLine;
            sQuery = sQuery + @"   SET KAT_IS_DEL = 0" + System.Environment.NewLine;
            // No newline follows KAT_TYP, so the KAT_SUP_ID and KAT_USER_MODIF assignments
            // continue the same SET line.
            sQuery = sQuery + @"      ,KAT_TYP = " + keyassRow.KPCE_TYP;
            if (keyassRow.KPCE_TYP.ToInt32() == 1 && keyassRow.SUP_ID.ToString().Trim() != "")
            {
                sQuery = sQuery + @",KAT_SUP_ID = " + keyassRow.SUP_ID;
            }
            else
            {
                sQuery += @",KAT_SUP_ID = NULL";
            }
            sQuery = sQuery + @",KAT_USER_MODIF = " + keyassRow.USR_IDM + System.Environment.NewLine;
            sQuery = sQuery + @"   WHERE KAT_ID = @KAT_ID" + System.Environment.NewLine;
            sQuery = sQuery + @"ELSE" + System.Environment.NewLine;
            sQuery = sQuery + @"   INSERT INTO dbo.KEY_ASS_TYP (KAT_ID,ASS_ID,PCE_ID,KAT_SUP_ID,KAT_TYP,KAT_USER_CREATE,KAT_USER_MODIF,KAT_IS_DEL) VALUES (@MAXIDKEY_ASS_TYP,@ASS_ID," + keyassRow.PCE_ID + ",";
            if (keyassRow.KPCE_TYP.ToInt32() == 1 && keyassRow.SUP_ID.ToString().Trim() != "")
            {
                sQuery = sQuery + keyassRow.SUP_ID + ",";
            }
            else
            {
                sQuery += @"NULL,";
            }
            sQuery = sQuery + keyassRow.KPCE_TYP + "," + keyassRow.USR_IDC + "," + keyassRow.USR_IDM + ",0)" + System.Environment.NewLine;
            sQuery = sQuery + @"SET NOCOUNT OFF" + System.Environment.NewLine;

            return sQuery;
        }

        public static string sQueryUpdate(int assId, SubAssembly.SubAssembly_Row subAssemblyRow) {

            string sQuery = string.Empty + System.Environment.NewLine;
            sQuery = sQuery + @"SET NOCOUNT ON" + System.Environment.NewLine;
            sQuery = sQuery + @"DECLARE @PRE_ID Int" + System.Environment.NewLine;
            sQuery = sQuery + @"DECLARE @PRE_PLANE Int" + System.Environment.NewLine;
            sQuery = sQuery + @"DECLARE @ASM_ID Int" + System.Environment.NewLine;
            // @PRE_PLANE stays 0 unless CAD_PIECE holds the piece with PPL_PLANE equal to the
            // row's PRE_PLANE. Example: PCE_ID 12 and PRE_PLANE 2 give 2 on a match, and 0
            // otherwise.
            sQuery = sQuery + @"SET @PRE_PLANE = 0" + System.Environment.NewLine;
            sQuery = sQuery + string.Format(@"SELECT @PRE_PLANE = (CASE WHEN PPL_PLANE IS NULL THEN 0 ELSE PPL_PLANE END) FROM dbo.CAD_PIECE WHERE PCE_ID = {0} and PPL_PLANE = {1}", subAssemblyRow.PCE_ID, subAssemblyRow.PRE_PLANE) + System.Environment.NewLine;
            sQuery = sQuery + @"SET @ASM_ID = NULL" + System.Environment.NewLine;
            sQuery = sQuery + @"SELECT @PRE_ID = " + subAssemblyRow.PRE_ID + System.Environment.NewLine;
            if (assId > 0)
            {
                sQuery = sQuery + @"SELECT @ASM_ID = ASM_ID FROM dbo.ASSEMBLY WHERE ASM_ID = " + assId.ToString() + System.Environment.NewLine;
            }
            sQuery = sQuery + @"IF @ASM_ID IS NOT NULL" + System.Environment.NewLine;
            sQuery = sQuery + @"BEGIN" + System.Environment.NewLine;
            sQuery = sQuery + @"   UPDATE dbo.ASSEMBLY" + System.Environment.NewLine;
            // The update branch writes the checked @PRE_PLANE, while the insert branch writes the
            // row's PRE_PLANE unchanged.
            sQuery = sQuery + @"   SET PRE_PLANE = @PRE_PLANE" + System.Environment.NewLine;
            sQuery = sQuery + @"      ,ASM_TYP_SPCE = " + subAssemblyRow.SPCE_TYP;
            if (subAssemblyRow.SPCE_TYP.ToInt32() == 1 && subAssemblyRow.SUP_ID != DBNull.Value && ValvoNia.Base.Extensions.ObjectExtensions.ToStringValue(subAssemblyRow.SUP_ID, null).Trim() != "")
            {
                sQuery = sQuery + @",ASM_SUP_ID = " + subAssemblyRow.SUP_ID;
            }
            else
            {
                sQuery += @",ASM_SUP_ID = NULL";
            }
            // The modifier, and on insert the creator too, comes from CurrentUser.ID rather than
            // the row's USR_IDC or USR_IDM.
            sQuery = sQuery + string.Format(@",ASM_USER_MODIF = {0} WHERE ASM_ID = @ASM_ID", ValvoNia.Base.CurrentUser.ID) + System.Environment.NewLine;
            sQuery = sQuery + @"END" + System.Environment.NewLine;
            sQuery = sQuery + @"ELSE" + System.Environment.NewLine;
            sQuery += string.Format(@"   INSERT INTO dbo.ASSEMBLY (PRE_ID,PCE_ID,PRE_PLANE,ASM_SUP_ID,ASM_TYP_SPCE,ASM_USER_CREATE,ASM_USER_MODIF) VALUES ({0},{1},{2},", subAssemblyRow.PRE_ID, subAssemblyRow.PCE_ID, subAssemblyRow.PRE_PLANE);
            if (subAssemblyRow.SPCE_TYP.ToInt32() == 1 && subAssemblyRow.SUP_ID.ToString().Trim() != "")
            {
                sQuery = sQuery + subAssemblyRow.SUP_ID + ",";
            }
            else
            {
                sQuery += @"NULL,";
            }
            sQuery = sQuery + subAssemblyRow.SPCE_TYP + string.Format(@",{0},{1})", ValvoNia.Base.CurrentUser.ID, ValvoNia.Base.CurrentUser.ID) + System.Environment.NewLine;
            sQuery = sQuery + @"SET NOCOUNT OFF" + System.Environment.NewLine;

            return sQuery;
        }

        /// <summary>
        /// Passes -1 as the id and dataAdapter by ref, so the shared adapter is replaced by the
        /// adapter from this call.
        /// </summary>
        public static KeyAss_Typ_Table GetKeyAssTypEmpty() {
            return new KeyAss_Typ_Table(ConnexionManager.PlmMain.GetSPById("SPKeyAssTyp_GetById", "", -1, ref dataAdapter, ""));
        }

        public static KeyAss_Typ_Table GetByMefId(int mefId) {
            KeyAss_Typ_Table tblKeyAssTyp = default;
            var isSetPro = mefId > 0;
            SP_DataTable dtKeyAssTyp = null;
            string sQuery = @"SPKeyAssTyp_Update" + System.Environment.NewLine;
            if ((isSetPro == true))
            {
                sQuery += @"@MEF_ID" + System.Environment.NewLine;
            }
            else
            {
                sQuery += $@"@CNCMOD = {(ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0)}" + System.Environment.NewLine;
                sQuery += @",@MOD_C = 1" + System.Environment.NewLine;
                sQuery += @",@USE_PLANIF = @module" + System.Environment.NewLine;
                sQuery += @",@CMP_ID = @compid" + System.Environment.NewLine;
            }

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sQuery);
            if ((isSetPro == true))
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, mefId);
            }
            else
            {
                ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@module", ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling));
                ConnexionManager.PlmMain.AddParameter(cmd, "@compid", DbType.Int32, ValvoNia.Base.CurrentCompany.ID);
            }

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtKeyAssTyp);
            tblKeyAssTyp = new KeyAss_Typ_Table(dtKeyAssTyp);
            // ASS_ID and PCE_ID together form the primary key of the returned table.
            tblKeyAssTyp.SetPrimaryKey(new[] { "ASS_ID", "PCE_ID" });
            return tblKeyAssTyp;
        }

        /// <summary>
        /// Writes through the adapter stored by the last load call, so it fits only the table that
        /// call returned.
        /// </summary>
        public static void Save(KeyAss_Typ_Table tblKeyAssTyp) {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblKeyAssTyp);
        }
    }
}
