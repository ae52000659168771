/*
 * Reads a bill-of-materials spreadsheet (XLS, XLSX or CSV) into a new import Cam3D model. The
 * model holds contracts, projects, drawings, assemblies, parts and, when enabled, catalogue
 * products, plus base data such as materials, treatments, paintings, profiles, customers and
 * product families. ToCam3D drives the whole import: it opens the file into the workBook field,
 * then for each chosen sheet reads the fields pinned to fixed cells once and walks the rows from
 * FirstLine, reading the column-mapped fields row by row. The private Get helpers read one cell
 * and find the matching entity by name or create it; the Set helpers build the quantity links and
 * their per-unit items. Every helper works on the cam3D and workBook fields that ToCam3D sets, so
 * they only produce results during that call. Assemblies, drawings and projects left without parts
 * are pruned before the model is returned.
 */
using System;
using System.IO;
using System.Linq;
using SmartXLS;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Index;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Import.Nomenclature.Excel
{
    /// <summary>
    /// Holds a unit and a set of import options. Every ToCam3D call rebuilds the cam3D and workBook
    /// fields that the private helpers read, so two imports running at the same time on one
    /// instance would overwrite each other's model and workbook.
    /// </summary>
    public class ExcelConverter
    {
        #region constructors

        /// <summary>
        /// Only stores its arguments. The workbook made here is replaced when ToCam3D opens its own
        /// workbook in a using block, so no cell is ever read from this first instance.
        /// </summary>
        public ExcelConverter(Unite unit, ExcelOptions excelOptions)
        {
            this.options = excelOptions;
            this.workBook = new SpWorkBook();
            this.unit = unit;
        }

        #endregion

        #region fields

        /// <summary>
        /// Given to each newly created Part, in GetPart and in the product block, and tested by
        /// SetProfileItem to decide whether lengths are converted from inches. Parts found again by
        /// name keep the unit they already had.
        /// </summary>
        private Unite unit;
        /// <summary>
        /// Supplies the field mapping (Properties), the CSV separator, the sheet choice, FirstLine,
        /// the row Exclusions and ImportZeroQuantity. This class only reads the options and never
        /// changes them.
        /// </summary>
        private ExcelOptions options;
        /// <summary>
        /// The model under construction. It stays null until the first import, and every Get or Set
        /// helper returns null, -1 or does nothing while it is null. Because a missing file returns
        /// before this field is reassigned, it can still hold the previous import's model
        /// afterwards.
        /// </summary>
        private Cam3D.Cam3D cam3D;
        /// <summary>
        /// All cell reads go through this workbook, always as (row, column). Every helper tests it
        /// for null before reading.
        /// </summary>
        private SpWorkBook workBook; 
        #endregion

        #region properties
        
        /// <summary>
        /// A new value only affects parts created and profile lengths converted in later imports.
        /// Models that have already been returned are not touched.
        /// </summary>
        public Unite Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }
        
        #endregion

        #region public methods

        /// <summary>
        /// Returns null when the file does not exist or when options.Sheet is above the sheet
        /// count, throws for an unknown extension, and otherwise returns the pruned model. Both
        /// early null returns leave the caller with no partial model, even though cam3D may already
        /// hold one in the second case.
        /// </summary>
        public Cam3D.Cam3D ToCam3D(string bomFilePath)
        {
            // Each BomField entry gives a Line, a Column and a Constraint. A Line above -1 pins
            // the value to one cell, which the fixed-cell blocks read once per sheet. A Line of -1
            // together with a Column above -1 makes the row loop read that column on each row. For
            // example, PartName with Line -1 and Column 2 takes the part name from column index 2
            // of every accepted row.
            var specials = this.options.Properties;

            // This check comes before the model is created, so a missing file builds nothing and
            // leaves the cam3D field as it was.
            if (!File.Exists(bomFilePath))
            {
                return null;
            }

            // A fresh model for each call. All the name lookups done by the helpers search only
            // this model, so entities from an earlier import are never matched.
            this.cam3D = new Cam3D.Cam3D(Cam3DType.Import);

            // The using block disposes the workbook however the block ends, including the early
            // null return and the exception for an unknown extension. The pruning after the block
            // only touches cam3D, not the workbook.
            using (this.workBook = new SpWorkBook()) // ouverture du classeur excel
            {
                // The extension is upper-cased before the switch, so ".xlsx", ".XLSX" and ".XlsX"
                // all take the same branch.
                switch (Path.GetExtension(bomFilePath).ToUpper())
                {
                    case ".XLS":
                        // FileShare.ReadWrite lets the file be opened even while another process
                        // holds it open for writing.
                        using (var xlsStream = new FileStream(bomFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        this.workBook.read(xlsStream);
                        break;
                    case ".CSV":
                        // Without a configured separator, a CSV file is not read at all. The
                        // import then goes on with an empty workbook.
                        if (!string.IsNullOrEmpty(this.options.CsvSperator))
                        {
                            // char.Parse throws a FormatException unless the configured text is
                            // exactly one character. For example, a separator of ";;" makes the
                            // whole import fail at this line.
                            this.workBook.CSVSeparator = char.Parse(this.options.CsvSperator);
                            using (var csvStream = new FileStream(bomFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            this.workBook.readCSV(csvStream);
                        }
                        break;
                    case ".XLSX":
                        // Opened with the same read-only access and sharing as the XLS branch.
                        using (var xlsxStream = new FileStream(bomFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        this.workBook.readXLSX(xlsxStream);
                        break;
                    default:
                        // Unsupported extensions abort the import with an exception. This differs
                        // from a missing file, which returns null.
                        throw new Exception("Extension_de_fichier_inconnue");
                }

                // With Sheet at 0 or below, every sheet is imported. With a value from 1 upwards,
                // only that one-based sheet is imported. For example, Sheet 2 reads index 1 only.
                // A value above the sheet count returns null.
                if (this.workBook.NumSheets > -1)
                {
                    int sheetStart = 0;
                    int sheetEnd = this.workBook.NumSheets;

                    // This test runs before the one-based adjustment, so a Sheet equal to
                    // NumSheets is still valid. For example, with 3 sheets a Sheet of 3 reads
                    // index 2 alone, while a Sheet of 4 returns null from inside the using block.
                    if (this.options.Sheet > this.workBook.NumSheets)
                        return null;

                    if (this.options.Sheet > 0)
                    {
                        // The range [Sheet - 1, Sheet) holds exactly one index, so the loop below
                        // runs only once.
                        sheetStart = this.options.Sheet - 1;
                        sheetEnd = this.options.Sheet;
                    }

                    for (int s = sheetStart; s < sheetEnd; s++)
                    {
                        // The hierarchy context is reset for each sheet. Entities are found by
                        // name, though, so names repeated across sheets reuse the same objects.
                        this.workBook.Sheet = s;

                        // The current context for this sheet. The fixed-cell blocks and the row
                        // loop both set these, and each entity found later is attached to whatever
                        // the variables hold at that moment.
                        Contract contract = null;
                        Project project = null;
                        Drawing drawing = null;
                        Assembly assembly = null;
                        Part part = null;

                        // Contrat
                        if (specials[BomField.ContractName].Line > -1)
                        {
                            // GetContract returns null when contracts are disabled in Param, when
                            // the cell is empty, or when a contract of that name already exists.
                            // In the last case contract stays null here, so a new project created
                            // below gets no ContractId from this sheet.
                            contract = this.GetContract(specials[BomField.ContractName].Column, specials[BomField.ContractName].Line);
                            if (contract != null)
                            {
                                // Only contracts that did not exist yet reach this Add, because
                                // GetContract refuses names that are already known.
                                this.cam3D.ProjectStructure.Contracts.Add(contract);
                            }
                        }

                        // Projet
                        if (specials[BomField.ProjectName].Line > -1)
                        {
                            // The project may be one already in the structure, found by name. The
                            // contract id is only applied when GetProject creates a new project,
                            // so an existing project keeps its ContractId.
                            project = this.GetProject(contract, specials[BomField.ProjectName].Column, specials[BomField.ProjectName].Line);
                            if (project != null)
                            {
                                this.cam3D.ProjectStructure.Projects.Add(project);

                                // Fixed-cell descriptions and comments are read from their own
                                // mapped cell, not from the project name cell. The
                                // null-conditional Trim keeps a null read as null instead of
                                // throwing.
                                if (specials[BomField.ProjectDes].Line > -1)
                                    project.Description = this.workBook.ReadText(specials[BomField.ProjectDes].Line, specials[BomField.ProjectDes].Column)?.Trim();
                                if (specials[BomField.ProjectComent1].Line > -1)
                                    project.Comment1 = this.workBook.ReadText(specials[BomField.ProjectComent1].Line, specials[BomField.ProjectComent1].Column)?.Trim();
                                if (specials[BomField.ProjectComent2].Line > -1)
                                    project.Comment2 = this.workBook.ReadText(specials[BomField.ProjectComent2].Line, specials[BomField.ProjectComent2].Column)?.Trim();
                                if (specials[BomField.ProjectComent3].Line > -1)
                                    project.Comment3 = this.workBook.ReadText(specials[BomField.ProjectComent3].Line, specials[BomField.ProjectComent3].Column)?.Trim();
                                // GetCustomer finds the customer by name or creates it and
                                // registers it in BaseData. An empty cell gives -1, which replaces
                                // any CustomerId the project already had.
                                if (specials[BomField.Customer].Line > -1)
                                    project.CustomerId = this.GetCustomer(specials[BomField.Customer].Column, specials[BomField.Customer].Line);
                            }
                        }

                        // Plan
                        if (specials[BomField.DrawingName].Line > -1)
                        {
                            // A drawing needs a parent project id. Without a project, the
                            // placeholder project "0" is created, and the drawing is attached to
                            // it.
                            if (project == null)
                            {
                                // Each placeholder is a new object, and nothing here looks up an
                                // existing "0" project. Several sheets can therefore each create
                                // their own, and any left without parts are removed by the
                                // pruning.
                                project = new Cam3D.ProjectStructure.Project("0");
                                this.cam3D.ProjectStructure.Projects.Add(project);
                            }

                            // GetDrawing searches drawings by name across the whole structure, not
                            // only inside this project. A drawing found this way keeps its
                            // original ProjectId, and only a new drawing takes the current
                            // project's id.
                            drawing = this.GetDrawing(project, specials[BomField.DrawingName].Column, specials[BomField.DrawingName].Line);
                            if (drawing != null)
                            {
                                this.cam3D.ProjectStructure.Drawings.Add(drawing);
                                // The drawing quantity is only read when drawing quantities are
                                // enabled by the global parameter. The value is truncated to an
                                // integer.
                                if (Param.bQuantitePlan && specials[BomField.DrawingQty].Line > -1)
                                {
                                    // An empty quantity cell reads as the default of 1 before the
                                    // integer conversion.
                                    drawing.Quantity = this.workBook.ReadNumber(specials[BomField.DrawingQty].Line, specials[BomField.DrawingQty].Column, 1).ToInt32(0);
                                }

                                if (specials[BomField.DrawingDes].Line > -1)
                                    drawing.Description = this.workBook.ReadText(specials[BomField.DrawingDes].Line, specials[BomField.DrawingDes].Column)?.Trim();
                                if (specials[BomField.DrawingComent1].Line > -1)
                                    drawing.Comment1 = this.workBook.ReadText(specials[BomField.DrawingComent1].Line, specials[BomField.DrawingComent1].Column)?.Trim();
                                if (specials[BomField.DrawingComent2].Line > -1)
                                    drawing.Comment2 = this.workBook.ReadText(specials[BomField.DrawingComent2].Line, specials[BomField.DrawingComent2].Column)?.Trim();
                                if (specials[BomField.DrawingComent3].Line > -1)
                                    drawing.Comment3 = this.workBook.ReadText(specials[BomField.DrawingComent3].Line, specials[BomField.DrawingComent3].Column)?.Trim();
                            }
                        }

                        // Ensemble
                        if (specials[BomField.AssemblyName].Line > -1)
                        {
                            // GetAssembly finds the assembly by name or creates it, but does not
                            // attach it to anything. The drawing link is made by
                            // SetAssemblyDrawings a few lines below.
                            assembly = this.GetAssembly(specials[BomField.AssemblyName].Column, specials[BomField.AssemblyName].Line);

                            if (assembly != null)
                            {
                                // Assemblies and parts need the whole chain above them. Missing
                                // levels are filled with "0" placeholders, which the final pruning
                                // removes if they end up empty.
                                if (project == null)
                                {
                                    project = new Cam3D.ProjectStructure.Project("0");
                                    this.cam3D.ProjectStructure.Projects.Add(project);
                                }
                                if (drawing == null)
                                {
                                    drawing = new Cam3D.ProjectStructure.Drawing("0");
                                    drawing.ProjectId = project.Id;
                                    this.cam3D.ProjectStructure.Drawings.Add(drawing);
                                }

                                this.cam3D.ProjectStructure.Assemblies.Add(assembly);
                                // Links the assembly to the drawing with the quantity from the
                                // AssemblyQty cell. An unmapped AssemblyQty passes -1 for the line
                                // and column, so the default quantity of 1 applies. The
                                // AssemblyItems created here are also what a later total-quantity
                                // division counts.
                                this.SetAssemblyDrawings(drawing, assembly, specials[BomField.AssemblyQty].Column, specials[BomField.AssemblyQty].Line);

                                if (specials[BomField.AssemblyDes].Line > -1)
                                    assembly.Description = this.workBook.ReadText(specials[BomField.AssemblyDes].Line, specials[BomField.AssemblyDes].Column)?.Trim();
                                if (specials[BomField.AssemblyComent1].Line > -1)
                                    assembly.Comment1 = this.workBook.ReadText(specials[BomField.AssemblyComent1].Line, specials[BomField.AssemblyComent1].Column)?.Trim();
                                if (specials[BomField.AssemblyComent2].Line > -1)
                                    assembly.Comment2 = this.workBook.ReadText(specials[BomField.AssemblyComent2].Line, specials[BomField.AssemblyComent2].Column)?.Trim();
                                if (specials[BomField.AssemblyComent3].Line > -1)
                                    assembly.Comment3 = this.workBook.ReadText(specials[BomField.AssemblyComent3].Line, specials[BomField.AssemblyComent3].Column)?.Trim();
                                if (specials[BomField.AssemblyLength].Line > -1)
                                    assembly.Length = this.workBook.ReadNumber(specials[BomField.AssemblyLength].Line, specials[BomField.AssemblyLength].Column, -1);
                                if (specials[BomField.AssemblyWidth].Line > -1)
                                    assembly.Width = this.workBook.ReadNumber(specials[BomField.AssemblyWidth].Line, specials[BomField.AssemblyWidth].Column, -1);
                                // The AssemblyHeight field is written to the assembly's Depth
                                // property.
                                if (specials[BomField.AssemblyHeight].Line > -1)
                                    assembly.Depth = this.workBook.ReadNumber(specials[BomField.AssemblyHeight].Line, specials[BomField.AssemblyHeight].Column, -1);
                                if (specials[BomField.AssemblyWeight].Line > -1)
                                    assembly.Weight = this.workBook.ReadNumber(specials[BomField.AssemblyWeight].Line, specials[BomField.AssemblyWeight].Column, -1);
                                
                                // Both calls run even when the field is unmapped. Reading at -1
                                // then gives the default -1, which these setters ignore, so the
                                // assembly keeps its current class and grade.
                                this.SetAssemblyExecutionClass(assembly, specials[BomField.AssemblyExecClass].Column, specials[BomField.AssemblyExecClass].Line);
                                this.SetAssemblyPreparationGrade(assembly, specials[BomField.AssemblyPrepGrade].Column, specials[BomField.AssemblyPrepGrade].Line);

                                if (specials[BomField.AssemblyTreatment].Line > -1)
                                    assembly.TreatmentId = this.GetTreatment(specials[BomField.AssemblyTreatment].Column, specials[BomField.AssemblyTreatment].Line);
                                if (specials[BomField.AssemblyPaint].Line > -1)
                                    assembly.PaintingId = this.GetPainting(specials[BomField.AssemblyPaint].Column, specials[BomField.AssemblyPaint].Line);
                            }
                        }

                        // Piece
                        if (specials[BomField.PartName].Line > -1)
                        {
                            // GetPart finds the part by name or creates it with the converter's
                            // unit. A part found again is reused with all of its existing links.
                            part = this.GetPart(specials[BomField.PartName].Column, specials[BomField.PartName].Line);

                            if (part != null)
                            {
                                // The same placeholder chain as for assemblies. A part can never
                                // be stored without a project, a drawing and an assembly above it.
                                if (project == null)
                                {
                                    project = new Cam3D.ProjectStructure.Project("0");
                                    this.cam3D.ProjectStructure.Projects.Add(project);
                                }
                                if (drawing == null)
                                {
                                    drawing = new Cam3D.ProjectStructure.Drawing("0");
                                    drawing.ProjectId = project.Id;
                                    this.cam3D.ProjectStructure.Drawings.Add(drawing);
                                }
                                if (assembly == null)
                                {
                                    // The placeholder assembly is linked with a quantity of 1 by
                                    // passing -1 for the line and column, so it always has one
                                    // AssemblyItem. A total-quantity division below therefore
                                    // divides by 1.
                                    assembly = new Cam3D.ProjectStructure.Assembly("0");
                                    this.cam3D.ProjectStructure.Assemblies.Add(assembly);
                                    this.SetAssemblyDrawings(drawing, assembly, -1, -1);
                                }

                                this.cam3D.ProjectStructure.Parts.Add(part);
                                // A mapped total-quantity column takes priority over the
                                // per-assembly quantity column.
                                if (specials[BomField.TotalPartQty].Column > -1)
                                {
                                    // The choice looks only at Column. When the total quantity is
                                    // column-mapped with a Line of -1, this fixed-cell call reads
                                    // at line -1 and gets the default of 1, which is then divided
                                    // by the assembly's item count.
                                    this.SetPartAssembly(assembly, part, specials[BomField.TotalPartQty].Column, specials[BomField.TotalPartQty].Line, true);
                                }
                                else
                                {
                                    this.SetPartAssembly(assembly, part, specials[BomField.PartQty].Column, specials[BomField.PartQty].Line, false);
                                }
                                // GetProfile returns null when ProfileName has no fixed line. A
                                // mapped but empty cell does not return null: it gives the
                                // translated "Inconnu" profile instead.
                                Cam3D.BaseData.Profile profile = this.GetProfile(specials[BomField.ProfileName].Column, specials[BomField.ProfileName].Line);
                                if (profile != null)
                                {
                                    // Here no check is made for a part found again by name. Each
                                    // pass through this block adds a new PartProfileItem, and
                                    // ProfileItemId points at the most recent one.
                                    this.SetProfileItem(part, profile, specials[BomField.PartLength].Column, specials[BomField.PartLength].Line, specials[BomField.PartWidth].Column, specials[BomField.PartWidth].Line);
                                }
                                // These three lookups run whether or not their fields are mapped.
                                // An unmapped or empty cell gives -1, which replaces any id the
                                // part already had; the inheritance below may then fill the
                                // treatment and painting back in.
                                part.MaterialId = this.GetMaterial(specials[BomField.MatererialName].Column, specials[BomField.MatererialName].Line);
                                part.TreatmentId = this.GetTreatment(specials[BomField.TreatmentName].Column, specials[BomField.TreatmentName].Line);
                                part.PaintingId = this.GetPainting(specials[BomField.PaintName].Column, specials[BomField.PaintName].Line);

                                // An empty part treatment or painting inherits the assembly's
                                // value, but only when the assembly has one.
                                if (assembly.TreatmentId > -1 && part.TreatmentId == -1)
                                {
                                    part.TreatmentId = assembly.TreatmentId;
                                }
                                if (assembly.PaintingId > -1 && part.PaintingId == -1)
                                {
                                    part.PaintingId = assembly.PaintingId;
                                }
                                if (specials[BomField.PartDes].Line > -1)
                                    part.Description = this.workBook.ReadText(specials[BomField.PartDes].Line, specials[BomField.PartDes].Column)?.Trim();
                                if (specials[BomField.PartComent1].Line > -1)
                                    part.Comment1 = this.workBook.ReadText(specials[BomField.PartComent1].Line, specials[BomField.PartComent1].Column)?.Trim();
                                if (specials[BomField.PartComent2].Line > -1)
                                    part.Comment2 = this.workBook.ReadText(specials[BomField.PartComent2].Line, specials[BomField.PartComent2].Column)?.Trim();
                                if (specials[BomField.PartComent3].Line > -1)
                                    part.Comment3 = this.workBook.ReadText(specials[BomField.PartComent3].Line, specials[BomField.PartComent3].Column)?.Trim();
                                if (specials[BomField.PartComent4].Line > -1)
                                    part.Comment4 = this.workBook.ReadText(specials[BomField.PartComent4].Line, specials[BomField.PartComent4].Column)?.Trim();
                                if (specials[BomField.PartWeight].Line > -1)
                                    part.NetWeight = this.workBook.ReadNumber(specials[BomField.PartWeight].Line, specials[BomField.PartWeight].Column, -1);
                                if (specials[BomField.PartSurface].Line > -1)
                                    part.Surface = this.workBook.ReadNumber(specials[BomField.PartSurface].Line, specials[BomField.PartSurface].Column, -1);
                            }
                        }

                        // Per-row pass. Only fields whose Line is -1 (column mapping) are read
                        // here. Fields with a fixed Line were read once above. Contract, project,
                        // drawing and assembly carry over from row to row until a row sets a new
                        // one.
                        for (int i = this.options.FirstLine; i <= this.workBook.LastRow; i++)
                        {
                            // An exclusion whose ColumnConstraint is -1 or null matches every row,
                            // and so drops every row of the sheet. For example, an exclusion on
                            // column 5 with the text "total" drops any row whose column 5 reads "
                            // TOTAL ".
                            bool isValidLine = true;
                            // A row matching any exclusion is dropped before any field is read.
                            foreach (BomConstraint exc in this.options.Exclusions)
                            {
                                if (this.HasContraint(i, exc))
                                {
                                    isValidLine = false;
                                    break;
                                }
                            }

                            if (isValidLine)
                            {
                                // Contrat
                                if (specials[BomField.ContractName].Column > -1 && specials[BomField.ContractName].Line == -1)
                                {
                                    // The field's own constraint chooses which rows count as
                                    // contract rows. For example, a constraint on column 0 with
                                    // the text "C" reads a contract name only on rows whose column
                                    // 0 holds "C".
                                    if (this.HasContraint(i, specials[BomField.ContractName].Constraint))
                                    {
                                        var newContract = this.GetContract(specials[BomField.ContractName].Column, i);
                                        if (newContract != null)
                                        {
                                            // A name that already exists makes GetContract return
                                            // null, so contract keeps its previous value rather
                                            // than switching to the existing contract.
                                            contract = newContract;
                                            this.cam3D.ProjectStructure.Contracts.Add(contract);
                                        }
                                    }
                                }

                                // Projet
                                if (specials[BomField.ProjectName].Column > -1 && specials[BomField.ProjectName].Line == -1)
                                {
                                    if (this.HasContraint(i, specials[BomField.ProjectName].Constraint))
                                    {
                                        // The current contract is passed in, but it only becomes
                                        // the ContractId of a project that GetProject creates.
                                        var newProject = this.GetProject(contract, specials[BomField.ProjectName].Column, i);
                                        if (newProject != null)
                                        {
                                            // A new project, one not yet saved (Id -1) or named
                                            // differently, breaks the drawing and assembly
                                            // context. The next part then cannot land in the
                                            // previous project's assembly.
                                            if (newProject.Id == -1 || project?.Name != newProject.Name)
                                            {
                                                drawing = null;
                                                assembly = null;
                                            }
                                            // The project stays current for every following row
                                            // until another accepted row names a project.
                                            project = newProject;
                                            this.cam3D.ProjectStructure.Projects.Add(project);

                                            // The descriptive fields are read from the same row as
                                            // the project name, each only when its own constraint
                                            // accepts that row.
                                            if (this.HasContraint(i, specials[BomField.ProjectDes].Constraint))
                                                project.Description = this.workBook.ReadText(i, specials[BomField.ProjectDes].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.ProjectComent1].Constraint))
                                                project.Comment1 = this.workBook.ReadText(i, specials[BomField.ProjectComent1].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.ProjectComent2].Constraint))
                                                project.Comment2 = this.workBook.ReadText(i, specials[BomField.ProjectComent2].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.ProjectComent3].Constraint))
                                                project.Comment3 = this.workBook.ReadText(i, specials[BomField.ProjectComent3].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.Customer].Constraint))
                                                project.CustomerId = this.GetCustomer(specials[BomField.Customer].Column, i);
                                        }
                                    }
                                }

                                // Plan
                                if (specials[BomField.DrawingName].Column > -1 && specials[BomField.DrawingName].Line == -1)
                                {
                                    if (this.HasContraint(i, specials[BomField.DrawingName].Constraint))
                                    {
                                        // A drawing row that comes before any project row gets a
                                        // new "0" placeholder project, which then stays current
                                        // for the rows that follow.
                                        if (project == null)
                                        {
                                            project = new Cam3D.ProjectStructure.Project("0");
                                            this.cam3D.ProjectStructure.Projects.Add(project);
                                        }

                                        // The lookup is by name only. A drawing already found
                                        // under another project keeps that project as its parent.
                                        var newDrawing = this.GetDrawing(project, specials[BomField.DrawingName].Column, i);
                                        if (newDrawing != null)
                                        {
                                            // A different drawing resets only the current
                                            // assembly. The current project is kept as the parent.
                                            if (newDrawing.Id == -1 || drawing?.Name != newDrawing.Name)
                                            {
                                                assembly = null;
                                            }
                                            // The drawing stays current until another accepted row
                                            // names a drawing, or until a new project clears it.
                                            drawing = newDrawing;
                                            this.cam3D.ProjectStructure.Drawings.Add(newDrawing);
                                            if (Param.bQuantitePlan && this.HasContraint(i, specials[BomField.DrawingQty].Constraint))
                                            {
                                                // The quantity is read on the drawing's own row and
                                                // replaces the quantity of a drawing found again by
                                                // name.
                                                drawing.Quantity = this.workBook.ReadNumber(i, specials[BomField.DrawingQty].Column, 1).ToInt32(0);
                                            }

                                            if (this.HasContraint(i, specials[BomField.DrawingDes].Constraint))
                                                drawing.Description = this.workBook.ReadText(i, specials[BomField.DrawingDes].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.DrawingComent1].Constraint))
                                                drawing.Comment1 = this.workBook.ReadText(i, specials[BomField.DrawingComent1].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.DrawingComent2].Constraint))
                                                drawing.Comment2 = this.workBook.ReadText(i, specials[BomField.DrawingComent2].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.DrawingComent3].Constraint))
                                                drawing.Comment3 = this.workBook.ReadText(i, specials[BomField.DrawingComent3].Column)?.Trim();
                                        }
                                    }
                                }

                                // Ensemble
                                if (specials[BomField.AssemblyName].Column > -1 && specials[BomField.AssemblyName].Line == -1)
                                {
                                    // An assembly row is only handled when the assembly name
                                    // constraint accepts the row. Otherwise the current assembly
                                    // carries on to the next rows.
                                    if (this.HasContraint(i, specials[BomField.AssemblyName].Constraint))
                                    {
                                        // Returns null for an empty name cell, which leaves the
                                        // current assembly unchanged.
                                        var newAssembly = this.GetAssembly(specials[BomField.AssemblyName].Column, i);
                                        if (newAssembly != null)
                                        {
                                            // Missing parent levels are filled with fresh "0"
                                            // placeholders, just as in the fixed-cell block.
                                            if (project == null)
                                            {
                                                project = new Cam3D.ProjectStructure.Project("0");
                                                this.cam3D.ProjectStructure.Projects.Add(project);
                                            }

                                            if (drawing == null)
                                            {
                                                drawing = new Cam3D.ProjectStructure.Drawing("0");
                                                drawing.ProjectId = project.Id;
                                                this.cam3D.ProjectStructure.Drawings.Add(drawing);
                                            }

                                            assembly = newAssembly;
                                            this.cam3D.ProjectStructure.Assemblies.Add(assembly);
                                            // Under the same drawing, a repeated assembly name
                                            // keeps its first quantity, because
                                            // SetAssemblyDrawings creates no second link.
                                            this.SetAssemblyDrawings(drawing, assembly, specials[BomField.AssemblyQty].Column, i);
                                            
                                            if (this.HasContraint(i, specials[BomField.AssemblyDes].Constraint))
                                                assembly.Description = this.workBook.ReadText(i, specials[BomField.AssemblyDes].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.AssemblyComent1].Constraint))
                                                assembly.Comment1 = this.workBook.ReadText(i, specials[BomField.AssemblyComent1].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.AssemblyComent2].Constraint))
                                                assembly.Comment2 = this.workBook.ReadText(i, specials[BomField.AssemblyComent2].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.AssemblyComent3].Constraint))
                                                assembly.Comment3 = this.workBook.ReadText(i, specials[BomField.AssemblyComent3].Column)?.Trim();
                                            if (this.HasContraint(i, specials[BomField.AssemblyLength].Constraint))
                                                assembly.Length = this.workBook.ReadNumber(i, specials[BomField.AssemblyLength].Column, -1);
                                            if (this.HasContraint(i, specials[BomField.AssemblyWidth].Constraint))
                                                assembly.Width = this.workBook.ReadNumber(i, specials[BomField.AssemblyWidth].Column, -1);
                                            if (this.HasContraint(i, specials[BomField.AssemblyHeight].Constraint))
                                                assembly.Depth = this.workBook.ReadNumber(i, specials[BomField.AssemblyHeight].Column, -1);
                                            if (this.HasContraint(i, specials[BomField.AssemblyWeight].Constraint))
                                                assembly.Weight = this.workBook.ReadNumber(i, specials[BomField.AssemblyWeight].Column, -1);

                                            // Only positive numbers change the class and grade, so
                                            // an empty cell keeps the current values of an
                                            // assembly found again.
                                            if (this.HasContraint(i, specials[BomField.AssemblyExecClass].Constraint))
                                                this.SetAssemblyExecutionClass(assembly, specials[BomField.AssemblyExecClass].Column, i);
                                            if (this.HasContraint(i, specials[BomField.AssemblyPrepGrade].Constraint))
                                                this.SetAssemblyPreparationGrade(assembly, specials[BomField.AssemblyPrepGrade].Column, i);
                                            // An empty cell stores -1 here. Parts on later rows
                                            // then copy this -1 when they have no treatment or
                                            // painting of their own.
                                            if (this.HasContraint(i, specials[BomField.AssemblyTreatment].Constraint))
                                                assembly.TreatmentId = this.GetTreatment(specials[BomField.AssemblyTreatment].Column, i);
                                            if (this.HasContraint(i, specials[BomField.AssemblyPaint].Constraint))
                                                assembly.PaintingId = this.GetPainting(specials[BomField.AssemblyPaint].Column, i);
                                        }
                                    }
                                }

                                // Piece
                                if (specials[BomField.PartName].Column > -1 && specials[BomField.PartName].Line == -1)
                                {
                                    if (this.HasContraint(i, specials[BomField.PartName].Constraint))
                                    {
                                        // Returns the part already in the structure when the name
                                        // is known, and a new unsaved part otherwise.
                                        var newPart = this.GetPart(specials[BomField.PartName].Column, i);

                                        // A row with a matching part column but an empty name is
                                        // skipped entirely. The product block below is not tried
                                        // for that row.
                                        if (newPart == null)
                                            continue;

                                        // Id > -1 is taken to mean the part already exists in the
                                        // structure. Only a new part gets a profile item, so a
                                        // name repeated on later rows does not add a second
                                        // profile item.
                                        var add = newPart.Id > -1;

                                        // Missing parent levels are filled in from the top down:
                                        // project, then drawing, then assembly.
                                        if (project == null)
                                        {
                                            project = new Cam3D.ProjectStructure.Project("0");
                                            this.cam3D.ProjectStructure.Projects.Add(project);
                                        }

                                        if (drawing == null)
                                        {
                                            drawing = new Cam3D.ProjectStructure.Drawing("0");
                                            drawing.ProjectId = project.Id;
                                            this.cam3D.ProjectStructure.Drawings.Add(drawing);
                                        }

                                        if (assembly == null)
                                        {
                                            assembly = new Cam3D.ProjectStructure.Assembly("0");
                                            this.cam3D.ProjectStructure.Assemblies.Add(assembly);
                                            // The quantity of 1 gives the placeholder a single
                                            // AssemblyItem, so a total-quantity division over it
                                            // keeps the full total.
                                            this.SetAssemblyDrawings(drawing, assembly, -1, -1);
                                        }

                                        // The part stays set after the row, but only the row's own
                                        // part name decides what the next row does.
                                        part = newPart;

                                        this.cam3D.ProjectStructure.Parts.Add(part);
                                        // For example, a total of 12 under an assembly with 4
                                        // AssemblyItems links 3 parts per assembly. The quantity
                                        // is read from this row in both branches.
                                        if (specials[BomField.TotalPartQty].Column > -1)
                                        {
                                            this.SetPartAssembly(assembly, part, specials[BomField.TotalPartQty].Column, i, true);
                                        }
                                        else
                                        {
                                            this.SetPartAssembly(assembly, part, specials[BomField.PartQty].Column, i, false);
                                        }

                                        // add is true for parts that already have an id, so only a
                                        // new part reaches the profile lookup.
                                        if (!add)
                                        {
                                            if (this.HasContraint(i, specials[BomField.ProfileName].Constraint))
                                            {
                                                var profile = this.GetProfile(specials[BomField.ProfileName].Column, i);
                                                if (profile != null)
                                                {
                                                    // Length and width come from the same row as the
                                                    // part name. Unmapped or empty cells read as 0.
                                                    this.SetProfileItem(part, profile, specials[BomField.PartLength].Column, i, specials[BomField.PartWidth].Column, i);
                                                }
                                            }
                                        }

                                        // Each lookup runs only when its constraint accepts the
                                        // row. A rejected row keeps the part's previous id, which
                                        // for a new part is whatever its constructor set.
                                        if (this.HasContraint(i, specials[BomField.MatererialName].Constraint))
                                            part.MaterialId = this.GetMaterial(specials[BomField.MatererialName].Column, i);
                                        if (this.HasContraint(i, specials[BomField.TreatmentName].Constraint))
                                            part.TreatmentId = this.GetTreatment(specials[BomField.TreatmentName].Column, i);
                                        if (this.HasContraint(i, specials[BomField.PaintName].Constraint))
                                            part.PaintingId = this.GetPainting(specials[BomField.PaintName].Column, i);
                                        // Unlike the fixed-cell block above, this copies the
                                        // assembly's value without checking it. The part may end
                                        // up with -1 when the assembly has none.
                                        if (part.TreatmentId == -1)
                                            part.TreatmentId = assembly.TreatmentId;
                                        if (part.PaintingId == -1)
                                            part.PaintingId = assembly.PaintingId;

                                        // Descriptive fields replace earlier values on a part
                                        // found again by name, so the last accepted row wins.
                                        if (this.HasContraint(i, specials[BomField.PartDes].Constraint))
                                            part.Description = this.workBook.ReadText(i, specials[BomField.PartDes].Column)?.Trim();
                                        if (this.HasContraint(i, specials[BomField.PartComent1].Constraint))
                                            part.Comment1 = this.workBook.ReadText(i, specials[BomField.PartComent1].Column)?.Trim();
                                        if (this.HasContraint(i, specials[BomField.PartComent2].Constraint))
                                            part.Comment2 = this.workBook.ReadText(i, specials[BomField.PartComent2].Column)?.Trim();
                                        if (this.HasContraint(i, specials[BomField.PartComent3].Constraint))
                                            part.Comment3 = this.workBook.ReadText(i, specials[BomField.PartComent3].Column)?.Trim();
                                        if (this.HasContraint(i, specials[BomField.PartComent4].Constraint))
                                            part.Comment4 = this.workBook.ReadText(i, specials[BomField.PartComent4].Column)?.Trim();
                                        if (this.HasContraint(i, specials[BomField.PartWeight].Constraint))
                                            part.NetWeight = this.workBook.ReadNumber(i, specials[BomField.PartWeight].Column, -1);
                                        if (this.HasContraint(i, specials[BomField.PartSurface].Constraint))
                                            part.Surface = this.workBook.ReadNumber(i, specials[BomField.PartSurface].Column, -1);
                                        // Once a part has been read, the row is finished. A row is
                                        // never treated as both a part and a catalogue product.
                                        continue;
                                    }
                                }

                                // Product rows are only read when product management is enabled
                                // and the product name is mapped as a column.
                                if (Param.GestionProduit && specials[BomField.ProductName].Column > -1 && specials[BomField.ProductName].Line == -1)
                                {
                                    // This block is reached only on rows that did not finish as
                                    // part rows, for example when no part column is mapped or when
                                    // the part name constraint rejects the row.
                                    if (this.HasContraint(i, specials[BomField.ProductName].Constraint))
                                    {
                                        // Fields that are unmapped or rejected by their constraint
                                        // stay empty, and the empty value takes part in the
                                        // six-field Find below.
                                        var sName = string.Empty;
                                        var sCode = string.Empty;
                                        var sClass = string.Empty;
                                        var sNorm = string.Empty;
                                        var sTraitement = string.Empty;
                                        var sFamille = string.Empty;

                                        if (this.HasContraint(i, specials[BomField.ProductName].Constraint))
                                            sName = this.workBook.readText(i, specials[BomField.ProductName].Column, "")?.Trim();
                                        if (this.HasContraint(i, specials[BomField.ProductTreatment].Constraint))
                                            sTraitement = this.workBook.readText(i, specials[BomField.ProductTreatment].Column, "")?.Trim();
                                        if (this.HasContraint(i, specials[BomField.ProductClass].Constraint))
                                            sClass = this.workBook.ReadText(i, specials[BomField.ProductClass].Column, "")?.Trim();
                                        if (this.HasContraint(i, specials[BomField.ProductCode].Constraint))
                                            sCode = this.workBook.ReadText(i, specials[BomField.ProductCode].Column, "")?.Trim();
                                        if (this.HasContraint(i, specials[BomField.ProductNorm].Constraint))
                                            sNorm = this.workBook.ReadText(i, specials[BomField.ProductNorm].Column, "")?.Trim();
                                        if (this.HasContraint(i, specials[BomField.ProductFamily].Constraint))
                                            sFamille = this.workBook.ReadText(i, specials[BomField.ProductFamily].Column, "")?.Trim();

                                        // Catalogue products are matched on all six fields. Any
                                        // difference in one of them creates a new Product.
                                        if (!string.IsNullOrEmpty(sName))
                                        {
                                            // ajout du produit si il n'existe pas.
                                            var product = this.cam3D.BaseData.Products.Find(sName, sClass, sNorm, sCode, sTraitement, sFamille);
                                            if (product == null)
                                            {
                                                // A new product stores the four text fields
                                                // directly. Treatment and family are stored as ids
                                                // taken from BaseData.
                                                product = new Product();

                                                product.Name = sName;
                                                product.Code = sCode;
                                                product.ProductClass = sClass;
                                                product.Norm = sNorm;

                                                // Treatment and family are read for a new product
                                                // even when their constraint fails. Unmapped columns
                                                // give -1 for the treatment and the "Inconnu"
                                                // family.
                                                product.TreatmentId = this.GetTreatment(specials[BomField.ProductTreatment].Column, i);
                                                product.FamilyId = this.GetProductFamily(specials[BomField.ProductFamily].Column, i);

                                                if (this.HasContraint(i, specials[BomField.ProductWeight].Constraint))
                                                    product.Weight = this.workBook.ReadNumber(i, specials[BomField.ProductWeight].Column, 0);

                                                // Registering the product in BaseData lets later
                                                // rows with the same six values find it instead of
                                                // creating another one.
                                                this.cam3D.BaseData.Products.Add(product);
                                            }

                                            // ajout de la pièce si elle n'existe pas.
                                            var prod = this.cam3D.ProjectStructure.Parts.FindByName(product.GetFormatedPartName());
                                            if (prod == null)
                                            {
                                                // Only a new part gets the converter's unit and the
                                                // product id. A part found again keeps its
                                                // ProductId.
                                                prod = new Part(product.GetFormatedPartName());
                                                prod.Unit = this.unit;

                                                prod.ProductId = product.Id;
                                            }

                                            // The surcharge applies to found parts as well, so the
                                            // last accepted row sets the value.
                                            if (this.HasContraint(i, specials[BomField.PartProductSurcharge].Constraint))
                                                prod.ProductSurcharge = this.workBook.ReadNumber(i, specials[BomField.PartProductSurcharge].Column, 0).ToDouble(0.0);

                                            // ajout de la pièce à l'ensemble
                                            if (prod != null)
                                            {
                                                // On crée un projet par défaut si on en a pas.
                                                if (project == null)
                                                {
                                                    // The product block uses the same "0" project
                                                    // placeholder as the part blocks.
                                                    project = new Cam3D.ProjectStructure.Project("0");
                                                    this.cam3D.ProjectStructure.Projects.Add(project);
                                                }

                                                // S'il n'y a pas de Plan on en crée un.
                                                if (drawing == null)
                                                {
                                                    // The fallback drawing and assembly are named from
                                                    // the project's name. They are found again by name,
                                                    // so all product rows without a context in one
                                                    // project share them.
                                                    drawing = this.cam3D.ProjectStructure.Drawings.FindByName("Nomenclature_de_niveau" + project.Name);
                                                    // For example, in project "P1" the fallback drawing
                                                    // is named "Nomenclature_de_niveauP1" and is created
                                                    // only once.
                                                    if (drawing == null)
                                                    {
                                                        drawing = new Cam3D.ProjectStructure.Drawing("Nomenclature_de_niveau" + project.Name);
                                                        drawing.ProjectId = project.Id;
                                                        this.cam3D.ProjectStructure.Drawings.Add(drawing);
                                                    }
                                                }

                                                // S'il n'y a pas d'ensemble on en crée un nouveau avec le Nom du plan.
                                                if (assembly == null)
                                                {
                                                    // The assembly name repeats the drawing's suffix.
                                                    // For example, a drawing "Nomenclature_de_niveau" +
                                                    // "P1" gets an assembly with the same name.
                                                    string sId = drawing.Name.Replace("Nomenclature_de_niveau", "");
                                                    // When the current drawing is a real one, Replace
                                                    // changes nothing, so a drawing named "D7" gets the
                                                    // fallback assembly "Nomenclature_de_niveauD7".
                                                    assembly = this.cam3D.ProjectStructure.Assemblies.FindByName("Nomenclature_de_niveau" + sId);
                                                    if (assembly == null)
                                                    {
                                                        assembly = new Cam3D.ProjectStructure.Assembly("Nomenclature_de_niveau" + sId);
                                                        this.cam3D.ProjectStructure.Assemblies.Add(assembly);

                                                        // A quantity of 1 through the -1 line and column
                                                        // gives the fallback assembly a single AssemblyItem.
                                                        this.SetAssemblyDrawings(drawing, assembly, -1, -1);
                                                    }
                                                }

                                                // Ajout de la pièce dans la structure du projet.
                                                this.cam3D.ProjectStructure.Parts.Add(prod);

                                                // Ajout de la pièce dans l'ensemble avec la quantité.
                                                this.SetPartAssembly(assembly, prod, specials[BomField.ProductQty].Column, i, false);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Pruning runs bottom-up: assemblies without parts first, then drawings, then
            // projects. This removes the placeholder "0" containers made for rows that never
            // yielded a part. A project that only lost its drawings in the previous step is caught
            // here too.
            this.cam3D.ProjectStructure.Assemblies.Where(a => (a.GetParts() == null || a.GetParts().Count == 0)).ToList().ForEach(a => this.cam3D.ProjectStructure.Assemblies.RemoveById(a.Id));
            // ToList takes a snapshot before removal, so RemoveById never changes the sequence
            // that Where is still enumerating. Drawings are tested only after the empty assemblies
            // have been removed.
            this.cam3D.ProjectStructure.Drawings.Where(d => (d.GetParts() == null || d.GetParts().Count == 0)).ToList().ForEach(d => this.cam3D.ProjectStructure.Drawings.RemoveById(d.Id));
            // Projects are tested last, after the assembly and drawing passes, so what remains is
            // the structure that leads to parts.
            this.cam3D.ProjectStructure.Projects.Where(p => (p.GetParts() == null || p.GetParts().Count == 0)).ToList().ForEach(p => this.cam3D.ProjectStructure.Projects.RemoveById(p.Id));

            // A file with no usable rows still returns a model, with every container pruned away.
            return this.cam3D;
        }

        #endregion

        /// <summary>
        /// Retourne un nouveau contrat ; s'il existe déjà retourne NULL.
        /// </summary>
        private Contract GetContract(int colIndex, int lineIndex)
        {
            // Callers treat null as "keep the current contract", whichever of the three reasons
            // produced it.
            Contract result = null;
            if (this.cam3D != null && this.workBook != null)
            {
                if (Param.Contract)
                {
                    // The cell is read with an empty default and trimmed, so a blank or
                    // whitespace-only cell gives no contract.
                    var sName = this.workBook.readText(lineIndex, colIndex, "")?.Trim();
                    if (!string.IsNullOrEmpty(sName))
                    {
                        if (this.cam3D.ProjectStructure.Contracts.FindByName(sName) == null)
                        {
                            result = new Contract(sName);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Retourne le projet à partir du nom et du Contrat.
        /// </summary>
        private Cam3D.ProjectStructure.Project GetProject(Contract c, int indexCol, int indexLine)
        {
            // The lookup is by name only, across all contracts. A project found by name is
            // returned unchanged, whatever contract is passed in.
            Cam3D.ProjectStructure.Project result = null;
            if (this.cam3D != null && this.workBook != null)
            {
                // Read project infos in file
                var sProjName = this.workBook.readText(indexLine, indexCol, "")?.Trim();
                if (!string.IsNullOrEmpty(sProjName))
                {
                    // Find existing project or create new project
                    result = this.cam3D.ProjectStructure.Projects.FindByName(sProjName);
                    if (result == null)
                    {
                        result = new Cam3D.ProjectStructure.Project(sProjName);
                        if (c != null)
                        {
                            result.ContractId = c.Id;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Retourne le plan.
        /// </summary>
        private Cam3D.ProjectStructure.Drawing GetDrawing(Cam3D.ProjectStructure.Project p, int indexCol, int indexLine)
        {
            // Without a parent project no drawing is returned at all, even when the cell holds a
            // name.
            Cam3D.ProjectStructure.Drawing result = null;
            if (this.cam3D != null && this.workBook != null)
            {
                if (p != null)
                {
                    var sDrawName = this.workBook.readText(indexLine, indexCol, "")?.Trim();
                    if (!string.IsNullOrEmpty(sDrawName))
                    {
                        result = this.cam3D.ProjectStructure.Drawings.FindByName(sDrawName);
                        if (result == null)
                        {
                            result = new Cam3D.ProjectStructure.Drawing(sDrawName);
                            result.ProjectId = p.Id;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Retourne l'ensemble.
        /// </summary>
        private Cam3D.ProjectStructure.Assembly GetAssembly(int indexCol, int indexLine)
        {
            // Unlike the drawing lookup, this needs no parent. ToCam3D makes the drawing link
            // afterwards.
            Cam3D.ProjectStructure.Assembly result = null;
            if (this.cam3D != null && this.workBook != null)
            {
                var sAssemblyName = this.workBook.readText(indexLine, indexCol, "")?.Trim();
                if (!string.IsNullOrEmpty(sAssemblyName))
                {
                    result = this.cam3D.ProjectStructure.Assemblies.FindByName(sAssemblyName);
                    if (result == null)
                    {
                        result = new Cam3D.ProjectStructure.Assembly(sAssemblyName);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Retourne la pièce.
        /// </summary>
        private Cam3D.ProjectStructure.Part GetPart(int indexCol, int indexLine)
        {
            // Only a new part gets the unit. A part found by name keeps its own.
            Cam3D.ProjectStructure.Part result = null;
            if (this.cam3D != null && this.workBook != null)
            {
                var sPartName = this.workBook.readText(indexLine, indexCol, "")?.Trim();
                if (!string.IsNullOrEmpty(sPartName))
                {
                    result = this.cam3D.ProjectStructure.Parts.FindByName(sPartName);
                    if (result == null)
                    {
                        result = new Cam3D.ProjectStructure.Part(sPartName);
                        result.Unit = this.unit;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Ajoute l'ensemble au plan avec la quantité.
        /// </summary>
        private void SetAssemblyDrawings(Cam3D.ProjectStructure.Drawing d, Cam3D.ProjectStructure.Assembly a, int indexCol, int indexLine)
        {
            // Does nothing while either the model or the workbook is null, or when the drawing or
            // assembly is null.
            if (this.cam3D != null && this.workBook != null)
            {
                if (d != null && a != null)
                {
                    // The quantity is read at (indexLine, indexCol), which ToCam3D passes in as
                    // (-1, -1) for placeholder assemblies.
                    var iQte = this.workBook.readNumber(indexLine, indexCol, 1).ToInt32(0);
                    // An empty, zero or negative quantity cell counts as one assembly. A column
                    // index of -1 reads nothing, so the default of 1 applies.
                    if (iQte <= 0)
                        iQte = 1;

                    // ajout de l'ensemble a la nomenclature.
                    var ci = a.Drawings.FindDrawing(d.Id, null);
                    // The link is kept per drawing. An assembly named under two drawings gets two
                    // links: with a quantity of 2 under D1 and 3 under D2, it holds 5
                    // AssemblyItems, numbered 0 and 1, then 0, 1 and 2.
                    if (ci == null)
                    {
                        ci = new AssemblyDrawing(d.Id, iQte);
                        a.Drawings.Add(ci);

                        // One AssemblyItem is added per unit of quantity when the AssemblyDrawing
                        // link is created. Calling this again for the same assembly and drawing
                        // adds no further items.
                        for (int i = 0; i < iQte; i++)
                        {
                            // The index i counts from 0 within this link, and each item starts
                            // with one AssemblyGuid.
                            var node = new AssemblyItem(i, ci.Id);
                            a.AssemblyItems.Add(node);
                            node.Guids.Add(new AssemblyGuid());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retourne le profil.
        /// </summary>
        private Cam3D.BaseData.Profile GetProfile(int indexCol, int indexLine)
        {
            // Null is returned for a negative line, and also while the model or the workbook is
            // null.
            Cam3D.BaseData.Profile result = null;
            // A negative line returns null. In the fixed-cell pass, an unmapped profile field
            // therefore gives no profile item.
            if (this.cam3D != null && this.workBook != null && indexLine > -1)
            {
                // An empty profile cell falls back to the translated "Inconnu" name. Names are
                // upper-cased, so the lookup does not depend on case.
                var sProfileName = this.workBook.readText(indexLine, indexCol, Traduction.TradWord("Inconnu"))?.Trim()?.ToUpper();
                if (!string.IsNullOrEmpty(sProfileName))
                {
                    // Known profiles are searched by the upper-cased name, so a catalogue entry
                    // stored with lower-case letters will not match it.
                    result = this.cam3D.BaseData.Profiles.FindByName(sProfileName);
                    if (result == null)
                    {
                        // Unknown profile names are registered as UnknownProfile, which allows
                        // later rows to find them.
                        result = new UnknownProfile();
                        result.Name = sProfileName.ToUpper();
                        this.cam3D.BaseData.Profiles.Add(result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Ajoute un profil à une pièce.
        /// </summary>
        private void SetProfileItem(Cam3D.ProjectStructure.Part p, Cam3D.BaseData.Profile c, int indexCol1, int indexLine1, int indexCol2, int indexLine2)
        {
            // Each call creates a new PartProfileItem and points the part's ProfileItemId at it.
            // Callers decide whether a part should get one.
            if (this.cam3D != null && this.workBook != null)
            {
                if (c != null)
                {
                    if (p != null)
                    {
                        // Both readNumber calls use 0 as the default, so an unmapped length or
                        // width gives 0.
                        var fLongueur = this.workBook.readNumber(indexLine1, indexCol1, 0);

                        PartProfileItem ppI = new PartProfileItem();

                        double fLargeur = this.workBook.readNumber(indexLine2, indexCol2, 0);

                        // Lengths are stored in millimetres. Inch input is converted, and values
                        // of zero or less become 0.
                        if (this.unit == Unite.Metrique)
                        {
                            // For example, a length of -5 or an empty cell stores 0, and 2500
                            // stores 2500.
                            ppI.Length = fLongueur > 0 ? fLongueur : 0;
                            ppI.Width = fLargeur > 0 ? fLargeur : 0;
                        }
                        else
                        {
                            // Positive inch values go through ConversionFunctions.InchesToMm. Zero
                            // and negative values store 0 without conversion.
                            ppI.Length = 0 < fLongueur ? ConversionFunctions.InchesToMm(fLongueur) : 0;
                            ppI.Width = 0 < fLargeur ? ConversionFunctions.InchesToMm(fLargeur) : 0;
                        }

                        // Each item starts as a Part item of type Beam. Only the plate test below
                        // changes the profile type.
                        ppI.ProfileId = c.Id;
                        ppI.Type = ProfileItemType.Part;
                        ppI.ProfileType = ProfileType.Beam;

                        // Plate sections are marked as plate items. Every other section type is
                        // stored as a beam.
                        if (c.Type == SectionType.Plate)
                        {
                            ppI.ProfileType = ProfileType.Plate;
                        }
                        this.cam3D.ProfileItems.PartProfileItems.Add(ppI);
                        p.ProfileItemId = ppI.Id;
                    }
                }
            }
        }

        /// <summary>
        /// Ajoute une pièce à l'ensemble avec la quantité.
        /// </summary>
        private void SetPartAssembly(Cam3D.ProjectStructure.Assembly a, Cam3D.ProjectStructure.Part p, int indexCol, int indexLine, bool bIsTotalQty)
        {
            // Does nothing while the model or the workbook is null, or when the assembly or part
            // is null. Quantities are read from the given cell, with 1 as the default.
            if (this.cam3D != null && this.workBook != null)
            {
                if (a != null)
                {
                    if (p != null)
                    {
                        // An empty quantity cell reads as 1, so a part row without a quantity
                        // links one part.
                        var iQte = this.workBook.readNumber(indexLine, indexCol, 1).ToInt32(0);
                        if (bIsTotalQty)
                        {
                            // A total quantity is spread over every instance of the assembly. For
                            // example, a cell of 12 with 4 assembly items gives 3 per assembly.
                            // The division is integer, so 10 over 4 gives 2, and a total smaller
                            // than the instance count gives 0. The count must already hold the
                            // assembly items, so SetAssemblyDrawings has to run before this call.
                            iQte = iQte / a.AssemblyItems.Count;
                        }
                        // With ImportZeroQuantity set, zero or negative quantities become 1.
                        // Without it, such parts are left with no PartAssembly link and are later
                        // pruned with their empty assembly.
                        if (this.options.ImportZeroQuantity && iQte <= 0)
                            iQte = 1;

                        if (iQte > 0)
                        {
                            var pa = p.Assemblies.FindAssembly(a.Id, null);
                            // If the part is already linked to this assembly, the new row's
                            // quantity is ignored rather than added. A repeated part name under
                            // the same assembly keeps its first quantity.
                            if (pa == null)
                            {
                                // The new link records the quantity that was finally computed. For
                                // example, a total of 10 over 4 AssemblyItems stores 2.
                                pa = new PartAssembly(a.Id, iQte);

                                p.Assemblies.Add(pa);

                                // One PartItem per unit, numbered from 0 within this link. A
                                // quantity of 3 creates items 0, 1 and 2.
                                for (int i = 0; i < iQte; i++)
                                {
                                    var node = new PartItem(i, pa.Id);
                                    p.PartItems.Add(node);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retourne le Matériau.
        /// </summary>
        private int GetMaterial(int indexCol, int indexLine)
        {
            // Unlike the structure lookups, these base-data helpers register a new entry in
            // BaseData straight away and return its id rather than the object.
            Cam3D.BaseData.Material result = null;

            if (this.cam3D != null && this.workBook != null)
            {
                var sMaterialName = this.workBook.readText(indexLine, indexCol, "")?.Trim();
                if (!string.IsNullOrEmpty(sMaterialName))
                {
                    result = this.cam3D.BaseData.Materials.FindByName(sMaterialName);
                    if (result == null)
                    {
                        result = new Cam3D.BaseData.Material(sMaterialName);
                        this.cam3D.BaseData.Materials.Add(result);
                    }
                    return result.Id;
                }
            }
            return -1;
        }

        /// <summary>
        /// Retourne le Traitement.
        /// </summary>
        private int GetTreatment(int indexCol, int indexLine)
        {
            // Returns -1 for an empty cell. ToCam3D compares against -1 when deciding whether a
            // part inherits the assembly's treatment.
            Cam3D.BaseData.Treatment result = null;

            if (this.cam3D != null && this.workBook != null)
            {
                var sTreatmentName = this.workBook.readText(indexLine, indexCol, "")?.Trim();
                if (!string.IsNullOrEmpty(sTreatmentName))
                {
                    result = this.cam3D.BaseData.Treatments.FindByName(sTreatmentName);
                    if (result == null)
                    {
                        result = new Cam3D.BaseData.Treatment(sTreatmentName);
                        this.cam3D.BaseData.Treatments.Add(result);
                    }
                    return result.Id;
                }
            }
            return -1;
        }

        /// <summary>
        /// Retourne la Peinture.
        /// </summary>
        private int GetPainting(int indexCol, int indexLine)
        {
            // Same find-or-register rule as for treatments. -1 is the value that marks an empty
            // painting.
            Cam3D.BaseData.Painting result = null;

            if (this.cam3D != null && this.workBook != null)
            {
                var sPaintingName = this.workBook.readText(indexLine, indexCol, "")?.Trim();
                if (!string.IsNullOrEmpty(sPaintingName))
                {
                    result = this.cam3D.BaseData.Paintings.FindByName(sPaintingName);
                    if (result == null)
                    {
                        result = new Cam3D.BaseData.Painting(sPaintingName);
                        this.cam3D.BaseData.Paintings.Add(result);
                    }
                    return result.Id;
                }
            }
            return -1;
        }

        /// <summary>
        /// Retourne la Famille de produit.
        /// </summary>
        private int GetProductFamily(int indexCol, int indexLine)
        {
            // Because the default is the translated "Inconnu", -1 is only returned while the model
            // or the workbook is null.
            Cam3D.BaseData.ProductFamily result = null;

            if (this.cam3D != null && this.workBook != null)
            {
                // Empty family cells fall back to the translated "Inconnu" family, so a product
                // always gets a family id.
                var sProductFamilyName = this.workBook.readText(indexLine, indexCol, Traduction.TradWord("Inconnu"))?.Trim();
                if (!string.IsNullOrEmpty(sProductFamilyName))
                {
                    result = this.cam3D.BaseData.ProductFamilies.FindByName(sProductFamilyName);
                    if (result == null)
                    {
                        result = new Cam3D.BaseData.ProductFamily(sProductFamilyName);
                        this.cam3D.BaseData.ProductFamilies.Add(result);
                    }
                    return result.Id;
                }
            }
            return -1;
        }

        /// <summary>
        /// Retourne le Client.
        /// </summary>
        private int GetCustomer(int indexCol, int indexLine)
        {
            // An empty cell gives -1, which ToCam3D stores as the project's CustomerId.
            Cam3D.BaseData.Customer result = null;

            if (this.cam3D != null && this.workBook != null)
            {
                var sProductCustomerName = this.workBook.readText(indexLine, indexCol, "")?.Trim();
                if (!string.IsNullOrEmpty(sProductCustomerName))
                {
                    result = this.cam3D.BaseData.Customers.FindByName(sProductCustomerName);
                    if (result == null)
                    {
                        result = new Customer(sProductCustomerName);
                        this.cam3D.BaseData.Customers.Add(result);
                    }
                    return result.Id;
                }
            }
            return -1;
        }

        /// <summary>
        /// Affecte la classe d'exécution.
        /// </summary>
        private void SetAssemblyExecutionClass(Cam3D.ProjectStructure.Assembly a, int indexCol, int indexLine)
        {
            // The positive number is cast straight to ExecutionClass, with no check that the enum
            // defines that value.
            int iParam;
            if (this.cam3D != null)
            {
                if (this.workBook != null)
                {
                    if (a != null)
                    {
                        // Values of zero or less, including the -1 read from an empty cell, leave
                        // the assembly's existing class untouched.
                        iParam = this.workBook.readNumber(indexLine, indexCol, -1).ToInt32(0);
                        if (iParam > 0)
                        {
                            a.ExecutionClass = (ExecutionClass)iParam;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Affecte le degré de préparation.
        /// </summary>
        private void SetAssemblyPreparationGrade(Cam3D.ProjectStructure.Assembly a, int indexCol, int indexLine)
        {
            // The positive number is cast straight to PreparationDegree in the same way.
            int iParam;
            if (this.cam3D != null)
            {
                if (this.workBook != null)
                {
                    if (a != null)
                    {
                        // Same rule as the execution class: only positive values are cast and
                        // stored.
                        iParam = this.workBook.readNumber(indexLine, indexCol, -1).ToInt32(0);
                        if (iParam > 0)
                        {
                            a.PreparationGrade = (PreparationDegree)iParam;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// renvoi vrai si la ligne respecte la contrainte.
        /// </summary>
        private bool HasContraint(int line, BomConstraint constraint)
        {
            // A negative line never matches. Fixed-cell fields are therefore not re-read in the
            // row loop.
            if (this.workBook == null || line < 0)
                return false;

            // No constraint, or one with no column, accepts every row. A constraint column with an
            // empty cell and an empty expected text also accepts the row. Otherwise the comparison
            // ignores case and surrounding spaces.
            if (constraint != null && constraint.ColumnConstraint > -1)
            {
                // The constraint column is read on the same row, with an empty default, and
                // trimmed.
                var val = this.workBook.readText(line, constraint.ColumnConstraint, "")?.Trim();
                if (string.IsNullOrEmpty(val) && string.IsNullOrEmpty(constraint.TextConstraint))
                    return true;
                // For example, an expected text of "Part" matches a cell reading " PART ". An
                // empty cell against a non-empty expected text fails.
                return val.ToLower().Trim() == constraint.TextConstraint.ToLower().Trim();
            }

            // Reached when the constraint is null or has no column. Every row is accepted then,
            // which for an exclusion means every row is dropped.
            return true;
        }
    }
}
