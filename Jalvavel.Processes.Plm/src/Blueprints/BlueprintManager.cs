/*
 * Imports a batch of Blueprint objects into the blueprint tables held in one SP_Database. OnRun
 * sorts the input, has EnsuresReady load any missing tables for the batch's COM_ID values, and
 * then matches each blueprint to an existing row by COM_ID and name. A match is updated or
 * revised; otherwise a new row is created. Save runs once at the end. Document rows and DocLink
 * rows tie a blueprint's document number and revision to assembly or part ids, and assembly and
 * part rows point back through BPR_ID and their document flags. Tables loaded here are tracked so
 * that Dispose can either remove them from a shared database or dispose a database the manager
 * created itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.DocLink;
using NormeLin.Base.Document;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Blueprint;
using NormeLin.Plm.BlueprintEvent;
using NormeLin.Plm.BlueprintRev;
using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm.Blueprints
{
	public class BlueprintManager : ApplicationProcess<IEnumerable<Blueprint>, IEnumerable<Blueprint>>
	{
		/// <summary>
		/// Member names are written as text into DLK_TBL_NAM and compared back as strings, so
		/// renaming a member changes the stored link keys and existing links stop matching.
		/// </summary>
		public enum BlueprintRefTable
		{
			PART,
			ASSEMBLY,
		}
		#region fields
		Blueprint_Table m_bpt;
		BlueprintRev_Table m_brt;
		Assembly_Table m_ast;
		Part_Table m_pat;
		Document_Table m_dot;
		DocLink_Table m_dlt;
		BlueprintEvent_Table m_bet;
		SP_Database m_sdb;

		/// <summary>
		/// True only when the constructor created m_sdb itself; in that case Dispose disposes the
		/// whole database instead of removing tables one by one.
		/// </summary>
		bool m_bLocalSdb;

		/// <summary>
		/// Process value written into every event logged by BlueprintTable_BeforeSave; it stays
		/// Import until EnableAutoLogging replaces it.
		/// </summary>
		BlueprintEventProcess m_blueprintEventProcess = BlueprintEventProcess.Import;

		/// <summary>
		/// Holds only tables that EnsuresReady loaded and added to m_sdb, so Dispose never removes
		/// tables the caller injected.
		/// </summary>
		private List<SOLVEVAN_Table> m_bradavanTablesLocalSdb = new List<SOLVEVAN_Table>();
		#endregion

		#region properties
		public override string Name
		{
			get
			{
				return "BlueprintManager";
			}
		}

		public override string Text
		{
			get
			{
				return "Checks the blueprints in the context of the objects database (Parts / Assemblies).";
			}
		}

		public Assembly_Table AssemblyTable
		{
			get
			{
				return m_ast;
			}
		}

		public Part_Table PartTable
		{
			get
			{
				return m_pat;
			}
		}

		public Blueprint_Table BlueprintTable
		{
			get
			{
				return m_bpt;
			}
		}
		public BlueprintRev_Table BlueprintRevTable
		{
			get
			{
				return m_brt;
			}
		}

		/// <summary>
		/// Unlike the other table properties this one can be set; a table assigned before
		/// EnsuresReady stops EnsuresReady from loading documents by the blueprints' DOC_NUM
		/// values.
		/// </summary>
		public Document_Table DocumentTable {
			get
			{
				return m_dot;
			}
			set
			{
				m_dot = value;
			}
		}

		public BlueprintEvent_Table BlueprintEventTable
		{
			get
			{
				return m_bet;
			}
		}

		public SP_Database Database
		{
			get
			{
				return m_sdb;
			}
		}
		#endregion
		/// <summary>
		/// Every table is optional, and a null one is loaded later by EnsuresReady. Passing no
		/// database makes this manager the owner of a new SP_Database.
		/// </summary>
		public BlueprintManager(Blueprint_Table bpt = null, BlueprintRev_Table brt = null, Assembly_Table ast = null, Part_Table pat = null, Document_Table dot = null, DocLink_Table dlt = null, BlueprintEvent_Table bet = null, SP_Database sdb = null)
		{
			m_bpt = bpt;
			m_brt = brt;
			m_bet = bet;
			m_ast = ast;
			m_pat = pat;
			m_dot = dot;
			m_dlt = dlt;
			m_sdb = sdb;
			if (sdb == null) {
				m_sdb = new SP_Database();
				m_bLocalSdb = true;
			}
		}
		/// <summary>
		/// Sorting by CpyId and then ComId fixes the order in which rows are matched and created,
		/// and the distinct ComIds scope every table EnsuresReady loads. Save is reached only after
		/// all blueprints are stored, so an exception on one blueprint leaves the whole batch
		/// unsaved. With empty input, EnsuresReady gets an empty set and Save still runs.
		/// </summary>
		protected override void OnRun(RunParam<IEnumerable<Blueprint>, IEnumerable<Blueprint>> param)
		{
			IEnumerable<Blueprint> args = param.Args;
			List<Blueprint> bradavan = args.OrderBy(bp => bp.CpyId).ThenBy(bp => bp.ComId).ToList();
			var bradavanDistinctsComIds = new HashSet<int>(bradavan.Select(bp => bp.ComId).Distinct());

			EnsuresReady(bradavanDistinctsComIds);

			foreach (Blueprint bp in bradavan)
			{
				StoreBlueprintInDb(bp);
			}

			m_sdb.Save();
		}

		/// <summary>
		/// A null DOC_NUM reads as -1, which makes CreateBlueprintDoc allocate a new document. Only
		/// then is the number written back and a link added for the given table and id. For
		/// example, null gives -1, a new number such as 57 is returned, and because 57 differs from
		/// -1 the row gets DOC_NUM 57 and a link. An existing number only gets a new document
		/// revision and keeps its links.
		/// </summary>
		public Document_Row CreateDocForBlueprint(BlueprintBase_Row blueprintBase_Row, BlueprintRefTable table, int id)
		{
			Blueprint blueprint = ToBlueprint(blueprintBase_Row);
			int docNum = blueprintBase_Row.DOC_NUM.ToInt32(-1);
			int oldDocNum = docNum;
			Document_Row docRow = CreateBlueprintDoc(blueprint, ref docNum);
			if (docNum != oldDocNum) {
				blueprintBase_Row.DOC_NUM = docNum;
				PutLinksForBlueprint(blueprint, docNum, table, id);
			}
			return docRow;
		}

		/// <summary>
		/// StoreRevision receives the row before its revision number, date (today without the time)
		/// and status are overwritten, so this order must be kept. Status 2 is the same value
		/// UpdateBlueprint sets when it revises a blueprint.
		/// </summary>
		public BlueprintRev_Row CreateNewRevision(Blueprint_Row foundBlueprintRow, int newRev)
		{
			var bprId = foundBlueprintRow.BPR_ID.ToInt32(0);
			var revBpr = m_brt.StoreRevision(foundBlueprintRow);

			foundBlueprintRow.BPR_REV = newRev;
			foundBlueprintRow.BPR_REV_DATE = DateTime.Now.Date;
			foundBlueprintRow.BST_ID = 2;
			return revBpr;
		}



		/// <summary>
		/// Each table is loaded only when it is null, so injected tables are used as given. The
		/// order matters: dependencies are added against m_bpt, documents are loaded by m_bpt's
		/// DOC_NUM values, and doc links by the ids in m_ast and m_pat, so those loads must come
		/// afterward. The event table is loaded by blueprint id -1 rather than by the COM_ID
		/// values.
		/// </summary>
		public void EnsuresReady(HashSet<int> bradavanDistinctsComIds)
		{
			if (m_bpt == null)
			{
				m_bpt = Blueprint_Factory.GetByComIds(bradavanDistinctsComIds);
				m_sdb.Add(m_bpt);

				m_bradavanTablesLocalSdb.Add(m_bpt);
			}
			if (m_brt == null)
			{
				m_brt = BlueprintRev_Factory.GetByComIds(bradavanDistinctsComIds);
				m_sdb.Add(m_brt);
				// Dependent tables are tied to the blueprint table on BPR_ID. Every table loaded
				// here goes into m_bradavanTablesLocalSdb so Dispose can take it out of a database it
				// does not own.
				m_sdb.AddDependency(m_brt, new string[] { "BPR_ID" }, m_bpt, new string[] { "BPR_ID" });
				m_bradavanTablesLocalSdb.Add(m_brt);
			}
			if(m_bet == null)
			{
				m_bet = BlueprintEvent_Factory.GetByBlueprintId(-1);
				m_sdb.Add(m_bet);
				m_sdb.AddDependency(m_bet, new string[] { "BPR_ID" }, m_bpt, new string[] { "BPR_ID" });
				m_bradavanTablesLocalSdb.Add(m_bet);
			}
			if (m_ast == null)
			{
				m_ast = Assembly_Factory.GetByComIds(bradavanDistinctsComIds);
				m_sdb.Add(m_ast);
				m_sdb.AddDependency(m_ast, new string[] { "BPR_ID" }, m_bpt, new string[] { "BPR_ID" });
				m_bradavanTablesLocalSdb.Add(m_ast);
			}
			if (m_pat == null)
			{
				m_pat = Part_Factory.GetByComIds(bradavanDistinctsComIds, false);
				m_sdb.Add(m_pat);
				m_sdb.AddDependency(m_pat, new string[] { "BPR_ID" }, m_bpt, new string[] { "BPR_ID" });
				m_bradavanTablesLocalSdb.Add(m_pat);
			}

			// A null DOC_NUM maps to -1, so the set can hold -1 next to real numbers. If m_bpt has
			// no rows the set is empty, and documents are loaded with GetById(-1) instead.
			var partdocNums = new HashSet<int>(m_bpt.Select(bpr => bpr.DOC_NUM.ToInt32(-1)).Distinct());
			if (m_dot == null)
			{
				if (partdocNums != null && partdocNums.Count > 0)
				{
					m_dot = Document_Factory.GetByCpyIdDocNums(CurrentCompany.ID, partdocNums);
				}
				else
				{
					m_dot = Document_Factory.GetById(-1);
				}
				m_sdb.Add(m_dot);
				m_bradavanTablesLocalSdb.Add(m_dot);
			}
			if (m_dlt == null)
			{
				m_dlt = GetDocLinks(m_ast, m_pat);
				m_sdb.Add(m_dlt);
				m_bradavanTablesLocalSdb.Add(m_dlt);
			}
		}

		/// <summary>
		/// Requires m_bpt to be non-null, either injected or loaded by EnsuresReady. Each call
		/// subscribes the handler again, so it should be called once per manager.
		/// </summary>
		public void EnableAutoLogging(BlueprintEventProcess blueprintEventProcess)
		{
			m_blueprintEventProcess = blueprintEventProcess;
			m_bpt.BeforeSave += BlueprintTable_BeforeSave;
		}

		/// <summary>
		/// Looks only in the loaded m_ast, so an id that is not there does nothing. The blueprint
		/// has revision 0, today's date, status 3 and no DocPath, so PutBlueprintInTable creates no
		/// document or link. It adds the row, sets the assembly's BPR_ID and clears ASS_DOC_FLG.
		/// Nothing is saved here.
		/// </summary>
		public void NewDefaultBlueprintForAssembly(int assId)
		{
			Assembly_Row ass_Row = m_ast
			.Where(ar => ar.ASS_ID.ToInt32(0) == assId)
			.FirstOrDefault();
			if(ass_Row != null)
			{
				var name = ((Assembly_Base_Row) ass_Row).ASS_NAM.ToString();
				Blueprint bp = new Blueprint()
				{
					CpyId = CurrentCompany.ID,
					ComId = ((Assembly_Base_Row)ass_Row).COM_ID.ToInt32(0),
					Name = name,
					Description = ((Assembly_Base_Row)ass_Row).ASS_DES.ToString(),
					RevNum = 0,
					RevDate = DateTime.Now.Date,
					OnHold = false,
					Status = 3,
					Assemblies = new List<BlueprintRef>()
					{
						new BlueprintRef()
						{
							Id = assId,
							Name = name
						}
					}

				};

				PutBlueprintInTable(bp);
			}
		}

		/// <summary>
		/// Works like NewDefaultBlueprintForAssembly but searches m_pat by PCE_ID and fills Parts
		/// instead of Assemblies.
		/// </summary>
		public void NewDefaultBlueprintForPart(int pceId)
		{
			Part_Row part_Row = m_pat
			.Where(pr => pr.PCE_ID.ToInt32(0) == pceId)
			.FirstOrDefault();
			if(part_Row != null)
			{
				var name = ((Part_Base_Row)part_Row).PCE_NAM.ToString();
				Blueprint bp = new Blueprint()
				{
					CpyId = CurrentCompany.ID,
					ComId = ((Part_Base_Row)part_Row).COM_ID.ToInt32(0),
					Name = name,
					Description = ((Part_Base_Row)part_Row).PCE_DES.ToString(),
					RevNum = 0,
					RevDate = DateTime.Now.Date,
					OnHold = false,
					Status = 3,
					Parts = new List<BlueprintRef>()
					{
						new BlueprintRef()
						{
							Id = pceId,
							Name = name
						}
					}

				};

				PutBlueprintInTable(bp);
			}
		}

		#region Methods for If Blueprint are Added or Modified
		/// <summary>
		/// Runs before m_bpt is saved and walks every row. Modified rows are rebuilt from their
		/// Original and Current versions so Diff can describe the change. Added rows log their
		/// summary with a previous revision of -1. Deleted and unchanged rows log nothing, and both
		/// logged cases use event type Modification.
		/// </summary>
		private void BlueprintTable_BeforeSave(object sender, EventArgs e)
		{
			if (m_bet != null)
			{
				for (int i = 0; i < m_bpt.Count; i++)
				{
					int bprId = m_bpt[i].BPR_ID.ToInt32(0);
					switch (m_bpt[i].State)
					{
						case DataRowState.Modified:
							Blueprint afterBp = ToBlueprint(m_bpt[i], DataRowVersion.Current);
							Blueprint befBp = ToBlueprint(m_bpt[i], DataRowVersion.Original);

							StringBuilder sb = new StringBuilder();
							befBp.Diff(afterBp, sb);
							var details = sb.ToString();
							// When Diff reports no difference, a fixed text is logged so the event
							// detail is never empty.
							if (String.IsNullOrWhiteSpace(details))
							{
								details = "BlueprintRev_Row";
							}
							m_bet.LogEvent(bprId,
							m_blueprintEventProcess, BlueprintEventType.Modification, details,
							befBp.Status, afterBp.Status, befBp.RevNum, afterBp.RevNum);
							break;
						case DataRowState.Added:
							Blueprint afterBp2 = ToBlueprint(m_bpt[i], DataRowVersion.Current);
							
							m_bet.LogEvent(bprId,
							m_blueprintEventProcess, BlueprintEventType.Modification, afterBp2.Summary,
							afterBp2.Status, afterBp2.Status, -1, afterBp2.RevNum);
							break;
					}
				}

			}
		}
		#endregion

		#region Functions For Blueprint Storing
		/// <summary>
		/// The name match ignores case and surrounding spaces, so " Valve a" matches "VALVE A".
		/// Rows added earlier in the same run are in m_bpt, so a later duplicate in the batch
		/// updates the row just created. A new blueprint always gets status 1, whatever its input
		/// status was.
		/// </summary>
		private void StoreBlueprintInDb(Blueprint bp)
		{
			Blueprint_Row foundBlueprintRow = m_bpt
			.Where(bpr => bpr.COM_ID.ToInt32(0) == bp.ComId
			&& bpr.BPR_NAM.ToString().ToUpper().Trim() == bp.Name.ToUpper().Trim())
			.FirstOrDefault();
			if(foundBlueprintRow != null)
			{
				UpdateBlueprint(foundBlueprintRow, bp);
			}
			else
			{
				bp.Status = 1;
				StoreNewRevisionOfBlueprintInDb(bp);
			}
		}

		private void StoreNewRevisionOfBlueprintInDb(Blueprint bp)
		{
			Blueprint_Row bpr = PutBlueprintInTable(bp);
			// Both statuses are 1 and the previous revision is -1 because the blueprint did not
			// exist before.
			m_bet.LogImportInfo(bpr.BPR_ID.ToInt32(0), bp.Summary, 1, 1, -1, bp.RevNum);
		}

		/// <summary>
		/// The document is created first so its number can go into the links and the row. Without a
		/// DocPath, docNum stays -1 and no links or DOC_NUM are written. Assembly and part rows
		/// receive the BPR_ID read from the row after NewRow.
		/// </summary>
		private Blueprint_Row PutBlueprintInTable(Blueprint bp)
		{
			Int32 docNum = -1;
			Document_Row docRow = null;
			if (String.IsNullOrWhiteSpace(bp.DocPath) == false) {
				// docNum is -1 here, so CreateBlueprintDoc always allocates a new document, and
				// PutFile then loads the file at DocPath into that document row.
				docRow = CreateBlueprintDoc(bp, ref docNum);
				docRow.PutFile(new FileInfo(bp.DocPath), true);
			}
			if (bp.Assemblies != null && docNum >= 0)
			{
				foreach (BlueprintRef ar in bp.Assemblies)
				{
					PutLinksForBlueprint(bp, docNum, BlueprintRefTable.ASSEMBLY, ar.Id);
				}
			}
			if (bp.Parts != null && docNum >= 0)
			{
				foreach (BlueprintRef pr in bp.Parts)
				{
					PutLinksForBlueprint(bp, docNum, BlueprintRefTable.PART, pr.Id);
				}
			}

			Blueprint_Row bpr = new Blueprint_Row(m_bpt.GetTable());
			bpr.BPR_NAM = bp.Name;
			DateTime? revDate = bp.RevDate;
			if(revDate.HasValue)
			{
				bpr.BPR_REV_DATE = revDate.Value;
			}
			bpr.BPR_REV_MARK = bp.RevMark;
			bpr.BPR_REV = bp.RevNum;
			bpr.CPY_ID = CurrentCompany.ID;
			bpr.BST_ID = bp.Status;

			if (docRow != null)
				bpr.BPR_DOC_TYP = ((object)docRow.DOC_TYP).ToString();

			bpr.BPR_DES = bp.Description;
			if (docNum >= 0)
				bpr.DOC_NUM = docNum;
			bpr.COM_ID = bp.ComId;
			bpr.BPR_HOLD = 0;
			bpr.BPR_AUTH = bp.Author;
			m_bpt.NewRow(bpr);


			// The join keeps only assemblies present in m_ast, so referenced ids that are not
			// loaded are skipped. ASS_DOC_FLG is true only when a document was created.
			if (bp.Assemblies != null && bp.Assemblies.Count > 0)
			{
				(from ar in m_ast
				 join b in bp.Assemblies
				 on ar.ASS_ID.ToInt32(0) equals b.Id
				 select ar).ToList().ForEach(ar => 
				 { ar.BPR_ID = bpr.BPR_ID;
				 ar.ASS_DOC_FLG = docNum >= 0; });
			}
			if (bp.Parts != null && bp.Parts.Count > 0)
			{
				(from pr in m_pat
				 join b in bp.Parts
				 on pr.PCE_ID.ToInt32(0) equals b.Id
				 select pr).ToList().ForEach(pr => { pr.BPR_ID = bpr.BPR_ID; 
					 pr.PCE_DOC_FLG = docNum >= 0;
				 });
			}

			return bpr;
		}

		/// <summary>
		/// When docNum is 0 or more, revision bp.RevNum is added to that document. Otherwise a new
		/// document is allocated and its number is returned through docNum. Either way the returned
		/// row is looked up by company, docNum and bp.RevNum. The file name is null when DocPath is
		/// empty.
		/// </summary>
		private Document_Row CreateBlueprintDoc(Blueprint bp, ref int docNum)
		{
			if (docNum >= 0)
			{
				Document_Factory.NewRev(m_dot, CurrentCompany.ID, docNum, bp.RevNum);
			}
			else
			{
				docNum = Document_Factory.NewBlueprintDoc(m_dot, CurrentCompany.ID,
					bp.RevNum, bp.DocUniqueName,
					String.IsNullOrWhiteSpace(bp.DocPath) ? null : Path.GetFileName(bp.DocPath));
			}

			return m_dot.FindCpyDocNumRev(CurrentCompany.ID, docNum, bp.RevNum);
		}

		/// <summary>
		/// Existing links for the same table and id are removed first, then one link is added whose
		/// revision range starts and ends at RevNum. For example, PART 42 at revision 3 gives
		/// DLK_TBL_NAM "PART", DLK_KEY1 42 and a range of 3 to 3.
		/// </summary>
		private void PutLinksForBlueprint(Blueprint bp, int docNum, BlueprintRefTable table, int id)
		{
			RemoveLink(table, id);
			DocLink_Row dlr = new DocLink_Row(m_dlt.GetTable());
			dlr.DLK_TBL_NAM = table.ToString();
			dlr.DLK_KEY1 = id;
			dlr.DOC_REV_START = bp.RevNum;
			dlr.DOC_REV_END = bp.RevNum;
			dlr.DOC_NUM = docNum;
			m_dlt.NewRow(dlr);
		}

		private void RemoveLink(BlueprintRefTable table, int id)
		{
			// Only links whose document row is loaded in m_dot with DOC_LCK equal to -2 are
			// candidates, across all document numbers. Links to documents that are not loaded are
			// kept.
			var update = from doc in m_dot
						 where doc.DOC_LCK.ToInt32(0) == -2
						 join dl in m_dlt on doc.DOC_NUM.ToInt32(-1) equals dl.DOC_NUM.ToInt32(-1)
						 select dl;
						 
			update.Where(dlr => (dlr.DLK_TBL_NAM.ToString() == table.ToString()
						 && dlr.DLK_KEY1.ToInt32(0) == id))
						 .ToList()
						 .ForEach(dlr => m_dlt.Remove(dlr));
		}

		/// <summary>
		/// Removes at most one link, the first one matching table, id and document number, whatever
		/// the document's lock value.
		/// </summary>
		private void RemoveLink(int docNum, BlueprintRefTable table, int id)
		{
			DocLink_Row dlt = m_dlt
			.Where(dlr => (dlr.DLK_TBL_NAM.ToString() == table.ToString()
				&& dlr.DLK_KEY1.ToInt32(0) == id
				&& dlr.DOC_NUM.ToInt32(-1) == docNum))
			.FirstOrDefault();
			if (dlt != null)
			{
				m_dlt.Remove(dlt);
			}
		}

		/// <summary>
		/// The row's revision is first raised to the highest revision of its document in m_dot.
		/// Then an older import is logged as a warning and skipped, an equal revision is updated in
		/// place, and a newer one becomes a new revision. For example, a row at revision 2 whose
		/// document has revisions 0 to 3 becomes 3; an import at 3 updates in place, and an import
		/// at 4 revises.
		/// </summary>
		private void UpdateBlueprint(Blueprint_Row foundBlueprintRow, Blueprint bp)
		{
			var docRevs = m_dot
			.Where(dor => dor.DOC_NUM.ToInt32(-1) == foundBlueprintRow.DOC_NUM.ToInt32(-1))
			.Select(dor => dor.DOC_REV.ToInt32(0));
			int maxDocRev = -1;
			if (docRevs.Count() > 0)
			{
				maxDocRev = docRevs.Max();
			}
			if (foundBlueprintRow.BPR_REV.ToInt32(0) < maxDocRev)
			{
				foundBlueprintRow.BPR_REV = maxDocRev;
			}
			// Built after the raise, so existing.RevNum already includes the document's highest
			// revision.
			Blueprint existing = ToBlueprint(foundBlueprintRow);

			int demId = foundBlueprintRow.BPR_ID.ToInt32(0);
			int docNum = foundBlueprintRow.DOC_NUM.ToInt32(-1);
			if (bp.RevNum < existing.RevNum)
			{
				String warn = String.Format("Revision {0} is older than stored revision {1}, import skipped", bp.RevNum, existing.RevNum);
				m_bet.LogImportWarning(demId,
				warn, foundBlueprintRow.BST_ID.ToInt32(0),
				foundBlueprintRow.BPR_REV.ToInt32(0));
				return;

			}
			if (bp.RevNum == existing.RevNum)
			{
				int docRev = existing.RevNum;
				// This is null when no document revision matches, and updateBlueprint then creates
				// a new document.
				Document_Row docRow = m_dot
				.Where(dor => dor.DOC_NUM.ToInt32(-1) == docNum
					   && dor.DOC_REV.ToInt32(0) == docRev)
				.FirstOrDefault();
				var appendLog = new StringBuilder();
				updateBlueprint(existing, foundBlueprintRow, bp, ref docRow, appendLog);
				string details = appendLog.ToString();
				// Changes are logged as info with the status and revision unchanged; no change is
				// logged as a warning.
				if (String.IsNullOrWhiteSpace(details) == false)
				{
					m_bet.LogImportInfo(demId,
					details,
					foundBlueprintRow.BST_ID.ToInt32(0),
					foundBlueprintRow.BST_ID.ToInt32(0),
					foundBlueprintRow.BPR_REV.ToInt32(0), foundBlueprintRow.BPR_REV.ToInt32(0));
				}
				else
				{
					m_bet.LogImportWarning(demId,
					"No Updates required",
					foundBlueprintRow.BST_ID.ToInt32(0),
					foundBlueprintRow.BPR_REV.ToInt32(0));
				}
				return;
			}
			var revisionlog = new StringBuilder();

			int oldBprRev = existing.RevNum;
			int bprRev = bp.RevNum;
			revisionlog.AppendLine(String.Format("Revision {0} -> {1}", oldBprRev, bprRev));
			// Receives the row before its revision and status are overwritten, and the old status
			// is kept for the log.
			m_brt.StoreRevision(foundBlueprintRow);
			int statusOfBlueprint = foundBlueprintRow.BST_ID.ToInt32(0);
			foundBlueprintRow.BPR_REV = bprRev;
			foundBlueprintRow.BST_ID = 2;
			Document_Row revDocRow = null;
			// Without a document number no revision is made, so revDocRow stays null and
			// updateBlueprint allocates a new document.
			if (docNum >= 0)
			{
				Document_Factory.NewRev(m_dot, CurrentCompany.ID, docNum, bp.RevNum);
				revDocRow = m_dot.FindCpyDocNumRev(CurrentCompany.ID, docNum, bp.RevNum);
			}
			updateBlueprint(existing, foundBlueprintRow, bp, ref revDocRow, revisionlog);
			
			m_bet.LogImportInfo(demId,
			revisionlog.ToString(), statusOfBlueprint,
			foundBlueprintRow.BST_ID.ToInt32(0), oldBprRev, bprRev);
								
		}
				
		private void updateBlueprint(Blueprint existing, Blueprint_Row row, Blueprint bp, ref Document_Row docRow, StringBuilder log)
		{
			var bprId = row.BPR_ID.ToInt32(0);
			var docNum = row.DOC_NUM.ToInt32(-1);
			// With no document, existing references are cleared so that every assembly and part in
			// bp counts as new and is linked to the new document number.
			if (docRow == null || docNum < 0)
			{
				docNum = -1;
				docRow = CreateBlueprintDoc(bp, ref docNum);
				row.DOC_NUM = docNum;
				var aAss = existing.Assemblies;
				aAss?.Clear();
				var aParts = existing.Parts;
				aParts?.Clear();
			}
			// A null RevDate in bp keeps the stored date, and dates are compared without their
			// time part.
			if (bp.RevDate.HasValue && (!existing.RevDate.HasValue || existing.RevDate.Value.Date != bp.RevDate.Value.Date))
			{
				row.BPR_REV_DATE = bp.RevDate.Value.Date;
			}
			// An incoming null RevMark compares as an empty string, so a stored empty mark is not
			// rewritten.
			if (existing.RevMark != (bp.RevMark ?? ""))
			{
				row.BPR_REV_MARK = bp.RevMark;
			}
			if (existing.Author != bp.Author)
			{
				row.BPR_AUTH = bp.Author;
			}
			if (existing.Description != bp.Description)
			{
				row.BPR_DES = bp.Description;
			}
			// Except uses BlueprintRef equality, and a null list counts as empty. A result is null
			// when its source list is empty. For example, existing {A, B} and incoming {B, C} give
			// newAss {C} and oldAss {A}.
			var newAss = bp.Assemblies != null && bp.Assemblies.Count > 0 ? bp.Assemblies.Except(existing.Assemblies ?? new List<BlueprintRef>()).ToList() : null;
			var oldAss = existing.Assemblies != null && existing.Assemblies.Count > 0 ? existing.Assemblies.Except(bp.Assemblies ?? new List<BlueprintRef>()).ToList() : null;
			var newParts = bp.Parts != null && bp.Parts.Count > 0 ? bp.Parts.Except(existing.Parts ?? new List<BlueprintRef>()).ToList() : null;
			var oldParts = existing.Parts != null && existing.Parts.Count > 0 ? existing.Parts.Except(bp.Parts ?? new List<BlueprintRef>()).ToList() : null;

			if (newAss != null && newAss.Count() > 0
			|| oldAss != null && oldAss.Count() > 0
			|| newParts != null && newParts.Count() > 0
			|| oldParts != null && oldParts.Count() > 0)
			{
				newAss?.ForEach(ar => PutLinksForBlueprint(bp, docNum, BlueprintRefTable.ASSEMBLY, ar.Id));
				oldAss?.ForEach(ar => RemoveLink(docNum, BlueprintRefTable.ASSEMBLY, ar.Id));
				newParts?.ForEach(pr => PutLinksForBlueprint(bp, docNum, BlueprintRefTable.PART, pr.Id));
				oldParts?.ForEach(pr => RemoveLink(docNum, BlueprintRefTable.PART, pr.Id));

				if (newAss != null && newAss.Count > 0)
				{
					(from ar in m_ast
					 join b in newAss
					 on ar.ASS_ID.ToInt32(0) equals b.Id
					 select ar).ToList().ForEach(ar => ar.BPR_ID = bprId);
				}
				// Only rows that still point to this blueprint are cleared to DBNull, so an
				// assembly already moved to another blueprint keeps its BPR_ID.
				if (oldAss != null && oldAss.Count > 0)
				{
					(from ar in m_ast
					 join b in oldAss
					 on ar.ASS_ID.ToInt32(0) equals b.Id
					 select ar).Where(ar => ar.BPR_ID.ToInt32(0) == bprId).ToList().ForEach(ar => ar.BPR_ID = DBNull.Value);
				}
				if (newParts != null && newParts.Count > 0)
				{
					(from pr in m_pat
					 join b in newParts
					 on pr.PCE_ID.ToInt32(0) equals b.Id
					 select pr).ToList().ForEach(pr => pr.BPR_ID = bprId);
				}
				if (oldParts != null && oldParts.Count > 0)
				{
					(from pr in m_pat
					 join b in oldParts
					 on pr.PCE_ID.ToInt32(0) equals b.Id
					 select pr).Where(pr => pr.BPR_ID.ToInt32(0) == bprId).ToList().ForEach(pr => pr.BPR_ID = DBNull.Value);
				}
			}
			// Diff adds its field differences to the log, after any revision line the caller
			// wrote.
			existing.Diff(bp, log);
			if (!String.IsNullOrWhiteSpace(bp.DocPath))
			{
				// With a stored DOC_SHA, the file counts as modified only if its SHA-256 hash
				// differs. With no stored hash, the file counts as modified whenever it exists,
				// and a missing file changes nothing. FileShare.ReadWrite allows reading a file
				// that another process has open for writing.
				bool modified = false;
				FileInfo file = new FileInfo(bp.DocPath);
				if (file.Exists
					 && docRow.DOC_SHA != null
					 && docRow.DOC_SHA != DBNull.Value)
				{
					var fileSha = (byte[]) docRow.DOC_SHA;
					using (var sha = SHA256.Create())
					using (var f = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						f.Position = 0;
						modified = sha.ComputeHash(f).SequenceEqual(fileSha) == false;
					}
				}
				else
				{
					modified = file.Exists;
				}
				if (modified)
				{
					// The old size is read before PutFile replaces the content, so the log shows
					// both sizes.
					var oldSize = docRow.DOC_SIZE.ToInt64(0);
					docRow.PutFile(file, true);
					log.AppendLine("Blueprint doc updated (old size:" + oldSize + ", new size:" + docRow.DOC_SIZE.ToInt64(0) + ")");
					// The document flag is set only on newly linked assemblies and parts, and only
					// when the file was replaced.
					if (newAss != null && newAss.Count > 0)
					{
						(from ar in m_ast
						 join b in newAss
						 on ar.ASS_ID.ToInt32(0) equals b.Id
						 select ar).ToList().ForEach(ar => ar.ASS_DOC_FLG = 1);
					}
					if (newParts != null && newParts.Count > 0)
					{
						(from pr in m_pat
						 join b in newParts
						 on pr.PCE_ID.ToInt32(0) equals b.Id
						 select pr).ToList().ForEach(pr => pr.PCE_DOC_FLG = 1);
					}
				}
			}
		}
		#endregion


		#region Functions For GetDocLinks based on AssemblyTable and PartTable
		/// <summary>
		/// Builds one key per assembly (ASSEMBLY, ASS_ID) and one per part (PART, PCE_ID). The
		/// sequences are lazy and are enumerated inside GetForTableKeys. If neither table is given,
		/// GetById(-1) is returned instead.
		/// </summary>
		private DocLink_Table GetDocLinks(Assembly_Table assemblyTable, Part_Table partTable)
		{
			IEnumerable<TabDocLinkKeys> tdAssKeys = assemblyTable == null ? null : assemblyTable.Select(h => new TabDocLinkKeys { TblName = BlueprintRefTable.ASSEMBLY.ToString(), Key1 = h.ASS_ID.ToInt32(0) });
			IEnumerable<TabDocLinkKeys> tdPartKeys = partTable == null ? null : partTable.Select(p => new TabDocLinkKeys { TblName = BlueprintRefTable.PART.ToString(), Key1 = p.PCE_ID.ToInt32(0) });

			IEnumerable<TabDocLinkKeys> keys;
			if (tdAssKeys != null && tdPartKeys != null)
			{
				keys = tdAssKeys.Concat(tdPartKeys);
			}
			else
			{
				if (tdAssKeys != null)
					keys = tdAssKeys;
				else if (tdPartKeys != null)
					keys = tdPartKeys;
				else
					return DocLink_Factory.GetById(-1);
			}
			return DocLink_Factory.GetForTableKeys(null, keys);
		}
		#endregion


		#region Functions For ToBlueprint
		/// <summary>
		/// Name, revision, date, mark, author, status and hold are read from the requested
		/// DataRowVersion, so BeforeSave can rebuild the blueprint before and after a change. Ids
		/// use the default accessor. A null row returns null.
		/// </summary>
		internal Blueprint ToBlueprint(BlueprintBase_Row bpr, DataRowVersion dataRowVersion = DataRowVersion.Current)
		{
			if (bpr == null)
				return null;
			Int32 bprId = bpr.BPR_ID.ToInt32(0);

			Int32 docNum = bpr.DataRow["DOC_NUM", dataRowVersion].ToInt32(-1);
			Blueprint res = new Blueprint
			{
				CpyId = bpr.CPY_ID.ToInt32(0),
				ComId = bpr.COM_ID.ToInt32(0),
				Name = bpr.DataRow["BPR_NAM", dataRowVersion].ToString(),
				Description = bpr.DataRow["BPR_DES", dataRowVersion].ToString(),
				RevNum = bpr.DataRow["BPR_REV", dataRowVersion].ToInt32(0),
				RevDate = bpr.DataRow["BPR_REV_DATE", dataRowVersion].ToDateTimeNullable(),
				RevMark = bpr.DataRow["BPR_REV_MARK", dataRowVersion].ToString(),
				Author = bpr.DataRow["BPR_AUTH", dataRowVersion].ToString(),
				Status = bpr.DataRow["BST_ID", dataRowVersion].ToInt32(0),
				OnHold = bpr.DataRow["BPR_HOLD", dataRowVersion].ToInt32(0) > 0,
			};

			// DocSha comes only from the document row whose revision equals the blueprint's
			// revision.
			Document_Row docRow = docNum >= 0 ? m_dot.Where(dr => dr.DOC_NUM.ToInt32(0) == docNum && dr.DOC_REV.ToInt32(0) == res.RevNum).FirstOrDefault() : null;
			if (docRow != null)
			{
				if (docRow.DOC_SHA != null
					 && docRow.DOC_SHA != DBNull.Value)
				{
					res.DocSha = (byte[]) docRow.DOC_SHA;
				}
			}

			List<BlueprintRef> bradavanAss = m_ast.Where(a => a.COM_ID.ToInt32(0) == res.ComId && a.BPR_ID.ToInt32(0) == bprId).Select(a => new BlueprintRef
			{
				Name = ((Assembly_Base_Row)a).ASS_NAM.ToString(),
				Id = ((Assembly_Base_Row)a).ASS_ID.ToInt32(0)
			}).ToList();
			// Parts are read only when no assembly points to this blueprint, so a result never
			// carries both Assemblies and Parts.
			if (bradavanAss != null && bradavanAss.Count > 0)
				res.Assemblies = bradavanAss;
			else
			{
				List<BlueprintRef> bradavanPart = m_pat.Where(p => p.COM_ID.ToInt32(0) == res.ComId && p.BPR_ID.ToInt32(0) == bprId).Select(a => new BlueprintRef
				{
					Name = ((Part_Base_Row)a).PCE_NAM.ToString(),
					Id = ((Part_Base_Row)a).PCE_ID.ToInt32(0)
				}).ToList();
				if (bradavanPart != null && bradavanPart.Count > 0)
					res.Parts = bradavanPart;
			}
			return res;
		}
		#endregion

		/// <summary>
		/// The handler is removed first so a later save of a shared database no longer calls this
		/// manager. An owned database is disposed; otherwise only the tables this manager loaded
		/// are removed, and injected tables stay.
		/// </summary>
		public override void Dispose()
		{
			if (m_bpt != null)
				m_bpt.BeforeSave -= BlueprintTable_BeforeSave;
			if (m_bLocalSdb)
				m_sdb.Dispose();
			else
			{
				foreach (var t in m_bradavanTablesLocalSdb)
				{
					m_sdb.Remove(t);
				}
			}
			base.Dispose();
		}

		/// <summary>
		/// Key carrier for DocLink_Factory.GetForTableKeys. This code sets only TblName and Key1;
		/// Key2 keeps -1 and the string keys stay null.
		/// </summary>
		[DebuggerDisplay("{TblName}, {Key1}")]
		internal class TabDocLinkKeys : NormeLin.ITabDocLinkKeys
		{
			public string TblName { get; set; }
			public int Key1 { get; set; } = -1;
			public int Key2 { get; set; } = -1;
			public string Key3 { get; set; }
			public string Key4 { get; set; }
			public string Key5 { get; set; }
		}
	}
}
