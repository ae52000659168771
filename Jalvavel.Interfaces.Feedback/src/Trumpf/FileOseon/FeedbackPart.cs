/*
 * Holds one part's feedback, identified by part, order and operation numbers with a quantity, plus
 * measurements, timing and operator, with validation and a partial reset working on these fields.
 */
namespace Jalvavel.Interfaces.Feedback.Trumpf.FileOseon;

using System;

internal class FeedbackPart
{
    public string PartNo { get; set; } = string.Empty;
    public string OrderNo { get; set; } = string.Empty;
    public string OperationNo { get; set; } = string.Empty;
    public int Qty { get; set; }
    public double Len { get; set; }
    public double Wdt { get; set; }
    public double Pds { get; set; }
    public double Srf { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public string Operator { get; set; } = string.Empty;
    public double PartTime { get; set; }

    /// <summary>
    /// OperationNo is not required, so a part passes with any non-empty part and order number and a
    /// quantity of one or more.
    /// </summary>
    public bool IsValid()
    {
        if (string.IsNullOrEmpty(PartNo))
        {
            return false;
        }

        if (string.IsNullOrEmpty(OrderNo))
        {
            return false;
        }

        if (Qty <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Identity and quantity stay, and only timing, measurements and operator are cleared.
    /// </summary>
    public void ResetPartData()
    {
        StartDate = DateTime.MinValue;
        EndDate = DateTime.MinValue;
        PartTime = 0;
        Len = 0;
        Wdt = 0;
        Pds = 0;
        Srf = 0;
        Operator = string.Empty;
    }
}
