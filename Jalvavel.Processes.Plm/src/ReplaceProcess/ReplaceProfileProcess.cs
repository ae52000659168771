/*
 * Replaces one profile with another everywhere it is used, then recomputes the data that depends
 * on it. OnRun checks that the two ids differ and that both profiles map to the same category,
 * then locks the parts and nesting items that use the old profile. It collects the affected part,
 * production, nest bar and plate offcut ids while they still point to the old profile. Inside one
 * transaction it deletes the equivalence between the two profiles, rewrites PRF_Id in Part, and
 * runs the four helpers in a fixed order; Commit is reached only if each of them returns without
 * throwing.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Services.Cad;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Lock;
using NormeLin.Base.Profile;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Production;
using NormeLin.Plm.Nesting;
using System;
using System.Collections.Concurrent;
using System.Linq;
using Jalvavel.Processes.Base.ReplaceProcess;
using ValvoNia.Base.Enums;
using NormeLin.Base.Material;
using NormeLin.Base.Product;

namespace Jalvavel.Processes.Plm.ReplaceProcess
{
	public class ReplaceProfileProcess : ApplicationProcess<ReplaceArgs, ReplaceResult>, IReplaceProfileProcess
	{
		public override string Name => nameof(ReplaceProfileProcess);
		public override string Text => "Remplacer un profil";
		public ReplaceProfileProcess()
		{
			TradStatus = false;
		}

		protected override void OnRun(RunParam<ReplaceArgs, ReplaceResult> param)
		{
			if (param is null)
				throw new ArgumentNullException(nameof(param));

			if (param.Args is null)
				throw new ArgumentNullException(nameof(param.Args));

			// Replacing a profile with itself is rejected before any lookup or lock takes place.
			if (param.Args.OldId == param.Args.NewId)
				throw new ArgumentNullException($"{nameof(param.Args.OldId)} et {nameof(param.Args.NewId)} ont la mÃªme valeur.");

			param.Result = new ReplaceResult();

			OnProgressChanged(-1, "");

			// Only the first row of each id lookup is used.
			var SelectedProfileData = Profile_Factory.GetById(param.Args.OldId).GetFirst();
			var NewProfileData = Profile_Factory.GetById(param.Args.NewId).GetFirst();

			// Categories are compared after ToProfileCategory conversion, so a profile can only be
			// replaced by one of the same category, for example TUBE by TUBE.
			if (SelectedProfileData.PRF_CAT.ToProfileCategory() != NewProfileData.PRF_CAT.ToProfileCategory())
			{
				throw new InvalidOperationException("Les profils doivent avoir la mÃªme catÃ©gorie.");
			}

			//*** lock les composants utilisant le profil
			var lockProfilePartId = new LockRequete("part profil ids",	Part_Factory.GetLockRequestFromPrfId(SelectedProfileData.PRF_ID.ToInt32()), Name);
			var lockProfileNestingId = new LockRequete("item nesting profil ids", Nesting_Factory.GetLockRequestForItemWithPrfId(SelectedProfileData.PRF_ID.ToInt32()), Name);
			// Both lock requests are set together, and the using block keeps them for the whole
			// replacement, including the commit.
			using (var lockProfileRequete = new LockRequeteManager(lockProfilePartId, lockProfileNestingId))
			{
				// If the locks cannot be taken, the process stops here, before any id is collected
				// or any row is changed.
				if (!lockProfileRequete.SetLock())
				{
					throw new InvalidOperationException("Composant(s) ou imbrication utilisant le profil en cours d'utilisation ou de modification.");
				}

				// These id lists are read before the transaction and before PRF_Id is rewritten,
				// so they capture what used the old profile at that point.
				var peIdsToSetBarNeedRecalc = Part_Factory.GetPartWithProfile(SelectedProfileData.PRF_ID.ToInt32());
				var peIdsToUpdateProdWeight = Production_Entity_Factory.GetToUpdateWeightForPrfId(SelectedProfileData.PRF_ID.ToInt32());
				var peIdsToUpdateNestBarWeight = NestBar_Factory.GetWithProfile(SelectedProfileData.PRF_ID.ToInt32());
				// Only the old profile id is given as a filter value, and only the offcut ids are
				// kept, for UpdatePlatesProfile.
				var platesIdsToUpdateWeight = PlateOffcut_Factory.GetPlateOffcuts(-1, SelectedProfileData.PRF_ID.ToInt32(), -1, -1, -1, -1).Select(plt => plt.PLO_ID.ToInt32()).ToArray();

				TableAndColumnCollection mappings = null;

				using (var tm = new NormeLin.DbTransactionManager(NormeLin.ConnexionManager.PlmMain))
				{
					// The equivalence link between the new and old profile is removed before the
					// references are merged.
					Equivalence_Factory.DeleteProfileEquivalence(NewProfileData.PRF_ID.ToInt32(), SelectedProfileData.PRF_ID.ToInt32());

					//*** ReplaceItemByAnother

					mappings = new TableAndColumnCollection
						{
							new TableAndColumn("PRF_Id", "INT")
						};

					NormeLin.ConnexionManager.PlmMain.ReplaceItemByAnother("Part", SelectedProfileData.PRF_ID.ToInt32(), NewProfileData.PRF_ID.ToInt32(), mappings);

					// Parts are recomputed first, after their PRF_Id already points to the new
					// profile, so the CAM context loads the new profile and material data.
					UpdatePartsWeight(tm, peIdsToSetBarNeedRecalc);

					OnProgressChanged(-1, "");

					UpdateProductionsWeight(tm, peIdsToUpdateProdWeight);

					OnProgressChanged(-1, "");

					SetNestBarsNeedRecalc(tm, peIdsToUpdateNestBarWeight);

					OnProgressChanged(-1, "");

					UpdatePlatesProfile(tm, platesIdsToUpdateWeight, NewProfileData.PRF_ID.ToInt32());

					OnProgressChanged(-1, "");

					tm.Commit();

					OnProgressChanged(100, "");
				}
			}
		}

		/// <summary>
		/// Recomputes CAM geometry, weights and surface for parts in chunks of 50. Each chunk is
		/// loaded into an SP_Database bound to the transaction and handed to a Cam3D manager set to
		/// update profile and material with forced tooling detection. Each row then goes through
		/// UpdatePartCam, and the chunk is written back by Update and Save.
		/// </summary>
		private void UpdatePartsWeight(NormeLin.DbTransactionManager tm, int[] pceIds)
		{
			// Work can join the transaction only on an MS SQL connection, so any other connection
			// type is refused; the cast below relies on this check.
			if ((tm != null) && !(tm.Connection is NormeLin.ConnectionMsSql))
			{
				throw new InvalidOperationException($"Mettre Ã  jour le poids et la surface brute des composants");
			}
			
			OnProgressChanged(0, ValvoNia.Base.Traduction.TradWord("Mettre Ã  jour le poids et la surface brute des composants"));

			var cpcIds = new ConcurrentBag<int>();
			int percent = 0;

			foreach (var components in pceIds.SplitBy(50))
			{
				OnProgressChanged(-1, ValvoNia.Base.Traduction.TradWord("Mettre Ã  jour le poids et la surface brute des composants"));

				using (var db = new SP_Database(tm))
				{
					var pceTable = Part_Factory.GetByIdList(components.ToArray(), (NormeLin.ConnectionMsSql)tm.Connection);

					db.Add(pceTable);

					using (var cam3DFromPceIdTM = new Cam3DPartTableManager(pceTable))
					{
						cam3DFromPceIdTM.Context.Level = NormeLin.Cam3DUpdateLevel.UpdateProfil | NormeLin.Cam3DUpdateLevel.UpdateMatiere;
						cam3DFromPceIdTM.Context.ToolingsSource = NormeLin.Cam3DUpdateToolingsSource.ForceDetection;
						cam3DFromPceIdTM.Context.Mode = NormeLin.Cam3DUpdateMode.Update;
						cam3DFromPceIdTM.Load();

						OnProgressChanged(percent, ValvoNia.Base.Traduction.TradWord("Mettre Ã  jour le poids et la surface brute des composants"));

						foreach (var cam3DFromPceIdRow in cam3DFromPceIdTM.Rows)
						{
							UpdatePartCam(cam3DFromPceIdTM, cam3DFromPceIdRow);
							cpcIds.Add(cam3DFromPceIdRow.PartRow.PCE_ID.ToInt32());
							// Progress covers all chunks, not the current one: with 120 ids, after
							// 60 rows round(60 / 120 * 100) gives 50.
							percent = (int)Math.Round(cpcIds.Count / (double)pceIds.Length * 100);
							OnProgressChanged(percent, ValvoNia.Base.Traduction.TradWord("Mettre Ã  jour le poids et la surface brute des composants"));
						}
						cam3DFromPceIdTM.Update();
						db.Save();
					}
					// Metadata is cleared once a chunk has been saved, before the next chunk is
					// loaded.
					pceTable.ClearMetaData();
				}
			}
		}

		/// <summary>
		/// Looks up the part's profile and material in the context tables filled by Load. Only a
		/// CAM of type Part is rebuilt from the profile, length, width and unit and its contour
		/// regenerated. Weights are recalculated for every row, and the perimeter only for TUBE
		/// profiles.
		/// </summary>
		private void UpdatePartCam(Cam3DPartTableManager tm, Cam3DPartRowManager rowManager)
		{
			var profileRow = tm.Context.GetTable(NormeLin.Cam3DUpdateContextSource.Profile).Rows.Find(rowManager.PartRow.PRF_ID).ToSpRow<Profile_Row>();
			var materialRow = tm.Context.GetTable(NormeLin.Cam3DUpdateContextSource.Material).Rows.Find(rowManager.PartRow.MAT_ID).ToSpRow<Material_Row>();

			var cam = rowManager.Cam;

			if (!(cam is null) && (cam.type == CamEntitee.Part))
			{
				cam.InitCam(profileRow.ToProfileCam(), Convert.ToDouble(rowManager.PartRow.PCE_LEN), Convert.ToDouble(rowManager.PartRow.PCE_WDT), (Unite)(Convert.ToInt32(rowManager.PartRow.PCE_UNI)));
				cam.GenereContour();
				rowManager.PartRow.UpdateCam3DWithCam(cam);
			}
			rowManager.PartRow.UpdateNetAndGrossWeight(profileRow, materialRow, null);

			if (!(profileRow is null))
			{
				if (profileRow.PRF_CAT.ToString() == "TUBE")
				{
					rowManager.PartRow.CalcPerimetre();
				}
			}
		}

		/// <summary>
		/// Flags every nest bar in the list for recalculation in a single call, passing value 1.
		/// With no transaction manager, the connection passed is null.
		/// </summary>
		private void SetNestBarsNeedRecalc(NormeLin.DbTransactionManager tm, int[] pceIds)
		{
			if ((tm != null) && !(tm.Connection is NormeLin.ConnectionMsSql))
			{
				throw new InvalidOperationException($"Le BarNest recevant un poids Ã  mettre Ã  jour doit recalculer");
			}

			OnProgressChanged(-1, ValvoNia.Base.Traduction.TradWord("Le BarNest recevant un poids Ã  mettre Ã  jour doit recalculer"));

			ConnectionMsSql connection = null;
			if (tm != null)
			{
				connection = (ConnectionMsSql)tm.Connection;
			}

			NestBar_Factory.SetBarNeedRecalc(1, pceIds, connection);

			OnProgressChanged(100, ValvoNia.Base.Traduction.TradWord("Le BarNest recevant un poids Ã  mettre Ã  jour doit recalculer"));
		}

		/// <summary>
		/// Recomputes production entity weights in chunks of 50 through
		/// CheckWeightAreaProcess.UpdatePeList, passing tm so the writes join the same transaction.
		/// </summary>
		private void UpdateProductionsWeight(NormeLin.DbTransactionManager tm, int[] peIds)
		{
			if ((tm != null) && !(tm.Connection is NormeLin.ConnectionMsSql))
			{
				throw new InvalidOperationException($"mettre Ã  jour le poids et la surface brute des productions");
			}

			OnProgressChanged(-1, ValvoNia.Base.Traduction.TradWord("mettre Ã  jour le poids et la surface brute des productions"));


			foreach (var components in peIds.SplitBy(50))
			{
				CheckWeightAreaProcess.UpdatePeList(components, null, null, tm);
			}

			OnProgressChanged(100, ValvoNia.Base.Traduction.TradWord("mettre Ã  jour le poids et la surface brute des productions"));
		}

		/// <summary>
		/// Points plate offcuts at the new profile in chunks of 50; only PRF_ID is assigned here,
		/// although the progress text speaks of weight and surface.
		/// </summary>
		private void UpdatePlatesProfile(NormeLin.DbTransactionManager tm, int[] platesIds, int newProfilId)
		{
			if ((tm != null) && !(tm.Connection is NormeLin.ConnectionMsSql))
			{
				throw new InvalidOperationException($"mettre Ã  jour le poids et la surface brute des chutes");
			}

			OnProgressChanged(-1, ValvoNia.Base.Traduction.TradWord("mettre Ã  jour le poids et la surface brute des chutes"));

			foreach (var items in platesIds.SplitBy(50))
			{
				using (var db = new SP_Database(tm))
				{
					// The chunk is turned into a set, so a duplicated id is loaded only once.
					var platesByIdTable = PlateOffcut_Factory.GetByIds(items.ToHashSet(), (ConnectionMsSql)tm.Connection);

					db.Add(platesByIdTable);

					foreach (var plate in platesByIdTable)
					{
						plate.PRF_ID = newProfilId;
					}

					// Save writes the new PRF_ID values within the transaction; they stay
					// uncommitted until OnRun calls Commit.
					db.Save();
				}
			}

			OnProgressChanged(100, ValvoNia.Base.Traduction.TradWord("mettre Ã  jour le poids et la surface brute des chutes"));
		}
	}
}
