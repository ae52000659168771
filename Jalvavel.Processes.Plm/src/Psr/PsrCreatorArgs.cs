/*
 * Holds the settings for building a production status report: a company id, an optional start and
 * end date, four starting numbers and five export flags, each given a default by the constructor.
 */
using System;

namespace Jalvavel.Processes.Plm.Psr;

public class PsrCreatorArgs
{
  public int CpyId { get; set; }

  public DateTime? DateStart { get; set; }

  public DateTime? DateEnd { get; set; }

  public int StartNesting { get; set; }

  public int StartParts { get; set; }

  public int StartOp { get; set; }

  public int StartBundle { get; set; }

  public bool ExportAllBars { get; set; }

  public bool ExportBundles { get; set; }

  public bool ExportTimeTracking { get; set; }

  public bool ExportFFCId { get; set; }

  public bool Note2BarName { get; set; }

  public PsrCreatorArgs()
  {
    // The company id is read from ValvoNia.Base.CurrentCompany once, when the object is built.
    CpyId = ValvoNia.Base.CurrentCompany.ID;
    DateStart = null;
    DateEnd = null;
    // All four Start values default to -1.
    StartNesting = -1;
    StartParts = -1;
    StartOp = -1;
    StartBundle = -1;
    // Of the five flags, only Note2BarName defaults to true.
    ExportAllBars = false;
    ExportBundles = false;
    ExportTimeTracking = false;
    ExportFFCId = false;
    Note2BarName = true;
  }
}
