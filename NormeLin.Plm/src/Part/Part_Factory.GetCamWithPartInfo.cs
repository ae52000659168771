/*
 * Builds the CAM text for a part by loading its stored CAM program, writing part, assembly,
 * drawing and material details from the database into its header, and adding the profile shape.
 * GetCamWithPartInfo reads one row with a query assembled to match the given assembly and drawing
 * ids, then writes only the non-empty values. The other methods support the 3D geometry refresh:
 * they count the parts waiting for it, check whether a company has any parts, and run the update
 * and delete stored procedures. DeleteRefresh3D runs its two procedures in a fixed order on the
 * same id list and returns the second one's return value.
 */
using System;
using System.Collections.Generic;

using NormeLin.Base.Profile;

using ValvoNia.Cad.Cam;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam.Blocs;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;

using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Part
{
   public static partial class Part_Factory
   {
      #region Recupperation des infos profiles

      /// <summary>
      /// Returns the CAM text of partRow with header values added. An assId or dwgId of -1 means no
      /// assembly or drawing was given. When weldedBeamProcess is set, the PCE_QTY written is the
      /// part quantity multiplied by the drawing quantity.
      /// </summary>
      public static string GetCamWithPartInfo(Part_Row partRow, int assId = -1, int dwgId = -1,bool weldedBeamProcess=false)
      {
         // The part id drives the query. A value of zero or less skips the whole database block,
         // and only the profile section below runs.
         int profileId = partRow.PCE_ID.ToInt32();

         CCam cam = new CCam();
         // The part's stored CAM string is parsed first, so the header values and profile data
         // below are written into that loaded program.
         cam.Lire(partRow.GetManager(false).CamString);
         cam.Encoder = new ValvoNia.Base.Tools.ExportEncoder();

         //Recuperation des infos pieces

         if (profileId > 0)
         {
            // Each value starts empty and stays empty if no row is found or the column is NULL,
            // because DBNull converts to an empty string. An empty value is never written to the
            // header.
            string posNum = string.Empty;
            string dwgNum = string.Empty;
            string partName = string.Empty;
            string partMatIndAbb = string.Empty;
            string partMatIndName = string.Empty;
            string assNum = string.Empty;
            string assName = string.Empty;
            string partMatName = string.Empty;
            string partToleranceHole = string.Empty;
            string partExtNum = string.Empty;

            string qty = string.Empty;
            string oldQty = string.Empty;
            string unitWt = string.Empty;
            string length = string.Empty;
            string width = string.Empty;
            string pceDesigner = string.Empty;
            string checker = string.Empty;
            string partVivaCriteria = string.Empty;

            // The query is built line by line so that its columns, filters and GROUP BY list can
            // vary with Param.Contract and with which of assId and dwgId were given.
            var query = "";

            query += "SELECT " + Environment.NewLine;
            // PCE_NR is selected only outside contract mode, and it is read below only under the
            // same test, so the column lookup never misses.
            if (Param.Contract == false)
            {
               query += " PCE.PCE_NR, " + Environment.NewLine;
            }
            query += "   PCE.PRF_ID AS PRF_ID, " + Environment.NewLine;
            query += "   PCE.PCE_NAM, " + Environment.NewLine;
            query += "   ASS.ASS_NUM, " + Environment.NewLine;
            query += "   ASS.ASS_NAM, " + Environment.NewLine;
            query += "   DWG.DWG_NUM, " + Environment.NewLine;
            query += "   PCE.PCE_POS, " + Environment.NewLine;
            query += "   PCE.PCE_QTY, " + Environment.NewLine;
            query += "   PCE.PCE_LEN, " + Environment.NewLine;
            query += "   PCE.PCE_WDT, " + Environment.NewLine;
            // The weight expression comes from PartWeight.DbField, and its GroupByFields
            // counterpart is added to the GROUP BY list below, since the query groups its rows.
            query += "   " + NormeLin.Base.Tools.PartWeight.DbField("PCE", false) + " AS PCE_WT, " + Environment.NewLine;
            query += "   PCE.PCE_TOLERANCE_HOLE, " + Environment.NewLine;
            query += "   DWG.DSCPLN AS PCE_DESIGNER, " + Environment.NewLine;
            query += "   DWG.CHKPLN AS CHECKER, " + Environment.NewLine;
            query += "   MATIND.MAT_ABR AS PCE_MATIND_ABR, " + Environment.NewLine;
            query += "   MATIND.MAT_NAM AS PCE_MAT_NAM, " + Environment.NewLine;

            // OLD_PCE_QTY is always selected: as the drawing quantity when both ids are given and
            // as NULL otherwise. Reading it in the welded beam case therefore never fails for a
            // missing column. For example, assId 5 with dwgId -1 selects a plain NULL, while assId
            // -1 with dwgId 7 falls to the typed NULL branch.
            if (dwgId > -1 && assId > -1)
            {
               query += "   DWGPCE.DPC_QTY AS OLD_PCE_QTY, " + Environment.NewLine;
               query += "   DWG.DWG_ID AS DWG_ID, " + Environment.NewLine;
            }
            else if (assId > -1 && dwgId == -1)
            {
               query += "   NULL AS OLD_PCE_QTY, " + Environment.NewLine;
            }
            else
            {
               query += "   CAST(NULL AS INT) AS OLD_PCE_QTY, " + Environment.NewLine;
            }

            query += "   PCEANA.PVC AS VIVA_CRITERIA, " + Environment.NewLine;
            query += "   MATEXT.MAT_NAM -- Material name for External part numbering" + Environment.NewLine;

            if (Param.Contract == false)
            {
               query += "   ,PCE.PCE_DESCRP AS PCE_DESCRP " + Environment.NewLine;
            }

            // Every join is a LEFT JOIN, so a part with no assembly, drawing, material or analysis
            // still yields a row, with NULL in those columns.
            query += "FROM PCE PCE WITH (NOLOCK) " + Environment.NewLine;
            query += "   LEFT JOIN PCE_EXTENTION PCEEXT WITH (NOLOCK) ON PCE.PCE_ID = PCEEXT.PCE_ID " + Environment.NewLine;
            query += "   LEFT JOIN ASS_PCE ASSPCE WITH (NOLOCK) ON PCE.PCE_ID=ASSPCE.PCE_ID " + Environment.NewLine;
            query += "   LEFT JOIN DWG_PCE DWGPCE WITH (NOLOCK) ON PCE.PCE_ID=DWGPCE.PCE_ID " + Environment.NewLine;
            query += "   LEFT JOIN DWG DWG WITH (NOLOCK) ON DWGPCE.DWG_ID = DWG.DWG_ID " + Environment.NewLine;
            query += "   LEFT JOIN ASS ASS WITH (NOLOCK) ON ASSPCE.ASS_ID = ASS.ASS_ID " + Environment.NewLine;
            //Profile Part material
            query += "   LEFT JOIN MAT MATIND WITH (NOLOCK) ON PCE.MAT_ID=MATIND.MAT_ID " + Environment.NewLine;
            //External Section Part material
            query += "   LEFT JOIN MAT MATEXT WITH (NOLOCK) ON MATEXT.MAT_ID=PCEEXT.MAT_ID_SECTION_MATERIAL" + Environment.NewLine;
            query += "   LEFT JOIN PCE_ANALYSIS PCEANA WITH (NOLOCK) ON PCE.PCE_ID=PCEANA.PCE_ID" + Environment.NewLine;
            query += " WHERE PCE.PCE_ID = @PCE_ID " + Environment.NewLine;

            // These filters test for ids above zero, while the column choices above test against
            // -1. An id of 0 therefore changes the selected and grouped columns but adds no
            // filter.
            if (assId > 0)
            {
               query += "   AND ASS.ASS_ID = @ASS_ID " + Environment.NewLine;
            }

            if (dwgId > 0)
            {
               query += "   AND DWG.DWG_ID = @DWG_ID " + Environment.NewLine;
            }

            // Every non-aggregated column selected above must appear here. When assId is -1 and a
            // dwgId is given, DWG.DWG_ID is added to the grouping without being selected.
            query += "GROUP BY " + NormeLin.Base.Tools.PartWeight.GroupByFields() + ", " + Environment.NewLine;
            query += "   PCE.PCE_NR, PCE.PRF_ID, PCE.PCE_NAM, PCE.PCE_POS, PCE.PCE_QTY, PCE.PCE_LEN, PCE.PCE_WDT, PCE.PCE_TOLERANCE_HOLE, " + Environment.NewLine;
            query += "   ASS.ASS_NUM, ASS.ASS_NAM, " + Environment.NewLine;
            query += "   DWG.DWG_NUM, DWG.DSCPLN, DWG.CHKPLN, " + Environment.NewLine;
            query += "   MATIND.MAT_ABR, MATIND.MAT_NAM, " + Environment.NewLine;
            query += "   PCEANA.PVC, MATEXT.MAT_NAM " + Environment.NewLine;

            if (Param.Contract == false)
            {
               query += "   ,PCE.PCE_DESCRP " + Environment.NewLine;
            }

            if (dwgId > -1 && assId > -1)
            {
               query += "   ,DWGPCE.DPC_QTY, DWG.DWG_ID " + Environment.NewLine;
            }
            else if (assId > -1 && dwgId == -1)
            {
               query += "   ,DWG.DWG_ID " + Environment.NewLine;
            }
            else if (assId == -1 && dwgId > -1)
            {
               query += "   ,DWG.DWG_ID " + Environment.NewLine;
            }

            // All three parameters are added whatever the filters, with -1 passed when an id was
            // not given. The query text only references the ones it filtered on.
            DbCommand dbCommand = ConnexionManager.Default.GetCommand(query);
            ConnexionManager.Default.AddParameter(dbCommand, "@PCE_ID", DbType.Int32, profileId);
            ConnexionManager.Default.AddParameter(dbCommand, "@ASS_ID", DbType.Int32, assId);
            ConnexionManager.Default.AddParameter(dbCommand, "@DWG_ID", DbType.Int32, dwgId);
            DbDataReader reader = null;

            try
            {
               reader = ConnexionManager.Default.GetReader(dbCommand);
               // Only the first row is read. When the joins return several rows, for example for a
               // part linked to two assemblies with no assembly filter, the others are ignored.
               if (reader.HasRows)
               {
                  if (reader.Read())
                  {
                     if (Param.Contract == false)
                     {
                        posNum = reader["PCE_NR"].ToString().Trim();
                     }
                     partName = reader["PCE_NAM"].ToString().Trim();
                     dwgNum = reader["DWG_NUM"].ToString().Trim();

                     // oldQty is kept only when both ids were given, which is the case where
                     // OLD_PCE_QTY holds DWGPCE.DPC_QTY.
                     if (dwgId > -1 && assId > -1)
                     {
                        oldQty = reader["OLD_PCE_QTY"].ToString().Trim();
                     }

                     assNum = reader["ASS_NUM"].ToString().Trim();
                     // A NULL assembly name reads as empty, so ASS_NAM is then not written.
                     assName = reader["ASS_NAM"].ToString().Trim();
                     partExtNum = reader["PCE_POS"].ToString().Trim();

                     length = reader["PCE_LEN"].ToString().Trim();
                     width = reader["PCE_WDT"].ToString().Trim();
                     qty = reader["PCE_QTY"].ToString().Trim();

                     // In the welded beam case, the written quantity is the part quantity times
                     // OLD_PCE_QTY, each converted by ToInt32 with 0 as its argument. For example,
                     // PCE_QTY 3 and OLD_PCE_QTY 4 give 12.
                     if (weldedBeamProcess)
                     {
                        var qtyInt = reader["PCE_QTY"].ToInt32(0);
                        var oldDpcQtyInt = reader["OLD_PCE_QTY"].ToInt32(0);

                        qtyInt *= oldDpcQtyInt;

                        qty = qtyInt.ToString();
                     }
                     unitWt = reader["PCE_WT"].ToString().Trim();
                     partToleranceHole = reader["PCE_TOLERANCE_HOLE"].ToString().Trim();
                     pceDesigner = reader["PCE_DESIGNER"].ToString().Trim();
                     checker = reader["CHECKER"].ToString().Trim();
                     partMatIndAbb = reader["PCE_MATIND_ABR"].ToString().Trim();
                     partMatIndName = reader["PCE_MAT_NAM"].ToString().Trim();
                     partMatName = reader["MAT_NAM"].ToString().Trim();
                     partVivaCriteria = reader["VIVA_CRITERIA"].ToString().Trim();
                  }
               }
            }
            finally
            {
               // The reader is closed and disposed even when a column read throws. The exception
               // then leaves the method before any header is written.
               if (reader != null)
               {
                  reader.Close();
                  reader.Dispose();
                  reader = null;
               }
            }

            //Partie activité
            if (Param.Contract == false)
            {
               // Each header key is written only when its value is non-empty, so a part with no
               // matching row leaves these keys of the loaded CAM untouched.
               if (posNum != string.Empty)
               {
                  cam.WriteHead("PCE_NR", posNum);
               }

            }
            if (partName != string.Empty)
            {
               cam.WriteHead("PCE_NAM", partName);
            }
            if (dwgNum != string.Empty)
            {
               cam.WriteHead("DWG_NUM", dwgNum);
            }
            if (assNum != string.Empty)
            {
               cam.WriteHead("ASS_NUM", assNum);
            }
            if (pceDesigner != string.Empty)
            {
               cam.WriteHead("PCE_DESIGNER", pceDesigner);
            }
            if (checker != string.Empty)
            {
               cam.WriteHead("CHECKER", checker);
            }
            if (partMatIndAbb != string.Empty)
            {
               cam.WriteHead("PCE_MATIND_ABR", partMatIndAbb);
            }
            if (partMatIndName != string.Empty)
            {
               cam.WriteHead("PCE_MAT_NAM", partMatIndName);
            }
            if (assName != string.Empty)
            {
               cam.WriteHead("ASS_NAM", assName);
            }
            if (partExtNum != string.Empty)
            {
               cam.WriteHead("PCE_POS", partExtNum);
            }
            if (length != string.Empty)
            {
               cam.WriteHead("PCE_LEN", length);
            }
            if (width != string.Empty)
            {
               cam.WriteHead("PCE_WDT", width);
            }
            // oldQty is non-empty only when both ids were given and the drawing link has a
            // quantity.
            if (oldQty != string.Empty)
            {
               cam.WriteHead("OLD_PCE_QTY", oldQty);
            }
            if (qty != string.Empty)
            {
               cam.WriteHead("PCE_QTY", qty);
            }
            if (unitWt != string.Empty)
            {
               cam.WriteHead("PCE_WT", unitWt);
            }
            if (partToleranceHole != string.Empty)
            {
               cam.WriteHead("PCE_TOLERANCE_HOLE", partToleranceHole);
            }
            if (partMatName != string.Empty)
            {
               cam.WriteHead("MAT_NAM", partMatName);
            }
            if (partVivaCriteria != string.Empty)
            {
               cam.WriteHead("VIVA_CRITERIA", partVivaCriteria);
            }
         }

         // The profile section uses the PRF_ID held by partRow, not the one selected by the query.
         // It runs even when the part id was not positive.
         int dbpRfrId = partRow.PRF_ID.ToInt32();

         if (dbpRfrId > 0)
         {
            Profile_Table pfrTable = Profile_Factory.GetById(dbpRfrId);

            if (pfrTable != null && pfrTable.Count > 0)
            {
               Profile_Row pfrRow = pfrTable.GetFirst();

               cam.WriteHead("Profil", pfrRow.PRF_NAM.ToString());

               var pfrShape = pfrRow.ToProfileCam().ToShape(partRow.PCE_LEN.ToDouble(0), partRow.PCE_WDT.ToDouble(0)).ToString();

               if (string.IsNullOrEmpty(pfrShape) == false)
               {
                  cam.Unknown.Add(new CamUnknown("ManagerCalepinageProfil", pfrShape));
               }
            }
         }


         // Lead-cut input and the 3D path are removed from the CAM object after all header and
         // profile data were added, just before it is turned into text.
         cam.RemoveLeadcutInput();
         cam.Path3D.Clear();

         return cam.ToString();
      }


      #endregion

      #region Fonction pour la récupération du nombre de piece qui attendent le recalcul de leur Geometry 3D
      /// <summary>
      /// Récupérer le nombre de piece qui attendent le recalcul de leur Geometry 3D
      /// </summary>
      /// <returns>Retourne le nombre de pieces</returns>
      public static int GetNbPartToUpdateGeometry3D(int iIdCompany,int lastId)
      {
         // Counts the company's parts that have a CAM program, a positive volume, a non-negative
         // profile id, length and width, and no geometry lock. COALESCE makes a NULL lock count as
         // unlocked.
         try
         {
            var query = "";

            #region Requete SQL
            query += "SELECT COUNT(PCE_ID) FROM PCE WITH (NOLOCK) " + Environment.NewLine;
            query += "WHERE PCE_CAM IS NOT NULL AND PCE_VOLUME > 0 AND PRF_ID >= 0 AND PCE_LEN >= 0 AND PCE_WDT >= 0 AND COALESCE(PCE_LOCK_GEOMETRY_3D,0) = 0 " + Environment.NewLine;
            query += "   AND CPY_ID=@CPY_ID " + Environment.NewLine;
            // A lastId above -1 limits the count to ids below it. For example, with lastId 500
            // only parts with PCE_ID up to 499 are counted, while -1 counts them all.
            if (lastId > -1)
            {
               query += "   AND PCE_ID < @LAST_ID " + Environment.NewLine;
            }
            #endregion

            var dbCommand = ConnexionManager.Default.GetCommand(query);

            ConnexionManager.Default.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, iIdCompany);
            if (lastId > -1)
            {
               ConnexionManager.Default.AddParameter(dbCommand, "@LAST_ID", DbType.Int32, lastId);
            }

            // COUNT always yields one row, so ExecuteScalar returns a value even when no part
            // matches, and the parse then gives 0.
            return int.Parse(dbCommand.ExecuteScalar().ToString());
         }
         catch
         {
            // The exception is rethrown unchanged, keeping its original stack trace.
            throw;
         }
      }
      #endregion

      #region Vérifier si il y a des pieces dans la DB qui correspondent à la companie
      /// <summary>
      /// Vérifier si il y a des pieces dans la DB qui correspondent à la companie
      /// </summary>
      /// <param name="cpyId">identifiant de la companie</param>
      public static bool HasPartForCompany(int cpyId)
      {
         // The result starts as true, matching the fallback the catch block applies.
         bool bHasPartForCompany = true;
         DbDataReader reader = null;

         try
         {
            var query = "";
            #region Requete SQL
            // These are the same conditions as in the count above, except that the geometry lock
            // is not checked.
            query += "SELECT PCE_ID  " + Environment.NewLine;
            query += "FROM PCE WITH (NOLOCK) " + Environment.NewLine;
            query += "WHERE PCE_CAM IS NOT NULL " + Environment.NewLine;
            query += "   AND PCE_VOLUME > 0 " + Environment.NewLine;
            query += "   AND PRF_ID >= 0 " + Environment.NewLine;
            query += "   AND PCE_LEN >= 0 " + Environment.NewLine;
            query += "   AND PCE_WDT >= 0 " + Environment.NewLine;
            query += "   AND CPY_ID=@CPY_ID " + Environment.NewLine;
            #endregion

            var dbCommand = ConnexionManager.Default.GetCommand(query);

            ConnexionManager.Default.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, cpyId);

            try
            {
               reader = ConnexionManager.Default.GetReader(dbCommand);

               // Only HasRows is used; no row is ever read.
               bHasPartForCompany = reader.HasRows;
            }
            finally
            {
               reader.Close();
               reader.Dispose();
            }
         }
         catch
         {
            /*
             * Si pour une raison ou une autre, on n'arrive pas a déterminer en fonction de la base
             * alors on retournera true
             * De cette manière la maj fonctionnera normalement et au flow otpimizer on n'arretera pas l'avancement du programme
             */
            bHasPartForCompany = true;
         }
         return bHasPartForCompany;
      }

      #endregion
      /// <summary>
      /// Runs SP_UPDATE_GEOMETRY_3D and then SP_DELETE_REFRESH_3D on the same part ids. The ids are
      /// passed to both as a table-valued parameter of type type_integer, and the method returns
      /// the second procedure's return value.
      /// </summary>
      public static int DeleteRefresh3D(List<Microsoft.SqlServer.Server.SqlDataRecord> partList,
                                       Cam3DUpdateToolingsSource source)
      {
         // Like the second command, CommandType is set to StoredProcedure here.
         var cmdMulti = ConnexionManager.PlmMain.GetCommand("SP_UPDATE_GEOMETRY_3D");
         cmdMulti.CommandType = CommandType.StoredProcedure;

         ConnexionManager.PlmMain.AddTableParameter(cmdMulti, "@DT_NEW_PCE_ID", partList, "type_integer");
         ConnexionManager.PlmMain.AddReturnParameter(cmdMulti, DbType.Int32);
         // CommandTimeout is in seconds, so each procedure may run for up to 400 seconds.
         cmdMulti.CommandTimeout = 400;
         // The scalar and return value of this first procedure are not read. It finishes before
         // the second command is built, so the two procedures always run in this order.
         ConnexionManager.PlmMain.ExecDbCommandScalar(cmdMulti);

         var cmd = ConnexionManager.PlmMain.GetCommand("SP_DELETE_REFRESH_3D");
         cmd.CommandType = CommandType.StoredProcedure;
         // The update source enum is passed as its integer value.
         ConnexionManager.PlmMain.AddParameter(cmd, "@CAM_UPDATE_SOURCE", DbType.Int32, (int)source);
         ConnexionManager.PlmMain.AddTableParameter(cmd, "@DT_NEW_PCE_ID", partList, "type_integer");
         ConnexionManager.PlmMain.AddReturnParameter(cmd, DbType.Int32);
         cmd.CommandTimeout = 400;

         ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd);

         // The return parameter added above is read only after execution and converted to an int.
         return ConnexionManager.PlmMain.GetReturnValue(cmd).ToInt32(0);
      }

   }
}
