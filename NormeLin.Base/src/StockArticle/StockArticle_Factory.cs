/*
 * Reads and writes stock article records, each tying either a profile with a material (plus an
 * optional treatment and painting), a product, or a catalog part. A null connection argument falls
 * back to ConnexionManager.Default. Reads bind parameters to a DbCommand built from a stored
 * procedure name or from inline SQL, fill an SP_DataTable through GetSPTableEtDataAdapter and wrap
 * it in StockArticle_Table. Most readers store the adapter they get in one static field, and Save
 * hands that adapter to SaveTable, so a table should be saved right after the read that produced
 * it. Other members build rename, delete and replace commands, compute weights, and query
 * available quantity, valuation unit, usage and valuation status.
 */
namespace NormeLin.Base.StockArticle
{

    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base.Material;
    using NormeLin.Base.Painting;
    using NormeLin.Base.Product;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Treatment;
    using NormeLin.Base.Unit;
    using ZalneBex.Enums.Stock;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    /// <summary>
    /// Stateless apart from the shared adapter field; every public member is static and takes an
    /// optional connection.
    /// </summary>
    public static class StockArticle_Factory
    {
        /// <summary>
        /// Adapter from the most recent read through this class. Almost every reader overwrites it,
        /// and Save, New, UpdateProductName and UpdatePartName rely on it. Because it is static,
        /// every caller shares it, and any read made between loading a table and saving it replaces
        /// the adapter Save will use.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// non fictif : les  profilés, produits, articles techniques ont un enregistrement dans la table StockArticle.
        /// </summary>
        public static StockArticle_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // Same pattern throughout: a missing connection means the default connection, so
            // callers only pass one to target another database or flavor.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // The ";1" suffix is SQL Server's procedure number notation. Unlike the filtered
            // readers below, the table is wrapped even when it has no rows.
            return new StockArticle_Table(cnxObject.GetSPAll("prc_STA_GetAll;1", ref dataAdapter));
        }

        public static StockArticle_Table GetById(int idStockArticle, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // New calls this with -1 to get a table that has the StockArticle schema and to
            // refresh the adapter before adding a row.
            return new StockArticle_Table(cnxObject.GetSPById("prc_STA_GetById;1", "@STA_ID", idStockArticle, ref dataAdapter));
        }

        /// <summary>
        /// Convenience overload that always asks for the plain variant, without the equality
        /// profile.
        /// </summary>
        public static StockArticle_Table GetByIds(HashSet<int> staIds, ConnectionFlavorBase cnxObject = null)
            => GetByIds(staIds, false, cnxObject);

        public static StockArticle_Table GetByIds(HashSet<int> staIds, bool withEqualityProfile, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            try
            {
                // The If extension adds the WithEqualityProfile suffix to the procedure name, and
                // the #WithEqualityProfile marker after the last parameter, only when
                // withEqualityProfile is set. Both versions of the text therefore name the same
                // two parameters.
                string executeQuery = $@"prc_STA_GetByIds{"WithEqualityProfile".If(withEqualityProfile)};
                                        @IdList;
                                        @WithEqualityProfile{"#WithEqualityProfile".If(withEqualityProfile)}";

                DbCommand cmd = cnxObject.GetCommand(executeQuery);

                // Only the MS SQL flavor can bind a set of ids as one parameter. For any other
                // flavor the exception is thrown inside the try block, so it is logged and the
                // method returns null instead of propagating.
                if (cnxObject is ConnectionMsSqlBase connectionMsSqlBase)
                {
                    connectionMsSqlBase.AddIdListParameter(cmd, staIds, "@IdList");
                }
                else
                {
                    throw new ArgumentOutOfRangeException("StockArticle_Factory.GetByIds : to complete (connectionFlavor)");
                }

                // Replaces the shared adapter, so a later Save targets this result.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                // Zero rows gives null here, not an empty table, so callers must test for null.
                if ((dt != null) && dt.Rows.Count > 0)
                {
                    // Keys the rows on STA_PROFILE_EVAL_KEY so lookups can use
                    // DataRowCollection.Find. If that column holds duplicate values, DataTable
                    // rejects the key with an exception, which the catch below logs before the
                    // method returns null.
                    dt.PrimaryKey = new DataColumn[] { dt.Columns["STA_PROFILE_EVAL_KEY"] };
                    return new StockArticle_Table(dt);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return null;
        }

        /// <summary>
        /// The -1 and null defaults are passed to the procedure as they are. How the procedure
        /// reads them is decided there, not in this method.
        /// </summary>
        public static StockArticle_Table GetStockArticles(int? profileId = -1, int? materialId = -1, int? treatmentId = -1,
            int? paintingId = -1, int? productId = -1, bool withEqualityProfile = false,
            bool onlyProfiles = true, bool onlyProducts = true,
            string profileCategory = null, int? functionalFamilyId = null, int companyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            try
            {
                // A lifted comparison on the nullable id: a null functionalFamilyId compares as
                // false. For example, onlyProducts = true with functionalFamilyId = null gives
                // false, and @FunctionalFamilyId is not bound.
                bool isFunctionalFamily = onlyProducts && functionalFamilyId > 0;

                // Argument {0} is the procedure suffix. Arguments {1} and {2} put the
                // #WithEqualityProfile marker after @ProfileId and @MaterialId. Arguments {3} and
                // {4} contribute only a line break when a category or functional family applies,
                // while the matching parameters are bound further down.
                string executeQuery = string.Format(@"
                                                            prc_STA_GetStockArticles{0}
                                                                @ProfileId{1}#ProfileId
                                                                ,@MaterialId{2}#MaterialId
                                                                ,@TreatmentId
                                                                ,@PaintingId
                                                                ,@ProductId
                                                                ,@CompanyId
                                                                ,@OnlyProfiles
                                                                ,@OnlyProducts
                                                                {3}{4}",
                                           "WithEqualityProfile".If(withEqualityProfile),
                                           "#WithEqualityProfile".If(withEqualityProfile),
                                           "#WithEqualityProfile".If(withEqualityProfile),
                                           ("" + Environment.NewLine).If(!string.IsNullOrEmpty(profileCategory)),
                                           ("" + Environment.NewLine).If(isFunctionalFamily)
                                        );

                DbCommand cmd = cnxObject.GetCommand(executeQuery);


                // All eight base parameters are bound on every call, in the same order as they are
                // listed in the text.
                cnxObject.AddIntParameter(cmd, "@ProfileId", profileId);
                cnxObject.AddIntParameter(cmd, "@MaterialId", materialId);
                cnxObject.AddIntParameter(cmd, "@TreatmentId", treatmentId);
                cnxObject.AddIntParameter(cmd, "@PaintingId", paintingId);
                cnxObject.AddIntParameter(cmd, "@ProductId", productId);
                cnxObject.AddIntParameter(cmd, "@CompanyId", companyId);
                cnxObject.AddBooleanParameter(cmd, "@OnlyProfiles", onlyProfiles);
                cnxObject.AddBooleanParameter(cmd, "@OnlyProducts", onlyProducts);

                // Null and empty categories are treated the same: neither binds @ProfileCategory.
                if (!string.IsNullOrEmpty(profileCategory))
                {
                    cnxObject.AddStringParameter(cmd, "@ProfileCategory", profileCategory);
                }

                if (isFunctionalFamily)
                {
                    cnxObject.AddIntParameter(cmd, "@FunctionalFamilyId", functionalFamilyId);
                }

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                // Returns the table even when it has no rows. Failures are logged and give null.
                return new StockArticle_Table(dt);

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return null;
        }

        /// <summary>
        /// Picks one lookup in priority order: profile with material, then product, then part. Null
        /// ids compare false. For example, idProfile = 5, idMaterial = 0, idProduct = 7 skips the
        /// profile branch and calls GetProduct. With no usable id the method returns null without
        /// querying.
        /// </summary>
        public static StockArticle_Table GetStockArticle(int? idProfile, int? idMaterial, int? idTreatment = null,
                int? idPainting = null, int? idProduct = null, int? idPart = null, bool withValuationUnit = false, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            if (idProfile > 0 && idMaterial > 0)
            {
                // Treatment and painting are forwarded as nullable values; GetProfile itself
                // decides whether they filter.
                return GetProfile(idProfile.GetValueOrDefault(), idMaterial.GetValueOrDefault(), idTreatment, idPainting, withValuationUnit, cnxObject);
            }
            else if (idProduct > 0)
            {
                // Always asks GetProduct for the Product join, so the product columns come back
                // with the stock article.
                return GetProduct(idProduct.GetValueOrDefault(), withValuationUnit, true, cnxObject);
            }
            else if (idPart > 0)
            {
                return GetCatalogPart(idPart.GetValueOrDefault(), cnxObject);
            }

            return null;
        }

        /// <summary>
        /// Builds inline SQL whose select list, joins and filters depend on which optional ids are
        /// positive. Exactly one stock article combination is targeted: a missing treatment or
        /// painting means the row must have none, not that any value is accepted.
        /// </summary>
        public static StockArticle_Table GetProfile(int idProfile, int idMaterial, int? idTreatment = null,
            int? idPainting = null, bool withValuationUnit = false, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            try
            {
                // These start as null. C# concatenation and interpolation treat null as an empty
                // string, so a fragment that stays unused adds nothing to the query.
                string fields = null;
                string joins = null;
                string conditions = null;

                // A null, zero or negative idTreatment limits the result to untreated rows. For
                // example, idTreatment = 3 adds TRT.* to the select list, joins Treatment, and
                // filters on STA.TRT_ID = @TreatmentId.
                if (idTreatment > 0)
                {
                    fields += @",
                                               TRT.*";
                    joins = joins + "LEFT JOIN [Treatment]		TRT     (NOLOCK)     ON TRT.TRT_ID		= STA.TRT_ID" + Environment.NewLine;
                    conditions = conditions + "AND STA.TRT_ID = @TreatmentId" + Environment.NewLine;
                }
                else
                {
                    conditions = conditions + "AND STA.TRT_ID IS NULL" + Environment.NewLine;
                }

                // Painting follows the same rule as treatment: a positive id filters on it and
                // adds its columns, while anything else requires STA.PNT_ID to be NULL.
                if (idPainting > 0)
                {
                    fields += @",
                                               PNT.*";
                    joins = joins + "LEFT JOIN [Painting]		PNT     (NOLOCK)     ON PNT.PNT_ID		= STA.PNT_ID" + Environment.NewLine;
                    conditions += "AND STA.PNT_ID = @PaintingId";
                }
                else
                {
                    conditions += "AND STA.PNT_ID IS NULL";
                }

                // Only adds the unit columns through a LEFT JOIN. It never filters, so rows
                // without a unit are still returned, with null unit fields.
                if (withValuationUnit)
                {
                    fields += @",
                                               VUNIT.*";
                    joins = joins + "LEFT JOIN [Unit]			VUNIT   (NOLOCK)     ON VUNIT.UNI_ID		= STA.UNI_ID" + Environment.NewLine;
                }

                // Profile and Material are inner joins, so a stock article whose profile or
                // material row does not exist is not returned. The NOLOCK hints let the read see
                // uncommitted data.
                string executeQuery = $@"SELECT STA.*
                                               ,PRF.*
                                               ,MAT.*{fields}
                            FROM [StockArticle]				STA     (NOLOCK)
                            JOIN [Profile]				    PRF     (NOLOCK)     ON PRF.PRF_ID		= STA.PRF_ID
                            JOIN [Material]			        MAT     (NOLOCK)     ON MAT.MAT_ID		= STA.MAT_ID
                            {joins}
                            WHERE STA.PRF_ID = @ProfileId
                            AND STA.MAT_ID = @MaterialId
                            {conditions}";


                DbCommand cmd = cnxObject.GetCommand(executeQuery);


                cnxObject.AddIntParameter(cmd, "@ProfileId", idProfile);
                cnxObject.AddIntParameter(cmd, "@MaterialId", idMaterial);
                // Binds @TreatmentId and @PaintingId only under the same conditions that put them
                // into the SQL text, which keeps the text and the parameters in step.
                if (idTreatment > 0) cnxObject.AddIntParameter(cmd, "@TreatmentId", idTreatment);
                if (idPainting > 0) cnxObject.AddIntParameter(cmd, "@PaintingId", idPainting);

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                var result = new StockArticle_Table(dt);

                // An empty result becomes null, so GetStockArticle returns null when no
                // combination matches.
                if (!result.IsEmpty())
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return null;
        }

        /// <summary>
        /// Looks up the stock article of a product by STA.PRD_ID. The flags add the unit and
        /// product columns.
        /// </summary>
        public static StockArticle_Table GetProduct(int idProduct, bool withValuationUnit, bool withProduct, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            try
            {
                // These start empty, so when both flags are false the query selects only the
                // StockArticle and Article columns.
                string fields = "";
                string joins = "";

                if (withValuationUnit)
                {
                    fields += @",
                                               VUNIT.*";
                    joins = joins + "LEFT JOIN [Unit]			            VUNIT   (NOLOCK)     ON VUNIT.UNI_ID				        = STA.UNI_ID" + Environment.NewLine;
                }

                // This is an inner join, so with withProduct set, a stock article whose PRD_ID has
                // no Product row is dropped. UpdateProductName passes false to avoid the join.
                if (withProduct)
                {
                    fields += @",
                                               PRD.*";
                    joins = joins + "JOIN [Product]				PRD   (NOLOCK)     ON PRD.PRODUCT_ID		        = STA.PRD_ID" + Environment.NewLine;
                }

                // STA_NAM is selected twice, once as STA_NAM_STR, and STA_AFF_CODE is a constant
                // empty string. This matches the leading columns of GetCatalogPart. The Article
                // name here comes through STA.ART_ID.
                string executeQuery = $@"SELECT STA.STA_ID
		                                , STA.STA_NAM	                STA_NAM_STR
		                                , STA.STA_NAM	                STA_NAM
		                                , ART.ART_NAME	                STA_ART_NAM
		                                , STA.STA_KEY	                STA_KEY
		                                , ART.ART_ID		                STA_ART_ID
		                                , ''		                        STA_AFF_CODE{fields}
                                        FROM [StockArticle]			    STA  (NOLOCK)
                                        {joins}
                                        LEFT JOIN [Article]		        ART  (NOLOCK)     ON ART.ART_ID				        = STA.ART_ID

                                        WHERE STA.PRD_ID = @ProductId";

                DbCommand cmd = cnxObject.GetCommand(executeQuery);

                cnxObject.AddIntParameter(cmd, "@ProductId", idProduct);

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                var result = new StockArticle_Table(dt);

                // No matching row gives null, not an empty table.
                if (!result.IsEmpty())
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return null;
        }

        /// <summary>
        /// There is no try/catch here, so database errors reach the caller, unlike in GetProfile or
        /// GetProduct.
        /// </summary>
        public static StockArticle_Table GetByMaterialId(int idMaterial, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            string executeQuery = $@"prc_STA_GetByMaterialId
                                        @MaterialId
                                     ";

            DbCommand cmd = cnxObject.GetCommand(executeQuery);

            cnxObject.AddIntParameter(cmd, "@MaterialId", idMaterial);

            // The two extra false arguments change how GetSPTableEtDataAdapter runs; what they
            // control is defined by the connection class.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

            return new StockArticle_Table(dt);
        }

        /// <summary>
        /// Finds the stock article of a catalog part through an inner join on Part. The unit
        /// columns are always included, and the Article is reached through the part's ART_ID rather
        /// than the stock article's.
        /// </summary>
        public static StockArticle_Table GetCatalogPart(int idPart, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            try
            {
                // UNITY_MASS and UNI_POIDS are constant empty strings. UNI_LONGUEUR_VALUE is
                // copied from the unit's UNI_LONGUEUR_VALUE_INT, so callers see those column names
                // whether or not a unit row exists.
                string executeQuery = $@"SELECT 
		                                STA.STA_ID
		                                , STA.STA_NAM	                    STA_NAM_STR
		                                , STA.STA_NAM	                    STA_NAM
		                                , ART.ART_NAME	                    STA_ART_NAM
		                                , STA.STA_KEY	                    STA_KEY
		                                , ART.ART_ID		                STA_ART_ID
		                                , ''		                        STA_AFF_CODE

		                                ,VUNIT.*

		                                ,PCE.*

		                                , ''		                        UNITY_MASS

		                                , VUNIT.UNI_LONGUEUR_VALUE_INT	    UNI_LONGUEUR_VALUE
		                                , ''		                        UNI_POIDS

                                        FROM [StockArticle]			        STA (NOLOCK)
                                        JOIN [Part]				            PCE   (NOLOCK)     ON PCE.PCE_ID				        = STA.PCE_ID
                                        LEFT JOIN [Article]			        ART   (NOLOCK)     ON ART.ART_ID				        = PCE.ART_ID
                                        LEFT JOIN [Unit]			        VUNIT   (NOLOCK)     ON VUNIT.UNI_ID				        = STA.UNI_ID
                                        WHERE  PCE.PCE_ID = @PartId";

                DbCommand cmd = cnxObject.GetCommand(executeQuery);

                cnxObject.AddIntParameter(cmd, "@PartId", idPart);

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                var result = new StockArticle_Table(dt);

                // An empty result gives null. UpdatePartName uses the returned table without a
                // null check.
                if (!result.IsEmpty())
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return null;
        }

        /// <summary>
        /// Returns a table with no rows from the procedure. It also stores the adapter, so rows
        /// added to that table can be passed to Save.
        /// </summary>
        public static StockArticle_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return new StockArticle_Table(cnxObject.GetEmptyDataTable("prc_STA_GetEmptyTable;1", ref dataAdapter));
        }

        /// <summary>
        /// Procedure without parameters. Failures are not caught and reach the caller.
        /// </summary>
        public static StockArticle_Table GetProfileMaterialCombinationsForStock(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;
            string executeQuery = "prc_STA_GetProfileMaterialCombinationsForStock;1";

            DbCommand cmd = cnxObject.GetCommand(executeQuery);

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt, false);
            return new StockArticle_Table(dt);
        }

        /// <summary>
        /// Builds the rename command for a profile without running it; the caller executes it. It
        /// always uses ConnexionManager.PlmMain, whatever the default connection is.
        /// </summary>
        public static DbCommand GetCommandUpdateProfileName(int idProfile, string name)
        {
            DbCommand cmd;

            string executeQuery = "prc_PRF_UpdateName;1" + Environment.NewLine;
            executeQuery = executeQuery + "@PRF_ID" + Environment.NewLine;
            executeQuery = executeQuery + "@PRF_NAM" + Environment.NewLine;

            // The text lists the procedure followed by its parameter names, one per line.
            // GetCommand turns this into the command that the parameters below are bound to.
            cmd = ConnexionManager.PlmMain.GetCommand(executeQuery);

            ConnexionManager.PlmMain.AddStringParameter(cmd, "@PRF_NAM", name);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@PRF_ID", idProfile);

            return cmd;
        }

        /// <summary>
        /// Same shape as the profile rename: a procedure command on PlmMain, returned without being
        /// run.
        /// </summary>
        public static DbCommand GetCommandUpdateMaterialName(int idMaterial, string name)
        {
            DbCommand cmd;

            string executeQuery = "prc_MAT_UpdateName;1" + Environment.NewLine;
            executeQuery = executeQuery + "@MAT_ID" + Environment.NewLine;
            executeQuery = executeQuery + "@MAT_NAM" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(executeQuery);

            ConnexionManager.PlmMain.AddStringParameter(cmd, "@MAT_NAM", name);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@MAT_ID", idMaterial);

            return cmd;
        }

        public static DbCommand GetCommandUpdateTreatmentName(int idTreatment, string name)
        {
            DbCommand cmd;

            string executeQuery = "prc_TRT_UpdateName;1" + Environment.NewLine;
            executeQuery = executeQuery + "@TRT_ID" + Environment.NewLine;
            executeQuery = executeQuery + "@TRT_NOM" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(executeQuery);

            ConnexionManager.PlmMain.AddStringParameter(cmd, "@TRT_NOM", name);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@TRT_ID", idTreatment);

            return cmd;
        }

        public static DbCommand GetCommandUpdatePaintingName(int idPainting, string name)
        {
            DbCommand cmd;

            string executeQuery = "prc_PNT_UpdateName;1" + Environment.NewLine;
            executeQuery = executeQuery + "@PNT_ID" + Environment.NewLine;
            executeQuery = executeQuery + "@PNT_NOM" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(executeQuery);

            ConnexionManager.PlmMain.AddStringParameter(cmd, "@PNT_NOM", name);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@PNT_ID", idPainting);

            return cmd;
        }

        public static DbCommand GetCommandUpdateProductName(int idProduct, string name)
        {
            DbCommand cmd;

            string executeQuery = "prc_PRD_UpdateName;1" + Environment.NewLine;
            executeQuery = executeQuery + "@STA_ID" + Environment.NewLine;
            executeQuery = executeQuery + "@STA_NAM" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(executeQuery);

            ConnexionManager.PlmMain.AddStringParameter(cmd, "@STA_NAM", name);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@STA_ID", idProduct);

            return cmd;
        }

        /// <summary>
        /// Removes every StockArticle row through the connection's DeleteAll helper, with no
        /// filter.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            //No param needed
            cnxObject.DeleteAll("prc_STA_DeleteAll;1");
        }

        /// <summary>
        /// Returns the integer given by ExecDbCommandNonQuery. Exceptions are not caught here.
        /// </summary>
        public static int DeleteById(int stockArticleId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            string executeQuery = @"prc_STA_DeleteById;1
                                    @STA_ID";

            DbCommand cmd = cnxObject.GetCommand(executeQuery);

            cnxObject.AddIntParameter(cmd, "@STA_ID", stockArticleId);

            return cnxObject.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// The HashSet guarantees each id is sent once. A non MS SQL flavor throws to the caller. A
        /// null set makes ToArray throw ArgumentNullException before anything is sent.
        /// </summary>
        public static int DeleteByIds(HashSet<int> stockArtIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            if (cnxObject is ConnectionMsSqlBase connectionMsql)
            {
                return connectionMsql.DeleteByIds("prc_STA_DeleteByIds;1", "@STA_ID", stockArtIds.ToArray());
            }
            else
            {
                throw new ArgumentOutOfRangeException("StockArticle_Factory.DeleteByIds : to complete (connectionFlavor)");
            }
        }

        /// <summary>
        /// Same check as DeleteByIds, but returns the command unexecuted so the caller can run it
        /// later. Here the procedure name has no ";1" suffix.
        /// </summary>
        public static DbCommand GetDeleteByIdsCommand(HashSet<int> stockArtIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            if (cnxObject is ConnectionMsSqlBase connectionMsql)
            {
                return connectionMsql.GetDeleteByIdsCommand("prc_STA_DeleteByIds", "@STA_ID", stockArtIds.ToArray());
            }
            else
            {
                throw new ArgumentOutOfRangeException("StockArticle_Factory.DeleteByIds : to complete (connectionFlavor)");
            }
        }

        public static DbCommand GetReplaceCommand(int oldStaId, int newStaId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            DbCommand cmd = cnxObject.GetCommand("prc_Replace_StockArticleId");

            cnxObject.AddIntParameter(cmd, "@NEW_STA_ID", newStaId);
            cnxObject.AddIntParameter(cmd, "@CURRENT_STA_ID", oldStaId);

            return cmd;
        }

        /// <summary>
        /// Returns whatever GetRowCount reports for the named procedure. No filter is applied.
        /// </summary>
        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return cnxObject.GetRowCount("prc_STA_UPDATE;1"); ;
        }

        /// <summary>
        /// Writes the table's pending changes through the adapter left by the last read. If another
        /// read happened since this table was loaded, that read's adapter is the one used.
        /// </summary>
        public static void Save(StockArticle_Table tblStockArticle, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.SaveTable(dataAdapter, tblStockArticle);
        }

        /// <summary>
        /// Adds a single StockArticle row for the given ids and saves it straight away. The stored
        /// name depends on which ids are present.
        /// </summary>
        public static void New(int? idProfile, int? idMaterial, int? idTreatment, int? idPainting,
                                int? idProduct, int? idPart, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Reads with id -1 to get a table shaped like StockArticle. The same call sets the
            // shared adapter that the Save at the end uses.
            var stockArticleTable = GetById(-1, cnxObject);

            var stockArticle = new StockArticle_Row(stockArticleTable.GetTable());

            stockArticle.PRF_ID = idProfile;
            stockArticle.MAT_ID = idMaterial;
            stockArticle.TRT_ID = idTreatment;
            stockArticle.PNT_ID = idPainting;
            stockArticle.PRD_ID = idProduct;
            stockArticle.PCE_ID = idPart;

            // Presence is tested with != null here, not > 0 as in GetStockArticle, so an id of 0
            // still triggers a lookup. Names are joined with "µ". For example, profile "HEA100",
            // material "S235" and treatment "ZN" give "HEA100µS235µZN".
            if (idProfile != null && idMaterial != null)
            {
                Profile_Row profile = Profile_Factory.GetById((int)idProfile, cnxObject).GetFirst();
                Material_Row material = Material_Factory.GetById((int)idMaterial, cnxObject).GetFirst();

                string profileName = profile.PRF_NAM + "µ" + material.MAT_NAM;

                if (idTreatment != null)
                {
                    Treatment_Row treatment = Treatment_Factory.GetById((int)idTreatment, cnxObject).GetFirst();

                    profileName = profileName + "µ" + treatment.TRT_NOM;
                }

                if (idPainting != null)
                {
                    Painting_Row painting = Painting_Factory.GetById((int)idPainting, cnxObject).GetFirst();

                    profileName = profileName + "µ" + painting.PNT_NOM;
                }

                stockArticle.STA_NAM = profileName;
            }
            else if (idProduct != null)
            {
                // Products take their product name unchanged.
                Product_Row product = Product_Factory.GetById((int)idProduct, cnxObject).GetFirst();

                stockArticle.STA_NAM = product.PRD_NAME;
            }
            else if (idPart != null)
            {
                // Parts get this fixed placeholder as their name. UpdatePartName is what changes a
                // part's name afterwards.
                stockArticle.STA_NAM = "STOCK_ARTICLE_PART_NAME";
            }

            // The row is added to the table read at the start, so Save sends it through that
            // read's adapter.
            stockArticleTable.NewRow(stockArticle);

            Save(stockArticleTable, cnxObject);
        }

        /// <summary>
        /// Unlike GetCommandUpdateProfileName, this runs an inline UPDATE at once on the given or
        /// default connection. The affected row count is discarded, and exceptions are not caught.
        /// </summary>
        public static void UpdateProfileName(int idProfile, string name, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            string query = "UPDATE Profile SET PRF_NAM = @PRF_NAM " + Environment.NewLine;
            query = query + "WHERE PRF_ID = @PRF_ID";


            DbCommand cmd = cnxObject.GetCommand(query);

            cnxObject.AddStringParameter(cmd, "@PRF_NAM", name);
            cnxObject.AddIntParameter(cmd, "@PRF_ID", idProfile);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Same immediate inline UPDATE, applied to the Material table.
        /// </summary>
        public static void UpdateMaterialName(int idMaterial, string name, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            string query = "UPDATE Material SET MAT_NAM = @MAT_NAM " + Environment.NewLine;
            query = query + "WHERE MAT_ID = @MAT_ID";


            DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddStringParameter(cmd, "@MAT_NAM", name);
            cnxObject.AddIntParameter(cmd, "@MAT_ID", idMaterial);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Same immediate inline UPDATE on Treatment, using the TRT_NOM column.
        /// </summary>
        public static void UpdateTreatmentName(int idTreatment, string name, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            string query = "UPDATE Treatment SET TRT_NOM = @TRT_NOM " + Environment.NewLine;
            query = query + "WHERE TRT_ID = @TRT_ID";


            DbCommand cmd = cnxObject.GetCommand(query);

            cnxObject.AddStringParameter(cmd, "@TRT_NOM", name);
            cnxObject.AddIntParameter(cmd, "@TRT_ID", idTreatment);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Same immediate inline UPDATE on Painting, using the PNT_NOM column.
        /// </summary>
        public static void UpdatePaintingName(int idPainting, string name, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            string query = "UPDATE Painting SET PNT_NOM = @PNT_NOM " + Environment.NewLine;
            query = query + "WHERE PNT_ID = @PNT_ID";


            DbCommand cmd = cnxObject.GetCommand(query);

            cnxObject.AddStringParameter(cmd, "@PNT_NOM", name);
            cnxObject.AddIntParameter(cmd, "@PNT_ID", idPainting);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Update the StockArticle name of a product
        /// </summary>
        public static void UpdateProductName(int idProduct, string name, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Both flags are false, so only StockArticle and Article columns are loaded. This read
            // also sets the adapter used by Save below. When the product has no stock article,
            // GetProduct returns null and the next line throws NullReferenceException.
            StockArticle_Table staTable = GetProduct(idProduct, false, false, cnxObject);

            // Only the first row is renamed if the product has several stock articles.
            StockArticle_Row staRow = staTable.GetFirst();

            staRow.STA_NAM = name;

            Save(staTable, cnxObject);
        }

        public static void UpdatePartName(int idPart, string name, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // GetCatalogPart returns null when the part has no stock article, and the next line
            // then throws. Otherwise the first row is renamed and saved through the adapter that
            // this read set.
            StockArticle_Table staTable = GetCatalogPart(idPart, cnxObject);

            StockArticle_Row staRow = staTable.GetFirst();

            staRow.STA_NAM = name;

            Save(staTable, cnxObject);
        }

        #region Master if needed

        //======
        //Poids
        //======

        public static double GetWeight(double quantity, int? prfId, int? matId, int? prdId, int? pceId,
                                     double? length, double? width, double pceWeight = 0, bool exactPlateWeight = false,
                                     ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            //=> PROFIL
            if (prfId > 0 && matId > 0)
            {
                Profile_Row profile = Profile_Factory.GetById((int)prfId, cnxObject).GetFirst();

                Material_Row material = Material_Factory.GetById((int)matId, cnxObject).GetFirst();

                return quantity * profile.GetWeight(length.ToDoubleEx(), width.ToDoubleEx(),
                    ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(material.MAT_DENS, 7.85), exactPlateWeight);
            }

            //=> PRODUIT
            if (prdId > 0)
            {
                // Uses the lookup with additional fields, which CalculPoidsProduct reads together
                // with the length and width.
                Product_Row product = Product_Factory.GetByIdWithAdditionalFields((int)prdId, cnxObject).GetFirst();

                return quantity * product.CalculPoidsProduct(length.ToDoubleEx(), width.ToDoubleEx());
            }

            //=> ARTICLE TECHNIQUE
            if (pceId > 0)
            {
                // No database lookup for parts: the caller supplies pceWeight, which defaults to
                // 0, so a part call without it gives 0.
                return quantity * pceWeight;
            }

            return 0;
        }


        //======
        //Qté
        //======

        public static int GetAvailableQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int storageId, int locationId,
            double length, double width = 0,
            int plateOffcutId = -1,
            int productId = -1,
            ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Arguments {0} to {8} insert a parameter name only when its condition holds, and {9}
            // to {17} add the matching # marker under the same condition. For example,
            // plateOffcutId = -1 gives "@IsStack#IsStack" and drops @IsPlateOffcut, and
            // treatmentId = 0 gives @WithoutTreatmnent instead of @TreatmentID.
            string executeQuery = string.Format(@"
                                    prc_StockLocation_GetAvailableQuantity
                                        {0}{9}
                                        {1}{10}
                                        {2}{11}
                                        {3}{12}
                                        {4}{13}
                                        {5}{14}
                                        {6}{15}
                                        {7}{16}
                                        {8}{17}
                                    
                                    ",
                "@PlateLength".If(length > 0),
                "@PlateWidth".If(width > 0),
                "@IsPlateOffcut".If(plateOffcutId > 0),
                "@IsStack".If(plateOffcutId <= 0),
                "@ProfileID".If(profileId > 0),
                "@MaterialID".If(materialId > 0),
                "@TreatmentID".If(treatmentId > 0),
                "@WithoutTreatmnent".If(treatmentId <= 0),
                "@ProductID".If(productId > 0),
                "#PlateLength".If(length > 0),
                "#PlateWidth".If(width > 0),
                "#IsPlateOffcut".If(plateOffcutId > 0),
                "#IsStack".If(plateOffcutId <= 0),
                "#ProfileID".If(profileId > 0),
                "#MaterialID".If(materialId > 0),
                "#TreatmentID".If(treatmentId > 0),
                "#WithoutTreatmnent".If(treatmentId <= 0),
                "#ProductID".If(productId > 0));

            DbCommand cmd = cnxObject.GetCommand(executeQuery);


            // These parameters are bound on every call, whichever names were put into the text.
            // trackingId is bound as @STAT_ID, plateOffcutId as @DORREVIK_TRACKING_ID, and
            // @DORREVIK_PO_ID is always 0.
            cnxObject.AddIntParameter(cmd, "@DORREVIK_LOCATION_ID", locationId);
            cnxObject.AddIntParameter(cmd, "@DORREVIK_TRACKING_ID", plateOffcutId);
            cnxObject.AddDateTimeParameter(cmd, "@DORREVIK_BUYING_DATE", dateTime);
            cnxObject.AddIntParameter(cmd, "@DORREVIK_PO_ID", 0);
            cnxObject.AddDoubleParameter(cmd, "@PlateLength", length);

            cnxObject.AddIntParameter(cmd, "@TreatmentID", treatmentId);
            cnxObject.AddIntParameter(cmd, "@STAT_ID", trackingId);
            cnxObject.AddIntParameter(cmd, "@MaterialID", materialId);
            cnxObject.AddIntParameter(cmd, "@DORREVIK_Stack_ID", storageId);
            cnxObject.AddIntParameter(cmd, "@ProfileID", profileId);
            cnxObject.AddIntParameter(cmd, "@ProductID", productId);
            cnxObject.AddDoubleParameter(cmd, "@PlateWidth", width);

            // The scalar result is converted with ToInt32. There is no try/catch, so failures
            // reach the caller.
            return cmd.ExecuteScalar().ToInt32();
        }

        #endregion


        /// <summary>
        /// Returns the valuation unit id and its unit row for one stock article, located by
        /// whichever key is supplied.
        /// </summary>
        public static (int?, Unit_Row) GetStockArticleValuationUnit(
            int stockArticleId = -1, int profileId = -1, int materialId = -1,
            int treatmentId = -1, int paintingId = -1, int productId = -1, int catalogPartId = -1,
            ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            string name = "";
            string prefix = "";

            // Only the first argument above -1 chooses the procedure, in this order: stock
            // article, profile, product, part. Zero counts as supplied. Material, treatment and
            // painting never choose; they are only bound. With every key at -1 the method throws
            // ArgumentNullException.
            if (stockArticleId > -1)
            {
                name = "_ByStockArticleId";
            }
            else if (profileId > -1)
            {
                name = "_ByProfileId";
            }
            else if (productId > -1)
            {
                // Only the product case inserts "Prd", giving
                // prc_STA_GetPrdValuationUnit_ByProductId. The same condition adds the @ProductId
                // line to the text.
                prefix = "Prd";
                name = "_ByProductId";
            }
            else if (catalogPartId > -1)
            {
                name = "_ByCatalogPartId";
            }
            else
            {
                throw new ArgumentNullException();
            }

            string unitTypePK = "UNI_ID_VALUATION";

            string executeQuery = string.Format(@"prc_STA_Get{0}ValuationUnit{1}
                                     @StockArticleID
                                     @ProfileID
                                     @MaterialID
                                     @TreatmentID
                                     {3}
                                     @PartId
                                     @PaintingId
                                    ",
                                    prefix, name, unitTypePK, "@ProductId".If(prefix != ""));

                DbCommand cmd = cnxObject.GetCommand(executeQuery);

                // All seven parameters are bound whatever procedure was chosen, with unused keys
                // left at -1.
                cnxObject.AddIntParameter(cmd, "@StockArticleID", stockArticleId);
                cnxObject.AddIntParameter(cmd, "@ProfileId", profileId);
                cnxObject.AddIntParameter(cmd, "@MaterialID", materialId);
                cnxObject.AddIntParameter(cmd, "@TreatmentId", treatmentId);
                cnxObject.AddIntParameter(cmd, "@PaintingId", paintingId);
                cnxObject.AddIntParameter(cmd, "@ProductId", productId);
                cnxObject.AddIntParameter(cmd, "@PartId", catalogPartId);

                SP_DataTable dt = null;
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                int? unitId = null;
                Unit_Row unit = null;

                // A result is given only when exactly one row comes back and it has a
                // UNI_ID_VALUATION column. In every other case, including zero or several rows,
                // the method returns (null, null).
                if (dt != null)
                {
                    if (dt.Rows?.Count == 1)
                    {
                        if (dt.Columns?.Contains(unitTypePK) == true)
                        {
                            unitId = dt.Rows[0][unitTypePK].ToInt32Nullable();

                            // The same data table is wrapped as a Unit_Table, so the unit row is
                            // read from the stock article result itself.
                            unit = new Unit_Table(dt)?.GetFirst();
                        }
                    }
                }

                return (unitId, unit);
        }


        #region StockArticleIsUsed

        /// <summary>
        /// Turns the single value returned by the procedure into flags. A result of 1 gives Full,
        /// and 2 or 3 give DocumentItem. Any other value, no row, or a logged exception leaves the
        /// result at 0.
        /// </summary>
        public static StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            StockArticleUsedTypes used = 0;
            SP_DataTable dt = null;

            try
            {
                string query = "prc_STA_IsUsedByStockArticleId;1";

                DbCommand cmd = cnxObject.GetCommand(query);

                cnxObject.AddIntParameter(cmd, "@STA_ID", stockArticleId);

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                if (dt != null)
                {
                    if (dt.Rows?.Count == 1)
                    {
                        int result = dt.Rows[0][0].ToInt32();

                        if (result == 1)
                        {
                            used = StockArticleUsedTypes.Full;
                        }

                        // This test is separate from the one above, but 2 and 3 exclude 1, so in
                        // practice the OR adds DocumentItem to 0.
                        if (result == 2 || result == 3)
                        {
                            used = used | StockArticleUsedTypes.DocumentItem;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return used;
        }

        #endregion


        #region » Stock Library

        /// <summary>
        /// Maps each key that already exists to its STA_ID. Returns null when nothing matches or on
        /// any logged error, including a connection flavor other than MS SQL.
        /// </summary>
        public static Dictionary<string, int> CheckExistStockArticles(HashSet<string> stockArticleKeys, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            Dictionary<string, int> keyIdDictionary = null;

            SP_DataTable dt = null;

            try
            {
                string executeQuery = @"prc_STA_CheckExistStockArticles;1
                                        @ArticleKeyList";
                DbCommand cmd = cnxObject.GetCommand(executeQuery);

                if (cnxObject is ConnectionMsSqlBase connectionMsSqlBase)
                {
                    connectionMsSqlBase.AddStringListParameter(cmd, "@ArticleKeyList", stockArticleKeys);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("StockArticle_Factory.Save : to complete (connectionFlavor)");
                }

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                if (dt != null && dt.Rows?.Count > 0)
                {
                    keyIdDictionary = new Dictionary<string, int>();

                    foreach (DataRow row in dt.Rows)
                    {
                        // A duplicate KEY_RECORD makes Add throw. The catch logs it, and the
                        // dictionary is returned holding the entries added before the duplicate.
                        keyIdDictionary.Add(row["KEY_RECORD"].ToString(), row["STA_ID"].ToInt32());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return keyIdDictionary;
        }

        /// <summary>
        /// Maps each stock article id to its profile category. Nothing here is caught, so a non MS
        /// SQL flavor, a null STA_ID or a duplicate STA_ID throws to the caller. Returns null when
        /// no rows come back.
        /// </summary>
        public static Dictionary<int, Profile_Category> GetProfileCategoriesByStockArticles(HashSet<int> stockArticleIds, ConnectionFlavorBase cnxObject = null)
        {
            string executeQuery;
            DbCommand cmd;

            Dictionary<int, Profile_Category> dic = null;

            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            executeQuery =
                @"prc_STA_GetProfileCategoriesByStockArticles;1
                        @stockArticleIdList";
            cmd = cnxObject.GetCommand(executeQuery);

            if (cnxObject is ConnectionMsSqlBase connectionMsSqlBase)
            {
                connectionMsSqlBase.AddIdListParameter(cmd, stockArticleIds, "@stockArticleIdList");
            }
            else
            {
                throw new ArgumentOutOfRangeException("StockArticle_Factory.GetProfileCategoriesByStockArticles : to complete (connectionFlavor)");
            }

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

            if (dt != null && dt.Rows.Count > 0)
            {
                dic = new Dictionary<int, Profile_Category>();

                foreach (DataRow row in dt.Rows)
                    dic.Add(row.Field<int>("STA_ID"), row["PRF_TYPE"].ToProfileCategory());
            }

            return dic;
        }

        /// <summary>
        /// Defaults to ConnexionManager.PlmMain, not Default, and does not touch the shared
        /// adapter. FORCESEEK makes SQL Server use an index seek for the PRF_ID filter.
        /// </summary>
        public static bool IsProfileUsedOnStockArtTable(int prfId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = @"SELECT COUNT(STA_ID) AS TOTAL
                            FROM STOCKARTICLE WITH (FORCESEEK) 
                            WHERE PRF_ID = @PRF_ID";

            DbCommand cmd = cnxObject.GetCommand(query);

            cnxObject.AddIntParameter(cmd, "@PRF_ID", prfId);

            // The row count is converted with ToBoolean to give the answer.
            return cnxObject.ExecDbCommandScalar(cmd, false).ToBoolean();
        }

        #endregion


        #region StockArticleIsValued

        /// <summary>
        /// Reads the first column of a single returned row, converting it to int and then to bool.
        /// No row, several rows or a null table give false. Exceptions are not caught.
        /// </summary>
        public static bool GetStockArticleIsValued(int stockArticleId, int companyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dt = null;

            string executeQuery = $@"prc_STA_GetIsValuedByStockArticleId;1
                                     @STA_ID
                                     @CPY_ID";

            DbCommand cmd = cnxObject.GetCommand(executeQuery);

            cnxObject.AddIntParameter(cmd, "@STA_ID", stockArticleId);
            cnxObject.AddIntParameter(cmd, "@CPY_ID", companyId);

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

            if (dt != null)
            {
                if (dt.Rows?.Count == 1)
                {
                    return dt.Rows[0][0].ToInt32().ToBoolean();
                }
            }

            return false;
        }

        #endregion StockArticleIsValued

    }
}
