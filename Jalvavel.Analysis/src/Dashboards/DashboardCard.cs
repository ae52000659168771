/*
 * Holds one dashboard card as settable properties: type, subtype and status, two generated
 * identifiers plus an Id, a label, optional extra text and date range, and lists of projects,
 * drawings, phases and jobs kept as unnamed tuples.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Analysis.Lib.Enums;

namespace Jalvavel.Analysis.Dashboards;
public class DashboardCard
{
    public DashboardCardType Type { get; set; }
    public DashboardCardSubType SubType { get; set; }
    public int GeneratedId { get; set; }
    public int? ParentGeneratedId { get; set; }
    public int Id { get; set; }
    public DashboardCardSubStatus Status { get; set; }
    public string Label { get; set; }
    public string? AdditionalData { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public List<(int, string)> Projects { get; set; }
    public List<(int, string, int)> Drawings { get; set; }
    public List<(int, string, int)> Phases { get; set; }
    public List<(int, string, int)> Jobs { get; set; }
    public DashboardCard()
    {
        // Only Label gets a non-null default; the four lists stay null until assigned.
        Label = string.Empty;
    }
}
