/*
 * Manages tube nesting data in the entity store. It writes a tube's RCODE field into a .tpr file
 * in a temp folder, and it gathers nested tubes from three nest-set kinds into one shared engine.
 * It also copies nest-part values into piece entities and registers stock tubes as tube bar order
 * entities on a batch order. For stock, CreateTubeBarOrder finds or creates each bar order,
 * CompleteTubeBarOrder fills new ones, and UpdateTubeBarOrder syncs quantities before the bar is
 * added to the batch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using ValvoNia.Base.Tools;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
	public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
	{

		/// <summary>
		/// A null tube returns before the folder is touched. A missing folder is created, so
		/// deleteAll only clears a folder that already existed.
		/// </summary>
		private static void DeleteTubeTempFile(IContext context, string tempPath, INestingTube tube, bool deleteAll)
		{
			int j;

			if (tube == null) return;

			string folder = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), tempPath);
			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
			else if (deleteAll)
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(folder);
				// Only top-level .tpr files are listed; other files and subfolders stay.
				var fileInfos = directoryInfo.GetFiles("*.tpr");

				j = 0;
				while (j < fileInfos.Length)
				{
					fileInfos[j].Delete();

					j++;
				}
			}

            try
            {
				var tpr = tube.NestingTubeEntity.GetFieldValueAsString("CAOFILE");

				// With CAOFILE "T12" the target is <folder>/T12.tpr; an empty CAOFILE writes
				// nothing, though the folder was still prepared above.
				if (tpr != "")
				{
					string filename;
					string pathTprFile = Path.Combine(folder, tpr + ".tpr");

					tube.NestingTubeEntity.GetFieldValueInFile("RCODE", ref pathTprFile);
				}

			}

			catch (Exception ex)
			{
				// Field or file errors are logged and swallowed, so the caller gets no signal.
				Log.WriteLog(ex, "DeleteTubeTempFile", "", false);
			}
		}

		/// <summary>
		/// The first of the three kinds that has entities creates the engine, and later kinds
		/// append to it. The result is null when none of the kinds has entities.
		/// </summary>
		private List<INestingTube> GetNestSetTubesList(string path)
		{
			INestingTubeEngine nestingTubeEngine = null;

			CreateNestingTubeEngine(ref nestingTubeEngine, solrozo_nstfile_tube, path);
			CreateNestingTubeEngine(ref nestingTubeEngine, solrozo_nstfile_tube_closed, path);
			CreateNestingTubeEngine(ref nestingTubeEngine, solrozo_nstfile_tube_cut, path);

			if (nestingTubeEngine == null) return null;
			return nestingTubeEngine.NestingTubeList?.ToList();
		}

		/// <summary>
		/// The engine is passed by ref so it is created once and shared. The returned list holds
		/// every tube in the engine, including earlier kinds, or is empty when this kind has no
		/// entities.
		/// </summary>
		private List<INestingTube> CreateNestingTubeEngine(ref INestingTubeEngine nestingTubeEngine, string nestSetName, string orderName)
		{
			string message;
			List<INestingTube> nestingTubeList = new List<INestingTube>();
			IEntityList nestSetTubeList = GetNestSetTubeList(nestSetName, orderName);

			if (nestSetTubeList != null && nestSetTubeList.Count > 0)
			{
				if (nestingTubeEngine == null)
				{
					nestingTubeEngine = NestingTubeEngine.Create();
					// The engine is initialised from the first entity of the first kind that has
					// any.
					nestingTubeEngine.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestSetTubeList.First());
				}

				foreach (IEntity tube in nestSetTubeList)
				{
					// The per-tube message from AddNestingTube is discarded.
					nestingTubeEngine.AddNestingTube(tube, out message);
				}

				nestingTubeList = nestingTubeEngine.NestingTubeList.ToList();
			}

			return nestingTubeList;
		}

		private IEntityList GetNestSetTubeList(string nestSetName, string orderName)
		{
			// Entities of the given kind are matched on project reference by a Like comparison
			// against orderName, and Fill loads them before use.
			IEntityList nestSetTubeList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(nestSetName, solrozo_fieldname_projectref, ConditionOperator.Like, orderName);
			nestSetTubeList.Fill(false);

			return nestSetTubeList;
		}
		private List<ISolrozoCamCustomField> GetCamCustomField()
		{
			return new List<ISolrozoCamCustomField>()
			{
				new SolrozoCamCustomField("SOLROZO_NSTREF", "Nesting Ref", FieldDescriptionType.STRING, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Standard, null),
			};
		}

		/// <summary>
		/// The same nest-part values are written into every piece, and each piece is saved. A null
		/// or empty list does nothing.
		/// </summary>
		private void FillNestPartProperties(NestPart nestPart, List<IEntity> piecesList, Encoder encoder)
		{
			if (piecesList != null && piecesList.Count > 0)
			{
				foreach (IEntity piece in piecesList)
				{
					FillNestPart(nestPart, piece, encoder);

					piece.Save();
				}
			}
		}

		private void FillNestPart(NestPart nestPart, IEntity entity, Encoder encoder)
		{
			try
			{
				entity.SetFieldValue(solrozo_fieldname_profilrsc, nestPart.PartName.ToASCII(encoder));

				// A zero id leaves the piece's existing part id unchanged.
				if (nestPart.NestdetId != 0)
				{
					entity.SetFieldValue(solrozo_fieldname_partid, nestPart.NestdetId);
				}
			}
			catch (Exception ex)
			{
				// The error is logged and raised as an event but not rethrown, so the caller still
				// saves the piece.
				Log.WriteLog(ex, "FillNestPart", "", false);
				RaiseSolrozoCAMError("FillNestPart - " + ex.Message);
			}
		}

		/// <summary>
		/// Returns true if at least one stock plate's bar was reported by AddBatchBarTube with a
		/// non-null result.
		/// </summary>
		private bool CreateTubeBarOrder(IContext context, MaterialData materialData, INestingTubeBatchOrder nestingTubeBatchOrder)
		{
			bool exist = false;

			string message = Traduction.TradWord("Unblanking tubes to nest");

			if (message == null) message = "";

			RaiseSolrozoMessageEvent(message);

			SolrozoCamMaterialManager solrozoCAMMaterialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            foreach (var item in materialData.StockPlates)
            {
				IEntity materialEntity = solrozoCAMMaterialManager.FindOrCreateQuality(item.MaterialCode);

				if (materialEntity == null)
				{
					RaiseSolrozoCAMError("MaterialEntity " + item.MaterialCode + " is null");
					// A plate whose material cannot be found or created is skipped.
					continue;
				}

				// Existence is keyed on tube id text plus material id. The same stock id with
				// another material gets its own entity.
				bool exist1 = context.EntityManager.GetEntityListCount(solrozo_kernelname_tubebarorder, LogicOperator.And, solrozo_fieldname_tubeid, ConditionOperator.Equal, item.Id.ToString(), solrozo_fieldname_materialref, ConditionOperator.Equal, materialEntity.Id) > 0;

				IEntity entity = null;

				if (!exist1)
				{
					entity = context.EntityManager.CreateEntity(solrozo_kernelname_tubebarorder);
					entity.SetFieldValue(solrozo_fieldname_tubeid, item.Id.ToString());
					entity.SetFieldValue(solrozo_fieldname_materialref, materialEntity.Id);
					entity.SetFieldValue(solrozo_fieldname_sectionref, nestingTubeBatchOrder.SectionEntity);
					entity.SetFieldValue(solrozo_fieldname_nstlength, item.Length);
					entity.SetFieldValue(solrozo_fieldname_nstref, item.Id.ToString());

					// The profile id is set only on newly created bar orders.
					CompleteTubeBarOrder(item, entity, encoder);

					entity.Complete = true;
					entity.Save();
				}
				else
				{
					IEntityList t = context.EntityManager.GetEntityList(solrozo_kernelname_tubebarorder, LogicOperator.And, solrozo_fieldname_tubeid, ConditionOperator.Equal, item.Id.ToString(), solrozo_fieldname_materialref, ConditionOperator.Equal, materialEntity.Id);
					t.Fill(false);

					// When several bar orders match, only the first is used.
					entity = t.FirstOrDefault();
				}

				if (entity != null)
				{

					UpdateTubeBarOrder(context, item, entity);

					// A non-null return marks the stock tube as already present and sets the
					// result flag.
					if (nestingTubeBatchOrder.AddBatchBarTube(entity) != null)
					{
						RaiseSolrozoMessageEvent(string.Format("Stock tube {0} x {1} x {2} mm deja existant", item.Quantity, item.Length, item.Width));
						exist = true;
						continue;
					}
					else
					{
						RaiseSolrozoMessageEvent(string.Format("Stock tube {0} x {1} x {2} mm ajouté à la liste", item.Quantity, item.Length, item.Width));
					}
				}
				
			}

			return exist;
		}

		/// <summary>
		/// Keeps one profile resource entity per bar order, reusing the first match or creating
		/// one. Quantity, used quantity and stock id are overwritten on every call.
		/// </summary>
		private void UpdateTubeBarOrder(IContext context, StockPlate item, IEntity entity)
		{
			IEntityList profileRscList;
			IEntity solrozoCAMProfileRsc = null;

			profileRscList = context.EntityManager.GetEntityList(solrozo_kernelname_profilerscofject, solrozo_fieldname_orderid, ConditionOperator.Equal, entity.Id32);
			profileRscList.Fill(false);

			if (profileRscList.Count > 0)
			{
				solrozoCAMProfileRsc = profileRscList.First();
			}

			if (solrozoCAMProfileRsc == null)
			{
				solrozoCAMProfileRsc = context.EntityManager.CreateEntity(solrozo_kernelname_profilerscofject);
				solrozoCAMProfileRsc.SetFieldValue(solrozo_fieldname_orderid, entity.Id);
			}

			solrozoCAMProfileRsc.SetFieldValue(solrozo_fieldname_quantity, item.Quantity);
			solrozoCAMProfileRsc.SetFieldValue(solrozo_fieldname_usedquantity, item.UsedQuantity);
			solrozoCAMProfileRsc.SetFieldValue(solrozo_fieldname_stockid, item.Id.ToString());
			solrozoCAMProfileRsc.Save();
        }

		private static void CompleteTubeBarOrder(StockPlate stock, IEntity entity, Encoder encoder)
		{
			try
			{
				// A failure here is only logged, so the caller still completes and saves the
				// entity.
				entity.SetFieldValue(solrozo_fieldname_profile_id, stock.ProfileId);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "CompleteTubeBarOrder", "", false);
			}
		}
	}
}
