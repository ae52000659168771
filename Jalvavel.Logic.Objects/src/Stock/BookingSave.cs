/*
 * Holds the values for one stock booking: the company, optional references such as project,
 * contract, storage and location, the article, its length, width and quantity, a status, a time,
 * an origin and three free comments. Clone hands back a shallow member-by-member copy of the whole
 * object.
 */
using System;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
  /// <summary>
  /// The debugger shows only Id.
  /// </summary>
  [System.Diagnostics.DebuggerDisplay("Id={this.Id}")]
  public class BookingSave : IBookingSave, ILogicObject, ICloneable
  {
    public int Id { get; set; }

    public int CompanyId { get; set; }

    public int? ProjectId { get; set; }

    public int? ContractId { get; set; }

    public int? StorageId { get; set; }

    public int? LocationId { get; set; }

    public int? TrackingId { get; set; }

    public int? NestingId { get; set; }

    public int? PlateOffcutId { get; set; }

    public int StockArticleId { get; set; }

    public double Length { get; set; }

    public double Width { get; set; }

    public double Quantity { get; set; }

    public BookingStatus Status { get; set; }

    public DateTime BookingDateTime { get; set; }

    public BookingOrigins Origin { get; set; }

    public double? OptionOriginalQuantity { get; set; }

    public string Comment1 { get; set; }

    public string Comment2 { get; set; }

    public string Comment3 { get; set; }

    public object Clone()
    {
      // MemberwiseClone makes a shallow copy, so reference-typed members such as the comment
      // strings are shared with the source rather than duplicated.
      return (IBookingSave)this.MemberwiseClone();
    }
  } // class BookingSave
} // namespace
