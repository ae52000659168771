/*
 * Mutable settings bag passed as one object to a PNI job export; the constructor fills defaults so
 * callers set only what differs.
 */
using System.Collections.Generic;

using ElnoRa;
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Pni;

namespace Jalvavel.Processes.Plm.Pni
{
  public class PniJobExporterArgs
  {
    public int MefId { get; set; }

    public List<int> NestingIdList { get; set; }

    public string ExportFolderPath { get; set; }

    public string ExportFilename { get; set; }

    public string ExportZipFilePath { get; set; }

    public PartExportFormat PartExportFormat { get; set; }

    /// <summary>
    /// True only when PartExportFormat is DSTV; it is computed on each read, so it follows later
    /// changes and has no setter.
    /// </summary>
    public bool DstvExport => PartExportFormat == PartExportFormat.DSTV;

    public bool WithPreview { get; set; }

    public bool ExportTooling { get; set; }

    public bool EntityUnit { get; set; }

    public bool Note2BarName { get; set; }

    public bool ExportStock { get; set; }

    public IMethodInvoker MethodInvoker { get; set; }

    public DstvExportOptions DstvOptions { get; set; }

    public bool SavePniFile { get; set; }

    public int NestDetNesId { get; set; }

    /// <summary>
    /// NestingIdList starts null, so readers must check for null; WithPreview and PartExportFormat
    /// keep their type defaults.
    /// </summary>
    public PniJobExporterArgs()
    {
      MefId = -1;
      DstvOptions = new DstvExportOptions();
      SavePniFile = true;

      NestDetNesId = 0;
      EntityUnit = true;
      ExportStock = false;
      Note2BarName = true;

      NestingIdList = null;
      ExportTooling = false;
    }

  }
}
