/*
 * Gives the five top-level dashboard card types, numbered 0 to 4 with display labels; Project, as
 * 0, is the default for an unset value.
 */
using System.ComponentModel;

namespace Jalvavel.Analysis.HttpServices.Dashboards.Dto
{
    public enum DashboardCardTypeDto
    {
        [Description("Project")]
        Project = 0,
        [Description("Production")]
        Production = 1,
        [Description("Shipping")]
        Shipping = 2,
        [Description("Stock")]
        Stock = 3,
        [Description("Scheduling")]
        Scheduling = 4,
    }
}
