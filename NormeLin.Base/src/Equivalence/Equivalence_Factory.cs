/*
 * Loads, saves, copies and deletes rows of KNOWLEDGE_BASE.MATERIAL_EQUIVALENCE through
 * ConnexionManager.PlmMain, and derives material/profile equivalence tables from tables the caller
 * already holds. Each loader builds parameterized SQL or a stored procedure call, fills an
 * SP_DataTable, stores the adapter that filled it in the shared static _da and wraps the result in
 * an Equivalence_Table. Save later passes a table to SaveTable with whatever adapter is in _da at
 * that moment, so no other load may run between a load and its Save. The two project loaders fall
 * back to the company rows when the project has none. GetEquivForProfileMaterial and
 * GetProfileMaterialForEquiv touch the database only through GetTableEmpty and otherwise combine
 * their input tables.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using NormeLin.Base.MaterialEquality;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Equivalence
{
    public static class Equivalence_Factory
    {

        /// <summary>
        /// Adapter of the most recent load. Every loader overwrites it, including GetTableEmpty and
        /// therefore both in-memory builders, and Save hands it to SaveTable. Being static, it is
        /// shared by all callers and threads, so the table given to Save should come from the load
        /// that last set this field.
        /// </summary>
        static DbDataAdapter _da;

        /// <summary>
        /// Create empty table in memory.
        /// </summary>
        /// <returns>A empty table in memory.</returns>
        public static Equivalence_Table GetTableEmpty()
        {
            // Any failure, while building the command or while filling the table, is swallowed and
            // turns into a null result. Every loader below uses the same catch-all pattern, so
            // callers must test the result for null.
            try
            {
                DbCommand cmd;
                SP_DataTable ds = null;
                // WHERE 1 = 2 is never true, so the query returns no rows but still yields the
                // column layout. EQU_PRI is selected as the constant 0 under the name EQU_PRI, so
                // the empty table has the same six columns as the other loaders.
                string sql = "SELECT CPY_ID, MAT_ID, MAT_ID_EQUIV,0 AS 'EQU_PRI', PRF_ID, PRF_ID_EQUIV FROM KNOWLEDGE_BASE.MATERIAL_EQUIVALENCE WHERE 1 = 2";
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // The adapter built for this empty query replaces _da. Calling GetTableEmpty
                // between a load and its Save therefore sends that Save through this adapter.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);
                return new Equivalence_Table(ds);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Recupere la liste des equivalences des materiaux pour un matiere
        /// </summary>
        /// <param name="matId">identifiant materiau</param>
        /// <returns>table des equivalences</returns>
        public static Equivalence_Table GetEquivMaterialForMaterial(int matId)
        {
            // -1 fails the cpyId > 0 tests in GetEquivMaterialForMaterialCpy, so rows of every
            // company are returned.
            return GetEquivMaterialForMaterialCpy(matId, -1);
        }

        /// <summary>
        /// Returns rows whose MAT_ID equals matId, ordered by company and then by EQU_PRI
        /// ascending. cpyId restricts the result to one company only when it is greater than zero,
        /// so 0 or any negative value, such as the -1 from GetEquivMaterialForMaterial, returns all
        /// companies.
        /// </summary>
        public static Equivalence_Table GetEquivMaterialForMaterialCpy(int matId, int cpyId)
        {
            try
            {
                DbCommand cmd;
                SP_DataTable ds = null;
                string sql = @"select ME.CPY_ID, ME.MAT_ID,ME.MAT_ID_EQUIV,EQU_PRI,PRF_ID,
			                 PRF_ID_EQUIV
	                from		[KNOWLEDGE_BASE].[MATERIAL_EQUIVALENCE] as ME

	                where ME.MAT_ID = @MAT_ID ";

                // The SQL clause and its parameter are added under the same cpyId > 0 test.
                // Changing one condition without the other would leave @CPY_ID in the text without
                // a value, or add a value the text never uses.
                if (cpyId > 0)
                {
                    sql += " and ME.CPY_ID = @CPY_ID";
                }
                // Appended after the optional company clause so that ORDER BY always ends the
                // statement. The leading space keeps it apart from @MAT_ID or @CPY_ID.
                sql += " ORDER BY ME.CPY_ID, ME.EQU_PRI ASC";
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@MAT_ID", DbType.Int32, matId);
                if (cpyId > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
                }
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);
                return new Equivalence_Table(ds);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all rows of one company ordered by EQU_PRI, whatever their MAT_ID or PRF_ID. The
        /// text and the result are the same as in GetEquivProfileForCompany.
        /// </summary>
        public static Equivalence_Table GetEquivMaterialForCompany(int cpyId)
        {
            try
            {
                DbCommand cmd;
                SP_DataTable ds = null;
                string sql = @"SELECT 
	                    CPY_ID,
	                    MAT_ID, 
	                    MAT_ID_EQUIV, 
	                    EQU_PRI,
	                    PRF_ID, 
	                    PRF_ID_EQUIV
	                    FROM
	                    KNOWLEDGE_BASE.MATERIAL_EQUIVALENCE
	                    WHERE CPY_ID = @CPY_ID 
	                    ORDER BY EQU_PRI ";
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);
                return new Equivalence_Table(ds);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns rows of project comid within CurrentCompany.ID, ordered by EQU_PRI. The company
        /// is read from CurrentCompany when the call runs, not taken as a parameter.
        /// </summary>
        public static Equivalence_Table GetEquivMaterialForProject(int comid)
        {
            try
            {
                // com_id appears only in the WHERE clause and not in the select list, so the
                // returned table carries the same six columns as the other loaders.
                string sql = @"SELECT CPY_ID , MAT_ID , MAT_ID_EQUIV , [EQU_PRI] ,
                            PRF_ID , PRF_ID_EQUIV
                            FROM [KNOWLEDGE_BASE].[MATERIAL_EQUIVALENCE]
                            WHERE com_id = @COM_ID ";
                // Although appended separately, this clause is unconditional, so the query always
                // filters on both the project and CurrentCompany.ID.
                sql += @" AND CPY_ID = @CPY_ID ORDER BY EQU_PRI ASC ";
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", DbType.Int32, comid);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, CurrentCompany.ID);
                SP_DataTable ds = null;
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);
                Equivalence_Table result = new Equivalence_Table(ds);
                // When the project has no rows of its own, the company's rows are copied into the
                // still empty result as new rows, so the caller receives the company's rows inside
                // the project query's table. Only CPY_ID, EQU_PRI, MAT_ID and MAT_ID_EQUIV are
                // copied here, so PRF_ID and PRF_ID_EQUIV are not set in the copies.
                if (result.Count == 0)
                {
                    // GetEquivMaterialForCompany stores its own adapter in _da and replaces the
                    // one just set for the project query, so a following Save uses the company
                    // query's adapter. If that call returns null, the foreach throws, and the
                    // outer catch makes this method return null as well.
                    foreach (Equivalence_Row r in Equivalence_Factory.GetEquivMaterialForCompany(CurrentCompany.ID))
                    {
                        // Each copy is a new row bound to the project table rather than the
                        // company row itself, so the company table is not modified.
                        Equivalence_Row rowNew = new Equivalence_Row(result.GetTable());
                        rowNew.CPY_ID = r.CPY_ID;
                        rowNew.EQU_PRI = r.EQU_PRI;
                        rowNew.MAT_ID = r.MAT_ID;
                        rowNew.MAT_ID_EQUIV = r.MAT_ID_EQUIV;
                        result.NewRow(rowNew);
                    }
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// -1 disables the company filter in GetEquivProfileForProfileCpy, which then returns rows
        /// of every company.
        /// </summary>
        public static Equivalence_Table GetEquivProfileForProfile(int prfId)
        {
            return GetEquivProfileForProfileCpy(prfId, -1);
        }

        /// <summary>
        /// Returns rows whose PRF_ID equals prfId, ordered by company and then by EQU_PRI. As with
        /// materials, the company clause and its parameter are added only when cpyid is above zero.
        /// </summary>
        public static Equivalence_Table GetEquivProfileForProfileCpy(int prfId, int cpyid)
        {
            try
            {
                DbCommand cmd;
                SP_DataTable ds = null;
                string sql = @"SELECT CPY_ID, MAT_ID,MAT_ID_EQUIV,EQU_PRI,PRF_ID,
			                 PRF_ID_EQUIV
			                FROM	KNOWLEDGE_BASE.MATERIAL_EQUIVALENCE
			                WHERE PRF_ID = @PRF_ID ";
                if (cpyid > 0)
                {
                    sql += " AND CPY_ID = @CPY_ID ";
                }

                // No leading space is needed, because both possible preceding fragments end with a
                // space.
                sql += @"ORDER BY CPY_ID,EQU_PRI";
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@PRF_ID", DbType.Int32, prfId);
                if (cpyid > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyid);
                }
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);
                return new Equivalence_Table(ds);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the same query as GetEquivMaterialForCompany: all rows of the company ordered by
        /// EQU_PRI, with both the material and the profile columns.
        /// </summary>
        public static Equivalence_Table GetEquivProfileForCompany(int cpyid)
        {
            try
            {
                DbCommand cmd;
                SP_DataTable ds = null;
                string sql = @"SELECT
                            CPY_ID,
                            MAT_ID,
		                    MAT_ID_EQUIV,
		                    EQU_PRI,
		                    PRF_ID,
		                    PRF_ID_EQUIV
		                    FROM
		                    KNOWLEDGE_BASE.MATERIAL_EQUIVALENCE
		                    WHERE CPY_ID = @CPY_ID 
		                    ORDER BY EQU_PRI ";
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyid);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);
                return new Equivalence_Table(ds);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Get equivalence profile for project
        /// </summary>
        /// <param name="comid">The comid.</param>
        /// <returns></returns>
        public static Equivalence_Table GetEquivProfileForProject(int comid)
        {
            try
            {
                string sql = @"SELECT CPY_ID , MAT_ID , MAT_ID_EQUIV , [EQU_PRI] ,
                            PRF_ID , PRF_ID_EQUIV
                            FROM [KNOWLEDGE_BASE].[MATERIAL_EQUIVALENCE]
                            WHERE com_id = @COM_ID ";
                sql += " AND CPY_ID = @CPY_ID ORDER BY EQU_PRI ASC";
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", DbType.Int32, comid);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, CurrentCompany.ID);
                SP_DataTable ds = null;
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);
                Equivalence_Table result = new Equivalence_Table(ds);
                // Uses the same fallback as GetEquivMaterialForProject, but these copies also take
                // PRF_ID and PRF_ID_EQUIV. The nested GetEquivProfileForCompany call likewise
                // replaces _da, and a null result from it ends in the catch below.
                if (result.Count == 0)
                {
                    foreach (Equivalence_Row r in Equivalence_Factory.GetEquivProfileForCompany(CurrentCompany.ID))
                    {
                        Equivalence_Row rowNew = new Equivalence_Row(result.GetTable());
                        rowNew.CPY_ID = r.CPY_ID;
                        rowNew.EQU_PRI = r.EQU_PRI;
                        rowNew.MAT_ID = r.MAT_ID;
                        rowNew.MAT_ID_EQUIV = r.MAT_ID_EQUIV;
                        rowNew.PRF_ID = r.PRF_ID;
                        rowNew.PRF_ID_EQUIV = r.PRF_ID_EQUIV;
                        result.NewRow(rowNew);
                    }
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get Equiv Material for Fabjob (construct in db)
        /// </summary>
        /// <param name="mefId">Identifiant du fabjob</param>
        /// <param name="cpyId">identiifcant company</param>
        /// <returns>La Liste des materiaux equivalents pour le fabjob</returns>
        public static Equivalence_Table GetEquivMaterialForFabjob(int mefId, int? cpyId = null)
        {
            try
            {
                // The command text names a stored procedure. Unlike in the copy methods further
                // down, CommandType is not set here.
                string sql = "KNOWLEDGE_BASE.USP_GET_EQUIV_MAT_FOR_FABJOB";
                DbCommand cmd;
                SP_DataTable ds = null;
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@MEF_ID", mefId);
                // A null cpyId falls back to CurrentCompany.ID. An explicit value, including 0 or
                // a negative one, is passed through unchanged, unlike the cpyId > 0 tests of the
                // query loaders.
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPY_ID", cpyId.HasValue ? cpyId.Value : CurrentCompany.ID);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);
                return new Equivalence_Table(ds);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Get Equiv Profile for Fabjob (construct in db)
        /// </summary>
        /// <param name="mefId">Identifiant du fabjob</param>
        /// <param name="cpyId">identiifcant company</param>
        /// <returns>La Liste des profile equivalents pour le fabjob</returns>
        public static Equivalence_Table GetEquivProfileForFabjob(int mefId, int? cpyId = null)
        {
            try
            {
                string sql = "[KNOWLEDGE_BASE] .USP_GET_EQUIV_PRF_FOR_FABJOB";
                DbCommand cmd;
                SP_DataTable ds = null;
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // Has the same call shape as GetEquivMaterialForFabjob, but adds the integers
                // through AddParameter with DbType.Int32 instead of AddIntParameter. The
                // null-cpyId fallback to CurrentCompany.ID works the same way.
                ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, mefId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId.HasValue ? cpyId.Value : CurrentCompany.ID);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);
                return new Equivalence_Table(ds);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Recupere les couples materiaux/profiles equilalents pour un materiau
        /// </summary>
        /// <param name="matId">identifiant materiau</param>
        /// <param name="equivalenceProfil">Equivalence de profils</param>
        /// <param name="equivalenceMaterial">Equivalence de materiaux</param>
        /// <returns></returns>
        public static Equivalence_Table GetEquivForProfileMaterial(int prfId, int matId
            , Equivalence_Table equivalenceProfil, Equivalence_Table equivalenceMaterial
            , MaterialEquality_Table materialEquality = null)
        {
            // Builds every (material, profile) pair that can replace (matId, prfId). It combines
            // the caller's material equivalences, the optional material equalities and the profile
            // equivalences, and runs no query apart from the empty-table one. Every output row has
            // MAT_ID = matId and PRF_ID = prfId. Groups are appended in a fixed order and nothing
            // is de-duplicated, so one pair can appear several times.
            Equivalence_Row row = null;
            // GetTableEmpty supplies the column layout and also replaces _da. If it returns null,
            // the first row built below throws NullReferenceException, which this method does not
            // catch.
            Equivalence_Table matProEquiv = Equivalence_Factory.GetTableEmpty();
            // on construit la table memoire
            #region construction des materiaux equivalents
            // Les materiaux equivalents
            if ((equivalenceMaterial != null) && (matId > 0))
            {
                // Direct material equivalences: each row with MAT_ID = matId gives a pair of the
                // equivalent material with the unchanged profile (PRF_ID_EQUIV = prfId). This
                // group needs matId > 0, so 0 or a negative id skips it.
                DataRow[] rowMatequiv = equivalenceMaterial.SelectDataRows("MAT_ID = " + matId, "");
                // Only null is tested. An empty array just adds nothing.
                if ((rowMatequiv != null))
                {
                    for (int i = 0; i < rowMatequiv.Length; i++)
                    {
                        row = new Equivalence_Row(matProEquiv.GetTable());
                        row.MAT_ID = matId;
                        row.MAT_ID_EQUIV = rowMatequiv[i]["MAT_ID_EQUIV"];
                        row.PRF_ID = prfId;
                        row.PRF_ID_EQUIV = prfId;
                        // COM_ID is read from the caller's row, so equivalenceMaterial must have a
                        // COM_ID column. The DataRow indexer throws when the column is missing.
                        row.COM_ID = rowMatequiv[i]["COM_ID"];
                        matProEquiv.NewRow(row);

                    }
                }
            }

            if (materialEquality != null && materialEquality.Count > 0 && matId > 0)
            {
                // The filter keeps rows where matId is on either side of the equality. With matId
                // = 5 and a row MAT_ID1 = 9, MAT_ID2 = 5, MAT_ID1 differs from matId, so 9 is
                // kept. For MAT_ID1 = 5, MAT_ID2 = 9, the switch below also gives 9. Either way
                // the other side becomes MAT_ID_EQUIV.
                materialEquality.Filter = string.Format("(MAT_ID1 = {0} or MAT_ID2 = {0} )", matId);
                foreach (MaterialEquality_Row rWy in materialEquality)
                {
                    // Each equality row yields exactly one equivalent material. If both sides
                    // equal matId, the switch picks MAT_ID2, which is matId itself.
                    int idMat = rWy.MAT_ID1.ToInt32(0); ;
                    if (idMat == matId)
                        idMat = rWy.MAT_ID2.ToInt32(0);

                    row = new Equivalence_Row(matProEquiv.GetTable());
                    row.MAT_ID = matId;
                    row.MAT_ID_EQUIV = idMat;
                    row.PRF_ID = prfId;
                    row.PRF_ID_EQUIV = prfId;
                    matProEquiv.NewRow(row);
                }
                // The caller's materialEquality is filtered in place, so the filter is cleared
                // afterwards to return the table to the caller unfiltered.
                materialEquality.Filter = null;
            }

            // les profiles
            if ((equivalenceProfil != null))
            {
                // Selects profile equivalences for this exact profile and material, except those
                // with PRF_ID_EQUIV = -2, which the last loop handles. The equivalent material and
                // profile are copied as stored, so MAT_ID_EQUIV can be null here. A row with a
                // null MAT_ID_EQUIV and a PRF_ID_EQUIV other than -2 also matches the next filter,
                // so it produces rows in both groups.
                DataRow[] rowPro = equivalenceProfil.SelectDataRows("PRF_ID = " + prfId.ToString() + " AND MAT_ID = " + matId.ToString() + " AND NOT PRF_ID_EQUIV = -2", "");
                // les profiles equivalent pour une  nuance
                for (int i = 0; i < rowPro.Length; i++)
                {
                    DataRow r = rowPro[i];
                    // premier cas : on trouve le materiau dans la table des profiles équivalents
                    row = new Equivalence_Row(matProEquiv.GetTable());
                    row.MAT_ID = matId;
                    row.MAT_ID_EQUIV = r["MAT_ID_EQUIV"];
                    row.PRF_ID = prfId;
                    row.PRF_ID_EQUIV = r["PRF_ID_EQUIV"];
                    row.COM_ID = r["COM_ID"];
                    matProEquiv.NewRow(row);
                }

                // Rows with no equivalent material are emitted with matId as the equivalent
                // material and the stored equivalent profile. Each such row is then crossed with
                // the material equivalences of matId whose MAT_ID_EQUIV equals that row's COM_ID.
                rowPro = equivalenceProfil.SelectDataRows("PRF_ID = " + prfId.ToString() + " AND MAT_ID = " + matId.ToString() + " AND MAT_ID_EQUIV IS NULL", "");
                for (int i = 0; i < rowPro.Length; i++)
                {
                    DataRow r = rowPro[i];
                    row = new Equivalence_Row(matProEquiv.GetTable());
                    row.MAT_ID = matId;
                    row.MAT_ID_EQUIV = matId;
                    row.PRF_ID = prfId;
                    row.PRF_ID_EQUIV = r["PRF_ID_EQUIV"];
                    row.COM_ID = r["COM_ID"];
                    matProEquiv.NewRow(row);
                    if ((equivalenceMaterial != null) && (matId > 0))
                    {
                        // The row filter is built by concatenating matId and the COM_ID value into
                        // the expression text, so it matches MAT_ID_EQUIV against whatever COM_ID
                        // holds.
                        DataRow[] matEq = equivalenceMaterial.SelectDataRows("MAT_ID = " + matId
                            + " AND MAT_ID_EQUIV = " + r["COM_ID"], "");
                        if (matEq != null)
                        {
                            for (int j = 0; j < matEq.Length; j++)
                            {
                                DataRow rMatEq = matEq[j];
                                row = new Equivalence_Row(matProEquiv.GetTable());
                                row.MAT_ID = matId;
                                row.MAT_ID_EQUIV = rMatEq["MAT_ID_EQUIV"];
                                row.PRF_ID = prfId;
                                row.PRF_ID_EQUIV = r["PRF_ID_EQUIV"];
                                row.COM_ID = rMatEq["COM_ID"];
                                matProEquiv.NewRow(row);
                            }
                        }

                    }
                }
                // Rows with PRF_ID_EQUIV = -2 are matched on the profile alone, whatever their
                // MAT_ID. Because PRF_ID_EQUIV is copied, each one gives the pair (matId, -2),
                // followed by the same COM_ID cross with the material equivalences as above.
                foreach (DataRow r in equivalenceProfil.SelectDataRows("PRF_ID = " + prfId.ToString() + " AND PRF_ID_EQUIV = -2", ""))
                {
                    row = new Equivalence_Row(matProEquiv.GetTable());
                    row.MAT_ID = matId;
                    row.MAT_ID_EQUIV = matId;
                    row.PRF_ID = prfId;
                    row.PRF_ID_EQUIV = r["PRF_ID_EQUIV"];
                    row.COM_ID = r["COM_ID"];
                    matProEquiv.NewRow(row);
                    if ((equivalenceMaterial != null) && (matId > 0))
                    {
                        DataRow[] matEq = equivalenceMaterial.SelectDataRows("MAT_ID = " + matId
                            + " AND MAT_ID_EQUIV = " + r["COM_ID"], "");
                        for (int j = 0; j < matEq.Length; j++)
                        {
                            DataRow rMatEq = matEq[j];
                            row = new Equivalence_Row(matProEquiv.GetTable());
                            row.MAT_ID = matId;
                            row.MAT_ID_EQUIV = rMatEq["MAT_ID_EQUIV"];
                            row.PRF_ID = prfId;
                            row.PRF_ID_EQUIV = r["PRF_ID_EQUIV"];
                            row.COM_ID = rMatEq["COM_ID"];
                            matProEquiv.NewRow(row);
                        }
                    }

                }
            }
            #endregion
            return matProEquiv;
        }
        /// <summary>
        /// Recuperer la Table des profile et materiaux pour les Materials equivalents 
        /// </summary>
        /// <param name="prfId">Identifiant du profile </param>
        /// <param name="matId">Identifiant du materiau</param>
        /// <param name="equivalenceProfil">Table des profiles equilavents</param>
        /// <param name="equivalenceMaterial">Table  des materiaux equilavents</param>
        /// <returns>le couple profile/material equivalents</returns>
        public static Equivalence_Table GetProfileMaterialForEquiv(int prfId, int matId, Equivalence_Table equivalenceProfil, Equivalence_Table equivalenceMaterial)
        {
            // Reverse lookup: collects the source pairs whose equivalent is (matId, prfId). Every
            // output row therefore has MAT_ID_EQUIV = matId and PRF_ID_EQUIV = prfId, while MAT_ID
            // and PRF_ID come from the matched rows. As in the forward builder, duplicates are
            // kept.
            Equivalence_Row row = null;
            // The empty table comes from GetTableEmpty, which also replaces _da. A null result
            // makes the first row construction throw, and nothing here catches it.
            Equivalence_Table result = GetTableEmpty();
            // les materiaux equivalents
            if ((equivalenceMaterial != null) && (matId > 0))
            {
                // Materials declared equivalent to matId: each source material is paired with the
                // same profile on both sides. This group is skipped when matId is 0 or negative.
                DataRow[] rowMatequiv = equivalenceMaterial.SelectDataRows("MAT_ID_EQUIV = " + matId.ToString(), "");
                for (int i = 0; i < rowMatequiv.Length; i++)
                {
                    DataRow r = rowMatequiv[i];
                    row = new Equivalence_Row(result.GetTable());
                    row.MAT_ID = r["MAT_ID"];
                    row.MAT_ID_EQUIV = matId;
                    row.PRF_ID = prfId;
                    row.PRF_ID_EQUIV = prfId;
                    row.COM_ID = r["COM_ID"];
                    result.NewRow(row);
                }
            }

            if ((equivalenceProfil != null))
            {
                // premier cas
                // les profile equivalent pour une nuance
                DataRow[] rowPro = equivalenceProfil.SelectDataRows("PRF_ID <> " + prfId.ToString() + " AND MAT_ID_EQUIV = " + matId.ToString() + " AND PRF_ID_EQUIV= " + prfId.ToString(), "");
                // First case: other profiles whose equivalent is exactly (matId, prfId). The
                // PRF_ID <> prfId condition leaves out rows that map the profile to itself.
                for (int i = 0; i < rowPro.Length; i++)
                {
                    DataRow r = rowPro[i];
                    row = new Equivalence_Row(result.GetTable());
                    row.MAT_ID = r["MAT_ID"];
                    row.MAT_ID_EQUIV = matId;
                    row.PRF_ID = r["PRF_ID"];
                    row.PRF_ID_EQUIV = prfId;
                    row.COM_ID = r["COM_ID"];
                    result.NewRow(row);
                }

                // deuxieme cas
                // les profile equivalent pour une nuance
                rowPro = equivalenceProfil.SelectDataRows("PRF_ID = " + prfId.ToString() + " AND PRF_ID_EQUIV = -2", "");
                // Second case: rows of prfId with PRF_ID_EQUIV = -2, matched without any material
                // condition. Unlike the forward builder, the output stores prfId rather than -2 as
                // PRF_ID_EQUIV, and the PRF_ID read from the row equals prfId because of the
                // filter.
                for (int i = 0; i < rowPro.Length; i++)
                {
                    DataRow r = rowPro[i];
                    row = new Equivalence_Row(result.GetTable());
                    row.MAT_ID = matId;
                    row.MAT_ID_EQUIV = matId;
                    row.PRF_ID = r["PRF_ID"];
                    row.PRF_ID_EQUIV = prfId;
                    row.COM_ID = r["COM_ID"];
                    result.NewRow(row);

                    if ((equivalenceMaterial != null) && (matId > 0))
                    {
                        // The filter fixes MAT_ID to matId, so the MAT_ID read from rMatEq below
                        // is always matId. These rows differ only in their other columns, such as
                        // COM_ID.
                        DataRow[] matEq = equivalenceMaterial.SelectDataRows("MAT_ID = " + matId
                            + " AND MAT_ID_EQUIV = " + r["COM_ID"], "");
                        for (int j = 0; j < matEq.Length; j++)
                        {
                            DataRow rMatEq = matEq[j];
                            row = new Equivalence_Row(result.GetTable());
                            row.MAT_ID = rMatEq["MAT_ID"];
                            row.MAT_ID_EQUIV = matId;
                            row.PRF_ID = r["PRF_ID"];
                            row.PRF_ID_EQUIV = prfId;
                            row.COM_ID = rMatEq["COM_ID"];
                            result.NewRow(row);
                        }

                    }

                }

                // troisieme cas
                rowPro = equivalenceProfil.SelectDataRows("PRF_ID = " + prfId.ToString() + " AND MAT_ID_EQUIV IS NULL", "");
                // Third case: rows of prfId with no equivalent material, again with no MAT_ID
                // condition. Each is emitted as (matId, its PRF_ID) and crossed with the material
                // equivalences through COM_ID, as in the second case.
                for (int i = 0; i < rowPro.Length; i++)
                {
                    DataRow r = rowPro[i];
                    row = new Equivalence_Row(result.GetTable());
                    row.MAT_ID = matId;
                    row.MAT_ID_EQUIV = matId;
                    row.PRF_ID = r["PRF_ID"];
                    row.PRF_ID_EQUIV = prfId;
                    row.COM_ID = r["COM_ID"];
                    result.NewRow(row);

                    if ((equivalenceMaterial != null) && (matId > 0))
                    {
                        DataRow[] matEq = equivalenceMaterial.SelectDataRows("MAT_ID = " + matId
                            + " AND MAT_ID_EQUIV = " + r["COM_ID"], "");
                        for (int j = 0; j < matEq.Length; j++)
                        {
                            DataRow rMatEq = matEq[j];
                            row = new Equivalence_Row(result.GetTable());
                            row.MAT_ID = rMatEq["MAT_ID"];
                            row.MAT_ID_EQUIV = matId;
                            row.PRF_ID = r["PRF_ID"];
                            row.PRF_ID_EQUIV = prfId;
                            row.COM_ID = rMatEq["COM_ID"];
                            result.NewRow(row);
                        }

                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Recupere la liste des materiaux equivalents du stock
        /// </summary>
        /// <param name="cpyid">identifiant de la societe</param>
        /// <returns>Table des equivalences</returns>
        public static Equivalence_Table GetStockEquivMaterialForCompany(int cpyid)
        {
            try
            {
                DbCommand cmd;
                SP_DataTable ds = null;
                // The result columns are material, stock-key date, profile and profile-family
                // fields, not the six equivalence columns, even though the rows are wrapped in an
                // Equivalence_Table.
                string sql = "";
                // Each fragment carries its own leading or trailing space or comma, so any edit
                // must keep a separator at every join or the words run together. The first branch
                // mixes explicit LEFT JOINs with comma-listed tables joined in the WHERE clause.
                // It keeps materials linked to the company whose joined profile is also linked to
                // it through LINK_PROFILE_COMPANY.
                sql += "SELECT DISTINCT ";
                sql += " MAT.MAT_ID ";
                sql += ", MAT.MAT_DESIGNATION ";
                sql += ", MAT.MAT_DESIGNATION_LONGUE ";
                sql += ", MAT.MAT_VERSION ";
                sql += ", MAT.[MAT_DESIGNATION_INTERNE] ";
                sql += ", MATNM.MATCLA_LIBELLE as MATCLA_LIBELLE_FI ";
                sql += ", SK_STOCK.[KEY_DATE_CDE] as SK_CDE ";
                sql += ", SK_STOCK.[KEY_DATE_LIV] as SK_LIV ";
                sql += ", SK_SHEET_STOCK.[KEY_DATE_CDE] as SS_CDE ";
                sql += ", SK_SHEET_STOCK.[KEY_DATE_LIV] as SS_LIV ";
                sql += ", MAT_MATERIAU_PAR_PROFIL.[PRF_ID] as MP_PRF_ID";
                sql += ", PRF.[PRF_DESIGNATION] as PRF_LIB ";
                sql += ", PRFFAM.[PRFFAM_ID] as PRF_FAM_ID";
                sql += ", PRFFAM.PRFFAM_LIBELLE as PRF_FAM_LIB ";
                sql += " FROM [KNOWLEDGE_BASE].[MATERIALS] as MAT ";
                sql += " JOIN KNOWLEDGE_BASE.MATCLA as MATNM ON MATNM.MATCLA_ID = MAT.MATCLA_ID_FI ";
                sql += " LEFT JOIN [KNOWLEDGE_BASE].[MAT_STOCK_KEY] SK_STOCK ON SK_STOCK.[MAT_ID] = MAT.[MAT_ID] AND SK_STOCK.CPY_ID = @CPY_ID ";
                sql += " LEFT JOIN [SHEET_METAL_MANAGEMENT].SKETCH_SHT_METAL_PROFILES ON [SKSHTPRF_DEVELOPPE] = 0 AND [SKSHTPRF_BASE] = 1 ";
                sql += " LEFT JOIN [SHEET_METAL_MANAGEMENT].[PROFILES_PARTS] ON [SHTMETPRT_ID] = [SKSHTPRF_SHTMETPRT_ID] ";
                sql += " LEFT JOIN [SHEET_METAL_MANAGEMENT].SHEET_METAL_PARTS ON [SHTMETPRT_ID] = [SM_ID_SHTMETPRT] ";
                sql += " LEFT JOIN [KNOWLEDGE_BASE].[MATERIAL_PARTS] ON SHTMETPRT_MATPRT_ID = MATPRT_ID ";
                sql += " LEFT JOIN KNOWLEDGE_BASE.PROFILES as PRF ON PRF.[PRF_ID] = PROFILES_PARTS.PRF_ID ";
                sql += " LEFT JOIN KNOWLEDGE_BASE.PROFILE_FAMILLY as PRFFAM ON PRFFAM.PRFFAM_ID = PRF.PRFFAM_ID";
                sql += ", KNOWLEDGE_BASE.MATERIAL_SKETCH as MATSKE ";
                sql += ", [KNOWLEDGE_BASE].[SKETCH] as SKE ";
                sql += ", [KNOWLEDGE_BASE].[PROFILE_SKETCH] as PRFSKE ";
                sql += ", KNOWLEDGE_BASE.MAT_MATERIAU_PAR_PROFIL ";
                sql += ", KNOWLEDGE_BASE.LINK_MATERIAL_COMPANY as LINK";
                sql += ", KNOWLEDGE_BASE.LINK_PROFILE_COMPANY as LINKPRF";
                sql += ", KNOWLEDGE_BASE.COMPANY as CPY ";
                sql += ", KNOWLEDGE_BASE.MAT_SHEET_STOCK_KEY as SK_SHEET_STOCK ";
                sql += ", KNOWLEDGE_BASE.MAT_FOURNISSEUR as FOU ";
                sql += ",KNOWLEDGE_BASE.MAT_STOCK_KEY_PAR_COMPANY as MSKC ";
                sql += ",KNOWLEDGE_BASE.MAT_SHEET_STOCK_KEY_PAR_COMPANY as MSSKC ";
                sql += " where MATSKE.MAT_ID = MAT.MAT_ID ";
                sql += " AND MATSKE.SKE_ID = SKE.SKE_ID ";
                sql += " AND MAT_MATERIAU_PAR_PROFIL.PRF_ID = PRFSKE.PRF_ID ";
                sql += " AND PRFSKE.MAT_ID = MAT_MATERIAU_PAR_PROFIL.MAT_ID ";
                sql += " AND LINK.CPY_ID = @CPY_ID ";
                sql += " AND MAT.MAT_ID = LINK.MAT_ID ";
                sql += " AND LINKPRF.CPY_ID = @CPY_ID ";
                sql += " AND PRF.PRF_ID = LINKPRF.PRF_ID ";
                sql += " AND CPY.CPY_ID = LINK.CPY_ID ";
                // Together with the company-restricted LEFT JOIN on SK_STOCK, this condition keeps
                // materials whether or not they have a stock key for @CPY_ID.
                sql += " AND (SK_STOCK.MAT_ID = MAT.MAT_ID OR SK_STOCK.CPY_ID IS NULL)";
                sql += " AND (SK_SHEET_STOCK.MAT_ID = MAT.MAT_ID OR SK_SHEET_STOCK.CPY_ID IS NULL)";
                sql += " AND FOU.MAT_ID = MAT.MAT_ID";
                sql += " AND MAT.MAT_ID = MSKC.MAT_ID " ;
                sql += " AND MAT.MAT_ID = MSSKC.MAT_ID " ;

                // UNION, not UNION ALL, removes repeated rows within and between the branches.
                // Both SELECT lists must keep the same 14 columns in the same order.
                sql += "UNION ";
                sql += "SELECT DISTINCT ";
                sql += " MAT.MAT_ID ";
                sql += ", MAT.MAT_DESIGNATION ";
                sql += ", MAT.MAT_DESIGNATION_LONGUE ";
                sql += ", MAT.MAT_VERSION ";
                sql += ", MAT.[MAT_DESIGNATION_INTERNE] ";
                sql += ", MATNM.MATCLA_LIBELLE as MATCLA_LIBELLE_FI ";
                sql += ", SK_STOCK.[KEY_DATE_CDE] as SK_CDE ";
                sql += ", SK_STOCK.[KEY_DATE_LIV] as SK_LIV ";
                sql += ", SK_SHEET_STOCK.[KEY_DATE_CDE] as SS_CDE ";
                sql += ", SK_SHEET_STOCK.[KEY_DATE_LIV] as SS_LIV ";
                sql += ", MP.[PRF_ID] as MP_PRF_ID";
                sql += ", PRF.[PRF_DESIGNATION] as PRF_LIB ";
                sql += ", PRFF.[PRFFAM_ID] as PRF_FAM_ID";
                sql += ", PRFFAM.PRFFAM_LIBELLE as PRF_FAM_LIB ";
                sql += " FROM KNOWLEDGE_BASE.[MATERIALS] as MAT ";
                sql += "INNER JOIN KNOWLEDGE_BASE.MATCLA as MATNM ON MATNM.MATCLA_ID = MAT.MATCLA_ID_FI ";
                sql += "LEFT JOIN MEL.MASTERELEM_MATERIAUX as MELMAT ON MELMAT.MAT_ID = MAT.MAT_ID ";
                sql += "LEFT JOIN MEL.MASTERELEM_PARAMETRES as MELPRM ON MELMAT.MEL_ID = MELPRM.MEL_ID ";
                sql += "LEFT JOIN MEL.PARAMETRE as MELPRA ON MELPRA.PRM_ID = MELPRM.PRM_ID ";
                // The second branch requires a stock key of @CPY_ID, a profile for the material
                // and a company link, all through inner joins. Only the profile link uses a LEFT
                // JOIN.
                sql += "INNER JOIN [KNOWLEDGE_BASE].MAT_STOCK_KEY as STOCK ON STOCK.MAT_ID = MAT.MAT_ID AND STOCK.CPY_ID = @CPY_ID ";
                sql += "INNER JOIN KNOWLEDGE_BASE.MAT_MATERIAU_PAR_PROFIL as MP ON MP.MAT_ID = MAT.MAT_ID ";
                sql += "INNER JOIN KNOWLEDGE_BASE.PROFILES as PRF ON PRF.PRF_ID = MP.PRF_ID ";
                sql += "INNER JOIN KNOWLEDGE_BASE.LINK_MATERIAL_COMPANY as LINK ON LINK.MAT_ID = MAT.MAT_ID";
                sql += " AND LINK.CPY_ID = @CPY_ID";
                sql += " LEFT JOIN KNOWLEDGE_BASE.LINK_PROFILE_COMPANY as LINKPRF ON LINKPRF.PRF_ID = PRF.PRF_ID ";
                sql += " AND LINKPRF.CPY_ID = @CPY_ID ";
                // on tiens compte des delai de livraison
                sql += "INNER JOIN [KNOWLEDGE_BASE].MATERIAL_DELAY as DELAIS ON DELAIS.MAT_ID = MAT.MAT_ID AND DELAIS.MAT_STA_ID = 6 ";
                // The subquery picks the highest MAT_DEL_ID with MAT_STA_ID = 6 for the same
                // material, so only that delay row joins.
                sql += "AND DELAIS.MAT_DEL_ID = (SELECT MAX([MAT_DEL_ID]) FROM [KNOWLEDGE_BASE].MATERIAL_DELAY WHERE MATERIAL_DELAY.MAT_ID = MAT.MAT_ID AND MATERIAL_DELAY.MAT_STA_ID = 6) ";
                sql += "INNER JOIN KNOWLEDGE_BASE.PROFILE_FAMILLY as PRFF ON PRFF.PRFFAM_ID = PRF.PRFFAM_ID";
                // SK_STOCK and SK_SHEET_STOCK are joined here without any company condition,
                // unlike STOCK above.
                sql += " LEFT JOIN KNOWLEDGE_BASE.MAT_STOCK_KEY as SK_STOCK ON SK_STOCK.MAT_ID = MAT.MAT_ID";
                sql += " LEFT JOIN KNOWLEDGE_BASE.MAT_SHEET_STOCK_KEY as SK_SHEET_STOCK ON SK_SHEET_STOCK.MAT_ID = MAT.MAT_ID";
                sql += ", KNOWLEDGE_BASE.PROFILE_FAMILLY as PRFFAM";
                sql += ", KNOWLEDGE_BASE.MATERIAL_SKETCH as MATSKE ";
                sql += ", [KNOWLEDGE_BASE].[SKETCH] as SKE ";
                sql += ", [KNOWLEDGE_BASE].[PROFILE_SKETCH] as PRFSKE ";
                sql += ", KNOWLEDGE_BASE.COMPANY as CPY ";
                sql += ", KNOWLEDGE_BASE.MAT_FOURNISSEUR as FOU ";
                sql += " ,KNOWLEDGE_BASE.MAT_STOCK_KEY_PAR_COMPANY as MSKC ";
                sql += " ,KNOWLEDGE_BASE.MAT_SHEET_STOCK_KEY_PAR_COMPANY as MSSKC ";
	
                sql += " where MATSKE.MAT_ID = MAT.MAT_ID ";
                sql += " AND MATSKE.SKE_ID = SKE.SKE_ID ";
                sql += " AND MP.PRF_ID = PRFSKE.PRF_ID ";
                sql += " AND PRFSKE.MAT_ID = MP.MAT_ID ";
                sql += " AND PRFFAM.PRFFAM_ID = PRF.PRFFAM_ID";
                sql += " AND CPY.CPY_ID = LINK.CPY_ID ";
                // STOCK.CPY_ID equals @CPY_ID through its join, and the inner query returns
                // @CPY_ID's own sites. This branch therefore yields rows only when @CPY_ID has no
                // PAR_SITE_CPY row with a PSI_ID other than 1.
                sql += " AND STOCK.CPY_ID NOT IN (";
                sql += " SELECT CPY_ID FROM KNOWLEDGE_BASE.PAR_SITE_CPY WHERE PSI_ID IN ( ";
                sql += " SELECT PSI_ID FROM KNOWLEDGE_BASE.PAR_SITE_CPY WHERE CPY_ID = @CPY_ID ";
                sql += " AND PSI_ID != 1))";
                sql += " AND (SK_STOCK.MAT_ID = MAT.MAT_ID OR SK_STOCK.CPY_ID IS NULL)";
                sql += " AND FOU.MAT_ID = MAT.MAT_ID";
                sql += " AND MAT.MAT_ID = MSKC.MAT_ID " ;
                sql += " AND MAT.MAT_ID = MSSKC.MAT_ID " ;

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // A single @CPY_ID parameter is added for all its occurrences in both branches.
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyid);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref ds);

                return new Equivalence_Table(ds);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sauvegarder la Table des equivalence courante dans la BD
        /// </summary>
        public static void Save(Equivalence_Table table)
        {
            // Passes the table together with whatever adapter the last load left in _da. If no
            // load has run yet, _da still holds its default null. Errors from SaveTable are not
            // caught here.
            ConnexionManager.PlmMain.SaveTable(_da, table);
        }
        /// <summary>
        /// Copie la table des materials equivalence d'une societe a une autre
        /// </summary>
        /// <param name="cpyIdSrc">Identifiant societe source </param>
        /// <param name="cpyIdDest">Identifiant societe destination</param>
        public static void CopieMaterialForCompany(int cpyIdSrc, int cpyIdDest)
        {
            DbCommand cmd;
            string sql = @"[KNOWLEDGE_BASE].[USP_COPY_CPY_MAT_EQUIV]";
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            // CommandType is set explicitly so the name runs as a procedure. The procedure
            // receives the source company, the destination company and CurrentUser.ID as creator.
            // Unlike in the loaders, errors reach the caller.
            cmd.CommandType = CommandType.StoredProcedure;
            ConnexionManager.PlmMain.AddParameter(cmd, "@SOURCE_CPY_ID", DbType.Int32, cpyIdSrc);
            ConnexionManager.PlmMain.AddParameter(cmd, "@DEST_CPY_ID", DbType.Int32, cpyIdDest);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CREATED_BY", DbType.Int32, CurrentUser.ID);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// Copie la table des profile equivalence d'une societe a une autre
        /// </summary>
        /// <param name="cpyIdSrc">Identifiant societe source </param>
        /// <param name="cpyIdDest">Identifiant societe destination</param>
        public static void CopieProfileForCompany(int cpyIdSrc, int cpyIdDest)
        {
            DbCommand cmd;
            string sql = @"[KNOWLEDGE_BASE].[USP_COPY_CPY_PRODUCT_EQUIV]";
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            // Works like CopieMaterialForCompany, with the procedure for profile equivalences.
            // Nothing is read back, and errors are not caught.
            cmd.CommandType = CommandType.StoredProcedure;
            ConnexionManager.PlmMain.AddParameter(cmd, "@SOURCE_CPY_ID", DbType.Int32, cpyIdSrc);
            ConnexionManager.PlmMain.AddParameter(cmd, "@DEST_CPY_ID", DbType.Int32, cpyIdDest);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CREATED_BY", DbType.Int32, CurrentUser.ID);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// Delete le profile equivalence
        /// </summary>
        /// <param name="prfId">Identifiant du produit</param>
        /// <param name="prfIdEquiv">Identifiant produit equivalence</param>
        public static void DeleteProfileEquivalence(int prfId, int prfIdEquiv)
        {
            DbCommand cmd;
            // Deletes every row with this profile pair for all companies and all materials,
            // because neither CPY_ID nor MAT_ID is part of the condition. It acts on the database
            // directly, so an Equivalence_Table loaded earlier still holds the removed rows.
            string sql = @"DELETE FROM [KNOWLEDGE_BASE].[MATERIAL_EQUIVALENCE]
						      WHERE [PRF_ID] = @PRF_ID  AND [PRF_ID_EQUIV] = @PRF_ID_EQUIV ";
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            cmd.CommandType = CommandType.Text;
            ConnexionManager.PlmMain.AddParameter(cmd, "@PRF_ID", DbType.Int32, prfId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PRF_ID_EQUIV", DbType.Int32, prfIdEquiv);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }
        /// <summary>
        /// Delete le materiau equivalence
        /// </summary>
        /// <param name="matId"></param>
        /// <param name="matIdEquiv"></param>
        public static void DeleteMaterialEquivalence(int matId, int matIdEquiv)
        {
            DbCommand cmd;
            // Deletes every row with this material pair for all companies, whatever PRF_ID values
            // those rows carry. Tables already loaded are not updated, and _da is left unchanged.
            string sql = @"DELETE FROM [KNOWLEDGE_BASE].[MATERIAL_EQUIVALENCE]
                            WHERE MAT_ID = @MAT_ID AND MAT_ID_EQUIV = @MAT_ID_EQUIV";
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            cmd.CommandType = CommandType.Text;
            ConnexionManager.PlmMain.AddParameter(cmd, "@MAT_ID", DbType.Int32, matId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@MAT_ID_EQUIV", DbType.Int32, matIdEquiv);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }
    }
}
