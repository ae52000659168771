/*
 * Static methods read, count, clear and save profile equality pairs from the ProfilesEquality
 * table and the vw_PROFILE_EQUALITIES view, each falling back to ConnexionManager.Default or
 * ConnexionManager.PlmMain when no connection is passed. GetEmptyTable, GetForAddingNew, GetAll
 * and GetProfileEqualityTableWithImperialMeasures all assign or pass by ref the one static
 * cmdProfileEqualityAdapter, and Save writes through whichever adapter was stored last, so a table
 * should be saved after the load that produced it and before any other load. AddProfileEquality
 * uses GetAll to widen a set of part selection criteria with equal profiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using NormeLin;
using System.Data;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;
using NormeLin.Base.Nesting;

namespace NormeLin.Base.ProfileEquality
{
    public static partial class ProfileEquality_Factory
    {		
        /// <summary>
        /// Shared by every loader and by Save; it is not tied to a particular table, so the most
        /// recent load decides how Save writes.
        /// </summary>
        static DbDataAdapter cmdProfileEqualityAdapter;
        
        public static ProfileEquality_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;  
            SP_DataTable dt = cnxObject.GetEmptyDataTable("vw_PROFILE_EQUALITIES", ref cmdProfileEqualityAdapter);
            return new ProfileEquality_Table(dt);
        }

        public static ProfileEquality_Table GetForAddingNew(ConnectionFlavorBase cnxObject = null)
        {
            // Unlike GetEmptyTable and GetAll, this defaults to PlmMain and reads the base table
            // rather than the view.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            SP_DataTable dt = null;
            string strQuery = "";
            DbCommand cmd = null;
            // TOP (0) returns the column schema with no rows, giving an empty table whose adapter
            // targets ProfilesEquality.
            strQuery = "SELECT TOP (0) * FROM ProfilesEquality" + Environment.NewLine;
            cmd = cnxObject.GetCommand(strQuery);
            cmdProfileEqualityAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            // The loaded schema may mark these columns read-only; new rows must set both profile
            // ids and the category, so all three are made writable.
            dt.Columns["PRF_ID1"].ReadOnly = false;
            dt.Columns["PRF_ID2"].ReadOnly = false;
            dt.Columns["PRF_CAT"].ReadOnly = false;
            return new ProfileEquality_Table(dt);
		}
		
		public static ProfileEquality_Table GetAll(ConnectionFlavorBase cnxObject = null)
		{
			SP_DataTable dt = null;
			ProfileEquality_Table tblProfileEquality_Factory = null;
			
			try 
			{
				if (cnxObject == null) cnxObject = ConnexionManager.Default;
			    // Loads every view row and replaces the shared adapter with one built for this
			    // select.
			    dt = cnxObject.GetSPAll("SELECT * from vw_PROFILE_EQUALITIES", ref cmdProfileEqualityAdapter);

                tblProfileEquality_Factory = new ProfileEquality_Table(dt);
				// Profile ids and names in the view may be null; PRF_ID1, the inch profile,
				// becomes the primary key that FindEquality looks up.
				dt.Columns["PRF_ID1"].AllowDBNull = true;
                dt.Columns["PRF_NAM1"].AllowDBNull = true;
                // Setting a primary key fails if two rows share a PRF_ID1, and the catch below
                // then turns that failure into a null result.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["PRF_ID1"] };
			}
			catch
			{
                // Any failure, in the query or in the key setup, is swallowed and reported to the
                // caller only as null.
                tblProfileEquality_Factory = null; 
			}
			return(tblProfileEquality_Factory);
		}

        /// <summary>
        /// Returns each equality pair with the name, type, design flag and dimensions, in
        /// millimetres and inches, of both profiles, or null if anything fails.
        /// </summary>
        public static DataTable GetProfileEqualityTableWithImperialMeasures(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            string strQuery = null;	
            DbCommand cmd = null;
            DataTable dtRslt = null;
            try
            {
                SP_DataTable dtSP = null;

                strQuery = "";

                strQuery += "SELECT        " + Environment.NewLine;
                strQuery += "  PrfEq.PRF_ID1," + Environment.NewLine;
                strQuery += "  PrfEq.PRF_ID2,    " + Environment.NewLine;
                strQuery += "  PrfEq.PRF_CAT " + Environment.NewLine;
                strQuery += "  ,PRF1.PRF_NAM PRF_NAM1" + Environment.NewLine;
                strQuery += "  ,PRF1.PRF_SECTION_HEIGHT_MM PRF1_HEIGHT_MM" + Environment.NewLine;
                strQuery += "  ,PRF1.PRF_SECTION_WIDTH_MM PRF1_WIDTH_MM" + Environment.NewLine;
                // The wall thickness is doubled to give a total thickness; for example a 1.5 mm
                // wall yields PRF1_THICKNESS_MM of 3.
                strQuery += "  ,(PRF1.PRF_WALL_THICKNESS_MM *2) PRF1_THICKNESS_MM" + Environment.NewLine;
                strQuery += "  ,PRF1.PRF_SECTION_HEIGHT_IN PRF1_HEIGHT_IN" + Environment.NewLine;
                strQuery += "  ,PRF1.PRF_SECTION_WIDTH_IN PRF1_WIDTH_IN" + Environment.NewLine;
                strQuery += "  ,(PRF1.PRF_WALL_THICKNESS_IN *2) PRF1_THICKNESS_IN" + Environment.NewLine;
                strQuery += "  ,PRF1.PRF_TYP TYP1" + Environment.NewLine;
                strQuery += "  ,PRF1.PRF_DESIGN_OR_REINFORCEMENT DESIGN1" + Environment.NewLine;
                strQuery += "  ,PRF2.PRF_NAM PRF_NAM2" + Environment.NewLine;
                strQuery += "  ,PRF2.PRF_SECTION_HEIGHT_MM PRF2_HEIGHT_MM" + Environment.NewLine;
                strQuery += "  ,PRF2.PRF_SECTION_WIDTH_MM PRF2_WIDTH_MM" + Environment.NewLine;
                strQuery += "  ,(PRF2.PRF_WALL_THICKNESS_MM *2) PRF2_THICKNESS_MM" + Environment.NewLine;
                strQuery += "  ,PRF2.PRF_SECTION_HEIGHT_IN PRF2_HEIGHT_IN" + Environment.NewLine;
                strQuery += "  ,PRF2.PRF_SECTION_WIDTH_IN PRF2_WIDTH_IN" + Environment.NewLine;
                strQuery += "  ,(PRF2.PRF_WALL_THICKNESS_IN *2) PRF2_THICKNESS_IN" + Environment.NewLine;
                strQuery += "  ,PRF2.PRF_TYP TYP2" + Environment.NewLine;
                strQuery += "  ,PRF2.PRF_DESIGN_OR_REINFORCEMENT DESIGN2" + Environment.NewLine;
                strQuery += "FROM            " + Environment.NewLine;
                strQuery += "	ProfilesEquality AS PrfEq  " + Environment.NewLine;
                // Left outer joins keep a pair even when a profile id has no match in vw_PROFILE,
                // leaving that side's name and dimension columns null.
                strQuery += "	LEFT OUTER JOIN vw_PROFILE AS PRF1  " + Environment.NewLine;
                strQuery += "		ON PrfEq.PRF_ID1 = PRF1.PRF_ID " + Environment.NewLine;
                strQuery += "	LEFT OUTER JOIN vw_PROFILE AS PRF2  " + Environment.NewLine;
                strQuery += "		ON PrfEq.PRF_ID2 = PRF2.PRF_ID" + Environment.NewLine;

                cmd = cnxObject.GetCommand(strQuery);
                // This also replaces the shared adapter, so a Save after this call goes through
                // the adapter built for this joined select.
                cmdProfileEqualityAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtSP);

                dtRslt = dtSP;
            }
            catch
            {
                dtRslt = null;
            }

            return dtRslt;
        }

        public static bool IsProfileUsedOnProfileEqualityTable(int prfId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            // Checks both sides of the pair; the scalar is 1 when any row references the id and
            // empty when none does.
            string strQuery = "SELECT TOP 1 1 " +
                                                  " FROM ProfilesEquality p " +
                                                      " WHERE p.PRF_ID1 = @PrfId OR p.PRF_ID2 = @PrfId";
            DbCommand command = cnxObject.GetCommand(strQuery);
            // One parameter serves both comparisons in the WHERE clause.
            cnxObject.AddIntParameter(command, "@PrfId", prfId);
            return cnxObject.ExecDbCommandScalar(command).ToBoolean();
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // This clears ProfilesEquality.
            cnxObject.DeleteAll("ProfilesEquality");
		}

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Counts rows of the base table, not the view.
            return cnxObject.GetRowCount("ProfilesEquality");
        }

        public static void Save(ProfileEquality_Table tblProfileEquality, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The connection argument only picks where to save; the rows and commands come from
            // the shared adapter set by the last load.
            cnxObject.SaveTable(cmdProfileEqualityAdapter, tblProfileEquality);
        }

        /// <summary>
        /// For each criterion, every pair whose PRF_ID1 equals its profile adds a criterion with
        /// PRF_ID2, and every pair whose PRF_ID2 equals it adds one with PRF_ID1, keeping material,
        /// treatment and thickness. Example: with profile 5 and material 2, pair (5,9) adds profile
        /// 9 and pair (3,5) adds profile 3; a pair (9,12) is not followed, since only criteria
        /// already in the set are expanded.
        /// </summary>
        public static void AddProfileEquality(HashSet<PartSelectionCriteria> bradavanProfileMaterial)
        {   
            // GetAll may return null on a failed query, in which case nothing is added.
            ProfileEquality_Table tblPE = ProfileEquality_Factory.GetAll();
            // New criteria are gathered here first because adding to the HashSet while the loop
            // enumerates it would throw.
            List<PartSelectionCriteria> toAdd = new List<PartSelectionCriteria>();
            if (tblPE != null && tblPE.Count() > 0)
            {
                foreach (var criteria in bradavanProfileMaterial)
                {
                    foreach (ProfileEquality_Row p in tblPE.Where(p => p.PRF_ID1.ToInt32() == criteria.ProfileId))
	                {
                        toAdd.Add(new PartSelectionCriteria(p.PRF_ID2.ToInt32(), criteria.MaterialId, criteria.TreatmentId, criteria.ProfileThickness));
	                }
                    foreach (ProfileEquality_Row p in tblPE.Where(p => p.PRF_ID2.ToInt32() == criteria.ProfileId))
                    {
                        toAdd.Add(new PartSelectionCriteria(p.PRF_ID1.ToInt32(), criteria.MaterialId, criteria.TreatmentId, criteria.ProfileThickness));
                    }
                }
            }
            foreach (var prfMatToAdd in toAdd)
            {
                // HashSet.Add ignores a criterion already present under the type's equality, so
                // pairs listed twice do not add duplicates.
                bradavanProfileMaterial.Add(prfMatToAdd);
            }
        }

        internal static bool HasProfileEqualities(ConnectionFlavorBase cnxObject)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            string strQuery = "select top(1) * from ProfilesEquality";
            // ExecuteScalar returns the first column of the first row, so the result is true only
            // when that value converts to an integer above zero.
            return cnxObject.GetCommand(strQuery).ExecuteScalar().ToInt32() > 0;
        }
    }
}
