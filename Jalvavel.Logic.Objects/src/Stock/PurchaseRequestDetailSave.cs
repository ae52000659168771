using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
  /// <summary>
  /// Only the Id is shown when debugging, so two details of the same request look alike until
  /// expanded.
  /// </summary>
  [System.Diagnostics.DebuggerDisplay("Id={this.Id}")]
  public class PurchaseRequestDetailSave : IPurchaseRequestDetailSave, ILogicObject
  {
    public int Id { get; set; }

    public int PurchaseRequestId { get; set; }

    public int StockArticleId { get; set; }

    /// <summary>
    /// Project
    /// </summary>
    public int? ProjectId { get; set; }

    /// <summary>
    /// Contract
    /// </summary>
    public int? ContractId { get; set; }

    /// <summary>
    /// No. of the detail
    /// </summary>
    public int PurchaseRequestDetailNumber { get; set; }

    /// <summary>
    /// Quantity
    /// </summary>
    public double Quantity { get; set; }

    /// <summary>
    /// Length
    /// </summary>
    public double Length { get; set; }

    /// <summary>
    /// Width
    /// </summary>
    public double Width { get; set; }

    public ImportStatus ImportStatus { get; set; }

    public PurchaseRequestDetailProductionChange ProductionChange { get; set; }

    /// <summary>
    /// Nullable so that a detail without an earlier quantity stays distinct from one whose earlier
    /// quantity was zero.
    /// </summary>
    public double? PreviousQuantity { get; set; }
  } // class PurchaseRequestDetailSave
} // namespace
