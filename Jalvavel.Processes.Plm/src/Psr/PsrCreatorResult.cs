/*
 * Holds a ProductionStatusReport that starts out empty, and Reset swaps it for a new empty one.
 */
using Jalvavel.Psr;

namespace Jalvavel.Processes.Plm.Psr;

public class PsrCreatorResult
{
  public Jalvavel.Psr.ProductionStatusReport PsrObject { get; set; }

  public PsrCreatorResult()
  {
    PsrObject = new ProductionStatusReport();
  }

  public void Reset()
  {
    if (this.PsrObject != null)
      this.PsrObject = null;
    // This runs even when PsrObject was null, so after Reset it is never null.
    this.PsrObject = new ProductionStatusReport();
  }
}
