/*
 * Builds SQL text line by line from ed.azm pieces, binds parameters through the connection
 * objects, and turns the results into Document_Table or Document_Row objects, or runs insert,
 * revision and delete commands on document records. Most loaders start from one shared select
 * text, append their own lines, and fill an SP_DataTable together with a data adapter. That
 * adapter is kept in one static field and reused by Save, so a table should be saved before
 * another loader replaces it. Creation methods run a command, read back the new key, then call
 * LoadByCpyIdDocNum to pull the new row into the caller's table. Several members also manage
 * stored files through FilesManagement, using Guids returned by the database.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia;
using NormeLin.Base.Document;
using NormeLin.Base.DocLink;
using Jalvavel.Logic.Objects.Documents;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;


namespace NormeLin.Base.Document
{   
    /// <summary>
    /// Stateless apart from the shared adapter field; every method runs on
    /// ConnexionManager.PlmMain, ConnexionManager.Default or a connection passed by the caller, so
    /// the same calls can target another database.
    /// </summary>
    public static class Document_Factory
    {
        /// <summary>
        /// Adapter from the most recent fill, assigned by GetAll, GetEmptyTable, GetById,
        /// GetByCpyId, GetForLink, GetByIds, GetByCpyIdDocNums, GetByTrackingIds,
        /// LoadByCpyIdDocNum, GetByCpyIdDocNum, DeleteByState and DeleteByDocDelInfos. Save writes
        /// through whatever this holds at call time, so calling a second loader between loading a
        /// table and saving it changes which adapter does the save. Being static, it is shared by
        /// every thread that uses the class.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Shared select text, rebuilt as a new string on each access from 23 fixed pieces, each
        /// ending in Environment.NewLine. Callers append their own lines after it and add the
        /// parameters those lines use. GetByTrackingIds also rewrites one fragment inside it, so
        /// that fragment has to stay in this text.
        /// </summary>
        private static string BaseSelectCommand
        {
            get
            {
                string commandAsString = ed.azm(189328) + Environment.NewLine;
                commandAsString += ed.azm(189300) + Environment.NewLine;
                commandAsString += ed.azm(189256) + Environment.NewLine;
                commandAsString += ed.azm(189276) + Environment.NewLine;
                commandAsString += ed.azm(189233) + Environment.NewLine;
                commandAsString += ed.azm(189194) + Environment.NewLine;
                commandAsString += ed.azm(189212) + Environment.NewLine;
                commandAsString += ed.azm(188657) + Environment.NewLine;
                commandAsString += ed.azm(188623) + Environment.NewLine;
                commandAsString += ed.azm(188577) + Environment.NewLine;
                commandAsString += ed.azm(188602) + Environment.NewLine;
                commandAsString += ed.azm(188556) + Environment.NewLine;
                commandAsString += ed.azm(188516) + Environment.NewLine;
                commandAsString += ed.azm(188542) + Environment.NewLine;
                commandAsString += ed.azm(188496) + Environment.NewLine;
                commandAsString += ed.azm(188472) + Environment.NewLine;
                commandAsString += ed.azm(188429) + Environment.NewLine;
                commandAsString += ed.azm(188902) + Environment.NewLine;
                commandAsString += ed.azm(188923) + Environment.NewLine;
                commandAsString += ed.azm(188876) + Environment.NewLine;
                commandAsString += ed.azm(188834) + Environment.NewLine;
                commandAsString += ed.azm(188848) + Environment.NewLine;
                commandAsString += ed.azm(188810) + Environment.NewLine;
                return commandAsString;
            }
        }

        /// <summary>
        /// Loads documents with its own select text instead of BaseSelectCommand. Any exception,
        /// during the query or while building the table, is caught and turns into a null return, so
        /// callers must check for null.
        /// </summary>
        public static Document_Table GetAll(bool migr = false)
        {
            DbCommand dbCmd;
            Document_Table documentTable;
            SP_DataTable spTable = null;
            try
            {
                string commandAsString = ed.azm(188821) + Environment.NewLine;
                commandAsString += ed.azm(191925) + Environment.NewLine;
                commandAsString += ed.azm(191906) + Environment.NewLine;
                commandAsString += ed.azm(191958) + Environment.NewLine;
                commandAsString += ed.azm(188782) + Environment.NewLine;
                commandAsString += ed.azm(188829) + Environment.NewLine;
                commandAsString += ed.azm(191913) + Environment.NewLine;
                commandAsString += ed.azm(191500) + Environment.NewLine;
                commandAsString += ed.azm(191992) + Environment.NewLine;
                commandAsString += ed.azm(191980) + Environment.NewLine;
                commandAsString += ed.azm(188759) + Environment.NewLine;
                commandAsString += ed.azm(191517) + Environment.NewLine;
                commandAsString += ed.azm(191941) + Environment.NewLine;
                commandAsString += ed.azm(188675) + Environment.NewLine;
                // The flag swaps exactly one line of the command. All other lines are the same in
                // both modes, so the column set and the parameters stay the same.
                if (migr)
                {
                    commandAsString += ed.azm(191872) + Environment.NewLine;
                }
                else
                {
                    commandAsString += ed.azm(191819) + Environment.NewLine;
                }
                commandAsString += ed.azm(191795) + Environment.NewLine;
                commandAsString += ed.azm(191207) + Environment.NewLine;
                commandAsString += ed.azm(191751) + Environment.NewLine;
                commandAsString += ed.azm(191756) + Environment.NewLine;
                commandAsString += ed.azm(191764) + Environment.NewLine;
                // Runs on ConnexionManager.PlmMain only. No parameters are bound, so the text must
                // be complete on its own.
                dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
                // The fill replaces spTable through the ref argument and stores the adapter in the
                // shared field, so a later Save writes this table's changes back.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref spTable);
                // Clears ReadOnly on one column of the filled table so code holding the
                // Document_Table can assign values to it. This needs the fill to have produced
                // that column; otherwise the indexer returns null, the access throws, and the
                // catch returns null.
                spTable.Columns[ed.azm(191807)].ReadOnly = false;
                documentTable = new Document_Table(spTable);
            }
            catch
            {
                documentTable = null;
            }

            return documentTable;
        }

        /// <summary>
        /// Returns a table with the schema of one named table and no rows. When no connection is
        /// given it uses ConnexionManager.Default, not PlmMain as most loaders do. The shared
        /// adapter is passed by ref, so Save afterwards inserts the rows added to this table.
        /// </summary>
        public static Document_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new Document_Table(cnxObject.GetEmptyDataTable(ed.azm(191102), ref dataAdapter));
        }

        /// <summary>
        /// Fields of documents by ID, return empty table when id pass not exist
        /// </summary>
        /// <param name="cnxObject"> In case of use for import customer</param>
        public static Document_Table GetById(int docId, ConnectionMsSql cnxObject = null)
        {
            DbCommand dbCmd;
            Document_Table documentTable;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable spTable = null;
            try
            {
                string commandAsString = Document_Factory.BaseSelectCommand;
                // Appends one extra line to the shared select and binds docId as a single Int32
                // parameter, so at most the rows matching that id come back.
                commandAsString += ed.azm(191047) + Environment.NewLine;
                dbCmd = cnxObject.GetCommand(commandAsString);
                cnxObject.AddParameter(dbCmd, ed.azm(191012), DbType.Int32, docId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref spTable);
                spTable.Columns[ed.azm(191023)].ReadOnly = false;
                documentTable = new Document_Table(spTable);
            }
            catch
            {
                documentTable = null;
            }

            return documentTable;
        }

        /// <summary>
        /// Same pattern as GetById but always on PlmMain, with one Int32 parameter taken from
        /// CpyId. A failure returns null, and the shared adapter is updated only when the fill
        /// succeeds.
        /// </summary>
        public static Document_Table GetByCpyId(int CpyId)
        {
            DbCommand dbCmd;
            Document_Table documentTable;
            SP_DataTable spTable = null;
            try
            {
                string commandAsString = Document_Factory.BaseSelectCommand;
                commandAsString += ed.azm(190993) + Environment.NewLine;
                dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
                ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(191483), DbType.Int32, CpyId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref spTable);
                spTable.Columns[ed.azm(191475)].ReadOnly = false;
                documentTable = new Document_Table(spTable);
            }
            catch
            {
                documentTable = null;
            }

            return documentTable;
        }

        /// <summary>
        /// Appends three lines that join against a table-valued parameter built from the link
        /// collection. The fourth argument of AddTableParameter is passed through as a name,
        /// presumably a type name; its meaning is fixed by the connection class. A failure returns
        /// null.
        /// </summary>
        public static Document_Table GetForLink(DocLinkCollection linkedDoc)
        {
            DbCommand dbCmd;
            Document_Table documentTable;
            SP_DataTable spTable = null;
            try
            {
                string commandAsString = Document_Factory.BaseSelectCommand;
                commandAsString += ed.azm(191434) + Environment.NewLine;
                commandAsString += ed.azm(190627) + Environment.NewLine;
                commandAsString += ed.azm(194833) + Environment.NewLine;
                dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
                ConnexionManager.PlmMain.AddTableParameter(dbCmd, ed.azm(191337), linkedDoc, ed.azm(191324));
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref spTable);
                spTable.Columns[ed.azm(191426)].ReadOnly = false;
                documentTable = new Document_Table(spTable);
            }
            catch
            {
                documentTable = null;
            }

            return documentTable;
        }

        /// <summary>
        /// Unlike the try-wrapped loaders, this one lets exceptions propagate. It also throws
        /// ArgumentOutOfRangeException for a connection that is not a ConnectionMsSqlBase, because
        /// only that type offers the integer list parameter used here.
        /// </summary>
        public static Document_Table GetByIds(List<int> docIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable spTable = null;

            string commandAsString = Document_Factory.BaseSelectCommand;
            commandAsString += ed.azm(132790) + Environment.NewLine;
            commandAsString += ed.azm(132806) + Environment.NewLine;
            DbCommand dbCmd = cnxObject.GetCommand(commandAsString);

            if (cnxObject is ConnectionMsSqlBase sqlCnx)
            {
                sqlCnx.AddIntListParameter(dbCmd, ed.azm(132752), docIds);
            }
            else
            {
                throw new ArgumentOutOfRangeException(ed.azm(136816));
            }
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref spTable);

            spTable.Columns[ed.azm(136736)].ReadOnly = false;

            // Sets a one-column primary key on the result so callers can look rows up by key in
            // memory. The fill has to produce unique values in that column, or DataTable rejects
            // the key.
            spTable.PrimaryKey = new DataColumn[] { spTable.Columns[ed.azm(136744)] };

            return new Document_Table(spTable);
        }

        /// <summary>
        /// Filters by one company id and a set of document numbers. The HashSet means duplicate
        /// numbers never reach the list parameter, and an empty set is still sent as a list
        /// parameter. No try/catch here, so database errors reach the caller.
        /// </summary>
        public static Document_Table GetByCpyIdDocNums(int cpyId, HashSet<int> bradavanDocNums)
        {
            SP_DataTable spTable = null;

            string commandAsString = Document_Factory.BaseSelectCommand;
            commandAsString += ed.azm(135233) + Environment.NewLine;
            commandAsString += ed.azm(135297) + Environment.NewLine;
            commandAsString += ed.azm(135265) + Environment.NewLine;
            DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
            ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(137177), DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddIntListParameter(dbCmd, ed.azm(135210), bradavanDocNums);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref spTable);
            spTable.Columns[ed.azm(135336)].ReadOnly = false;

            return new Document_Table(spTable);
        }

        /// <summary>
        /// Builds one of two command variants from the same base text. The boolean picks both a
        /// replacement for one fragment of BaseSelectCommand and a different pair of trailing
        /// lines, so the two choices must be kept in step when either is edited.
        /// </summary>
        public static Document_Table GetByTrackingIds(List<string> trackingIds, bool isStockPlm)
        {
            SP_DataTable spTable = null;

            string commandAsString = Document_Factory.BaseSelectCommand;
            if (isStockPlm == false)
            {
                // String.Replace swaps every occurrence of the fragment. If the base text stops
                // containing it, the command runs unchanged, with no error raised.
                commandAsString = commandAsString.Replace(ed.azm(135217), ed.azm(135638));
            }
            else
            {
                commandAsString = commandAsString.Replace(ed.azm(135217), ed.azm(135656));
            }

            commandAsString += ed.azm(135610) + Environment.NewLine;
            if (isStockPlm == false)
            {
                commandAsString += ed.azm(139004) + Environment.NewLine;
                commandAsString += ed.azm(138936) + Environment.NewLine;
            }
            else
            {
                commandAsString += ed.azm(135532) + Environment.NewLine;
                commandAsString += ed.azm(135439) + Environment.NewLine;
            }

            DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
            // The tracking ids are bound as a string list parameter; PlmMain is used regardless of
            // which variant was chosen.
            ConnexionManager.PlmMain.AddStringListParameter(dbCmd, ed.azm(138863), trackingIds);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref spTable);

            spTable.Columns[ed.azm(138864)].ReadOnly = false;

            return new Document_Table(spTable);
        }

        /// <summary>
        /// Fields of documents by NUM and CPY_ID,update the current row, return true if row added
        /// </summary>
        public static bool LoadByCpyIdDocNum(Document_Table docTable,int cpyId, int docNum, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            // Fills into the caller's own inner table rather than a new one. The false argument is
            // passed to the fill for this reason, and the ref may hand back the same instance.
            SP_DataTable spTable = docTable.GetTable();
            try
            {
                int rowCountBefore = spTable.Rows.Count;
                string commandAsString = Document_Factory.BaseSelectCommand;
                commandAsString += ed.azm(138821) + Environment.NewLine;
                commandAsString += ed.azm(138794) + Environment.NewLine;
                DbCommand dbCmd = cnxObject.GetCommand(commandAsString);
                cnxObject.AddParameter(dbCmd, ed.azm(138755), DbType.Int32, cpyId);
                cnxObject.AddParameter(dbCmd, ed.azm(138762), DbType.Int32, docNum);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref spTable, false);
                // The Document_Table wrapper keeps its own view of the inner table, so it has to
                // be resynchronised after the fill changes rows underneath it.
                docTable.SynchronizeWithInnerTable();
                return rowCountBefore < spTable.Rows.Count;
            }
            catch
            {
                return false;
            }
        }

        /// <param name="cnxObject"> In case of use for import customer</param>
        public static Document_Table GetByCpyIdDocNum(int cpyId, int docNum, int revision, ConnectionMsSql cnxObject = null)
        {
            DbCommand dbCmd;
            Document_Table documentTable;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable spTable = null;
            try
            {
                string commandAsString = ed.azm(138770);
                commandAsString += ed.azm(139045) + Environment.NewLine;
                commandAsString += ed.azm(139146) + Environment.NewLine;
                commandAsString += ed.azm(139230) + Environment.NewLine;
                dbCmd = cnxObject.GetCommand(commandAsString);
                cnxObject.AddParameter(dbCmd, ed.azm(139082), DbType.Int32, cpyId);
                cnxObject.AddParameter(dbCmd, ed.azm(139189), DbType.Int32, docNum);
                cnxObject.AddParameter(dbCmd, ed.azm(139068), DbType.Int32, revision);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref spTable, false);
                documentTable = new Document_Table(spTable);
            }
            catch
            {
                documentTable = null;
            }

            return documentTable;
        }

        /// <summary>
        /// Delete all rows in table DOCUMENT
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(ed.azm(139018));
        }

        /// <summary>
        /// Returns the row count that the connection's GetRowCount reports for one fixed table
        /// name.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(ed.azm(139027));
        }
        /// <summary>
        /// Writes the table's pending changes through the adapter stored by the last loader that
        /// assigned it, not necessarily the one that produced tblDocument. Load a table and then
        /// save it with no other loader called in between.
        /// </summary>
        public static void Save(Document_Table tblDocument)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblDocument);
        }

        /// <summary>
        /// Returns a plain DataTable, not a Document_Table, and does not store its adapter, so its
        /// result cannot be written back through Save. The command starts from a null string; C#
        /// treats null as empty in string concatenation, so the first += works as on "".
        /// </summary>
        public static DataTable GetByElements(IEnumerable<ITabNameAndColId> elements)
        {
            SP_DataTable table = null;

            string commandAsString = null;
            commandAsString += ed.azm(138305) + Environment.NewLine;
            commandAsString += ed.azm(140614) + Environment.NewLine;
            commandAsString += ed.azm(140682) + Environment.NewLine;
            commandAsString += ed.azm(139032) + Environment.NewLine;
            commandAsString += ed.azm(140647) + Environment.NewLine;
            commandAsString += ed.azm(140671) + Environment.NewLine;
            commandAsString += ed.azm(140900) + Environment.NewLine;
            commandAsString += ed.azm(138484) + Environment.NewLine;
            commandAsString += ed.azm(140927) + Environment.NewLine;
            var dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
            // Binds the elements as one structured list parameter; what each element contributes
            // comes from ITabNameAndColId and the connection's AddTabNameAndColIdListParameter.
            ConnexionManager.PlmMain.AddTabNameAndColIdListParameter(dbCmd, ed.azm(140638), elements);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref table);
            return table;
        }

        /// <summary>
        /// Fields of documents by ID, return empty table when id pass not exist
        /// </summary>
        /// <param name="cnxObject"> In case of use for import customer</param>
        public static Document_Table GetByDocumentId(int documentId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable spTable = null;

            string commandAsString = ed.azm(140560) + Environment.NewLine;
            DbCommand dbCmd = cnxObject.GetCommand(commandAsString);
            cnxObject.AddIntParameter(dbCmd, ed.azm(140545), documentId);

            cnxObject.GetSPTableEtDataAdapter(dbCmd, ref spTable);

            return new Document_Table(spTable);
        }

        /// <summary>
        /// Looks up documents by their origin keys for one company. A null or empty origin list
        /// returns null without querying. One origin uses scalar parameters; several use one
        /// structured parameter, which requires an MS SQL connection.
        /// </summary>
        public static Document_Table GetByOrigins(int cpyId, List<IDocLink> origins, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable spTable = null;

            if (origins is object && (origins.Any()))
            {
                // The count decides both the command text and how parameters are bound. Exactly
                // one origin takes the scalar path and two or more take the list path, so the text
                // pieces chosen here must match the parameters added below.
                var unique = origins.Count == 1;
                string commandAsString = ed.azm(139755);
                if (!unique)
                {
                    commandAsString += ed.azm(142897);
                }
                else
                {
                    commandAsString += ed.azm(142925);
                }

                commandAsString += ed.azm(141962);
                if (unique)
                {
                    commandAsString += ed.azm(141451);
                }

                DbCommand dbCmd = cnxObject.GetCommand(commandAsString);
                cnxObject.AddIntParameter(dbCmd, ed.azm(145006), cpyId);
                if (unique)
                {
                    var ori = origins.First();
                    cnxObject.AddStringParameter(dbCmd, ed.azm(145014), ori.Origin.GetDescription());
                    // Integer keys are passed as 0 unless they are a positive int. Key1 = 7 stays
                    // 7, while Key1 = -3 or null becomes 0. The list path below instead keeps any
                    // non-null value and only maps null to 0, so -3 stays -3 there.
                    cnxObject.AddIntParameter(dbCmd, ed.azm(144963), ori.Key1 is int k1 && k1 > 0 ? k1 : 0);
                    cnxObject.AddIntParameter(dbCmd, ed.azm(144942), ori.Key2 is int k2 && k2 > 0 ? k2 : 0);
                    cnxObject.AddStringParameter(dbCmd, ed.azm(144952), ori.Key3);
                    cnxObject.AddStringParameter(dbCmd, ed.azm(144945), ori.Key4);
                    cnxObject.AddStringParameter(dbCmd, ed.azm(144926), ori.Key5);
                }
                else if (cnxObject is ConnectionMsSqlBase sqlCnx)
                {
                    // Each origin becomes one TabDocLinkKeys entry with its table name from the
                    // Origin's description. Distinct then removes duplicates as TabDocLinkKeys
                    // equality defines them, and the query is deferred until the parameter
                    // enumerates it.
                    var dlks = origins.Select(ori => new TabDocLinkKeys
                    {
                        TblName = ori.Origin.GetDescription(),
                        Key1 = ori.Key1 ?? default,
                        Key2 = ori.Key2 ?? default,
                        Key3 = ori.Key3,
                        Key4 = ori.Key4,
                        Key5 = ori.Key5
                    }).Distinct();

                    sqlCnx.AddTabDocLinkKeysParameter(dbCmd, ed.azm(145384), dlks);
                }
                else
                {
                    // Reached only for several origins on a connection that is not a
                    // ConnectionMsSqlBase, because only that type can bind the structured
                    // parameter.
                    throw new ArgumentOutOfRangeException(ed.azm(145402));
                }

                // The adapter from this fill is not kept, so Save cannot write back this result.
                // The two false flags are passed through to the connection's fill.
                cnxObject.GetSPTableEtDataAdapter(dbCmd, ref spTable, false, false);
                return new Document_Table(spTable);
            }
            return null;
        }

        /// <summary>
        /// GetDeleteCommand for specific list of document and if for a specific cpy if it is specified
        /// </summary>
        public static DbCommand GetCommandToDeleteWithDocNumList(IEnumerable<int> docNumList, int? cpyId = null)
        {
            if (cpyId.HasValue && cpyId.Value <= 0)
            {
                throw new ArgumentOutOfRangeException(ed.azm(145236));
            }
            string commandAsString = null;
            commandAsString += ed.azm(144568) + Environment.NewLine;
            commandAsString += ed.azm(144553) + Environment.NewLine;
            commandAsString += ed.azm(144520) + Environment.NewLine;
            // string.Format puts the literal 1 into the piece's {0} placeholder, so that value is
            // fixed in the command text rather than bound as a parameter.
            commandAsString += string.Format(ed.azm(145176), 1) + Environment.NewLine;
            commandAsString += ed.azm(144513) + Environment.NewLine;
            commandAsString += ed.azm(144530) + Environment.NewLine;
            commandAsString += ed.azm(144634) + Environment.NewLine;

            // The two company lines and the matching parameter are added under the same HasValue
            // test, so the text and the parameters always agree. Example: cpyId = 12 adds both
            // lines and binds 12; null adds neither.
            if (cpyId.HasValue)
            {
                commandAsString += ed.azm(144541) + Environment.NewLine;
                commandAsString += ed.azm(144458) + Environment.NewLine;
            }

            var cmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, ed.azm(163298), docNumList);
            if (cpyId.HasValue)
            {
                ConnexionManager.PlmMain.AddIntParameter(cmd, ed.azm(163303), cpyId.Value);
            }

            return cmd;
        }

        /// <summary>
        /// Writes one document's content to disk and returns the path, or null when GetFile reports
        /// failure. The row's content is loaded into memory first with the two flags shown. An
        /// empty or whitespace outputDir means a temporary location is used instead.
        /// </summary>
        public static string SaveFile(Document_Row dr, string outputDir)
        {
            dr.LoadContentToMemory(false, true);

            string tempFilePath = null;
            if (string.IsNullOrWhiteSpace(outputDir))
            {
                // GetTempFileName creates an empty file with a unique name. Deleting it and
                // swapping in the original file's extension gives a free path with the right
                // extension. Example: a temp name ending in .tmp and an original name "plan.pdf"
                // give the same name ending in .pdf.
                string tempName = Path.GetTempFileName();
                File.Delete(tempName);
                tempFilePath = Path.ChangeExtension(tempName, Path.GetExtension(dr.DOC_NAM_ORIG.ToString()));
            }
            else
            {
                // With an output directory the trimmed original file name is used as is, so two
                // rows with the same name target the same path. The true argument to GetFile is
                // passed unchanged.
                tempFilePath = Path.Combine(outputDir, dr.DOC_NAM_ORIG.ToTrim());
            }
            var file = new FileInfo(tempFilePath);
            if (dr.GetFile(file, true))
            {
                return tempFilePath;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Saves the doc edited in temporary files.
        /// </summary>
        /// <param name="documentTable">The document table.</param>
        public static List<Tuple<string, string>> SaveFiles(Document_Table documentTable, string outputDir)
        {
            if (documentTable is object)
            {
                List<Tuple<string, string>> res = null;
                if (documentTable.Count > 0)
                {
                    res = new List<Tuple<string, string>>();
                    foreach (Document_Row dr in documentTable)
                    {
                        var filePath = SaveFile(dr, outputDir);
                        if (string.IsNullOrWhiteSpace(filePath) is false)
                        {
                            res.Add(Tuple.Create(dr.DOC_NAM_ORIG.ToTrim(), filePath));
                        }
                    }
                }
                return res;
            }
            return null;
        }

        /// <summary>
        /// Accepts only non-empty names made of letters, digits and underscores, because the
        /// callers splice the name directly into SQL text rather than binding it.
        /// </summary>
        private static bool IsValidColumnName(string column)
        {
            return !string.IsNullOrEmpty(column) && column.All(ch => char.IsLetterOrDigit(ch) || ch == '_');
        }

        /// <summary>
        /// Runs a first query built around the column name, and continues only if the first result
        /// row's value in one fixed column converts to 0. A missing or non-numeric value also
        /// counts as 0 through ToInt32(0). Only then does it run the second command. Failures of
        /// the second command return false; failures of the first query are not caught.
        /// </summary>
        public static bool DelColumnNull(string column)
        {
            if (IsValidColumnName(column) == false)
            {
                return false;
            }
            SP_DataTable spTable = null;
            DbCommand dbCmd;
            string commandAsString = string.Empty;
            bool ok = false;
            commandAsString += ed.azm(229981) + Environment.NewLine;
            commandAsString += ed.azm(230372) + Environment.NewLine;
            commandAsString += ed.azm(230391) + column + ed.azm(230208) + Environment.NewLine;
            dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref spTable);
            Document_Table documentTable = new Document_Table(spTable);
            // documentTable[0] needs at least one result row; a check query of this kind is
            // expected to return exactly one row.
            if (documentTable[0][ed.azm(162550)].ToInt32(0) != 0)
            {
                return false;
            }
            try
            {
                commandAsString = ed.azm(229558) + Environment.NewLine;
                commandAsString += ed.azm(229763) + column + ed.azm(229753) + Environment.NewLine;
                dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
                // The false argument is passed to ExecDbCommandNonQuery unchanged. Any exception
                // from it is turned into a false result.
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCmd, false);
                ok = true;
            }
            catch
            {
                ok = false;
            }
            return ok;
        }
        /// <summary>
        /// Creates a new revision of a document. It stamps the shared connection's modification
        /// date, generates a fresh Guid for the new file, reads back the revision number and the
        /// source file Guid, copies the stored file, and reloads the row into tblDocument. docRev
        /// of 0 or less, such as the default -1, is sent as DBNull.
        /// </summary>
        public static int NewRev(Document_Table tblDocument, int cpyId, int docNum, int docRev = -1)
        {
            // The same timestamp is stored on the connection and bound below, so the value written
            // by the command and the value held by the connection are identical.
            ConnexionManager.PlmMain.dtDateModif = DateTime.Now;
            Guid docGuid = Guid.NewGuid();

            string commandAsString = "";
            commandAsString = commandAsString + ed.azm(236411) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(236381) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(237016) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(232957) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(237380) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(237407) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(237375) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(237334) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(236071) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(236435) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(233304) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(232957) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(237380) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(237407) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(237375) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(236688) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(232908) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(232848) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235184) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(237539) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(236776) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(236767) + Environment.NewLine;

            DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
            ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(237364), DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(236127), DbType.Int32, docNum);
            // A user id of 0 or less is sent as DBNull, so the command records no user rather than
            // an id of 0.
            if (CurrentUser.ID > 0)
            {
                ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(236288), DbType.Int32, CurrentUser.ID);
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(236288), DbType.Int32, DBNull.Value);
            }
            if (docRev > 0)
            {
                ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(236293), DbType.Int32, docRev);
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(236293), DbType.Int32, DBNull.Value);
            }
            ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(236301), DbType.DateTime, ConnexionManager.PlmMain.dtDateModif);
            ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(236311), DbType.Guid, docGuid);

            // The reader is disposed on every path out of the block, including the two returns
            // inside it. Errors from executing the command or reading its columns are not caught
            // here.
            using (DbDataReader dbDr = dbCmd.ExecuteReader())
            {
                dbDr.Read();
                docRev = Convert.ToInt32(dbDr[ed.azm(236316)]);
                Guid QryDocGuid = new Guid(dbDr[ed.azm(235751)].ToString());
                try
                {
                    // Copies the stored file from the Guid returned by the query to the Guid
                    // generated above, so the new revision gets its own copy. If the copy or the
                    // reload throws, the method returns -1 even though the database command
                    // already ran.
                    FilesManagement.CopyFromGuid(QryDocGuid, docGuid);
                    Document_Factory.LoadByCpyIdDocNum(tblDocument,cpyId, docNum);
                    return docRev;
                }
                catch
                {
                    return -1;
                }
            }

        }

        /// <summary>
        /// Inserts a new document and returns its number, read from the scalar result, or -1 when
        /// converting it or reloading the row fails. The connection's modification date is set
        /// first and bound as a parameter. The new row is then loaded into tblDocument on the same
        /// connection.
        /// </summary>
        public static int NewDoc(Document_Table tblDocument, int cpyId, string docName = "", string fileName = "", string docGuid = null, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            cnxObject.dtDateModif = DateTime.Now;

            string commandAsString = "";
            commandAsString = commandAsString + ed.azm(240475) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235975) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235993) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235650) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235626) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(239841) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(239856) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235635) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235562) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235733) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235693) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235693) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235533) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235533) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(241651) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(236027) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235578) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235849) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(239615) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(239830) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(239698) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(240511) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(240462) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235578) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(235581) + Environment.NewLine;

            DbCommand dbCmd = cnxObject.GetCommand(commandAsString);

            cnxObject.AddParameter(dbCmd, ed.azm(241479), DbType.Int32, cpyId);
            cnxObject.AddParameter(dbCmd, ed.azm(241492), DbType.String, docName);
            cnxObject.AddParameter(dbCmd, ed.azm(240331), DbType.String, fileName);
            cnxObject.AddStringParameter(dbCmd, ed.azm(240281), docGuid);

            // ParametredConnectionMsSql carries its own user id, which takes precedence over
            // CurrentUser.ID. Either way a value of 0 or less is sent as DBNull.
            int usrId = CurrentUser.ID;
            if (cnxObject is ParametredConnectionMsSql sqlCnx)
            {
                usrId = sqlCnx.UsrId;
            }
           
            if (usrId > 0)
            {
                cnxObject.AddIntParameter(dbCmd, ed.azm(239696), usrId);
            }
            else
            {
                cnxObject.AddParameter(dbCmd, ed.azm(239696), DbType.Int32, DBNull.Value);
            }
            cnxObject.AddParameter(dbCmd, ed.azm(239701), DbType.DateTime, cnxObject.dtDateModif);

            // ExecuteScalar is outside the try, so database errors propagate. Only conversion and
            // reload errors turn into -1. Convert.ToInt32 throws for DBNull, giving -1, but
            // returns 0 for a null reference.
            var filterexp = dbCmd.ExecuteScalar();
            try
            {
                int docNum = Convert.ToInt32(filterexp);
                Document_Factory.LoadByCpyIdDocNum(tblDocument,cpyId, docNum, cnxObject);
                return docNum;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Works like NewDoc but also binds an explicit revision and uses CurrentUser.ID only. A
        /// null fileName is sent as an empty string, not DBNull. It returns the new document
        /// number, or -1 if converting it or reloading the row fails.
        /// </summary>
        public static int NewBlueprintDoc(Document_Table tblDocument, int cpyId, int docRev, string docName = "", string fileName = "", ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            cnxObject.dtDateModif = DateTime.Now;

            string commandAsString = "";
            commandAsString = commandAsString + ed.azm(246830) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244808) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(245183) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244649) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244502) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(243950) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(243863) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244421) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244437) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(246800) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(247264) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244328) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244231) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244231) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(247699) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(247699) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(246858) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244388) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244353) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(246871) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(246822) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244460) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244423) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(245044) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244999) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(244353) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(247281) + Environment.NewLine;

            DbCommand dbCmd = cnxObject.GetCommand(commandAsString);

            cnxObject.AddParameter(dbCmd, ed.azm(243942), DbType.Int32, cpyId);
            
            cnxObject.AddParameter(dbCmd, ed.azm(247233), DbType.String, docName);
            
            cnxObject.AddParameter(dbCmd, ed.azm(247208), DbType.Int32, docRev);
            
            if (fileName is object)
            {
                cnxObject.AddParameter(dbCmd, ed.azm(247176), DbType.String, fileName);
            }
            else
            {
                cnxObject.AddParameter(dbCmd, ed.azm(247176), DbType.String, "");
            }
            if (CurrentUser.ID > 0)
            {
                cnxObject.AddParameter(dbCmd, ed.azm(247190), DbType.Int32, CurrentUser.ID);
            }
            else
            {
                cnxObject.AddParameter(dbCmd, ed.azm(247190), DbType.Int32, DBNull.Value);
            }
            cnxObject.AddParameter(dbCmd, ed.azm(247195), DbType.DateTime, cnxObject.dtDateModif);

            var filterexp = dbCmd.ExecuteScalar();
            try
            {
                int docNum = Convert.ToInt32(filterexp);
                Document_Factory.LoadByCpyIdDocNum(tblDocument,cpyId, docNum, cnxObject);

                return docNum;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Deletes a document through a command whose scalar result signals success. Only a result
        /// of exactly 1 counts; null or non-numeric converts to -1. On success the row is removed
        /// from the in-memory table and the table's changes are accepted. On any other result the
        /// table is left untouched and false is returned.
        /// </summary>
        public static bool DelDoc(Document_Table documentTable, Document_Row documentRow, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string qryComandTxt = "";
            qryComandTxt = qryComandTxt + ed.azm(252997) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(252623) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253490) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253082) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253699) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253129) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253821) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253715) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253781) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(249439) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253524) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253456) + Environment.NewLine;
            qryComandTxt = qryComandTxt + ed.azm(253806) + Environment.NewLine;

            DbCommand dbCmd = cnxObject.GetCommand(qryComandTxt);

            cnxObject.AddParameter(dbCmd, ed.azm(252612), DbType.Int32, documentRow.CPY_ID.ToInt32(0));
            
            cnxObject.AddParameter(dbCmd, ed.azm(253755), DbType.Int32, documentRow.DOC_NUM.ToInt32(0));
            
            if (dbCmd.ExecuteScalar().ToInt32(-1) == 1)
            {
                documentTable.Remove(documentRow);
                // Accepting changes right after the removal leaves no pending change for this row,
                // so a later Save does not act on it again.
                documentTable.AcceptChanges();
                return true;
            }
            return false;

        }

        /// <summary>
        /// DelDocs
        /// </summary>
        public static void DelDocs(IEnumerable<int> docIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string qryComandTxt = "";
            qryComandTxt += ed.azm(252444) + Environment.NewLine;
            qryComandTxt += ed.azm(252885) + Environment.NewLine;
            var cmd = cnxObject.GetCommand(qryComandTxt);

            cnxObject.AddIntListParameter(cmd, ed.azm(252432), docIds);
            using (var dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    FilesManagement.DeleteFile(new Guid(dr[ed.azm(252122)].ToString()));
                }
            }
        }

        /// <summary>
        /// Deletes one revision by company, number and revision, with success meaning a scalar of
        /// exactly 1. On success the previous revision's row in the table, if loaded, has one
        /// column set to 0, and the deleted row is removed locally.
        /// </summary>
        public static bool DelRev(Document_Table tblDocument, Document_Row rowDocument)
        {
            string commandAsString = "";
            commandAsString = commandAsString + ed.azm(205224) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(205246) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(255542) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(255495) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(205120) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(205151) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(204928) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(204916) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(208517) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(208488) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(204817) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(204824) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(205302) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(205267) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(201044) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(201015) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(208461) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(208447) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(205200) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(205157) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(255868) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(201147) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(201112) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(201117) + Environment.NewLine;

            DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);

            ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(255535), DbType.Int32, rowDocument.CPY_ID.ToInt32(0));
            
            ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(205106), DbType.Int32, rowDocument.DOC_NUM.ToInt32(0));
            
            ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(208573), DbType.Int32, rowDocument.DOC_REV.ToInt32(0));

            if (dbCmd.ExecuteScalar().ToInt32(-1) == 1)
            {
                // Finds the row one revision below. Example: deleting revision 3 of document 40 in
                // company 2 formats the filter with 2, 40 and 2. Revision 1 looks for revision 0,
                // which normally matches nothing, and then nothing is changed.
                DataRow[] selectedRows = tblDocument.SelectDataRows(string.Format(ed.azm(204842), rowDocument.CPY_ID.ToInt32(0), rowDocument.DOC_NUM.ToInt32(0), rowDocument.DOC_REV.ToInt32(0) - 1));
                if (selectedRows.Length != 0)
                {
                    selectedRows[0][ed.azm(208400)] = 0;
                }
                tblDocument.Remove(rowDocument);
                tblDocument.AcceptChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the raw scalar from a one-parameter query, which can be null or DBNull when
        /// nothing matches; callers have to handle both.
        /// </summary>
        internal static object ReadContentDocId(int docId)
        {
            string commandAsString = ed.azm(208102) + Environment.NewLine;
            commandAsString += ed.azm(207860) + Environment.NewLine;
            commandAsString += ed.azm(207815) + Environment.NewLine;
            DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
            ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(207838), DbType.Int32, docId);
            return dbCmd.ExecuteScalar();
        }

        /// <summary>
        /// Returns true when the command runs without exception. The number of affected rows is not
        /// checked, so an id with no content also returns true.
        /// </summary>
        internal static bool DeleteContentDocId(int docId)
        {
            try
            {
                string commandAsString = ed.azm(207769) + Environment.NewLine;
                commandAsString += ed.azm(207102) + Environment.NewLine;
                commandAsString += ed.azm(207683) + Environment.NewLine;
                DbCommand dbCmd = ConnexionManager.PlmMain.GetCommand(commandAsString);
                ConnexionManager.PlmMain.AddParameter(dbCmd, ed.azm(207653), DbType.Int32, docId);
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCmd, false);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a column name through a scalar query that has the name spliced into its text,
        /// after the same character check as DelColumnNull. A null or non-boolean scalar becomes
        /// false through ToBoolean(false). Defaults to ConnexionManager.Default.
        /// </summary>
        public static bool TestColumn(string column, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            if (IsValidColumnName(column) == false)
            {
                return false;
            }
            string commandAsString = string.Empty;
            commandAsString = commandAsString + ed.azm(207013) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(206968) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(206987) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(206945) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(206989) + column + ed.azm(206947) + Environment.NewLine;

            DbCommand dbCmd = cnxObject.GetCommand(commandAsString);

            return cnxObject.ExecDbCommandScalar(dbCmd, false).ToBoolean(false);
        }

        /// <summary>
        /// Runs one command, with the literal 1 formatted into its text, and converts the first
        /// column of each returned row to a Guid. Returns null rather than an empty array when no
        /// rows come back, and a value that is not a valid Guid throws.
        /// </summary>
        public static Guid[] DeleteByState(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            Guid[] ids = null;
            string commandAsString;
            SP_DataTable spTable = null;

            commandAsString = string.Format(ed.azm(206896), 1) + Environment.NewLine;

            DbCommand dbCmd = cnxObject.GetCommand(commandAsString);

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref spTable);
            if (spTable is object && spTable.Rows.Count > 0)
            {
                ids = spTable.AsEnumerable().Select(dr => new Guid(dr[0].ToStringValue())).ToArray();
            }
            return ids;
        }

        /// <summary>
        /// Converts each (int, int, int) tuple to a DocInfo and binds them as one structured list,
        /// which needs an MS SQL connection; otherwise it throws ArgumentOutOfRangeException.
        /// Returns the first column of each result row as a string, or null when no rows come back.
        /// </summary>
        public static string[] DeleteByDocDelInfos(List<Tuple<int, int, int>> docDelInfos, ConnectionFlavorBase cnxObject = null) 
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            string[] ids = null;
            SP_DataTable spTable = null;

            string commandAsString = "";
            commandAsString += ed.azm(207226) + Environment.NewLine;
            // The Select is deferred, so DocInfo objects are created only when the parameter
            // enumerates the sequence. A null docDelInfos throws here.
            var infos = docDelInfos.Select(inf => new DocInfo(inf.Item1,inf.Item2,inf.Item3));
            var dbCmd = cnxObject.GetCommand(commandAsString);
            if (cnxObject is ConnectionMsSqlBase sqlCnx)
            {
                sqlCnx.AddIntIntIntFloatListParameter(dbCmd, ed.azm(210689), infos);
            }
            else
            {
                throw new ArgumentOutOfRangeException(ed.azm(210698));
            }
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref spTable);
            if (spTable is object && spTable.Rows.Count > 0)
            {
                ids = spTable.AsEnumerable().Select(dr=>dr[0].ToStringValue()).ToArray();
            }
            return ids;
        }

        /// <summary>
        /// Reads a document's content and file name. With no matching row, both the return value
        /// and filename are null. The content is returned only if the column holds a byte[]; any
        /// other value, such as DBNull, gives null even though a row was found.
        /// </summary>
        internal static object GetDocumentContent(int docId, out string filename, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            string commandAsString = ed.azm(210127) + Environment.NewLine;
            commandAsString += ed.azm(210068) + Environment.NewLine;
            commandAsString += ed.azm(210106) + Environment.NewLine;
            DbCommand dbCmd = cnxObject.GetCommand(commandAsString);
            cnxObject.AddParameter(dbCmd, ed.azm(210061), DbType.Int32, docId);
            object content = null;
            using (var dr = dbCmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    content = dr[ed.azm(210023)] as byte[];
                    filename = dr[ed.azm(210031)].ToStringValue();
                }
                else
                {
                    filename = null;
                }
            }
            return content;
        }

        /// <summary>
        /// Updates a document's content, hash and size, then returns the first row of the result. A
        /// null content leaves out both its text line and its parameter, so only hash and size are
        /// sent. An empty result makes Rows[0] throw, because nothing is checked before it.
        /// </summary>
        internal static Document_Row SetDocumentContent(int docId, byte[] content, byte[] hash, int size, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            string commandAsString = ed.azm(209921) + Environment.NewLine;
            commandAsString += ed.azm(209948) + Environment.NewLine;
            // The text line and its parameter are added under the same null test, so the command
            // never references a parameter that was not bound.
            if (content != null)
            {
                commandAsString += ed.azm(210401) + Environment.NewLine;
            }
            commandAsString += ed.azm(210375) + Environment.NewLine;
            commandAsString += ed.azm(210302) + Environment.NewLine;
            commandAsString += ed.azm(210278) + Environment.NewLine;
            commandAsString += ed.azm(210337) + Environment.NewLine;

            SP_DataTable spTable = null;

            DbCommand dbCmd = cnxObject.GetCommand(commandAsString);

            cnxObject.AddIntParameter(dbCmd, ed.azm(210256), docId);
            if (content != null)
            {
                cnxObject.AddParameter(dbCmd, ed.azm(210264), DbType.Binary, content);
            }
            cnxObject.AddParameter(dbCmd, ed.azm(210213), DbType.Binary, hash);
            cnxObject.AddParameter(dbCmd, ed.azm(210226), DbType.Int32, size);
            cnxObject.GetSPTableEtDataAdapter(dbCmd, ref spTable, false, false);
            return new Document_Row(spTable.Rows[0]);
        }

        /// <summary>
        /// Returns a document's file Guid as a string together with its file name through the out
        /// parameter. Both are null when no row matches. ToStringValue handles the database value,
        /// so a null column does not throw at this point.
        /// </summary>
        internal static string GetDocumentGuid(int docId, out string filename, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            string guid = null;
            string commandAsString = string.Empty;
            commandAsString = commandAsString + ed.azm(209630) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(209639) + Environment.NewLine;
            commandAsString = commandAsString + ed.azm(209660) + Environment.NewLine;
            DbCommand dbCmd = cnxObject.GetCommand(commandAsString);
            cnxObject.AddIntParameter(dbCmd, ed.azm(209623), docId);
            using (var dr = dbCmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    guid = dr[ed.azm(209593)].ToStringValue();
                    filename = dr[ed.azm(209542)].ToStringValue();
                }
                else
                {
                    filename = null;
                }
            }
            return guid;
        }
    }
}
