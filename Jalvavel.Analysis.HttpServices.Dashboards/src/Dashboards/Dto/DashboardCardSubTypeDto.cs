/*
 * Lists the sub-types a dashboard card can have as fixed integers from 0 to 14, each with a
 * DescriptionAttribute label that can be read for display.
 */
using System.ComponentModel;

namespace Jalvavel.Analysis.HttpServices.Dashboards.Dto
{
    public enum DashboardCardSubTypeDto
    {
        /// <summary>
        /// Project is 0 and so the default; because this enum has no Unknown member, a field that
        /// was never set reads as Project.
        /// </summary>
        [Description("Sub type of Project")]
        Project = 0,
        [Description("Sub type of Project Production")]
        ProjectProduction = 1,
        [Description("Sub type of Drawing")]
        Drawing = 2,
        [Description("Sub type of Drawing Production")]
        DrawingProduction = 3,
        [Description("Sub type of Phase")]
        Phase = 4,
        [Description("Sub type of Job")]
        Job = 5,
        [Description("Sub type of Fabjob")]
        Fabjob = 6,
        [Description("Sub type of Carriage")]
        Carriage = 7,
        [Description("Sub type of Shipment")]
        Shipment = 8,
        [Description("Sub type of Package")]
        Package = 9,
        [Description("Sub type of Stock")]
        Order = 10,
        /// <summary>
        /// The numbers are written out, so members added after 14 leave earlier values unchanged,
        /// while renumbering would make integers already held map to other members.
        /// </summary>
        [Description("Sub type of Project Scheduling")]
        ProjectScheduling = 11,
        [Description("Sub type of Drawing Scheduling")]
        DrawingScheduling = 12,
        [Description("Sub type of Phase Scheduling")]
        PhaseScheduling = 13,
        [Description("Sub type of Job Scheduling")]
        JobScheduling = 14
    }
}
