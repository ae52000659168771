/*
 * Turns the selected part-view rows that are plates into new plate offcut records and their CAM
 * files. OnRun loads the offcut table into one database session, builds a row for each plate
 * inside a delegate run through OnInvokeMethod, and saves all new rows together after the loop.
 * Each created offcut yields an ini file path: on the V700 version the drafter exports it through
 * GetPlateOffcutIniPath, otherwise GenerateOffcutLogic writes it from the tooling contours and the
 * batch is then converted to DPR in one call. NbProcessed counts loop steps and conversion events
 * against NbTotal, and pre keeps the last percent reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Product;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.PartView;
using Jalvavel.Solrozo.Base;
using ValvoNia.Services.Cad;
using Jalvavel.Solrozo.Base.Helpers;
using NormeLin.Base.Profile;
using ValvoNia.Base.Extensions;
using System.IO;
using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.Processes.Plm.Met
{
	public class ConvertToPlateOffcutProcess : ApplicationProcess<List<PartView_Row>, object>
	{
		/// <summary>
		/// Last progress percent reported, shared by the loop and DrafterApp_IniFileConverted so
		/// that the same value is not sent twice; OnRun resets it to 0.
		/// </summary>
		int pre = 0;
		public override string Name
		{
			get
			{
				return "Met_ConvertToPlateOffcut";
			}
		}


		public override String Text
		{
			get
			{
				return "Convert to Plate Offcut";
			}
		}

		public ConvertToPlateOffcutProcess()
		{
			// The window stays open by default; OnRun sets this to true only when no entry logged
			// an error.
			CloseOnEnd = false;
		}

		protected override void
		OnRun(RunParam<List<PartView_Row>, object> param)
		{
			// An empty selection only logs a warning; the method still runs on and ends by
			// reporting 100 percent.
			if (param.Args.Count <= 0)
			{
				OnLog(LogEventType.Warning, Traduction.TradWord("err_selection"), "");
			}

			PlateOffcut_Row plateOffcut = null;
			var plateOffcutTable = PlateOffcut_Factory.GetAllWithOtherFields(-1, -1);

			Material_Cod_Row materialCod = null;

            // On V700 the default material code is checked against the current company's codes. If
            // none matches, matCodId becomes -1 and the second lookup searches for that value
            // instead.
            if (ActcutManager.DetectedVersion == ActcutVersion.V700)
            {
                var matCodId = Param.DefaultMatCodId;

                //Validate default mat_cod
                var mcs = Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);
                if (mcs.FirstOrDefault(mc => mc.MAT_COD_ID.ToInt32(0) == matCodId) == null)
                    matCodId = -1;

                materialCod = mcs.FirstOrDefault(mc => mc.MAT_COD_ID.ToInt32(0) == matCodId);
            }

            bool error = false;
			bool abort = false;
			using (SP_Database db = new NormeLin.SP_Database())
			{
				OnLog(LogEventType.Verbose, Traduction.TradWord("loading_tables"), "");
				db.Add(plateOffcutTable);

				// Two progress units per selected row plus one: the loop adds one per row and each
				// converted ini file adds another through the IniFileConverted event. For example,
				// 3 rows give NbTotal 7.
				NbTotal = param.Args.Count * 2 + 1;
				pre = 0;
                // Profiles are fetched once for all distinct profile ids, so an entry with an
                // empty PRF_A can find its thickness without a query for each row.
                HashSet<int> prfIds = new HashSet<int>(param.Args.Select(prt => prt.PRF_ID.ToInt32(0)).Distinct());
                var profileTable = Profile_Factory.GetByIds(prfIds);

                List<string> iniFileList = new List<string>();

				foreach (var actcutList in param.Args)
				{
					//Cancellation handling
					if (Cancel || abort)
						continue;

					MethodInvoker TryEntry = delegate
				   {
					   // A missing default material code stops the whole batch, not just this
					   // entry. The return still lets the loop add its own increment, so this
					   // entry counts twice.
					   if (Param.DefaultMatCodId <= 0)
					   {
						   OnLog(LogEventType.Warning, Traduction.TradWord("err_metOffcut_no_defaultMatCod"), Traduction.TradWord(""));
						   var tmpProcessed = NbProcessed;
						   NbProcessed = tmpProcessed + 1;
						   error = true;
						   abort = true;
						   return;
					   }

					    // Generate the offcut name
					    var partName = string.Format("Offcut_Plate-{0}_{1}", actcutList.GetPartRow().COM_NAM.ToString(), actcutList.Name);
					   // We remove invalid character according to file systems, because we will generate ini file with this name
					   partName = string.Join("_", partName.Split(Path.GetInvalidFileNameChars()));
					   var plos = PlateOffcut_Factory.GetAllByName(CurrentCompany.ID, partName);

                       // A name already used in the company is skipped with an error, but the
                       // batch goes on (abort stays false).
                       if (plos.Any())
                       {
                           OnLog(LogEventType.Warning, Traduction.TradWord("err_metOffcut_plate_already_exists"), partName);
                           var tmpProcessed = NbProcessed;
                           NbProcessed = tmpProcessed + 1;
                           error = true;
                           return;
                       }

                       OnLog(LogEventType.Verbose, Traduction.TradWord("meftool_plate_offcut_created"), partName);
                       // plateOffcut is declared outside the loop and reused, so after a failure
                       // the catch block removes this entry's row and never an earlier one.
                       plateOffcut = new PlateOffcut_Row(plateOffcutTable.GetTable());
                       try
                       {
                           // CPY_ID is set before NewRow, and the other fields after it.
                           plateOffcut.CPY_ID = CurrentCompany.ID;
                           plateOffcutTable.NewRow(plateOffcut);
                           plateOffcut.PLO_NAM = partName;
                           plateOffcut.MAT_COD_ID = Param.DefaultMatCodId;
                           plateOffcut.MAT_ID = actcutList.MAT_ID;

                           plateOffcut.PRF_ID = actcutList.PRF_ID;
                           plateOffcut.PLO_GEO = DBNull.Value;

                           var face = actcutList.Cam3D.ProjectStructure.Parts.GetFirst().GetFace(PartPlane.Front, true);

                           plateOffcut.PLO_GEO = FaceSerializer.GetBytesFromFace3D(face);

                           plateOffcut.PLO_LEN = actcutList.PCE_LEN;
                           plateOffcut.PLO_PDS = actcutList.PCE_PDS;

                           plateOffcut.PLO_QTY = actcutList.KEYR_QTY;

                           plateOffcut.PLO_REUSABLE = 2;
                           plateOffcut.PLO_USED_QTY = 0;
                           plateOffcut.PLO_WDT = actcutList.PCE_WDT;
                           plateOffcut.TRT_ID = actcutList.TRT_ID;

                           // Material code name and thickness are only filled in when the row did
                           // not already get a material code name. Thickness prefers the row's own
                           // PRF_A and falls back to the profile table.
                           if (plateOffcut.MAT_COD_NAM == DBNull.Value)
                           {
                               var profileA = actcutList.PRF_A != null && actcutList.PRF_A != DBNull.Value ? actcutList.PRF_A.ToDouble(0) : profileTable.FindById(actcutList.PRF_ID.ToInt32(0)).PRF_A.ToDouble(0);
                               plateOffcut.SetOtherValues(materialCod == null ? string.Empty : materialCod.MAT_COD_NAM.ToString(), profileA);
                           }
                       }
                       catch (Exception ex)
                       {
                           OnLog(ex, Traduction.TradWord("err_metOffcut_plate_creation_error"));
                           error = true;
                           // The row is only removed when NewRow has already attached it to the
                           // table, so a failure before or during NewRow leaves nothing to remove.
                           if (plateOffcut.State != System.Data.DataRowState.Detached)
                               plateOffcutTable.RemoveRow(plateOffcut);
                           return;
                       }

                       if (ActcutManager.DetectedVersion == ActcutVersion.V700)
                       {
                           var filePath = GetPlateOffcutIniPath(plateOffcut);
                           if (filePath != string.Empty)
                           {
                               iniFileList.Add(filePath);
                           }
                       }
                       else
                       {
                           var iniFile = GenerateOffcutLogic(plateOffcut, actcutList);
                           iniFileList.Add(iniFile.FilePath);
                       }
                   };

					// Rows that are not plates are not converted but still add one to progress
					// below.
					if (actcutList.IsPlate())
						OnInvokeMethod(TryEntry);

					var tmp = NbProcessed;
					NbProcessed = tmp + 1;
					// With NbTotal 7, the first row gives round(1/7*100) = 14; the report is
					// skipped when the rounded value has not changed.
					int percent = (int)Math.Round((double)NbProcessed / (double)NbTotal * 100);
					if (percent == pre)
						continue;
					pre = percent;
					OnProgressChanged(pre, "");
				}
                // All rows created in the loop are saved in one call, before any ini file is
                // converted.
                db.Save();

                if(ActcutManager.DetectedVersion != ActcutVersion.V700 && iniFileList.Count > 0)
                {
                    DrafterApplicationProxy drafterApp = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance());
                    try
                    {
                        if (drafterApp != null)
                        {
                            try
                            {
                                drafterApp.IniFileConverted += DrafterApp_IniFileConverted;

                                // Every ini file collected in the loop goes to the drafter in one
                                // call, with output in the offcuts folder. Each converted file
                                // raises IniFileConverted.
                                drafterApp.Obj.ConvertIniToDpr(iniFileList.ToArray(), SolrozoPathHelper.GetMetOffcutsPath(), null, null);
                            }
                            catch(Exception ex)
                            {
                                OnLog(ex, Traduction.TradWord("err_plate_offcut_generate_cam"));
                                error = true;
                            }
                            finally
                            {
                                drafterApp.IniFileConverted -= DrafterApp_IniFileConverted;
                                // The temporary ini files are deleted whether the conversion
                                // failed or not, and the handler is detached so a later run does
                                // not count events twice.
                                iniFileList.ForEach(file => SolrozoHelper.TryDeleteFile(file));
                            }
                           
                        }
                    }
                    finally
                    {
                        if (drafterApp != null)
                        {
                            drafterApp.Dispose();
                        }
                    }
                }
                
                OnProgressChanged(100);
            }
			if (!error)
				CloseOnEnd = true;
		}
        /// <summary>
        /// Called once for each converted file and adds the second progress unit of an entry. The
        /// percent is rounded and only reported when it differs from pre.
        /// </summary>
        private void DrafterApp_IniFileConverted(string obj)
        {
            var tmp = NbProcessed;
            NbProcessed = tmp + 1;
            int percent = (int)Math.Round((double)(this.NbProcessed / (double)this.NbTotal) * 100);
            if (percent != pre)
            {
                pre = percent;
                OnProgressChanged(pre, "");
            }
            OnLog(LogEventType.Verbose, Traduction.TradWord("generating_ini_file"), obj);
        }

        /// <summary>
        /// Generate the file using a model
        /// </summary>
        private static RecalcPlateNesting.GenerateOffcutIniParameters GenerateOffcutLogic(PlateOffcut_Row plateOffcut, PartView_Row actcutlist)
        {
            // The offcut name is used as the Guid, so the generated file is named after the
            // record. Thickness comes from the part row's profile.
            var param = new RecalcPlateNesting.GenerateOffcutIniParameters
            {
                Guid = plateOffcut.PLO_NAM.ToString(),
                Thickness = actcutlist.GetPartRow().PRF_A.ToDouble(0),
                Material = actcutlist.MAT_NAM.ToString()
            };

            var contours = new List<PlateContour>();
            foreach (var toolingContour in actcutlist.Cam3D.Toolings.Parts.Contours)
            {
                var contour = new PlateContour();
                contour.Path = toolingContour.Path3D;
                contour.Path.Round(0.01);
                // The first tooling contour keeps its default type as the outer edge, and every
                // later contour is marked as a hole.
                if (contours.Count > 0)
                    contour.Type = PartContourType.Hole;
                contours.Add(contour);
            }
            // The caller reads FilePath from the returned parameters after this call has filled
            // them in.
            RecalcPlateNesting.GenerateOffcutIniCommon(param, contours);

            return param;
        }

        /// <summary>
        /// Creates and disposes its own drafter proxy on each call. The export only runs when the
        /// row has a material code name, but the path is built either way; any exception is logged
        /// and gives an empty string, which the caller skips.
        /// </summary>
        private string GetPlateOffcutIniPath(PlateOffcut_Row plo)
        {
            string iniFilePath = string.Empty;
            DrafterApplicationProxy drafterApp = null;
            try
            {
                drafterApp = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance());
                if (plo.MAT_COD_NAM != DBNull.Value)
                {
                    string locGeom = GeomFromBytes(plo);
                    drafterApp.Obj.ExportOffcutToSolrozoCam(plo.PLO_NAM.ToStringValue(), locGeom, plo.MAT_COD_NAM.ToString(), plo.PRF_A.ToDouble(0));
                }
                iniFilePath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), plo.PLO_NAM.ToString() + ".ini");
            }
            catch (Exception ex)
            {
                OnLog(ex, "");
            }
            finally
            {
                if (drafterApp != null)
                {
                    drafterApp.Dispose();
                }
            }
            return iniFilePath;

        }


        private string GeomFromBytes(PlateOffcut_Row plo)
        {
            // The PLO_GEO bytes written by FaceSerializer are read back as UTF-16 little-endian
            // text, which is the form the drafter export takes.
            return new UnicodeEncoding().GetString((byte[])plo.PLO_GEO);
        }
    }
}
