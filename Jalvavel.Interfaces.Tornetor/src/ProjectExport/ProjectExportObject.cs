/*
 * Exports a selection of parts to a pipe-delimited text file and inserts matching rows into an
 * ODBC table. The constructor loads every treatment and the selected parts. InitForProject then
 * resolves the project id and reads the client code and contact from the project row. ExportToFile
 * runs FillBaseData, FillCompleteData, GenerateRowNumbers and GroupElement in that order, each
 * reworking the shared exportList, before it writes the file and the svy_cycle rows.
 * InitForProject must succeed first, because ExportToFile reads comId and prjTable[0]. Each
 * failure shows a message box and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Part_Type;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.Select_Part;
using Jalvavel.Interfaces.Tornetor.FeedbackExport;
using Jalvavel.Processes.Base.Link;
using System.Text.RegularExpressions;
using MessageBox = System.Windows.Forms.MessageBox;


namespace Jalvavel.Interfaces.Tornetor.ProjectExport
{
    internal class ProjectExportObject : IDisposable
    {

        /// <summary>
        /// Backing field for splitByDrawing. When it is false, DwgId and DwgNam are never assigned,
        /// so the grouping keys and the drawing column use the element's default values.
        /// </summary>
        private bool bSplitByDrawing;
        public bool splitByDrawing
        {
            get
            {
                return bSplitByDrawing;
            }
            set
            {
                bSplitByDrawing = value;
            }
        }

        #region "Private Variables"
        /// <summary>
        /// Client code and contact copied from the project row by InitForProject, then onto every
        /// element in FillCompleteData; they stay empty when no project row is found.
        /// </summary>
        private String strCliCod = "";
        private String strCudNam = "";
        /// <summary>
        /// ExportToFile and most of FillCompleteData show their message boxes through InvokMethod
        /// on this manager rather than calling MessageBox directly.
        /// </summary>
        private IExportThreadingManager exportThreading;
        #endregion

        #region Class Variables
        /// <summary>
        /// Target directory; the file name itself is built in ExportToFile from the project name
        /// plus the ".bradavan" extension.
        /// </summary>
        private String strExportPath;
        private String strFullPathName;

        /// <summary>
        /// Supplies the ODBC connection string used for the svy_cycle inserts.
        /// </summary>
        private ProjectExportOptions options;
        private Int32 selectionId;
        /// <summary>
        /// Zero until InitForProject derives it from the first selected part.
        /// </summary>
        private Int32 comId;
        /// <summary>
        /// Built by FillBaseData, replaced by a sorted copy in GenerateRowNumbers and collapsed in
        /// place by GroupElement.
        /// </summary>
        private List<ProjectExportListElement> exportList = null;

        Treatment_Table trtTable = null;
        Select_Part_Table selPartTable = null;
        Project_Table prjTable = null;
        Part_Table partTable = null;

        #endregion

        #region "Constructors"
        public ProjectExportObject(string exportPath, ProjectExportOptions options, Int32 selectionId, IExportThreadingManager exportThreading)
        {
            this.options = options;
            this.exportThreading = exportThreading;

            strExportPath = exportPath;
            this.selectionId = selectionId;

            // Retrieve all treatement present in database
            trtTable = Treatment_Factory.GetAll();
            // Keys treatments by name, the column that GenerateRowNumbers looks up and links part
            // rows through.
            trtTable.SetPrimaryKey("TRT_NOM");

            // retrieve select_part
            selPartTable = Select_Part_Factory.GetById(this.selectionId);
        }
        #endregion

        #region Export functions
        /// <summary>
        /// initialize common data for any export of this selection
        /// </summary>
        /// <returns></returns>
        public Boolean InitForProject()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // get comid from selectionId
                if (comId <= 0)
                {
                    comId = SelectionId2ComId();
                }

                // get export path
                if (String.IsNullOrEmpty(strExportPath))
                    return false;

                // retrieve project and company information
                DbDataAdapter adapter = null;
                // Loads the project row for comId through the CALPULSP09 stored procedure.
                prjTable = new Project_Table(ConnexionManager.PlmMain.GetSPById("CALPULSP09", "Project", comId, ref adapter, ""));

                // With no project row, the client code and contact keep their empty initial
                // values.
                if ((prjTable != null) && (prjTable.Count >= 1))
                {
                    strCliCod = prjTable[0]["COM_CODCLT"].ToString().ToTrim();
                    strCudNam = prjTable[0]["COM_CONTACT"].ToString().ToTrim();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Project Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Reached only when no exception occurred; true only when the project row exists.
            return (prjTable.Count >= 1);
        }

        /// <summary>
        /// Test whether multiple drawings exist for the select project
        /// </summary>
        /// <returns>true if project has more than 1 drawing</returns>
        public Boolean HasMultiDrawings()
        {
            if ((selPartTable == null) || (selPartTable.Count == 0))
                return false;

            // A set collapses repeated drawing ids, and ids of zero or less are ignored. For
            // example, DWG_IDs 3, 3, 0 give {3} and false, while 3, 5 give true.
            var dwgIdArray = new HashSet<Int32>();

            foreach (var selPart in selPartTable)
            {
                if (selPart.DWG_ID.ToInt32() > 0)
                    dwgIdArray.Add(selPart.DWG_ID.ToInt32());
            }

            return dwgIdArray.Count > 1;
        }

        /// <summary>
        /// execute the command to export a drawing list
        /// </summary>
        /// <returns>true on sucess</returns>
        public Boolean ExportToFile()
        {
            // Fill Table part and partlist
            if (!FillBaseData())
            {
                exportThreading.InvokMethod(() => {
                    MessageBox.Show(Translations.TlsCnvNoProtoToList, ObjectResources.LocDwgImpErrTitle,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                     );
                return false;
            }

            // Complete datatable with data from par table
            if (!FillCompleteData())
            {
                exportThreading.InvokMethod(() => {
                    MessageBox.Show(Translations.TlsCnvNoMatchingData, ObjectResources.LocTool7,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                    );
                return false;
            }

            // generate row numbers
            if (!GenerateRowNumbers())
            {
                exportThreading.InvokMethod(() => {
                    MessageBox.Show(Translations.TlsCnvRowMisMatch, ObjectResources.LocDwgImpRowsErrTitle,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                    );
                return false;
            }

            if (!GroupElement())
            {
                exportThreading.InvokMethod(() => { 
                    MessageBox.Show(Translations.TlsCnvGroupErrorContent, ObjectResources.LocDwgImpRowsErrContent, 
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                );
                    return false;
            }

            // No data to export
            if ((exportList == null) || (exportList.Count == 0))
            {
                exportThreading.InvokMethod(() => {
                        MessageBox.Show(Translations.NoExportDataMissing, Translations.Err, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    );
                return false;
            }

            // construct project export file path
            strFullPathName = Path.Combine(strExportPath, prjTable[0].COM_NAM.ToTrim() + ".bradavan");

            try
            {
                // Open file w to create a new one
                using (var sw = new StreamWriter(strFullPathName, false, System.Text.Encoding.Default))
                {
                    // generate header
                    sw.WriteLine(Translations.TlsExpHeader);

                    // generate line for each ele
                    foreach (var ele in exportList.OrderBy(m => m.DwgNam)
                                                  .ThenBy(m => m.TrtNam)
                                                  .ThenBy(m => m.PrfNam)
                                                  .ThenBy(m => m.MatNam))
                    {
                        // Weight uses the invariant "F" format with two decimals, for example
                        // 1234.5 becomes "1234.50" regardless of the user's culture.
                        var str = ele.ComNam + "|" + ele.DwgNam + "|" + ele.CliCod + "|" + ele.CudNam + "|" + ele.ComFin + "|" + ele.PceSrc + "|" + ele.PrfNam + "|" + ele.MatNam + "|" +
                                    ele.WgtTot.ToString("F", CultureInfo.InvariantCulture);

                        // Both branches add exactly three fields, so lines for detailed parts and
                        // for profile totals keep the same column count.
                        if (ele.ExportByPart)
                            str += "|" + ele.PceNam + "|" + ele.QtyTot + "|" + ele.PceCmt3;
                        else
                            str += "|||";

                        // The "||" adds one empty field before the project's COM_RES and COM_DES
                        // and the piece type.
                        str += "||" + prjTable[0].COM_RES + "|" + prjTable[0].COM_DES + "|" + ele.PceTyp;

                        // write element
                        sw.WriteLine(str);
                    }

                    // create 1 fake line for prototype
                    var maxVal = exportList.Max(m => m.PceSrc.ToInt32());
                    Object obj;

                    using (DbCommand cmdPrt = ConnexionManager.Default.GetCommand(StrResources.SP_GETPROTONUM))
                    {
                        ConnexionManager.Default.AddParameter(cmdPrt, "PROJECT_ID", comId);
                        ConnexionManager.Default.AddParameter(cmdPrt, "PROJECT_ID", selectionId);
                        obj = ConnexionManager.Default.ExecDbCommandScalar(cmdPrt, false);
                    }

                    // A line is written only when the procedure's scalar is not DBNull. That
                    // scalar goes in the seventh column, and the first element supplies the
                    // project columns.
                    if (obj != DBNull.Value)
                    {
                        maxVal = maxVal + 5;

                        String valLn = String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|||||||{7}|{8}",
                                                        exportList[0].ComNam, exportList[0].DwgNam, exportList[0].CliCod,
                                                        exportList[0].CudNam, exportList[0].ComFin, maxVal, obj,
                                                        prjTable[0].COM_RES, prjTable[0].COM_DES);
                        sw.WriteLine(valLn);
                    }


                    // create 1 fake line for treatment
                    using (DbCommand cmd = ConnexionManager.Default.GetCommand(StrResources.SP_GETTRTNUM))
                    {
                        ConnexionManager.Default.AddParameter(cmd, "PROJECT_ID", comId);
                        ConnexionManager.Default.AddParameter(cmd, "PROJECT_ID", selectionId);
                        obj = ConnexionManager.Default.ExecDbCommandScalar(cmd, false);
                    }

                    if (obj != DBNull.Value)
                    {
                        // Advancing maxVal again keeps this line's number after the prototype
                        // line's number.
                        maxVal = maxVal + 5;

                        String valLn = String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|||||||{7}|{8}",
                                                        exportList[0].ComNam, exportList[0].DwgNam, exportList[0].CliCod,
                                                        exportList[0].CudNam, exportList[0].ComFin, maxVal, obj,
                                                        prjTable[0].COM_RES, prjTable[0].COM_DES);
                        sw.WriteLine(valLn);
                    }

                }

                // Open Odbc connection
                using (var cn = new OdbcConnection(options.OdbcConnection))
                {
                    cn.Open();

                    // All inserts share one transaction, so they are committed together or rolled
                    // back together on any exception the inner catch receives.
                    using (var tr = cn.BeginTransaction())
                    {
                        try
                        {
                            var cmd = cn.CreateCommand();
                            cmd.Transaction = tr;

                            // Numbering continues from the current maximum row_id. A null or
                            // non-positive maximum starts from 0, so the first insert gets 1.
                            int row_id = 0;
                            cmd.CommandText = "SELECT MAX(row_id) FROM svy_cycle";
                            int? rowId = cmd.ExecuteScalar().ToInt32Nullable();
                            if (rowId.HasValue && rowId.Value > 0)
                            {
                                row_id = rowId.Value;
                            }

                            // One timestamp, formatted with the current culture's default date
                            // pattern, is shared by every row of this export.
                            var time = DateTime.Now;
                            var timeSpp = time.ToString();

                            foreach (var ele in exportList.OrderBy(m => m.DwgNam)
                                                      .ThenBy(m => m.TrtNam)
                                                      .ThenBy(m => m.PrfNam)
                                                      .ThenBy(m => m.MatNam))
                            {
                                // ODBC binds "?" placeholders by position, so the order of the
                                // AddWithValue calls below must match the column list; the
                                // parameter names do not matter.
                                cmd.CommandText = @"insert into svy_cycle
                                            (row_id, time_spp, project_sp, side_number, weight, profile, steel_grade, pieces)
                                            values (?, ?, ?, ?, ?, ?, ?, ?)";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@row_id", ++row_id);
                                cmd.Parameters.AddWithValue("@time_spp", timeSpp);          // timestamp
                                cmd.Parameters.AddWithValue("@project_sp", ele.ComNam);     // name
                                cmd.Parameters.AddWithValue("@side_number", ele.PceSrc);    // reference under column "Ligne"
                                // Unlike the file, the table gets the invariant "N" format, which
                                // adds group separators; for example, 1234.5 becomes "1,234.50".
                                cmd.Parameters.AddWithValue("@weight", ele.WgtTot.ToString("N", CultureInfo.InvariantCulture));
                                cmd.Parameters.AddWithValue("@profile", ele.PrfNam);        // profile
                                cmd.Parameters.AddWithValue("@steel_grade", ele.MatNam);    // steel_grade
                                cmd.Parameters.AddWithValue("@pieces", ele.QtyTot);         // pieces

                                // An OverflowException skips only that row and continues. The
                                // row_id was already incremented, so the number it would have used
                                // is left unused.
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch (OverflowException)
                                {
                                    // rowcount has reach its maximum
                                    continue;
                                }
                            }
                            tr.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all inserts of this export. File-writing and connection
                            // errors are instead handled by the outer catch.
                            tr.Rollback();
                            exportThreading.InvokMethod(() => {
                                    MessageBox.Show(ex.Message, "Project Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                );
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                exportThreading.InvokMethod(() => {
                        MessageBox.Show(ex.Message, Translations.Err, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    );
                return false;
            }

            return true;
        }
        #endregion

        #region "Private Functions"

        /// <summary>
        /// Extract ComId for seltion Id
        /// </summary>
        /// <returns></returns>
        private int SelectionId2ComId()
        {
            // Only the first selected part is consulted; its project id is taken for the whole
            // selection.
            if (selPartTable.Count == 0)
                return 0;

            var partTable = Part_Factory.GetById(selPartTable[0].PCE_ID.ToInt32());

            if ((partTable == null) || (partTable.Count == 0))
                return 0;

            return partTable[0].COM_ID.ToInt32();
        }

        /// <summary>
        /// build the list based on the data from selection table
        /// </summary>
        /// <returns></returns>
        private Boolean FillBaseData()
        {
            // Creates one element per selected row and merges elements that share a GetGroupKey
            // value by summing SLC_QTY. For example, the same part selected twice with quantities
            // 2 and 3 becomes one element with quantity 5.
            ProjectExportListElement oEle = null;
            var elemDictionary = new Dictionary<String, ProjectExportListElement>();

            exportList = new List<ProjectExportListElement>();

            foreach (var selPart in selPartTable)
            {
                oEle = new ProjectExportListElement();
                oEle.ComId = comId;

                if (splitByDrawing)
                {
                    oEle.DwgId = selPart.DWG_ID.ToInt32();
                }

                oEle.PceId = selPart.PCE_ID.ToInt32();
                oEle.QtyTot = selPart.SLC_QTY.ToInt32();

                // The key is computed after DwgId and PceId are assigned, since these are the
                // values set on the element before lookup.
                if (elemDictionary.ContainsKey(oEle.GetGroupKey()))
                    elemDictionary[oEle.GetGroupKey()].QtyTot += oEle.QtyTot;
                else
                    elemDictionary.Add(oEle.GetGroupKey(), oEle);
            }

            exportList.AddRange(elemDictionary.Values);

            // no element to export
            if ((exportList.Count == 0))
                return false;

            return true;
        }

        /// <summary>
        /// Complete BaseData with part
        /// </summary>
        /// <returns></returns>
        private Boolean FillCompleteData()
        {
            // Get All part of project (no dissociation)
            partTable = Part_Factory.GetPartForPartView(comId, -1, -1, -1, false, false, false);

            // Get All drawing of project
            var dwgTable = Drawing_Factory.GetByProjectId(comId);

            // A project without drawings fails this step even when the export is not split by
            // drawing.
            if ((dwgTable == null) || (dwgTable.Count == 0))
                return false;

            if ((partTable == null) || (partTable.Count == 0))
                return false;

            partTable.GetDataTable();

            foreach (var ele in exportList)
            {
                Part_Row part;
                String filter;

                filter = String.Format("PCE_ID={0}", ele.PceId);
                part = partTable.SelectFirst(filter);

                if (part == null)
                {
                    exportThreading.InvokMethod(() => {
                            MessageBox.Show(Translations.TlsCnvNoMatchingPartData, ObjectResources.LocExportOdbc_2, 
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        );
                    return false;
                }
                
                // Sets a first piece type from the profile category; the part type name below
                // replaces it when that type is found.
                ele.PceTyp = part.PRF_CAT.ToString() == ObjectResources.LocCFabStr ? ObjectResources.LocCFabStr : ObjectResources.LocCFabBradavanStr;

                // When the part type row is missing, GetFirst yields null and the category-based
                // type and the default ExportByPart are kept.
                var partctg = Part_Type_Factory.GetById(part.PCE_TYP_ID.ToInt32()).GetFirst();
                String rslt = partctg == null ? null : partctg.PCE_TYP_NAM.ToString().Trim();

                if (rslt != null)
                {
                    // Takes the first digit that starts a word in the type name, for example "Type
                    // 3 beam" gives "3"; a name with no such digit gives an empty string.
                    ele.PceTyp = Regex.Match(rslt, @"\b([0-9])").Value;
                    ele.ExportByPart = rslt.Contains(Translations.FeedBacDetail);
                }
             
                ele.PrfId = part.PRF_ID.ToInt32();
                ele.PrfNam = part.PRF_NAM.ToString();

                ele.MatId = part.MAT_ID.ToInt32();
                ele.MatNam = part.MAT_NAM.ToString();

                ele.TrtId = part.TRT_ID.ToInt32();
                ele.TrtNam = part.TRT_NOM.ToString();

                ele.ComNam = part.COM_NAM.ToString();
                ele.PceNam = part.PCE_NAM.ToString();

                // Pieces whose type equals LocPcef count their unit weight once; others multiply
                // by quantity. For example, PCE_PDS 12.5 and quantity 4 give 50.0, or 12.5 for
                // LocPcef.
                ele.WgtTot = part.PCE_PDS.ToDouble() * (ele.PceTyp == ObjectResources.LocPcef ? 1 : ele.QtyTot);

                ele.PceCmt3 = part.PCE_CMT3.ToString();
                ele.CliCod = strCliCod;
                ele.CudNam = strCudNam;


                // The end-of-production date becomes an eight-digit year-month-day string.
                // DateTime.MinValue leaves ComFin unchanged, and a conversion exception sets it to
                // empty.
                try
                {
                    var startDate = prjTable[0].COM_FIN_PROD.ToDateTime();

                    if (startDate != DateTime.MinValue)
                        ele.ComFin = startDate.ToString("yyyyMMdd");
                }
                catch (Exception)
                {
                    ele.ComFin = string.Empty;
                }

                // The drawing name is needed only when splitting. An unknown drawing id stops the
                // whole step with false.
                if (splitByDrawing)
                {
                    var dwg = dwgTable.SelectFirst("DWG_ID=" + ele.DwgId);

                    if (dwg == null)
                    {
                        MessageBox.Show(Translations.FileNameInvalid, ObjectResources.LocExportPid, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    ele.DwgNam = dwg.DWG_NAM.ToString();
                }
            }

            return true;
        }

        /// <summary> Fill treatment and prototype
        /// fill the datatable with proto or treatment depending on the complet data
        /// </summary>
        /// <returns></returns>
        private bool GenerateRowNumbers()
        {

            // Part and treatment tables are registered with a dependency on TRT_NOM so that
            // db.Save persists new treatment rows together with the parts' new TRT_ID values.
            using (var db = new SP_Database())
            {
                // Add tables
                db.Add(partTable);
                db.Add(trtTable);

                db.AddDependency(partTable, new[] { "TRT_NOM" }, trtTable, new[] { "TRT_NOM" });

                // Sorts by drawing and treatment, then by piece name for detailed parts or by
                // profile otherwise. ToArray().ToList() materializes a new list that replaces
                // exportList.
                exportList = exportList.OrderBy(m => m.DwgNam)
                                       .ThenBy(m => m.TrtNam)
                                       .ThenBy(m => m.ExportByPart ? m.PceNam : m.PrfNam)
                                       .ToArray().ToList();

                // fill dictionary
                var maxVal = exportList.Max(x => x.TrtNam.ToInt32());
                // Maps each export key to its row number, so every element with the same key gets
                // the same number.
                var cumulator = new Dictionary<String, int>();

                // Create treatment in corresponding datatable
                foreach (var ele in exportList)
                {
                    String filter;
                    Part_Row part;
                    Treatment_Row trt;

                    var key = ele.GetKeyForExport(splitByDrawing, ele.ExportByPart);
                    // The first element seen for a key decides its number: an existing treatment
                    // keeps its own value, and an untreated one takes the next step of 5 above the
                    // highest treatment. For example, treatments "0010" and "0020" with two
                    // untreated keys give 25 and 30.
                    if (!cumulator.ContainsKey(key))
                    {
                        if (ele.TrtNam == "")
                        {
                            maxVal = maxVal + 5;
                            cumulator.Add(key, maxVal);
                        }
                        else
                        {
                            cumulator.Add(key, ele.TrtNam.ToInt32());
                        }
                    }

                    // PceSrc and TrtNam both get the number padded to four digits, for example 25
                    // becomes "0025".
                    ele.PceSrc = ele.TrtNam = cumulator[key].ToString("0000");


                    // Find the correct part row
                    filter = String.Format("PCE_ID={0}", ele.PceId);
                    part = partTable.SelectFirst(filter);

                    if (part == null)
                    {
                        MessageBox.Show(Translations.TlsCnvGenRowMissPart, "TlsCnvGenRow", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Reuses a treatment row whose name equals the number, or adds a new one, so
                    // each number maps to one treatment row.
                    trt = trtTable.FindName(ele.PceSrc);

                    if (trt == null)
                    {
                        trt = new Treatment_Row(trtTable.GetTable());
                        trt.TRT_NOM = ele.PceSrc;
                        trtTable.NewRow(trt);
                    }



                    // Links the part to that treatment; this change is persisted by db.Save below.
                    part.TRT_ID = trt.TRT_ID;
                }

                try
                {
                    // Any save exception is shown to the user and turns the whole step into a
                    // false result.
                    db.Save();

                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "DuplicatePmrLibraryWithStartupForm", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   

                    return false;
                }
            }
        }

        /// <summary>
        /// Group element with pceId
        /// </summary>
        /// <returns></returns>
        Boolean GroupElement()
        {
            // Merges elements whose export key matches, summing quantity and weight into the first
            // element seen. Because GenerateRowNumbers numbered elements by the same key, merged
            // elements already share a PceSrc.
            var dicGroup = new Dictionary<String, ProjectExportListElement>();

            foreach (var ele in exportList)
            {
                var key = ele.GetKeyForExport(splitByDrawing, ele.ExportByPart);

                // if already exists, cumulate value
                if (dicGroup.ContainsKey(key))
                {
                    dicGroup[key].QtyTot += ele.QtyTot;
                    dicGroup[key].WgtTot += ele.WgtTot;
                }
                else
                    dicGroup.Add(key, ele);
            }

            exportList.Clear();
            exportList.AddRange(dicGroup.Values);

            return true;
        }
        #endregion

        
        #region IDisposable Members

        public void Dispose()
        {
        }
        #endregion

    }
}
