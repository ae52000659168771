/*
 * Holds one sheet's feedback: job, timing, waste, batch and material data, plate dimensions and
 * weight, and its parts. IsValid accepts it only with a job name, a set end date, positive time
 * and plate values and at least one part, and GetStartDateEndDate turns the end date and duration
 * into a time window.
 */
namespace Jalvavel.Interfaces.Feedback.Trumpf.FileOseon;

using System;
using System.Collections.Generic;

internal class FeedbackMainClass
{
    public string JobName { get; set; } = string.Empty;
    public string WorkStation { get; set; } = string.Empty;
    public double ProcessingTime { get; set; }
    public DateTime EndDate { get; set; }
    public double Waste { get; set; }
    public string BatchNo { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    public string SheetName { get; set; } = string.Empty;
    public string RawMaterial { get; set; } = string.Empty;
    public double PltLen { get; set; }
    public double PltWdt { get; set; }
    public double PltTck { get; set; }
    public double PltWgt { get; set; }
    public List<FeedbackPart> Parts { get; set; } = new List<FeedbackPart>();

    /// <summary>
    /// Parts are only counted here, and no part's own IsValid is called.
    /// </summary>
    public bool IsValid()
    {
        if (string.IsNullOrEmpty(JobName))
        {
            return false;
        }

        if (ProcessingTime <= 0)
        {
            return false;
        }

        if (EndDate == DateTime.MinValue)
        {
            return false;
        }

        if (PltLen <= 0)
        {
            return false;
        }

        if (PltWdt <= 0)
        {
            return false;
        }

        if (PltTck <= 0)
        {
            return false;
        }

        if (PltWgt <= 0)
        {
            return false;
        }

        if (Parts.Count == 0)
        {
            return false;
        }

        return true;
    }

    public void GetStartDateEndDate(out DateTime startDate, out DateTime endDate)
    {
        endDate = EndDate;
        // ProcessingTime is taken as seconds before the end, so an EndDate of 10:00:00 with a
        // ProcessingTime of 90 gives a start of 09:58:30.
        startDate = EndDate.AddSeconds(-ProcessingTime);
    }
}
