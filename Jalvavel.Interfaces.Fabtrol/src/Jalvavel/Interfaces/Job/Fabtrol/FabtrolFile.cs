/*
 * Loads a fabrication job file into a list of EntityPiece rows, either from a nesting solution
 * file or from an Excel workbook whose columns are mapped by ImportOptions. Read chooses the
 * reader from options.Format, and both readers append to the pieces list that PieceCollection
 * exposes. Each reader catches its own exceptions and returns the message, or string.Empty when
 * nothing failed. The constructor that takes a file name and options must be used before Read,
 * because Read dereferences options and the readers open fileName. After an Excel plate import,
 * rows with equal AllProperties are reduced to one.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using SmartXLS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Job.Fabtrol
{
    public class FabtrolFile
    {
        /// <summary>
        /// Path of the file to import, set only by the two-argument constructor.
        /// </summary>
        protected string fileName;
        /// <summary>
        /// Chooses the reader format and, for Excel, the start row, every column index and the
        /// plate flag.
        /// </summary>
        private ImportOptions options;
        /// <summary>
        /// Result rows shared by both readers; ReadExcel may replace it with a new de-duplicated
        /// list.
        /// </summary>
        private List<EntityPiece> pieces;

        /// <summary>
        /// Returns the live list itself, so callers see rows added later, but not a list swapped in
        /// by plate de-duplication after they took the reference.
        /// </summary>
        public List<EntityPiece> PieceCollection
        {
            get { return pieces; }
        }

        /// <summary>
        /// Leaves fileName and options null, so Read cannot be called on an instance built only
        /// this way.
        /// </summary>
        public FabtrolFile()
        {
            this.pieces = new List<EntityPiece>();
        }
        #region Fabtrol File Reading
        /// <summary>
        /// Chains to the parameterless constructor so the pieces list exists before any reader adds
        /// to it.
        /// </summary>
        public FabtrolFile(string fileName, ImportOptions options)
            : this()
        {
            this.fileName = fileName;
            this.options = options;
        }

        /// <summary>
        /// Walks the solution's materials, then each material's bars, then each bar's members, and
        /// adds one EntityPiece per member. Each piece combines member data with its bar, its
        /// material and solution-wide project and nesting values, so bar values repeat on every
        /// member of that bar. Fields with no source here, such as Linear, SC, SP, SL, Phase, Remnt
        /// and the name fields, are set to null, and UniqueKey is not set. On an exception, pieces
        /// added before the failure stay in the list and the message is returned.
        /// </summary>
        private string ReadSolution()
        {
            SolutionMaterial material;
            string error;
            IEnumerator<SolutionMaterialBarMember> memberEnumerator;
            IEnumerator<SolutionMaterialBar> barEnumerator;
            SolutionMaterialBar bar;
            EntityPiece piece;
            SolutionMaterialBarMember member;
            error = string.Empty;
            try
            {
                Solution solution = Solution.LoadFromFile(fileName);
                // A null solution adds no pieces and still returns string.Empty.
                if (solution != null)
                {
                    // The using blocks dispose each enumerator even when a property read throws
                    // partway through a level.
                    using (IEnumerator<SolutionMaterial> materialEnumerator = solution.MaterialList.GetEnumerator())
                        while (materialEnumerator.MoveNext())
                        {
                            material = materialEnumerator.Current;
                            using (barEnumerator = material.BarList.GetEnumerator())
                                while (barEnumerator.MoveNext())
                                {
                                    bar = barEnumerator.Current;
                                    using (memberEnumerator = bar.MemberList.GetEnumerator())
                                        while (memberEnumerator.MoveNext())
                                        {
                                            member = memberEnumerator.Current;
                                            piece = new EntityPiece();
                                            piece.Piece = member.PartMark;
                                            piece.Linear = null;
                                            // Bar length is taken from the metric length value,
                                            // unlike the Excel path, which passes the cell through
                                            // FeetToMm.
                                            piece.Barlen = bar.BarLength.MetricLength.Value;
                                            piece.Gradename = material.MaterialGrade;
                                            piece.SC = null;
                                            piece.Nestbar = bar.NestBar;
                                            // Only Profil depends on Param.Unite: type "w" with
                                            // size "10x12" becomes "W10X12" from the size chosen
                                            // for the current unit. Metric always keeps
                                            // MaterialSizeM and Dim always keeps MaterialSizeI.
                                            if (Param.Unite == Unite.Metric)
                                            {
                                                piece.Profil = material.MaterialType.ToUpper() + material.MaterialSizeM.ToUpper();
                                            }
                                            else
                                            {
                                                piece.Profil = material.MaterialType.ToUpper() + material.MaterialSizeI.ToUpper();
                                            }
                                            piece.Metric = material.MaterialSizeM;
                                            piece.Affaire = solution.ProjectNumber;
                                            piece.Projname = solution.ProjectName;
                                            piece.SP = null;
                                            piece.SL = null;
                                            // Barquan is the bar's quantity while Quan is the
                                            // member's, so one bar of quantity 2 holding three
                                            // members yields three pieces that each carry Barquan
                                            // 2.
                                            piece.Barquan = bar.Quantity;
                                            piece.Quan = member.Quantity;
                                            piece.Ponote = bar.PoNote;
                                            piece.Phase = null;
                                            piece.Drawing = member.Drawing;
                                            piece.Area = bar.StockArea;
                                            piece.Pph_name = null;
                                            piece.Lot_name = null;
                                            piece.Nestid = solution.NestingID;
                                            piece.Nestname = solution.NestingName;
                                            piece.Barunique = bar.BarID;
                                            piece.Barnumber = bar.Number;
                                            piece.Remnt = null;
                                            piece.Assemblage = member.Assembly;
                                            piece.Heatcert = bar.HeatCert;
                                            piece.Ponumber = bar.PoNumber;
                                            piece.Profile_type = material.MaterialType;
                                            piece.Dim = material.MaterialSizeI;
                                            piece.Notes = member.Notes;
                                            pieces.Add(piece);
                                        }
                                }
                        }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return error;
        }
        #region Excel File Reading
        /// <summary>
        /// Reads one piece per row from options.StartRowIndex through workBook.LastRow inclusive;
        /// start 1 with last row 3 gives three pieces. If the start index is past the last row, no
        /// rows are read. Each column index in options maps a cell to a field: length-like cells
        /// are read as numbers, passed through ConversionFunctions.FeetToMm and stored as text, and
        /// the rest are read as text.
        /// </summary>
        public string ReadExcel()
        {
            int i;
            string st;
            string FileExtension;
            Jalvavel.Interfaces.Job.Fabtrol.EntityPiece data;
            List<Jalvavel.Interfaces.Job.Fabtrol.EntityPiece> distinctPieces;
            IEnumerator<IGrouping<string, Jalvavel.Interfaces.Job.Fabtrol.EntityPiece>> groupEnumerator;

            IGrouping<string, Jalvavel.Interfaces.Job.Fabtrol.EntityPiece> group;
            i = 0;
            st = string.Empty;
            WorkBook workBook = new WorkBook();
            try
            {
                // The extension is compared in upper case, so ".xls" and ".Xlsx" are both
                // accepted; any other extension throws and is returned as the message.
                FileExtension = System.IO.Path.GetExtension(this.fileName);
                if (FileExtension.ToUpper() == ".XLS")
                {
                    workBook.read(this.fileName);
                }
                else if (FileExtension.ToUpper() == ".XLSX")
                {
                    workBook.readXLSX(this.fileName);
                }
                else
                {
                    throw new Exception("File is not Excel Format");
                }

                // With no sheets the row loop is skipped and an empty message is returned.
                if (workBook.NumSheets > 0)
                {
                    i = this.options.StartRowIndex;
                    while (i <= workBook.LastRow)
                    {
                        data = new Jalvavel.Interfaces.Job.Fabtrol.EntityPiece();
                        data.Piece = workBook.ReadText(i, this.options.PartColumnIndex, "").ToUpper();
                        data.Linear = ConversionFunctions.FeetToMm(workBook.ReadNumber(i, this.options.LinearColumnIndex, 0)).ToString();
                        data.Barlen = ConversionFunctions.FeetToMm(workBook.ReadNumber(i, this.options.BarLenColumnIndex, 0)).ToString();
                        data.Gradename = workBook.ReadText(i, this.options.GradeNameColumnIndex, "");
                        data.SC = ConversionFunctions.FeetToMm(workBook.ReadNumber(i, this.options.SCColumnIndex, 0)).ToString();
                        data.Nestbar = workBook.ReadText(i, this.options.NestBarColumnIndex, "");
                        data.Metric = workBook.ReadText(i, this.options.MetricColumnIndex, "");
                        data.Affaire = workBook.ReadText(i, this.options.AffaireColumnIndex, "");
                        data.Projname = workBook.ReadText(i, this.options.ProjNameColumnIndex, "");
                        data.SP = ConversionFunctions.FeetToMm(workBook.ReadNumber(i, this.options.SPColumnIndex, 0)).ToString();
                        data.SL = ConversionFunctions.FeetToMm(workBook.ReadNumber(i, this.options.SLColumnIndex, 0)).ToString();
                        data.Barquan = workBook.ReadText(i, this.options.BarQuanColumnIndex, "");
                        data.Quan = workBook.ReadText(i, this.options.QuanColumnIndex, "");
                        data.Phase = workBook.ReadText(i, this.options.PhaseColumnIndex, "");
                        data.Drawing = workBook.ReadText(i, this.options.DrawingColumnIndex, "");
                        data.Area = workBook.ReadText(i, this.options.AreaColumnIndex, "");
                        data.Pph_name = workBook.ReadText(i, this.options.PphNameColumnIndex, "");
                        data.Lot_name = workBook.ReadText(i, this.options.LotNameColumnIndex, "");
                        data.Nestid = workBook.ReadText(i, this.options.NestIdColumnIndex, "");
                        data.Nestname = workBook.ReadText(i, this.options.NestNameColumnIndex, "");
                        data.Barunique = workBook.ReadText(i, this.options.BarUniqueColumnIndex, "");
                        data.Remnt = ConversionFunctions.FeetToMm(workBook.ReadNumber(i, this.options.RemntColumnIndex, 0)).ToString();
                        data.Assemblage = workBook.ReadText(i, this.options.AssemblageColumnIndex, "");
                        data.Notes = workBook.ReadText(i, this.options.NotesColumnIndex, "");
                        data.Heatcert = workBook.ReadText(i, this.options.HeatcertColumnIndex, "");
                        data.Ponumber = workBook.ReadText(i, this.options.PonumberColumnIndex, "");
                        data.Profile_type = workBook.ReadText(i, this.options.ProfileTypeColumnIndex, "");
                        data.Dim = workBook.ReadText(i, this.options.DimColumnIndex, "");
                        // Profil joins the upper-cased profile type and dimension, so "w" and
                        // "10x12" give "W10X12", matching the solution reader's form.
                        data.Profil = data.Profile_type.ToUpper() + data.Dim.ToUpper();
                        data.UniqueKey = workBook.ReadText(i, this.options.UniqueKeyColumnIndex, "");
                        pieces.Add(data);
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is kept instead of rethrown, so rows read before the failure remain
                // in pieces.
                st = ex.Message;
            }
            finally
            {
                // The workbook is disposed whether reading succeeded or failed.
                if (workBook != null)
                    workBook.Dispose();
            }
            // De-duplication sits outside the try, so it also runs on rows kept from a failed
            // read.
            if (options.IsPlate && pieces.Count > 0)
            {
                distinctPieces = new List<EntityPiece>();
                // GroupBy keeps groups in the order their keys first appear, so the surviving rows
                // keep the file order.
                groupEnumerator = pieces.GroupBy(c => c.AllProperties).GetEnumerator();
                try
                {
                    while (groupEnumerator.MoveNext())
                    {
                        group = groupEnumerator.Current;
                        // The first row of each group is kept; with three rows whose AllProperties
                        // are A, B, A, the result is the first A row and the B row.
                        distinctPieces.Add(group.First());
                    }
                }
                finally
                {
                    if (groupEnumerator != null)
                    {
                        groupEnumerator.Dispose();
                    }
                }
                // The list is replaced rather than edited in place, so a reference taken earlier
                // from PieceCollection still holds the duplicates.
                pieces = distinctPieces;
            }
            return st;
        }
        #endregion

        /// <summary>
        /// The only entry that selects a reader by format. The XML format (the PBD Tekla solution file) goes to the XML
        /// solution reader, and every other format is treated as Excel.
        /// </summary>
        public string Read()
        {
            // Read itself has no try, so null options throws to the caller instead of becoming a
            // returned message.
            if (this.options.Format == FabtrolJobImportFileFormat.XML)
                return ReadSolution();
            else
                return ReadExcel();
        }
        #endregion
    }
}
