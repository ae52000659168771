/*
 * Holds a start and end time, set once in the constructor, which ProductionItem.SetSlot copies
 * onto its calendar item.
 */
using System;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
  public class Slot
  {
    private DateTime _start;
    private DateTime _end;
    public DateTime Start
    {
      get => _start;
      private set => _start = value;
    }

    public DateTime End
    {
      get => _end;
      private set => _end = value;
    }

    public Slot(DateTime start, DateTime end)
    {
      Start = start;
      End = end;
    }
  }
}
