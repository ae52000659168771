/*
 * Wraps one production entry of a scheduling resource in a ProdCustomItem for the calendar, and
 * passes the args' processing data through as read-only properties. The constructor creates the
 * item with a colour chosen from the produced and processing quantities, then stores the args,
 * week and year. Date combines Year, WeekNumber and DayOfWeek into a calendar day. SetSlot places
 * the item in time, and RefreshIcon re-reads the partial flag from the args.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Tools;
using static ValvoNia.UI.Constants;
using System;
using System.Drawing;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
  public class ProductionItem
  {
    private ProdCustomItem _item;
    private readonly WorkloadSchedulingResource _resource;
    private WorkloadSchedulingResourceArgs _resourceArgs;
    private int _weekNumber;
    private int _year;
    private ProductionItem _originalProductionItem;
    private bool _toDelete;
    private double _processingQtyBeforeChange;
    /// <summary>
    /// Reads and writes the calendar item's text directly, so a change also goes through
    /// ProdCustomItem's propagation to its base item.
    /// </summary>
    public string Text
    {
      get => _item.Text;
      set => _item.Text = value;
    }

    public ProdCustomItem Item => _item;

    public DayOfWeek DayOfWeek
    {
      // A day set in the args wins. Only when the args give none does the day follow the item's
      // StartTime, for example after SetSlot.
      get => ResourceArgs.DayOfWeek ?? _item.StartTime.DayOfWeek;
    }

    public WorkloadSchedulingDay.ProcessingTypeSchedule ProcessingType => ResourceArgs.ProcessingType;

    public string ProcessingName => ResourceArgs.ProcessingName;

    public double ProcessingQty => ResourceArgs.ProcessingQty;

    public int ProcessingTotalQty => ResourceArgs.ProcessingTotalQty;

    public double ProcessingDuration => ResourceArgs.ProcessingDuration;

    public int ProcessingId => ResourceArgs.ProcessingId;

    public string WSName => ResourceArgs.Name;

    public string FabJobName => ResourceArgs.FabJobName;

    public string ProcessingProfile => ResourceArgs.ProcessingProfile;

    public string ProcessingMaterial => ResourceArgs.ProcessingMaterial;

    public string ProcessingProject => ResourceArgs.ProcessingProject;

    public string ProcessingDrawing => ResourceArgs.ProcessingDrawing;

    public string ProcessingAssembly => ResourceArgs.ProcessingAssembly;

    public string ProcessingPhase => ResourceArgs.ProcessingPhase;

    public string ProcessingJob => ResourceArgs.ProcessingJob;

    public DateTime? FabJobProductionStart => ResourceArgs.FabJobProductionStart;

    public DateTime? FabJobProductionEnd => ResourceArgs.FabJobProductionEnd;
    public int SCH_ID => ResourceArgs.SCH_ID;

    public bool IsSchedulingNotNull()
    {
      return ResourceArgs.IsSchedulingNotNull();
    }

    public WorkloadSchedulingResourceArgs ResourceArgs
    {
      get => _resourceArgs;
      private set => _resourceArgs = value;
    }

    public int WeekNumber
    {
      get => _weekNumber;
      internal set => _weekNumber = value;
    }

    public int Year
    {
      get => _year;
      internal set => _year = value;
    }

    public DateTime Date
    {
      get
      {
        DateTime result;
        // Finds the week given by Year and WeekNumber, then the date of DayOfWeek within it.
        result = ValvoNia.Base.Tools.WeekNumber.GetWeekNumber(Year, WeekNumber).GetDateOfDay(DayOfWeek);
        return result;
      }
    }

    public bool IsReadOnly => ResourceArgs.IsReadonly;

    public ProductionItem OriginalProductionItem
    {
      get => _originalProductionItem;
      internal set => _originalProductionItem = value;
    }

    public bool ToDelete
    {
      get => _toDelete;
      internal set => _toDelete = value;
    }

    public double ProcessingQtyBeforeChange
    {
      get => _processingQtyBeforeChange;
      internal set => _processingQtyBeforeChange = value;
    }

    public ProductionItem(WorkloadSchedulingResource resource, WorkloadSchedulingResourceArgs args,
      int weekNumber, int year)
    {
      _resource = resource;
      // ResourceArgs is assigned inside InitItem, so every pass-through property works only once
      // this call has returned.
      InitItem(args);
      WeekNumber = weekNumber;
      Year = year;
    }

    public void SetSlot(Slot slot)
    {
      // Only the start and end times are copied; the Slot itself is not kept.
      _item.StartTime = slot.Start;
      _item.EndTime = slot.End;
    }

    internal void RefreshIcon()
    {
      // The item's setter repaints it, so the icon shows the args' current value.
      _item.AnyPartialQty = ResourceArgs.AnyPartialQty;
    }

    private void InitItem(WorkloadSchedulingResourceArgs args)
    {
      _item = new ProdCustomItem();
      _item.AnyPartialQty = args.AnyPartialQty;
      _item.Color = Colors.Gray.Light;
      // Nothing produced leaves the item light gray. Produced equal to processing makes it green,
      // and any other produced amount makes it orange. For example, 4 produced out of 10 gives
      // orange, as does 12 out of 10.
      if (args.ProducedQty > 0)
      {
        if (args.ProducedQty == args.ProcessingQty)
        {
          _item.Color = Colors.Green.Light;
        }
        else
        {
          _item.Color = Colors.Orange.Light;
        }
      }

      ResourceArgs = args;
    }
  }
}
