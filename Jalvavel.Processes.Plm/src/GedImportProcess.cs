/*
 * Imports files from disk into the document manager, linking each file to a project, doc link,
 * drawing or part element. OnRun groups the input descriptions by level, then element id, then
 * file path, and feeds them to ImportGeds in chunks. ImportGeds removes earlier documents and
 * links for the same element and file name, inserts one new document row and one link row per
 * description, and updates the elements' document flags. All of a chunk's deletes, inserts and
 * updates go through a single SP_Database save. The log shows, per level, how many files were
 * stored against how many were read.
 */
namespace Jalvavel.Processes.Plm {
    using System;
    using System.Collections.Generic;
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using NormeLin;
    using NormeLin.Base.Document;
    using NormeLin.Base.DocLink;
    using NormeLin.Plm.Assembly;
    using NormeLin.Base.Project;
    using System.Data;
    using System.IO;
    using NormeLin.Plm.Part;
    using NormeLin.Plm.Drawing;
    using Jalvavel.Processes.Api.Model.Link;
    using System.Linq;
    using ValvoNia.Base.Extensions;

    public class GedImportProcess : ApplicationProcess<List<GedImportDescription>, object>
    {
        public override String Name { get { return "GedImport"; } }
        public override String Text { get { return "Importation Gestionnaire Documentaire"; } }

        /// <summary>
        /// Largest number of descriptions passed to one ImportGeds call; with 23 files at one
        /// level, the calls get 10, 10 and then 3.
        /// </summary>
        private const int GedLoadByChunkOf = 10;

        public GedImportProcess() {
        }

        /// <summary>
        /// Runs in two passes: first it builds the grouping, then it imports level by level,
        /// logging a header before each level and a count after it.
        /// </summary>
        protected override void OnRun(RunParam<List<GedImportDescription>, object> param) {
            this.OnLog(LogEventType.Information, String.Empty);
            this.OnLog(LogEventType.Information, $"{Traduction.TradWord("Démarrage")} :");
            this.OnLog(LogEventType.Information, String.Empty);
            // Nested map of level to id to path; it keeps only the first description for each
            // level, id and path triple, so repeated input rows are imported once.
            var dicoGidByLevelIdPath = new Dictionary<Level, Dictionary<int, Dictionary<String, GedImportDescription>>>();
            foreach (var elt in param.Args) {
                Dictionary<int, Dictionary<String, GedImportDescription>> dicoIdPath = null;

                if (dicoGidByLevelIdPath.ContainsKey(elt.Level))
                    dicoIdPath = dicoGidByLevelIdPath[elt.Level];
                else {
                    dicoIdPath = new Dictionary<int, Dictionary<String, GedImportDescription>>();
                    dicoGidByLevelIdPath.Add(elt.Level, dicoIdPath);
                }

                Dictionary<String, GedImportDescription> dicoPath = null;

                if (!dicoIdPath.ContainsKey(elt.Id)) {
                    dicoPath = new Dictionary<String, GedImportDescription>();
                    dicoIdPath.Add(elt.Id, dicoPath);
                } else
                    dicoPath = dicoIdPath[elt.Id];

                // A later description with the same level, id and path is silently ignored here.
                if (!dicoPath.ContainsKey(elt.Path))
                    dicoPath.Add(elt.Path, elt);
            }

            this.OnLog(LogEventType.Information, $"Chargement des documents à importer :");
            // Shared buffer for the current chunk; it is cleared after every import call and at
            // the end of each level, so a chunk never mixes levels.
            List<GedImportDescription> gidsByChunk = new List<GedImportDescription>();
            foreach (var kpLdIdPath in dicoGidByLevelIdPath) {

                this.OnLog(LogEventType.Information, String.Empty);

                switch (kpLdIdPath.Key) {
                    case Level.Project:
                        this.OnLog(LogEventType.Information, $"{Traduction.TradWord("Projets")} :");
                        break;
                    case Level.DocLink:
                        this.OnLog(LogEventType.Information, $"{Traduction.TradWord("Documents")} :");
                        break;
                    case Level.Drawing:
                        this.OnLog(LogEventType.Information, $"{Traduction.TradWord("Plans")} :");
                        break;
                    case Level.Part:
                        this.OnLog(LogEventType.Information, $"{Traduction.TradWord("Articles")} :");
                        break;
                }

                this.OnLog(LogEventType.Information, String.Empty);

                // filesByChunkCount sums what ImportGeds reports as stored, while fileCount counts
                // every description read, so the two differ when a chunk fails.
                int filesByChunkCount = 0;
                int fileCount = 0;
                foreach (var kpIdPath in kpLdIdPath.Value) {
                    var Id = kpIdPath.Key;

                    foreach (var kpPathGid in kpIdPath.Value) {
                        var path = kpPathGid.Key;
                        var gid = kpPathGid.Value;

                        gidsByChunk.Add(gid);
                        // A full chunk is imported immediately; the rest waits for the flush after
                        // the loop.
                        if (gidsByChunk.Count >= GedLoadByChunkOf) {
                            filesByChunkCount += ImportGeds(gidsByChunk);
                            gidsByChunk.Clear();
                        }
                        ++fileCount;
                    }
                }

                // Flushes the leftover descriptions for this level; when the level's count is an
                // exact multiple of the chunk size, this call receives an empty list.
                filesByChunkCount += ImportGeds(gidsByChunk);
                gidsByChunk.Clear();

                this.OnLog(LogEventType.Information, $"{Traduction.TradWord("Chargement terminé")} - {filesByChunkCount} ok / {fileCount} :");
                this.OnLog(LogEventType.Information, String.Empty);
                this.OnLog(LogEventType.Information, $"Chargement des documents à importer :");
                this.OnLog(LogEventType.Information, String.Empty);
            }
        }

        /// <summary>
        /// Imports one chunk and returns the number of descriptions it saved: gids.Count when the
        /// save completes, or 0 when the file store is not ready or any step throws. A failure
        /// therefore counts the whole chunk as lost.
        /// </summary>
        private int ImportGeds(List<GedImportDescription> gids) {
            try {
                if (FilesManagement.IsReady) {
                    // One table name and id pair per description, used to load the existing
                    // documents and links of every element in the chunk with one query each.
                    List<TabNameAndColId> tabnameAndColId = new List<TabNameAndColId>();
                    foreach (var item in gids) {
                        tabnameAndColId.Add(new TabNameAndColId(item.GetTableName(), item.Id.ToString()));
                    }

                    System.Data.DataTable dtDoc = Document_Factory.GetByElements(tabnameAndColId);
                    System.Data.DataTable dtDocLinks = DocLink_Factory.GetByElements(tabnameAndColId);

                    HashSet<int> dlkIdsToBeRemoved = new HashSet<int>();
                    HashSet<int> docNumToBeRemoved = new HashSet<int>();

                    // For each description, collects the keys of existing rows that match its
                    // element and file name, so that re-importing a file replaces it instead of
                    // duplicating it.
                    foreach (var item in gids) {

                        var tableName = item.GetTableName();
                        var id = item.Id.ToString();
                        var fileName = Path.GetFileName(item.Path);

                        // Matches documents on table name, element key and the trimmed original
                        // file name, where the file name is the last segment of the description's
                        // path.
                        System.Collections.Generic.IEnumerable<System.Data.DataRow> dtDocsByElt
                            = from dr in dtDoc.AsEnumerable()
                              where dr[nameof(Document_Row.DLK_TBL_NAM)].ToString() == tableName && dr[nameof(Document_Row.DLK_KEY1)].ToString() == id && dr[nameof(Document_Row.DOC_NAM_ORIG)].ToString().Trim() == fileName
                              select dr;

                        // The HashSets keep each key once even when several descriptions match the
                        // same row.
                        foreach (var dr in dtDocsByElt) {
                            var rowDocNum = dr[Document_Table.DOC_NUM].ToInt32(-1);
                            if (!docNumToBeRemoved.Contains(rowDocNum))
                                docNumToBeRemoved.Add(rowDocNum);
                        }

                        // Single quotes are doubled because the values are embedded in a
                        // DataTable.Select filter string, where a lone quote would end the
                        // literal.
                        var filterTableName = tableName?.Replace("'", "''");
                        var filterFileName = fileName?.Replace("'", "''");
                        System.Data.DataRow[] drs = dtDocLinks.Select($"{nameof(DocLink_Row.DLK_TBL_NAM)} = '{filterTableName}' AND {nameof(DocLink_Row.DLK_KEY1)} = '{id}' AND {DocLink_Row.DOC_PATH} = '{filterFileName}'");

                        if (drs != null) {
                            for (int i = 0; i < drs.Length; i++) {
                                int dlkId = drs[i][DocLink_Table.DLK_ID].ToInt32(-1);
                                if (!dlkIdsToBeRemoved.Contains(dlkId))
                                    dlkIdsToBeRemoved.Add(dlkId);
                            }
                        }
                    }

                    // Collects tables, a dependency and extra commands so that db.Save applies
                    // them together.
                    SP_Database db = new SP_Database();

                    DocLink_Table tDlk = DocLink_Factory.GetById(-1);
                    Document_Table tDoc = Document_Factory.GetById(-1);

                    db.Add(tDoc);
                    db.Add(tDlk);

                    // Ties the DOC_NUM of link rows to that of document rows, which is how each
                    // link is attached to the document created beside it in the loop below.
                    db.AddDependency(tDlk, new String[] { NormeLin.Base.Document.Document_Table.DOC_NUM }, tDoc, new String[] { NormeLin.Base.Document.Document_Table.DOC_NUM });

                    // Deletes are queued to run before the first table is written, so old rows are
                    // removed before the replacements are inserted.
                    db.dbcExecBeforeFirstTable.Add(DocLink_Factory.GetCommandToDeleteWithDlkIdList(dlkIdsToBeRemoved));
                    db.dbcExecBeforeFirstTable.Add(Document_Factory.GetCommandToDeleteWithDocNumList(docNumToBeRemoved, null));

                    // Local counter shared by each document and its link row; the dependency above
                    // pairs them through this value.
                    int docNum = 0;
                    foreach (var item in gids) {
                        Document_Row drDoc = new Document_Row((System.Data.DataTable)tDoc.GetTable());
                        drDoc.DOC_NUM = docNum;
                        drDoc.DOC_GUID = System.Guid.NewGuid();
                        drDoc.DOC_NAM = Path.GetFileNameWithoutExtension(item.Path);
                        drDoc.DOC_REV = 0;
                        drDoc.DOC_AUTHOR = string.Empty;
                        drDoc.CPY_ID = CurrentCompany.ID;
                        drDoc.DOC_LCK = 0;
                        // The file contents are read from item.Path at this point, so a missing or
                        // locked file throws and fails the whole chunk.
                        drDoc.PutFile(new FileInfo(item.Path), true, false);
                        tDoc.NewRow(drDoc);

                        DocLink_Row drDlk = new DocLink_Row((System.Data.DataTable)tDlk.GetTable());
                        drDlk.DLK_TBL_NAM = item.GetTableName();
                        drDlk.DLK_KEY1 = item.Id;
                        drDlk.DOC_NUM = docNum;
                        drDlk.DOC_REV_START = 0;
                        tDlk.NewRow(drDlk);

                        ++docNum;
                    }

                    // The distinct element ids of each level are gathered and passed to a factory
                    // command that updates the document flag, run after the last table is written.
                    var lIdprjStandard = gids.Where(gid => gid.Level == Level.Project).Select(gid => gid.Id).Distinct().ToList();
                    if (lIdprjStandard != null && lIdprjStandard.Count > 0)
                        db.dbcExecAfterLastTable.Add(Project_Factory.GetCommandToUpdateDocFlag(lIdprjStandard));

                    var lIddls = gids.Where(gid => gid.Level == Level.DocLink).Select(gid => gid.Id).Distinct().ToList();
                    if (lIddls != null && lIddls.Count > 0)
                        db.dbcExecAfterLastTable.Add(Drawing_Factory.GetCommandToUpdateDocFlag(lIddls));

                    var lIdads = gids.Where(gid => gid.Level == Level.Drawing).Select(gid => gid.Id).Distinct().ToList();
                    if (lIdads != null && lIdads.Count > 0)
                        db.dbcExecAfterLastTable.Add(Assembly_Factory.GetCommandToUpdateDocFlag(lIdads));

                    var lIdprs = gids.Where(gid => gid.Level == Level.Part).Select(gid => gid.Id).Distinct().ToList();
                    if (lIdprs != null && lIdprs.Count > 0)
                        db.dbcExecAfterLastTable.Add(Part_Factory.GetCommandToUpdateDocFlag(lIdprs));

                    // All queued deletes, inserts and flag updates are applied in this one call.
                    db.Save();
                    return gids.Count;
                } else {
                    // When the file store is unavailable, a warning is shown and nothing is
                    // written for this chunk.
                    MessageBox.Show(Traduction.TradWord("Gestionnaire documentaire non accessible"), Traduction.TradWord("Documents"), ValvoNia.Base.Enums.SP_Message_Image.Warning);
                    return 0;
                }
            }
            catch (Exception ex) {
                // Only the exception message is logged, and the chunk counts as zero files stored.
                this.OnLog(LogEventType.Error, $"{Traduction.TradWord("Erreur")} : {ex.Message}");
                return 0;
            }
        }
    }
}
