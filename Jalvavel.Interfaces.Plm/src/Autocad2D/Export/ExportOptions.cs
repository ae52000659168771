/*
 * Holds the settings for a 2D AutoCAD export on top of the base link options: splitting into
 * folders by project or thickness, which name parts get a prefix, the prefix separator, and a
 * nested AutocadExportOptions object whose header table is filled with a fixed set of rows. The
 * default constructor builds the nested options first and then fills their header through
 * LoadHeader. The copy constructor and Clone go through that same path and then overwrite every
 * setting from the source.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Autocad.Export;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Autocad2D.Export
{
  public class ExportOptions : LinkOptions
  {
    /// <summary>
    /// Built in the default constructor before LoadHeader runs, because LoadHeader reads its
    /// HeaderOptions.
    /// </summary>
    private AutocadExportOptions autocadExportOptions;
    private bool oneFolderByProject;
    private bool oneFolderByThickness;
    private bool prefixProject;
    private bool prefixDrawing;
    private bool prefixAssembly;
    private char prefixSeparator;

    public AutocadExportOptions AutocadExportOptions
    {
      get => this.autocadExportOptions;
      set => this.autocadExportOptions = value;
    }

    public bool OneFolderByProject
    {
      get => this.oneFolderByProject;
      set => this.oneFolderByProject = value;
    }

    public bool OneFolderByThickness
    {
      get => this.oneFolderByThickness;
      set => this.oneFolderByThickness = value;
    }

    public bool PrefixProject
    {
      get => this.prefixProject;
      set => this.prefixProject = value;
    }

    public bool PrefixDrawing
    {
      get => this.prefixDrawing;
      set => this.prefixDrawing = value;
    }

    public bool PrefixAssembly
    {
      get => this.prefixAssembly;
      set => this.prefixAssembly = value;
    }

    public char PrefixSeparator
    {
      get => this.prefixSeparator;
      set => this.prefixSeparator = value;
    }

    /// <summary>
    /// The nested options must exist before LoadHeader clears and refills their header table. The
    /// false assignments that follow only restate the default value of a bool field.
    /// </summary>
    public ExportOptions()
    {
      this.autocadExportOptions = new AutocadExportOptions();
      this.PrefixSeparator = '_';
      this.LoadHeader();
      this.oneFolderByProject = false;
      this.PrefixDrawing = false;
      this.PrefixProject = false;
      this.oneFolderByThickness = false;
      this.PrefixAssembly = false;
    }

    /// <summary>
    /// Runs the default constructor first, which builds a fresh nested options object and loads its
    /// header. It then replaces that object with the source's AutocadExportOptions, so the header
    /// built here is not kept.
    /// </summary>
    public ExportOptions(ExportOptions clone)
      : this()
    {
      this.AutocadExportOptions = clone.autocadExportOptions;
      this.OneFolderByProject = clone.OneFolderByProject;
      this.OneFolderByThickness = clone.OneFolderByThickness;
      this.PrefixProject = clone.PrefixProject;
      this.PrefixDrawing = clone.PrefixDrawing;
      this.PrefixAssembly = clone.PrefixAssembly;
      this.PrefixSeparator = clone.PrefixSeparator;
    }

    public override object Clone() => (object) new ExportOptions(this);

    /// <summary>
    /// Clearing first lets this run again, as the header reset does, without duplicating rows. The
    /// table ends with 17 rows whose first argument runs from 0 to 16, but rows 15 and 16 are added
    /// before 12, 13 and 14, so list order differs from that number order. Each label goes through
    /// Traduction.TradWord, while the second string stays fixed.
    /// </summary>
    public void LoadHeader()
    {
      this.autocadExportOptions.HeaderOptions.HeaderTable.Clear();
      this.autocadExportOptions.HeaderOptions.HeaderBlocName = "COMMON_HEADERJOIST";
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(0, Traduction.TradWord("Drawing"), "DRAWING"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(1, Traduction.TradWord("Project code"), "PROJECT"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(2, Traduction.TradWord("Project name"), "PROJECTNAME"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(3, Traduction.TradWord("Order"), "ORDER"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(4, Traduction.TradWord("Scale"), "SCALE"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(5, Traduction.TradWord("Span 1"), "1STSPAN"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(6, Traduction.TradWord("Span 3"), "3RDSPAN"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(7, Traduction.TradWord("Part name"), "ASSYPARTNO"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(8, Traduction.TradWord("Span 2"), "2ndSPAN"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(9, Traduction.TradWord("QTY(Project)"), "TOTALQTY"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(10, Traduction.TradWord("QTY(Assembly)"), "QTY"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(11, Traduction.TradWord("Span 4"), "4THSPAN"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(15, Traduction.TradWord("Date"), "DATE"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(16, Traduction.TradWord("Field 16"), "FIELD16"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(12, Traduction.TradWord("Designer"), "DESIGNER"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(13, Traduction.TradWord("Drawing N°"), "DRAWINGNUMBER"));
      this.autocadExportOptions.HeaderOptions.HeaderTable.Add(new HeaderValueRow(14, Traduction.TradWord("Thickness"), "THICKNESS"));
    }
  }
}
