/*
 * Builds SQL queries over the fab job, nesting and stock tables and runs them through
 * ConnexionManager connections. The results come back as an SP_DataTable or a DataView.
 * GetFabjobNestingTypology reads the names tied to one MEF and keeps its data adapter in the
 * shared static dbDataAdapter, which Save then writes a Fabjob_Table through. HaveBar only tests
 * whether the nesting view has a row for a MEF. The two larger methods assemble their SQL text
 * step by step: the stock query's filters and sort depend on static flags of the class, and the
 * monitoring query's row source depends on a grouping code.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using ValvoNia.Base;
using System.Data;

namespace NormeLin.Plm.Fabjob
{
	/// <summary>
	/// Cette classe effectue les requêtes SQL pour créer les tables nécessaires aux fabjobs,
	/// c'est aussi la classe qui permet de créer des fabjobs.
	/// Cette classe traite les tables FAB_JOB, FBJ_BAR, FBJ_PART, FBJ_LAY
	/// </summary>
	public static partial class Fabjob_Factory
	{

		/// <summary>
		/// Returns the distinct rows for the MEF id, or null when anything in the try block throws;
		/// the exception goes to Log.WriteLog with the tag fabjob and is not rethrown, so callers
		/// must test for null.
		/// </summary>
		public static SP_DataTable GetFabjobNestingTypology(int mefId)
		{
            SP_DataTable ret = null;
			DbCommand command = null;
			try
			{
				// FAB_JOB is left-joined, but the inner joins after it need a real FBJ_ID, so a
				// MEF with no fab job, product, bar or part row gives no rows. PROPIECE is a
				// second alias on PRO for the part's profile, whose LTYP supplies the type name.
				// DISTINCT folds the repeats caused by several bars or parts per job.
				string cmd =
					" SELECT DISTINCT  MFG.MFG_NOM , PRO.PRO_INDICE , LTYP.LTYP_NOM" +
					" FROM MEF  LEFT JOIN FAB_JOB FBJ ON MEF.MEF_ID = FBJ.MEF_ID " +
					" INNER JOIN FBJ_PROD FBJP ON FBJP.FBJ_ID = FBJ.FBJ_ID " +
					" INNER JOIN PRO  PRO ON PRO.PRO_ID = FBJP.PRO_ID " +
					" INNER JOIN FBJ_BAR FBJB ON FBJB.FBJ_ID = FBJ.FBJ_ID " +
					" INNER JOIN FBJ_PART FBJPTT ON FBJPTT.FBJ_ID = FBJP.FBJ_ID AND FBJPTT.FBJ_PROD_ID = FBJP.FBJ_PROD_ID " +
					" INNER JOIN MFG  MFG ON MFG.MFG_ID = MEF.MEF_GERE_PAR " +
					" INNER JOIN PRO  PROPIECE ON FBJPTT.PRO_ID = PROPIECE.PRO_ID " +
					" INNER JOIN PROFILE_LTYP LTYP ON LTYP.LTYP_ID = PROPIECE.LTYP_ID " +
					" WHERE  MEF.MEF_ID = @mefId  ";
				command = ConnexionManager.Default.GetCommand(cmd);
				// The id is bound as an Int32 parameter and is not concatenated into the text.
				ConnexionManager.Default.AddParameter(command, "@mefId", DbType.Int32, mefId);
				// The adapter is kept in dbDataAdapter because Save reuses it, so this query has to run
				// before Save.
				dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, out ret, false);
				return ret;
			}
			catch (Exception e)
			{
				Log.WriteLog(e, "fabjob");
			}

			return null;
		}

		/// <summary>
		/// Passes only the FAB_JOB table name to DeleteAll on the default connection; no MEF id or
		/// other filter goes with it.
		/// </summary>
		public static void DeleteAll()
		{
			ConnexionManager.Default.DeleteAll("FAB_JOB");
		}
		/// <summary>
		/// dbDataAdapter must already be assigned; reading its DeleteCommand throws a
		/// NullReferenceException otherwise.
		/// </summary>
		public static void Save(Fabjob_Table tblFabjob)
		{
			// The delete command is built on the first save through this adapter and then stays on
			// it, so later saves reuse the same command.
			if (dbDataAdapter.DeleteCommand == null)
			    dbDataAdapter.DeleteCommand = DeleteFabjobsNotInList();

			ConnexionManager.Default.SaveTable(dbDataAdapter, tblFabjob);
		}

		/// <summary>
		/// Returns true when the nesting view has at least one row for the MEF id; TOP 10 caps what
		/// is fetched, but only HasRows is read.
		/// </summary>
		public static bool HaveBar( int mefId)
		{
			string cmd = "SELECT TOP 10 MEF_ID, FBJ_LAY_ID, FBJ_BAR_ID FROM FBJMEF_NEST_VIEW " + Environment.NewLine;
			cmd +=  "WHERE MEF_ID = @mefId ";

			var command = ConnexionManager.Default.GetCommand(cmd);
			ConnexionManager.Default.AddParameter(command, "@mefId", DbType.Int32, mefId);

			// The using block disposes the reader once HasRows has been read, before the value is
			// returned.
			using (var reader = ConnexionManager.Default.GetReader(command))
				return reader.HasRows;
		}

        /// <summary>
        /// Returns a view of stock rows matched to each MEF in idList; when connection is null,
        /// ConnexionManager.PlmMain is used.
        /// </summary>
        public static DataView GetAdditionalsInformationsForMefs(List<int> idList, ConnectionMsSql connection = null)
        {
            if (connection == null)
			    connection = ConnexionManager.PlmMain;

		    SP_DataTable table = null;
			
			string cmd = string.Empty;
			cmd += "SELECT MEF.MEF_ID, MFG.MFG_NOM, PRO.PRO_INDICE, PRO.PRO_ID, PRO.PRO_COTE, mstk.MSTK_DEF_ID, ";
			cmd += "Place_Ltyp.PLCE_ID, Place_Lot.PLCE_ID AS PLCE_ID2, @SupplierId_Ltyp = fstk_ltyp.FRNS_ID, @SupplierId_Lot = fstk_lot.FRNS_ID "  + Environment.NewLine;       
			cmd += "FROM MEF " + Environment.NewLine;
			cmd += "INNER JOIN ( " + Environment.NewLine;
			// The derived table MSTK links each profile to its place and to that place's stock
			// definitions and stocks. It keeps only places with PLCE_NEEDS_PHASE_COMPLETED = 0 and
			// definitions that are not closed.
			cmd += "SELECT   PRO.PRO_ID, PRO.LTYP_ID AS LTYP_ID, PRO.MCLQ_ID AS MCLQ_ID, PRO.MCLQ_GRADE_ID AS MCLQ_GRADE_ID, PRO.PRO_HEIGHT_LEG, PRO.PRO_WIDTH_LEG, PRO.PRO_THICK, PRO.PRO_RADIUS, PRO.PRO_LONG, PRO.PRO_WEIGHT, PRO.PRO_POIDS_METRE, PRO.PRO_HEIGHT, PRO.PRO_WIDTH, PRO.PRO_AREA, PRO.PRO_VOLUME, PRO.MSU_ID, PRO.PRO_REFERENCE, PRO.PRO_REF_CLIENT, PRO.PRO_NOM_FRS, PRO.PRO_LOT_FOURNISSEUR, PRO.PRO_NO_VERSION, PRO.PRO_NATURE, PRO.PRO_REF_NATURE, PRO.PRO_LINK_PLAN, PRO.PRO_GAMME, PRO.PRO_CODE, PRO.PRO_HOLE_NUMBER, PRO.PRO_DIM_CONTRAINTES, PRO.PRO_SURFACE_LE_EN, PRO.PRO_SURFACE_DECOUPE, PRO.PRO_SURFACE_GRENAILLE, PRO.PRO_ID_FAMILLE, PRO.PRO_POIDS_LIN, PRO.PRO_TRAITEMENT, PRO.PRO_TRAIT_FINI, PRO.PRO_DATE, PRO.PRO_STOCK_RESERVE, PRO.PRO_STOCK_DISPO, PRO.PRO_INTERNE, PRO.PRO_PRIX_UNITAIRE, PRO.PRO_FILE_DATA, PRO.WHST_ID, PRO.PRO_INDICE, PRO.PRO_UPDATE_DATE, PRO.PRO_PRICE_DOLLARS, PRO.PRO_USABLE_INSIDE, PRO.PRO_USABLE_OUTSIDE, PRO.PRO_NBR_RUNS, PRO.PRO_NBR_DECOUPES, PRO.PRO_NBR_GRENAILLES, PRO.PRO_NBR_PEINTURES, PRO.PRO_REF_INTERNE, PRO.PRO_USINAGE_SPECIAL, PRO.PRO_GARDER, PRO.PRO_NATURE_ACHAT, PRO.PRO_FOURNISSEUR_AUXILIAIRE, PRO.PRO_CONTAINER_EXPORT, PRO.PRO_SUIVIS_QUALITE, PRO.PRO_LABEL_RD, PRO.PRO_COTE, PRO.PRO_L, PRO.PRO_H, PRO.PRO_L_MARGIN, PRO.PRO_H_MARGIN, PRO.PRO_GENERIC, PRO.PRO_PROFILE_NAME, PRO.PRO_PROFILE ,MSTK.MSTK_ID " + Environment.NewLine;
			cmd += "FROM     PRO PRO  " + Environment.NewLine;
			cmd += "INNER JOIN PLCE PLCE ON PLCE.PLCE_ID = PRO.PLCE_ID INNER JOIN MSTK_DEF MSTK_DEF ON MSTK_DEF.PLCE_ID = PLCE.PLCE_ID " + Environment.NewLine;
			cmd += "INNER JOIN MSTK MSTK ON MSTK_DEF.MSTK_DEF_ID = MSTK.MSTK_DEF_ID WHERE   (PLCE.PLCE_NEEDS_PHASE_COMPLETED = 0 ) " + Environment.NewLine;
			cmd += "AND    (MSTK_DEF.MSTK_DEF_CLOSED = 0 )  " + Environment.NewLine;

			// YEAR() compares whole calendar years, so a stock entered on any day of a year equal
			// to @fourYearsLorsaza passes.
			cmd += "AND YEAR(MSTK.MSTK_INPUT_DATE) >= @fourYearsLorsaza "  + Environment.NewLine;
			
			// The stock must match the MEF on all three of LTYP_ID, MCLQ_ID and MCLQ_GRADE_ID, so
			// the right profile type with another grade is not returned.
			cmd += ") AS MSTK ON MSTK.LTYP_ID = MEF.LTYP_ID AND MSTK.MCLQ_ID = MEF.MCLQ_ID AND MSTK.MCLQ_GRADE_ID = MEF.MCLQ_GRADE_ID " + Environment.NewLine; 
			
			cmd += "INNER JOIN MFG MFG ON MFG.MFG_ID = MEF.MEF_GERE_PAR " + Environment.NewLine;
			
			cmd += "INNER JOIN PROFILE_LTYP LTYP ON LTYP.LTYP_ID = MSTK.LTYP_ID " + Environment.NewLine;
			cmd += "LEFT JOIN MLLQ MLLQ ON MSTK.MCLQ_ID = MLLQ.MLLQ_ID " + Environment.NewLine;
			
			cmd += "LEFT JOIN MLLQ_GRADE GRADE ON MSTK.MCLQ_GRADE_ID = GRADE.MLLQ_GRADE_ID " + Environment.NewLine;
			
			// Place_Ltyp is the place reached through LTYP and Place_Lot the place reached through
			// MLLQ; as left joins, a missing place gives nulls instead of dropping the row.
			cmd += "LEFT JOIN PLCE Place_Ltyp ON LTYP.PLCE_ID = Place_Ltyp.PLCE_ID " + Environment.NewLine;
			cmd += "LEFT JOIN PLCE Place_Lot ON MLLQ.PLCE_ID = Place_Lot.PLCE_ID " + Environment.NewLine;
			
			cmd += "LEFT JOIN FAB_BRUT_BAR_MPX FBB ON FBB.MSTK_ID = MSTK.MSTK_ID " + Environment.NewLine;
			cmd += "LEFT JOIN FBJMEF_NEST_VIEW nest ON nest.MEF_ID = MEF.MEF_ID " + Environment.NewLine;

            // lstk and lotstk read the stock view for each of those two places; their
            // VRUB_NB_U_TOT_DSP values feed the availability tests below.
            cmd += "LEFT JOIN MSTK_STOCK_VIEW lstk ON Place_Ltyp.PLCE_ID = lstk.elementId " + Environment.NewLine;
            cmd += "LEFT JOIN MSTK_STOCK_VIEW lotstk ON Place_Lot.PLCE_ID = lotstk.elementId " + Environment.NewLine;
            
            // Both aliases join the supplier view on the same stock id; fstk_ltyp.FRNS_ID feeds
            // @SupplierId_Ltyp, which the ORDER BY ranks on.
            cmd += "LEFT JOIN MSTK_SUPPLIER_VIEW fstk_ltyp ON fstk_ltyp.mstkId= MSTK.MSTK_ID " + Environment.NewLine;
            cmd += "LEFT JOIN MSTK_SUPPLIER_VIEW fstk_lot ON fstk_lot.mstkId = MSTK.MSTK_ID " + Environment.NewLine;

			// The MEF filter reads the table parameter bound later with AddIntListParameter. The
			// open parenthesis wraps the condition appended next, so its OR terms cannot reach
			// rows outside the listed MEFs. AND binds tighter than OR in SQL, so each A AND B OR C
			// below reads as (A AND B) OR C.
			cmd += "WHERE MEF.MEF_ID IN (SELECT * FROM @MefIdList) AND ( ";

            // Exactly one branch fills the parenthesis, tested in this order: bWipBeforeFullQty,
            // then MarginUse and phasefilter both false, then phasefilter false, else the
            // nest-count branch. Each branch keeps stock shown as available by the place views and
            // adds its own reserved-quantity test.
            if (bReservFiltre == true)
            {
                // Si on travail en mode SECONDS HANDS
                if (bWipBeforeFullQty == true)
                {
                    cmd += "	(mstk_def.MSTK_DEF_CLOS_WITH_NEGATIVE = 1 AND lstk.VRUB_NB_U_TOT_DSP > 0 OR lotstk.VRUB_NB_U_TOT_DSP > 0) " + Environment.NewLine;
                    // IIF turns a height of zero or less into 1, so with a height of 0 a stock
                    // qualifies here when its reserved quantity is below 1.
                    cmd += "	OR mstk.MSTK_RESERVED_QTY < (IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT))  ";
                }
                else if (MarginUse == false && phasefilter == false)
                {
                    cmd += "	(mstk_def.MSTK_DEF_CLOS_WITH_NEGATIVE = 1 AND lstk.VRUB_NB_U_TOT_DSP > 0 OR lotstk.VRUB_NB_U_TOT_DSP > 0) " + Environment.NewLine;
                    cmd += "	OR mstk.MSTK_UNAVAILABLE_QTY > 0 ";
                }
                else if (phasefilter == false)
                {
                    // Le stock n'est pas totalement réservé, c'est possible si on a coché margin.
                    cmd += "       (mstk_def.MSTK_DEF_CLOS_WITH_NEGATIVE = 1 AND lstk.VRUB_NB_U_TOT_DSP > 0 OR lotstk.VRUB_NB_U_TOT_DSP > 0) ";
                    // Example: height 500, MEF_NESTS_NB 4 and FBJ_LAY_DONE_NB 1 give 500 * (4 - 1)
                    // = 1500, so a stock with 1200 reserved passes this term and one with 1500
                    // does not.
                    cmd += "	   OR mstk.MSTK_RESERVED_QTY < (IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT) * (nest.MEF_NESTS_NB - nest.FBJ_LAY_DONE_NB)) ";
                }
                else
                {
                    cmd += "	   (mstk_def.MSTK_DEF_CLOS_WITH_NEGATIVE = 1 AND lstk.VRUB_NB_U_TOT_DSP > 0 OR lotstk.VRUB_NB_U_TOT_DSP > 0) ";
                    // This mode uses FABMAT_NBR_NESTS times the raw height, so a height of 0 makes
                    // the threshold 0.
                    cmd += "	   OR mstk.MSTK_RESERVED_QTY < FABMAT_NBR_NESTS * PRO.PRO_HEIGHT ";
                }
            }
            else
            {
				// With the reservation filter off, the parenthesis holds 1 = 1, which keeps the
				// SQL valid and lets every row of the listed MEFs through; no extra AND terms or
				// ORDER BY are added in that case.
				cmd += "1 = 1 "	 + Environment.NewLine;
            }
			// Closes the parenthesis; the terms appended next are joined with AND outside it and
			// narrow every branch.
			cmd += ") " + Environment.NewLine;

			// On ajoute les conditions supllémentaire seulement si on utilise les hands restants
			if (bReservFiltre == true)
			{
				// Si on ignore les mstks non suffisants
				if (bUseRequirement == true)
				{
					// Si c'est un mstk a débiter et que c'est une réservation totale
					if (bShowRequirement == false && CurrentQty == CurrentReservedQty)
					{
						// When requirements are hidden and CurrentQty equals CurrentReservedQty, a
						// stock must need more than it has reserved and have an order type other
						// than 8. Otherwise any positive requirement is enough.
						cmd += "AND mstk.MSTK_REQUIRED_QTY > mstk.MSTK_RESERVED_QTY	AND mstk.MSTK_ORDRE_TYPE <> 8 " + Environment.NewLine;
					}
					else
					{
						cmd += "AND mstk.MSTK_REQUIRED_QTY > 0 " + Environment.NewLine;
					}

				}
				// Si on ignore les mstk ou le plus long segment est trop court
				if (MargeCoupe == true || CompleteSeg == true || bReservFiltre == false)
				{

					// Si on ignore mstk dont la longueur max est inferieur a la longueur max du mef
					if (bUseRequirement == true && MargeCoupe == false)
					{
						// This block runs when MargeCoupe or CompleteSeg is set, since
						// bReservFiltre is already true here. In this case the free length, max
						// minus reserved, must cover both the MEF's longest piece and the height.
						// Example: max 6000 and reserved 2000 leave 4000, which is enough for
						// MEF_LONG_MAX 3500 but not for 4500.
						cmd += "AND mstk.MSTK_MAX_QTY - mstk.MSTK_RESERVED_QTY >= (mef.MEF_LONG_MAX) " + Environment.NewLine;
                        cmd += "AND mstk.MSTK_MAX_QTY - mstk.MSTK_RESERVED_QTY >= (IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT)) " + Environment.NewLine;
                    }
					else
					{
						if (MargeCoupe == true)
						{
                            if (MarginUse == true)
                            {
                                // With MargeCoupe the cut width is taken off the longest length:
                                // MEF_LONG_MAX 6000 and MEF_CUT_WITDTH 5 require 5995. MarginUse
                                // compares the whole MSTK_MAX_QTY; without it, the reserved part
                                // is subtracted first.
                                cmd += "AND mstk.MSTK_MAX_QTY >= (mef.MEF_LONG_MAX - mef.MEF_CUT_WITDTH) " + Environment.NewLine;
                                cmd += "AND mstk.MSTK_MAX_QTY >= ((IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT)) - (mef.MEF_LONG_MAX - mef.MEF_CUT_WITDTH)) " + Environment.NewLine;
                            }
                            else
                            {
                                cmd += "AND (mstk.MSTK_MAX_QTY - mstk.MSTK_RESERVED_QTY) >= (mef.MEF_LONG_MAX - mef.MEF_CUT_WITDTH) " + Environment.NewLine;
                                cmd += "AND (mstk.MSTK_MAX_QTY - mstk.MSTK_RESERVED_QTY) >= ((IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT)) - (mef.MEF_LONG_MAX - mef.MEF_CUT_WITDTH)) " + Environment.NewLine;
                            }
						}
						else
						{
                            if (MarginUse == true)
                            {
                                // Without MargeCoupe the full MEF_LONG_MAX is required, and the
                                // second term asks for the height minus it. Example: height 8000
                                // and longest 6000 require 2000.
                                cmd += "AND mstk.MSTK_MAX_QTY >= (mef.MEF_LONG_MAX) " + Environment.NewLine;
                                cmd += "AND mstk.MSTK_MAX_QTY >= ((IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT)) - (mef.MEF_LONG_MAX)) " + Environment.NewLine;
                            }
                            else
                            {
                                cmd += "AND mstk.MSTK_MAX_QTY - mstk.MSTK_RESERVED_QTY >= (mef.MEF_LONG_MAX) " + Environment.NewLine;
                                cmd += "AND mstk.MSTK_MAX_QTY - mstk.MSTK_RESERVED_QTY >= ((IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT)) - (mef.MEF_LONG_MAX)) " + Environment.NewLine;
							}
						}
					}
				}
			}

            // On ajoute un ordre sur la date ou on prend les hands d'abord si c'est possible
            if (bReservFiltre == true)
            {
                // Si on travail en mode SECONDS HANDS
                if (bWipBeforeFullQty == true)
                {
                    // The first key ranks rows 1, 3 or 5 in ascending order. Rows whose
                    // @SupplierId_Ltyp is 4 get 5 and come last, rows whose free length is below
                    // the height get 3, and the rest get 1. Within a rank the second key sorts
                    // descending, and ties go to the oldest MSTK_INPUT_DATE.
                    cmd += " ORDER BY  CASE WHEN @SupplierId_Ltyp = 4 THEN 5  WHEN mstk.MSTK_MAX_QTY - mstk.MSTK_RESERVED_QTY < (IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT)) THEN 3 ELSE 1  END, " + Environment.NewLine;
                    // Short rows sort by their full max quantity and the others by reserved
                    // quantity; two rank-3 rows with max 3000 and 2500 come out as 3000 then 2500.
                    cmd += "CASE  WHEN mstk.MSTK_MAX_QTY - mstk.MSTK_RESERVED_QTY < (IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT)) THEN mstk.MSTK_MAX_QTY ELSE mstk.MSTK_RESERVED_QTY END DESC, MSTK.MSTK_INPUT_DATE ASC " + Environment.NewLine;
                    
                }
                else if (MarginUse == false && phasefilter == false)
                {
                    // Rank 3 here needs an unavailable quantity above 0 and a MEF cutting mode of
                    // 26 or 29. Such rows then sort by unavailable quantity, and the others by
                    // reserved quantity, largest first.
                    cmd += " ORDER BY CASE WHEN @SupplierId_Ltyp = 4 THEN 5  WHEN (mstk.MSTK_UNAVAILABLE_QTY > 0 AND (mef.MEF_CUTTING_MODE = 26 OR mef.MEF_CUTTING_MODE = 29)) THEN 3 ELSE 1  END,  " + Environment.NewLine;
                    cmd += "CASE   WHEN (mstk.MSTK_UNAVAILABLE_QTY > 0 AND (mef.MEF_CUTTING_MODE = 26 OR mef.MEF_CUTTING_MODE = 29)) THEN mstk.MSTK_UNAVAILABLE_QTY  ELSE mstk.MSTK_RESERVED_QTY END DESC, mstk.MSTK_INPUT_DATE ASC " + Environment.NewLine;
                }
                else if (phasefilter == false)
                {
                    // The rank reuses the remaining-nests threshold of the matching WHERE term.
                    // Both arms of the second CASE return MSTK_RESERVED_QTY, so within a rank rows
                    // go by reserved quantity, largest first.
                    cmd += " ORDER BY  CASE WHEN @SupplierId_Ltyp = 4 THEN 5  WHEN mstk.MSTK_RESERVED_QTY < (IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT) * (nest.MEF_NESTS_NB - nest.FBJ_LAY_DONE_NB)) THEN 3 ELSE 1  END, " + Environment.NewLine;
					cmd += "CASE  WHEN mstk.MSTK_RESERVED_QTY < (IIF(PRO.PRO_HEIGHT <= 0, 1, PRO.PRO_HEIGHT) * (nest.MEF_NESTS_NB - nest.FBJ_LAY_DONE_NB)) THEN mstk.MSTK_RESERVED_QTY ELSE mstk.MSTK_RESERVED_QTY END DESC, mstk.MSTK_INPUT_DATE ASC " + Environment.NewLine;
				}
                else
                {
                    // Same ordering as the branch above, with FABMAT_NBR_NESTS times the height as
                    // the threshold, matching this mode's WHERE term.
                    cmd += " ORDER BY  CASE WHEN @SupplierId_Ltyp = 4 THEN 5  WHEN mstk.MSTK_RESERVED_QTY < FABMAT_NBR_NESTS * PRO.PRO_HEIGHT THEN 3 ELSE 1  END, " + Environment.NewLine;
                    cmd += "CASE  WHEN mstk.MSTK_RESERVED_QTY < FABMAT_NBR_NESTS * PRO.PRO_HEIGHT THEN mstk.MSTK_RESERVED_QTY ELSE mstk.MSTK_RESERVED_QTY END DESC, mstk.MSTK_INPUT_DATE ASC " + Environment.NewLine;
                }

            }
            
			// The command runs on the chosen connection, which may differ from
			// ConnexionManager.Default; the id list becomes the table read by the IN subquery.
			DbCommand command = connection.GetCommand(cmd);
            connection.AddIntListParameter(command, "@MefIdList", idList);

            // Only the filled table is kept, and the adapter returned here is not stored in
            // dbDataAdapter, so Save does not write through it.
            connection.GetSPTableEtDataAdapter(command, out table, false);

            return new DataView(table);
        }

        /// <summary>
        /// Retourne les résultats d'informations sur le stock mp
        /// param groupement : 0 &lt;=&gt; par mef
        /// param groupement : 1 &lt;=&gt; par displayorder
        /// param groupement : 2 &lt;=&gt; par mef (garde le couple FBJLAY FBJ_BAR affecté aux mef)
        /// </summary>
        public static DataView GetStockDataMonitor(int cpyId, int groupType, ConnectionFlavorBase connection = null)
        {
            if (connection == null)
                connection = ConnexionManager.Default;

            SP_DataTable table = null;
            string cmd = "";
            DbCommand command = null;
            // When cpyId is 0 or less, no SQL is built, command stays null and the method returns
            // null rather than an empty view.
            if (cpyId > 0)
            {
                // The select list mixes MEF columns with constant columns and aliased copies. The
                // GROUP BY below must list every non-constant selected column, so a column added
                // here has to be added there too.
                cmd += "SELECT mef.MEF_ID, mef.MEF_PART_LABEL, ";
                cmd += "@Contract = Decimal(Contract.CAI_CONTRACTUEL_HT,20,4), mef.MEF_DELIVERED_QTY, ";
                cmd += "PLACE_PROFILE.PLCE_NOM AS PLACE_PROFILE, PROFILE_LTYP.LTYP_NOM,  ";
                cmd += "VALEUR_BRUTE = 2, mef.MEF_LONG_MIN, mef.MEF_LONG_MAX, ";
                cmd += "mef.MEF_LENGTH_TO_CUT, mef.MEF_NESTS_NB, mef.MEF_NESTS_DONE_NB, ";
                cmd += "mef.MEF_END_PLANNED_DATE, FAB_JOB.FBJ_CODE, FBJ_LAY.FBJ_LAY_NUM_PRINT, FBJ_LAY.FBJ_LAY_POS_PRINT, ";
                cmd += "MFG.MFG_NOM, mef.MEF_CUTTING_MODE, CUTTINGMODE.CUTMODE_NOM, mef.MEF_PROBE_PIECES_NB, mef.MEF_PROBE_PIECES_DONE_NB, mef.MEF_PROBE_PIECES_DONE_NB u1, mef.MEF_PROBE_PIECES_TODO_NB, ";
                cmd += "2 u2,    2 u3, 2 u4,  ";
                cmd += "2 u5, 2 u6, ";
                cmd += "2 u7, 2 u8, mef.MEF_UPDATE_DATE AS RM_UPDATE_DATE, mef.MEF_CREATION_DATE AS RM_CREATION_DATE, ";
                cmd += "MFG.MFG_NOM as M1, mef.MEF_CODE AS M2, ";
                // M4 holds CLI_CODE as an int when ISNUMERIC accepts it and null otherwise; for
                // example, '1205' gives 1205 and 'A12' gives null.
                cmd += "ltyp.LTYP_CODE AS M3, CASE WHEN ISNUMERIC( mef.CLI_CODE) = 1 THEN Convert(int,mef.CLI_CODE) ELSE null END as M4, ";
                cmd += "mef.MEF_CODE AS M5, 2 M6, 2 M7, 2 M8, ";
                cmd += "2 M9, mef.MEF_IN_DAO_DATE,  '', FBJ_BAR.FBJ_BAR_ID, FBJ_BAR.FBJ_BAR_AREA, PIX_BITMAP_DATA_20_20, 2 u9 " + Environment.NewLine;
                // groupType picks the row source. 0 reads MEF and inner-joins the rubric views by
                // MEF id. 1 and 2 produce identical SQL, reading FBJMEF_NEST_VIEW and left-joining
                // Hand and Second by FBJ_LAY_ID. 3 reads SP_FBJ_LAY_RUBRIQUE_VIEW and requires an
                // equipment row for the lay. Any other value throws InvalidOperationException
                // before a command is created.
                if ((groupType == 0)) // BYMEF
                {
                    cmd += "FROM MEF mef  " + Environment.NewLine;
                    cmd += "INNER JOIN VALEUR_RUBRIQUE_VIEW Contract ON mef.MEF_ID = Contract.MEF_ID " + Environment.NewLine;
                    cmd += "INNER JOIN VALEUR_RUBRIQUE_VIEW Hand ON mef.MEF_ID = Hand.MEF_ID " + Environment.NewLine;
                    cmd += "INNER JOIN VALEUR_RUBRIQUE_VIEW Second ON mef.MEF_ID = Second.MEF_ID " + Environment.NewLine;
                }
                else if ((groupType == 1)) // ByFabjob
                {
                    cmd += "FROM FBJMEF_NEST_VIEW mef  " + Environment.NewLine;
                    cmd += "INNER JOIN VALEUR_RUBRIQUE_VIEW Contract ON mef.MEF_ID = Contract.MEF_ID " + Environment.NewLine;
                    cmd += "LEFT JOIN VALEUR_RUBRIQUE_VIEW Hand ON mef.FBJ_LAY_ID = Hand.FBJ_LAY_ID " + Environment.NewLine;
                    cmd += "LEFT JOIN VALEUR_RUBRIQUE_VIEW Second ON mef.FBJ_LAY_ID = Second.FBJ_LAY_ID " + Environment.NewLine;
                }
                else if ((groupType == 2)) // ByMefKeepFbj
                {
                    cmd += "FROM FBJMEF_NEST_VIEW mef  " + Environment.NewLine;
                    cmd += "INNER JOIN VALEUR_RUBRIQUE_VIEW Contract ON mef.MEF_ID = Contract.MEF_ID " + Environment.NewLine;
                    cmd += "LEFT JOIN VALEUR_RUBRIQUE_VIEW Hand ON mef.FBJ_LAY_ID = Hand.FBJ_LAY_ID " + Environment.NewLine;
                    cmd += "LEFT JOIN VALEUR_RUBRIQUE_VIEW Second ON mef.FBJ_LAY_ID = Second.FBJ_LAY_ID " + Environment.NewLine;
                }
                else if ((groupType == 3)) // FabJobHequipment
                {
                    cmd += "FROM SP_FBJ_LAY_RUBRIQUE_VIEW mef  " + Environment.NewLine;
                    cmd += "LEFT JOIN VALEUR_RUBRIQUE_VIEW Contract ON Contract.MEF_ID = mef.MEF_ID " + Environment.NewLine;
                    cmd += "LEFT JOIN VALEUR_RUBRIQUE_VIEW Hand ON mef.FBJ_LAY_ID = Hand.FBJ_LAY_ID " + Environment.NewLine;
                    cmd += "LEFT JOIN VALEUR_RUBRIQUE_VIEW Second ON mef.FBJ_LAY_ID = Second.FBJ_LAY_ID " + Environment.NewLine;
                    cmd += "INNER JOIN FBJMEF_EQUIPEMENT equipement ON equipement.FBJ_LAY_ID = mef.FBJ_LAY_ID " + Environment.NewLine;
                }
                else
                {
                    throw new InvalidOperationException();
                }

                // These joins are shared by every grouping, so each source must expose the mef
                // columns used here, such as MEF_CUTTING_MODE, CAI_ID, PIX_ID and FBJ_BAR_ID.
                cmd += "	 INNER JOIN CUTTINGMODE CUTTINGMODE ON mef.MEF_CUTTING_MODE = CUTTINGMODE.CUTMODE_ID " + Environment.NewLine;
                cmd += "	 INNER JOIN CAI Contract ON mef.CAI_ID = Contract.CAI_ID  " + Environment.NewLine;
                cmd += "	 INNER JOIN PIX PIX ON mef.PIX_ID = PIX.PIX_ID  " + Environment.NewLine;
                cmd += "	 INNER JOIN MFG MFG ON mef.MEF_GERE_PAR = MFG.MFG_ID  " + Environment.NewLine;
                cmd += "	 INNER JOIN PRO PRO ON PRO.PRO_ID = mef.PRO_PART_ID  " + Environment.NewLine;
                cmd += "	 INNER JOIN MSU_SHOW_VIEW MSU ON MSU.MSU_ID = PRO.MSU_ID  " + Environment.NewLine;
                cmd += "	 INNER JOIN MFG_OPERATIONS_VIEW OPERATIONS ON OPERATIONS.MEF_ID = mef.MEF_ID  " + Environment.NewLine;
                cmd += "	 LEFT JOIN FBJ_BAR FBJ_BAR ON mef.FBJ_BAR_ID = FBJ_BAR.FBJ_BAR_ID " + Environment.NewLine;
                cmd += "	 LEFT JOIN FBJ_LAY FBJ_LAY ON mef.FBJ_LAY_ID = FBJ_LAY.FBJ_LAY_ID " + Environment.NewLine;
                cmd += "	 LEFT JOIN FAB_JOB FAB_JOB ON mef.FBJ_ID = FAB_JOB.FBJ_ID " + Environment.NewLine;
                cmd += "	 LEFT JOIN PLCE PLACE_PROFILE ON PLACE_PROFILE.PLCE_ID = mef.PLCE_ID_PROFILE " + Environment.NewLine;
                cmd += "	 LEFT JOIN PROFILE_LTYP PROFILE_LTYP ON PROFILE_LTYP.LTYP_ID = mef.LTYP_ID " + Environment.NewLine;
                // Rows are limited to the establishment passed as cpyId, which is bound below as
                // @EtablissementId.
                cmd += "	 WHERE mef.ETAB_ID = @EtablissementId " + Environment.NewLine;

                // Each grouping fixes the rubric ids compared on Contract, Hand and Second;
                // grouping 0 uses 12 for Hand where the others use 11.
                if ((groupType == 0)) // BYMEF
                {
                    cmd += "AND Contract.VRUB_ID = 28 " + Environment.NewLine;
                    cmd += "AND Hand.VRUB_ID = 12 " + Environment.NewLine;
                    cmd += "AND Second.VRUB_ID = 13 " + Environment.NewLine;
                }
                else if ((groupType == 1)) // ByFabjob
                {
                    cmd += "AND Contract.VRUB_ID = 28 " + Environment.NewLine;
                    cmd += "AND Hand.VRUB_ID = 11 " + Environment.NewLine;
                    cmd += "AND Second.VRUB_ID = 13 " + Environment.NewLine;
                }
                else if ((groupType == 2)) // ByMefKeepFbj
                {
                    cmd += "AND Contract.VRUB_ID = 28 " + Environment.NewLine;
                    cmd += "AND Hand.VRUB_ID = 11 " + Environment.NewLine;
                    cmd += "AND Second.VRUB_ID = 13 " + Environment.NewLine;
                }
                else if ((groupType == 3)) // FabJobHequipment
                {
                    cmd += "AND Contract.VRUB_ID = 28 " + Environment.NewLine;
                    cmd += "AND Hand.VRUB_ID = 11 " + Environment.NewLine;
                    cmd += "AND Second.VRUB_ID = 13 " + Environment.NewLine;
                    // Grouping 3 keeps the equipment rows of machine @CenterID whose date equals
                    // the latest LAY_EQUIPEMENT_DATE for the same machine and lay, found by the
                    // correlated subquery; rows that share that latest date are all kept.
                    cmd += "AND equipement.MCH_ID = @CenterID " + Environment.NewLine;
                    cmd += "AND equipement.FBJ_LAY_ID = mef.FBJ_LAY_ID " + Environment.NewLine;
                    cmd += "AND equipement.LAY_EQUIPEMENT_DATE = ( " + Environment.NewLine;
                    cmd += "	SELECT MAX(equipement2.LAY_EQUIPEMENT_DATE) FROM  FBJMEF_EQUIPEMENT equipement2  " + Environment.NewLine;
                    cmd += "	WHERE  equipement2.MCH_ID = @CenterID " + Environment.NewLine;
                    cmd += "	AND equipement2.FBJ_LAY_ID = mef.FBJ_LAY_ID GROUP BY equipement2.MCH_ID, equipement2.FBJ_LAY_ID ) " + Environment.NewLine;
                }
                else
                {
                    throw new InvalidOperationException();
                }

                // GROUP BY folds the duplicates produced by the rubric, operation and equipment
                // joins into one row per distinct combination of selected columns.
                cmd += "GROUP BY mef.MEF_ID, mef.MEF_PART_LABEL, " + Environment.NewLine;
                cmd += "Contract.CAI_CONTRACTUEL_HT, mef.MEF_DELIVERED_QTY,  PLACE_PROFILE.PLCE_NOM, PROFILE_LTYP.LTYP_NOM, " + Environment.NewLine;
                cmd += "mef.MEF_LONG_MIN, mef.MEF_LONG_MAX, " + Environment.NewLine;
                cmd += "mef.MEF_LENGTH_TO_CUT, mef.MEF_NESTS_NB, mef.MEF_NESTS_DONE_NB, " + Environment.NewLine;
                cmd += "mef.MEF_END_PLANNED_DATE, FAB_JOB.FBJ_CODE, FBJ_LAY.FBJ_LAY_NUM_PRINT, FBJ_LAY.FBJ_LAY_POS_PRINT, " + Environment.NewLine;
                cmd += "MFG.MFG_NOM, mef.MEF_CUTTING_MODE, CUTTINGMODE.CUTMODE_NOM, mef.MEF_PROBE_PIECES_NB, mef.MEF_PROBE_PIECES_DONE_NB,  " + Environment.NewLine;
                cmd += "mef.MEF_PROBE_PIECES_TODO_NB, mef.MEF_UPDATE_DATE, mef.MEF_CREATION_DATE, mef.MEF_IN_DAO_DATE, " + Environment.NewLine;
                cmd += "MFG.MFG_NOM, mef.MEF_CODE, ltyp.LTYP_CODE, mef.CLI_CODE, mef.MEF_CODE, FBJ_BAR.FBJ_BAR_ID, FBJ_BAR.FBJ_BAR_AREA, PIX_BITMAP_DATA_20_20  " + Environment.NewLine;
                command = connection.GetCommand(cmd);
                connection.AddParameter(command, "@EtablissementId", DbType.Int32, cpyId);
            }
            // command is non-null only when cpyId was positive and groupType was valid.
            if ((command != null))
            {
                // As in the stock query, only the table is used; the adapter is not kept.
                connection.GetSPTableEtDataAdapter(command, out table, false);
                return new DataView(table);
            }
            return null;
        }
    }
}
