/*
 * Builds a large SQL batch as text and runs it against the PLM main connection, returning the
 * result set as a DataTable. GetNest appends the declaration and bar-export text, the source CTE
 * and a SELECT over one of three layout views joined to component paths, and then usually a MERGE
 * into WKFV_PLATFORMOUTPUT followed by a grouped read-back of that table. GetListeDesBarreUtilise
 * builds a similar batch that lists bars from the same table and, when no forecast head is set,
 * deletes the matched rows, caching its result in cachedTable. The instance flags idq,
 * SousbarAsPart, handling, Sousbar and ForecastHead decide which SQL fragments are appended, so
 * their values must be set before either method is called.
 */
using System;
using System.Data;
using System.Data.Common;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.CamBuild
{
	public partial class CamBuilder
	{
		/// <summary>
		/// Returns the bar rows for nesting; isManyNest only chooses whether the layout filter
		/// tests OPT_MANY_NEST_STATUS or OPT_DRAW_NEST_STATUS, and in the handling path it is
		/// ignored and OPT_DRAW_NEST_STATUS is always used.
		/// </summary>
		private DataTable GetNest(bool isManyNest = false)
		{
			
			// The whole batch is one string built by concatenation, and nearly every fragment ends
			// with a newline so that adjacent SQL keywords and identifiers never run together.
			string sCmd = "";

			sCmd += DeclareBarExportOK() + System.Environment.NewLine;
			sCmd += System.Environment.NewLine + GetBarExportOK() + System.Environment.NewLine;

			sCmd += GetCteSrc();
			// The opening BEGIN / MERGE INTO ( is written only when both idq and SousbarAsPart are
			// false; the closing semicolon at the end of the method is guarded by the same pair of
			// conditions.
			if (idq == false)
			{
				if (SousbarAsPart == false)
				{
					sCmd += "BEGIN" + System.Environment.NewLine;
					sCmd += "MERGE INTO"+ System.Environment.NewLine;
					sCmd += "(" + System.Environment.NewLine;
				}				
			}

			sCmd += "BEGIN" + System.Environment.NewLine;
			sCmd += "SELECT  " + System.Environment.NewLine;
			// Angle values are normalised in SQL: the text '91' becomes 90, NULL becomes 360, and
			// any other value is cast to float, so '45' gives 45 and NULL gives 360.
			sCmd += "E.Code [Barre],F.Quantity [Qté],E.SectionCode [Profil],CASE WHEN E.Angle1Value='91' THEN 90 ELSE ISNULL(CAST(E.Angle1Value as float),360) END as [Ang1],CASE WHEN E.Angle2Value='91' THEN 90 ELSE ISNULL(CAST(E.Angle2Value as float),360) END as [Ang2]" + System.Environment.NewLine;
			sCmd += ",E.OPT_CODE_MATIERE [Matière] ,E.OPT_EPAISSEUR as [Ep (mm)] ,isnull(E.OPT_LARGEUR,0) as [Larg (mm)] ,isnull(E.OPT_LONGUEUR,0) as [Long (mm)]" + System.Environment.NewLine;
			sCmd += ",ISNULL(E.AttachmentNumberBalco,0) as '#Balco' ,E.SupportImagePath " + System.Environment.NewLine;
			sCmd += "FROM (" + System.Environment.NewLine;

			// Exactly one layout view is placed inside FROM ( ... ) F: LayoutViewHandling when
			// handling is true, otherwise LayoutViewSoubBar when Sousbar is true, otherwise
			// LayoutView.
			if (handling == false)
			{
				if (Sousbar == false)
				{
					sCmd += LayoutView() + System.Environment.NewLine;
				}
				else
				{
					sCmd += LayoutViewSoubBar() + System.Environment.NewLine;
				}
			}
			else
			{
				sCmd += LayoutViewHandling() + System.Environment.NewLine;
			}

			sCmd += ") F " + System.Environment.NewLine;
			// The inner join keeps only layout rows whose NomenclatureUid has a matching
			// vCompoPath row.
			sCmd += "INNER JOIN vCompoPath E ON(F.NomenclatureUid=E.NomenclatureUid) " + System.Environment.NewLine;
			// The physical-article match uses the trimmed position with '/0' appended, so a
			// position of 'A12 ' is looked up as 'A12/0' with the same designation.
			sCmd += "LEFT JOIN vPhysArticle G on G.Position = Rtrim(E.Position) + '/0' and G.Designation = E.Designation " + System.Environment.NewLine;

			if (handling == false)
			{
				if (Sousbar == false)
				{
					// The two non-sub-bar filters differ only in the final condition: when
					// GetBarTMP returns false, the rows are also restricted to those whose FK_R
					// starts with 'BAR'.
					if (GetBarTMP() == true)
					{
						// With isManyNest true this ends in AND F.OPT_MANY_NEST_STATUS = 'EDIT';
						// with false it ends in AND F.OPT_DRAW_NEST_STATUS='EDIT'.
						sCmd += "WHERE F.MovementTypeCode=" + NormeLin.PlmMovementTypeData.GetCode(NormeLin.PlmMovementTypeData.MVTYPE.FER).SingleQuotes() + " AND F.DocGroupCode = 'PRO' AND F.DocStatus='OK'AND F." + (isManyNest ? "OPT_MANY_NEST_STATUS = 'EDIT'" : "OPT_DRAW_NEST_STATUS='EDIT'") + System.Environment.NewLine;
					}
					else
					{
						sCmd += "WHERE F.MovementTypeCode=" + NormeLin.PlmMovementTypeData.GetCode(NormeLin.PlmMovementTypeData.MVTYPE.FER).SingleQuotes() + " AND F.DocGroupCode = 'PRO' AND F.DocStatus='OK' AND F." + (isManyNest ? "OPT_MANY_NEST_STATUS = 'EDIT'" : "OPT_DRAW_NEST_STATUS='EDIT'") + " AND F.FK_R Like 'BAR%'" + System.Environment.NewLine;
					}
				}
				else
				{
					sCmd += "WHERE F.MovementTypeCode=" + NormeLin.PlmMovementTypeData.GetCode(NormeLin.PlmMovementTypeData.MVTYPE.FER).SingleQuotes() + " AND F.DocGroupCode = 'PRO' AND F.DocStatus='OK'AND F." + (isManyNest ? "OPT_MANY_NEST_STATUS = 'EDIT'" : "OPT_DRAW_NEST_STATUS='EDIT'") + System.Environment.NewLine;
				}
                // Grouping on every selected source column collapses rows that repeat with the
                // same quantity, so each distinct bar and quantity pair appears once in Source.
                sCmd += "GROUP BY E.Code, F.Quantity, E.OPT_CODE_MATIERE, E.OPT_EPAISSEUR, E.OPT_LARGEUR, E.OPT_LONGUEUR, E.SectionCode,E.AttachmentNumberBalco, E.Angle1Value, E.Angle2Value, E.SupportImagePath" + System.Environment.NewLine;

            }
            else
			{
				sCmd += "WHERE F.MovementTypeCode=" + NormeLin.PlmMovementTypeData.GetCode(NormeLin.PlmMovementTypeData.MVTYPE.FER).SingleQuotes() + " AND F.DocGroupCode = 'PRO' AND F.DocStatus='OK'AND F.OPT_DRAW_NEST_STATUS='EDIT'" + System.Environment.NewLine;
				// The handling path also groups by F.FK_R, so rows that differ only in FK_R stay
				// separate.
				sCmd += "GROUP BY E.Code, F.Quantity, E.OPT_CODE_MATIERE, E.OPT_EPAISSEUR, E.OPT_LARGEUR, E.OPT_LONGUEUR, E.SectionCode,E.AttachmentNumberBalco, E.Angle1Value, E.Angle2Value,F.FK_R, E.SupportImagePath" + System.Environment.NewLine;

            }

            // When SousbarAsPart is false, Source is merged into WKFV_PLATFORMOUTPUT aliased
            // CibleR1; otherwise a simpler merge matches rows only on the bar code.
            if (SousbarAsPart == false)
			{
				sCmd += ") AS Source" + System.Environment.NewLine;
				sCmd += "ON (" + System.Environment.NewLine;
				// With idq true, the ON clause starts with bar matching (GetConditionBarre) or,
				// for sub-bars, a case-insensitive comparison of thickness, width, length and
				// section; with idq false, no dimension test is added here.
				if (idq == true)
				{
					if (Sousbar == false)
					{
						sCmd += GetConditionBarre() + System.Environment.NewLine;
						sCmd += "AND Source.[F.FK_R] not like 'CHUTE%'" + System.Environment.NewLine;
					}
					else
					{
						sCmd += "CibleR1.Epaisseur collate SQL_Latin1_General_CP1_CI_AS =Source.[Ep (mm)] collate SQL_Latin1_General_CP1_CI_AS " + System.Environment.NewLine;
						sCmd += "AND CibleR1.Largeur collate SQL_Latin1_General_CP1_CI_AS =Source.[Larg (mm)] collate SQL_Latin1_General_CP1_CI_AS " + System.Environment.NewLine;
						sCmd += "AND CibleR1.Longueur collate SQL_Latin1_General_CP1_CI_AS =Source.[Long (mm)] collate SQL_Latin1_General_CP1_CI_AS " + System.Environment.NewLine;
						sCmd += "AND CibleR1.SectionCode = Source.[Profil] collate SQL_Latin1_General_CP1_CI_AS " + System.Environment.NewLine;
					}
				}
				// The AND prefix is needed only when idq is true, because only then do earlier
				// conditions precede the warehouse test in the ON clause.
				sCmd += (idq == true ? "AND " : "") + "Eta.CURR_WAREHOUSE_PLACE_CODE='Auto'" + System.Environment.NewLine;
				sCmd += "AND (Source.[Ben\"collate SQL_Latin1_General_CP1_CI_AS\" & '°'collate SQL_Latin1_General_CP1_CI_AS\" ']', Source.[Qté]) < 5" + System.Environment.NewLine;
				sCmd += "AND (" + System.Environment.NewLine;
				// A target row matches only when its quantity is NULL or at least the source
				// quantity, for example source Qté 3 matches a target Qtite of 4 but not one of 2.
				sCmd += "CibleR1.Qtite Is NULL" + System.Environment.NewLine;
				sCmd += "OR Source.Qté <= CibleR1.Qtite" + System.Environment.NewLine;
				sCmd += ") ) " + System.Environment.NewLine;
				// Matched rows take the source material, angles and image path, get both
				// attachment flags set to 'OK', STATUS_SELECT set to 'a', and To_Delete cleared.
				sCmd += "WHEN MATCHED THEN UPDATE SET CibleR1.OPT_CODE_MATIERE_BAR = Source.[Matière] " + System.Environment.NewLine;
				sCmd += ",CibleR1.MATCH_ANG1_BAR = Source.[Ang1] " + System.Environment.NewLine;
				sCmd += ",CibleR1.MATCH_ANG2_BAR = Source.[Ang2] " + System.Environment.NewLine;
				sCmd += ",CibleR1.VIEW_SUPPORT_IMAGE_PATH_BAR = Source.[SupportImagePath] " + System.Environment.NewLine;
				sCmd += ",CibleR1.Reset_Attachment = 'OK' ,CibleR1.Pwn_Attachment = 'OK'" + System.Environment.NewLine;
				sCmd += ",CibleR1.STATUS_SELECT = 'a'" + System.Environment.NewLine;
				sCmd += ",CibleR1.To_Delete = null" + System.Environment.NewLine;
				// Unmatched source rows are inserted with a fixed Qtite of 5 rather than the
				// source quantity, and the source material, angles and image path are written to
				// both the plain columns and the _BAR columns.
				sCmd += "WHEN NOT MATCHED THEN INSERT ([Barre],[Qtite],OPT_CODE_MATIERE,MATCH_ANG1,MATCH_ANG2,Epaisseur,Largeur,Longueur,SectionCode,AttachmentNumberBalco,OPT_CODE_MATIERE_BAR,OPT_SUPPORT_IMAGE_PATH,MATCH_ANG1_BAR,MATCH_ANG2_BAR,VIEW_SUPPORT_IMAGE_PATH_BAR,Reset_Attachment,Pwn_Attachment" + (SousbarAsPart == true ? ",OPT_ARTICLE_PATH" : "") + ") VALUES ([Barre],5,[Matière],[Ang1] ,[Ang2] ,[Ep (mm)] ,[Larg (mm)] ,[Long (mm)] ,[Profil],[#Balco],[Matière] ,[SupportImagePath],[Ang1] ,[Ang2],[SupportImagePath],'OK' ,'OK'" + (SousbarAsPart == true ? ",[SupportImagePath]" : "") + ") ;" + System.Environment.NewLine;


				// After the merge, the same batch reads WKFV_PLATFORMOUTPUT back, summing Qtite
				// per group of material, dimensions, angles, section, attachment number and image,
				// so the returned table reflects the merged state.
				sCmd += "SELECT CibleR1.OPT_CODE_MATIERE_BAR COLLATE SQL_Latin1_General_CP1_CI_AS AS OPT_CODE_MATIERE" + System.Environment.NewLine;
				sCmd += ",SUM(CibleR1.Qtite)Qtite" + System.Environment.NewLine;
				sCmd += ",CibleR1.Epaisseur AS [Ep (mm)]" + System.Environment.NewLine;
				sCmd += ",CibleR1.Largeur AS [Larg (mm)] ,CibleR1.Longueur AS [Long (mm)]" + System.Environment.NewLine;
				sCmd += ",CibleR1.MATCH_ANG1_BAR AS Ang1" + System.Environment.NewLine;
				sCmd += ",CibleR1.MATCH_ANG2_BAR AS Ang2" + System.Environment.NewLine;
				sCmd += ",CibleR1.SectionCode AS [Profil]" + System.Environment.NewLine;
				sCmd += ",CibleR1.[AttachmentNumberBalco] AS [Balco]" + System.Environment.NewLine;
				sCmd += ",CibleR1.VIEW_SUPPORT_IMAGE_PATH_BAR COLLATE SQL_Latin1_General_CP1_CI_AS AS [Image 2D]" + System.Environment.NewLine;
			}
			else
			{
				// In this branch rows are matched case-insensitively on CibleR1.Code against the
				// source bar code, with no quantity or warehouse condition.
				sCmd += ") AS Source" + System.Environment.NewLine;
				sCmd += "ON (" + System.Environment.NewLine;
				sCmd += "CibleR1.Code COLLATE SQL_Latin1_General_CP1_CI_AS = Source.[Barre] COLLATE SQL_Latin1_General_CP1_CI_AS" + System.Environment.NewLine;
				sCmd += ")" + System.Environment.NewLine;
				sCmd += "WHEN MATCHED THEN UPDATE SET OPT_CODE_MATIERE_BAR = Source.[Matière] " + System.Environment.NewLine;
				sCmd += ",MATCH_ANG1_BAR = Source.[Ang1] " + System.Environment.NewLine;
				sCmd += ",MATCH_ANG2_BAR = Source.[Ang2] " + System.Environment.NewLine;
				sCmd += ",VIEW_SUPPORT_IMAGE_PATH_BAR = Source.[SupportImagePath] " + System.Environment.NewLine;
				sCmd += ",STATUS_SELECT = 'a'" + System.Environment.NewLine;
				sCmd += ",Reset_Attachment = 'OK' ,Pwn_Attachment = 'OK'" + System.Environment.NewLine;
				// Inserts here store the source quantity plus 5, so Qté 3 is stored as Qtite 8,
				// and USER_HANDLING is set to 1.
				sCmd += "WHEN NOT MATCHED THEN INSERT ([Barre],[Qtite],OPT_CODE_MATIERE,MATCH_ANG1,MATCH_ANG2,Epaisseur,Largeur,Longueur,SectionCode,AttachmentNumberBalco,OPT_CODE_MATIERE_BAR,MATCH_ANG1_BAR,MATCH_ANG2_BAR,VIEW_SUPPORT_IMAGE_PATH_BAR,Reset_Attachment,Pwn_Attachment,USER_HANDLING) VALUES ([Barre],[Qté]+5,[Matière],[Ang1] ,[Ang2] ,[Ep (mm)] ,[Larg (mm)] ,[Long (mm)] ,[Profil],[#Balco],[Matière] ,[Ang1] ,[Ang2],[SupportImagePath],'OK' ,'OK',1) ;" + System.Environment.NewLine;

				sCmd += "SELECT CibleR1.OPT_CODE_MATIERE_BAR COLLATE SQL_Latin1_General_CP1_CI_AS AS OPT_CODE_MATIERE" + System.Environment.NewLine;
				sCmd += ",SUM(CibleR1.Qtite)Qtite" + System.Environment.NewLine;
				sCmd += ",CibleR1.Epaisseur AS [Ep (mm)]" + System.Environment.NewLine;
				sCmd += ",CibleR1.Largeur AS [Larg (mm)] ,CibleR1.Longueur AS [Long (mm)]" + System.Environment.NewLine;
				sCmd += ",CibleR1.MATCH_ANG1_BAR AS Ang1" + System.Environment.NewLine;
				sCmd += ",CibleR1.MATCH_ANG2_BAR AS Ang2" + System.Environment.NewLine;
				sCmd += ",CibleR1.SectionCode AS [Profil]" + System.Environment.NewLine;
				sCmd += ",CibleR1.[AttachmentNumberBalco] AS [Balco]" + System.Environment.NewLine;
				sCmd += ",CibleR1.VIEW_SUPPORT_IMAGE_PATH_BAR COLLATE SQL_Latin1_General_CP1_CI_AS AS [Image 2D]" + System.Environment.NewLine;
			}

			// Stock and Disposal come from the PhysArticle join, which exists only when
			// SousbarAsPart is false; the matching GROUP BY below lists the same two columns.
			if (SousbarAsPart == false)
			{
				sCmd += ",Eta.CURR_WAREHOUSE_PLACE_CODE AS [Stock]" + System.Environment.NewLine;
				sCmd += ",Eta.IS_DISPOSAL AS [Disposal]" + System.Environment.NewLine;
			}

            sCmd += "FROM [dbo].[WKFV_PLATFORMOUTPUT] CibleR1" + System.Environment.NewLine;

			if (SousbarAsPart == false)
			{
				sCmd += "INNER JOIN CteSrc F ON F.[Ep (mm)]=CibleR1.Epaisseur" + System.Environment.NewLine;
				sCmd += "AND CibleR1.Largeur = F.[Larg (mm)]" + System.Environment.NewLine;
				sCmd += "AND CibleR1.Longueur = F.[Long (mm)]" + System.Environment.NewLine;
				sCmd += "AND CibleR1.SectionCode = F.[Profil]" + System.Environment.NewLine;
				// Only bars whose physical article has designation 'Barre', state 'ST01' and
				// warehouse place 'Auto' are joined, so other bars drop out of the result.
				sCmd += "INNER JOIN PhysArticle Eta ON (Eta.Reference=CibleR1.Code AND Eta.Designation='Barre' AND Eta.Etat='ST01' AND Eta.CURR_WAREHOUSE_PLACE_CODE='Auto')" + System.Environment.NewLine;
				sCmd += "WHERE  F.[Ben\"collate SQL_Latin1_General_CP1_CI_AS\" & '°'collate SQL_Latin1_General_CP1_CI_AS\" ']'> 0" + System.Environment.NewLine;
				sCmd += "GROUP BY CibleR1.Epaisseur" + System.Environment.NewLine;
				sCmd += ",CibleR1.Largeur" + System.Environment.NewLine;
				sCmd += ",CibleR1.Longueur" + System.Environment.NewLine;
				sCmd += ",CibleR1.OPT_CODE_MATIERE_BAR" + System.Environment.NewLine;
				sCmd += ",CibleR1.MATCH_ANG1_BAR" + System.Environment.NewLine;
				sCmd += ",CibleR1.MATCH_ANG2_BAR" + System.Environment.NewLine;
				sCmd += ",CibleR1.SectionCode" + System.Environment.NewLine;
				sCmd += ",CibleR1.AttachmentNumberBalco" + System.Environment.NewLine;
				sCmd += ",CibleR1.VIEW_SUPPORT_IMAGE_PATH_BAR" + System.Environment.NewLine;
				sCmd += ",Eta.CURR_WAREHOUSE_PLACE_CODE" + System.Environment.NewLine;
				sCmd += ",Eta.IS_DISPOSAL" + System.Environment.NewLine;
			}
			else
			{
				// Without the CteSrc and PhysArticle joins, the grouping covers only CibleR1
				// columns.
				sCmd += "GROUP BY CibleR1.Epaisseur ,CibleR1.Largeur ,CibleR1.Longueur ,CibleR1.OPT_CODE_MATIERE_BAR ,CibleR1.MATCH_ANG1_BAR ,CibleR1.MATCH_ANG2_BAR ,CibleR1.SectionCode ,CibleR1.AttachmentNumberBalco ,CibleR1.VIEW_SUPPORT_IMAGE_PATH_BAR" + System.Environment.NewLine;
			}
			// The ORDER BY names the underlying CibleR1 columns; several of them share a name with
			// a select alias, such as OPT_CODE_MATIERE, Ang1 and Ang2.
			sCmd += "ORDER BY OPT_CODE_MATIERE,Epaisseur,Largeur,Longueur,SectionCode,AttachmentNumberBalco,Ang1,Ang2" + System.Environment.NewLine;
			sCmd += "END" + System.Environment.NewLine;

			if (idq == false)
			{
				if (SousbarAsPart == false)
				{
			sCmd += ";" + System.Environment.NewLine;
				}
			}


			// CommandTimeout is in seconds, so the batch may run for up to five minutes before the
			// provider cancels it.
			DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);
			dbCommand.CommandTimeout = 300;
            SP_DataTable dt = new SP_DataTable();

            // dt is passed by reference and filled by the connection helper, then returned as the
            // method result.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt);
			return dt;
		}

		/// <summary>
		/// Returns the used-bar list. The cached cachedTable is built and filled only when it is null;
		/// after that the same table is returned without running the query again.
		/// </summary>
		private DataTable GetListeDesBarreUtilise()
		{

			// The batch follows the same layout as GetNest: declaration, bar export, source CTE,
			// an optional MERGE wrapper, then an inner SELECT.
			string sCmd = "";
			// The declaration is added even when the cache is already filled, but the command is
			// only executed inside the cachedTable == null block.
			sCmd += DeclareBarExportOK() + System.Environment.NewLine;

			if (cachedTable == null)
			{
				sCmd += System.Environment.NewLine + GetBarExportOK() + System.Environment.NewLine;

				sCmd += GetCteSrc();
				if (idq == false)
				{
					if (SousbarAsPart == false)
					{
						sCmd += "BEGIN" + System.Environment.NewLine;
						sCmd += "MERGE INTO" + System.Environment.NewLine;
						sCmd += "(" + System.Environment.NewLine;
					}


				}
				sCmd += "BEGIN" + System.Environment.NewLine;
				// DISTINCT removes repeated bar rows that the joins can produce; the quantity is
				// taken from CibleR1.Qtite through the inner alias.
				sCmd += "SELECT DISTINCT R1.Code AS [Barre],[Isole.Par.] as [Qté]" + System.Environment.NewLine;
				// The Prévi column, filled with GetBit(false), is added only when ForecastHead is
				// set, so the column set of the returned table depends on that field.
				if (this.ForecastHead != null)
				{
					sCmd += "," + ConnexionManager.PlmMain.GetBit(false) + " as [Prévi]" + System.Environment.NewLine;
				}
				sCmd += ",R1.OPT_CODE_MATIERE_BAR AS [Matière]" + System.Environment.NewLine;
				sCmd += ",R1.EPAISSEUR AS [Ep (mm)]" + System.Environment.NewLine;
				sCmd += ",R1.LARGEUR AS [Larg (mm)]" + System.Environment.NewLine;
				sCmd += ",R1.LONGUEUR AS [Long (mm)]" + System.Environment.NewLine;
				sCmd += ",R1.MATCH_ANG1_BAR AS Ang1" + System.Environment.NewLine;
				sCmd += ",R1.MATCH_ANG2_BAR AS Ang2" + System.Environment.NewLine;
				sCmd += ",R1.SectionCode AS [Profil] " + System.Environment.NewLine;
				sCmd += ",R1.AttachmentNumberBalco AS [Balco] " + System.Environment.NewLine;
                sCmd += ",R1.VIEW_SUPPORT_IMAGE_PATH_BAR AS [Image 2D]" + System.Environment.NewLine;

                sCmd += "FROM (" + System.Environment.NewLine;
                sCmd += "SELECT CibleR1.Code" + System.Environment.NewLine;
                sCmd += ",CibleR1.OPT_CODE_MATIERE_BAR" + System.Environment.NewLine;
                sCmd += ",CibleR1.EPAISSEUR" + System.Environment.NewLine;
                sCmd += ",CibleR1.LARGEUR" + System.Environment.NewLine;
                sCmd += ",CibleR1.LONGUEUR" + System.Environment.NewLine;
                sCmd += ",CibleR1.MATCH_ANG1_BAR" + System.Environment.NewLine;
                sCmd += ",CibleR1.MATCH_ANG2_BAR" + System.Environment.NewLine;
                sCmd += ",CibleR1.SectionCode" + System.Environment.NewLine;
                sCmd += ",CibleR1.CDE" + System.Environment.NewLine;
                sCmd += ",CibleR1.AttachmentNumberBalco" + System.Environment.NewLine;
                sCmd += ",CibleR1.VIEW_SUPPORT_IMAGE_PATH_BAR" + System.Environment.NewLine;
                sCmd += ",CibleR1.Qtite as [Isole.Par.]" + System.Environment.NewLine;
                sCmd += "FROM [dbo].[WKFV_PLATFORMOUTPUT] CibleR1" + System.Environment.NewLine;

                // When SousbarAsPart is false, rows are limited to bars that have matching
                // dimensions and section in Cte and a physical article in state 'ST01' at place
                // 'Auto'; otherwise every WKFV_PLATFORMOUTPUT row is read.
                if (SousbarAsPart == false)
                {

                    sCmd += "INNER JOIN Cte F ON F.[Ep (mm)]=CibleR1.Epaisseur" + System.Environment.NewLine;
                    sCmd += "AND CibleR1.Largeur = F.[Larg (mm)]" + System.Environment.NewLine;
                    sCmd += "AND CibleR1.Longueur = F.[Long (mm)]" + System.Environment.NewLine;
                    sCmd += "AND CibleR1.SectionCode = F.[Profil]" + System.Environment.NewLine;
                    sCmd += "INNER JOIN PhysArticle Eta ON (Eta.Reference COLLATE SQL_Latin1_General_CP1_CI_AS =CibleR1.Code COLLATE SQL_Latin1_General_CP1_CI_AS AND Eta.Designation COLLATE SQL_Latin1_General_CP1_CI_AS  ='Barre' and Eta.Etat COLLATE SQL_Latin1_General_CP1_CI_AS ='ST01' COLLATE SQL_Latin1_General_CP1_CI_AS  AND Eta.CURR_WAREHOUSE_PLACE_CODE COLLATE SQL_Latin1_General_CP1_CI_AS ='Auto' COLLATE SQL_Latin1_General_CP1_CI_AS )" + System.Environment.NewLine;

                    sCmd += "WHERE [Ben\"collate SQL_Latin1_General_CP1_CI_AS\" & '°'collate SQL_Latin1_General_CP1_CI_AS\" ']'= '0' " + System.Environment.NewLine;



                }

                    sCmd += ") R1" + System.Environment.NewLine;

                    sCmd += "ORDER BY OPT_CODE_MATIERE_BAR,EPAISSEUR,LARGEUR,LONGUEUR,SectionCode,AttachmentNumberBalco ,MATCH_ANG1_BAR,MATCH_ANG2_BAR" + System.Environment.NewLine;

                    sCmd += "END" + System.Environment.NewLine;

                // The merge that deletes matched rows is appended only when SousbarAsPart is false
                // and ForecastHead is null, so a forecast run lists bars without removing them.
                if (SousbarAsPart == false)
                {

                    if (this.ForecastHead == null)
                    {
                        sCmd += ") AS Source" + System.Environment.NewLine;
                        sCmd += "ON(" + System.Environment.NewLine;
                        sCmd += "CibleR1.Code = Source.Code" + System.Environment.NewLine;

                        sCmd += ")" + System.Environment.NewLine;
                        sCmd += "WHEN MATCHED THEN DELETE;" + System.Environment.NewLine;
                    }
				}

				// The terminating semicolon uses the same idq and SousbarAsPart conditions that
				// opened the MERGE wrapper earlier in this method.
				if (idq == false)
				{
					if (SousbarAsPart == false)
					{
			sCmd += ";" + System.Environment.NewLine;
					}
				}

				// The same five-minute timeout applies, and the command is built and run only on
				// the first call, while cachedTable is still null.
				DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);
				dbCommand.CommandTimeout = 300;
                // The query fills cachedTable by reference, so this call fills the cache that later calls
                // return.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref cachedTable);
			}
			// Later calls return the first result even if the instance flags have changed since,
			// because the cache is never reset in this method.
			return cachedTable;
		}
    }
}
