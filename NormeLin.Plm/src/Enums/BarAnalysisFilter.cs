/*
 * Bar analysis filters, each pairing a Description label with a TableField name, for example
 * Workstation with WS_ID.
 */
using ValvoNia.Base.Attributes;
using System.ComponentModel;

namespace NormeLin.Plm.Enums
{
    public enum BarAnalysisFilter
    {
        [Description("Poste de travail")]
        [TableField("WS_ID")]
        Workstation = 0,
        [Description("Employe")]
        [TableField("EMP_ID")]
        Employee = 1,
        [Description("Feedback")]
        [TableField("FFC_ID")]
        Feedback = 2,
    }
}
