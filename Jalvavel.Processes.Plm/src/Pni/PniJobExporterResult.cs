/*
 * Carries an export's outcome: FileName starts empty and PniObject null until set.
 */
using Jalvavel.Pni;

namespace Jalvavel.Processes.Plm.Pni
{
  public class PniJobExporterResult
  {
    public string FileName { get; set; }

    public ProductionNestingIntegration PniObject { get; set; }

    public PniJobExporterResult()
    {
      FileName = string.Empty;
      PniObject = null;
    }

  }
}
