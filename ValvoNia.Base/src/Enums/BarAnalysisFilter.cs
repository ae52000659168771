/*
 * Two filter choices, each pairing a display description with a table column name through
 * attributes.
 */
using ValvoNia.Base.Attributes;

using Attr = ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;

namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Members take the implicit values 0 and 1, so reordering them changes any stored numbers.
    /// </summary>
    public enum BarAnalysisFilter
    {
        /// <summary>
        /// Poste de travail
        /// </summary>
        [System.ComponentModel.Description("Poste de travail"), TableField("WS_ID")]
        Workstation,

        /// <summary>
        /// Employé
        /// </summary>
        [System.ComponentModel.Description("Employe"), TableField("EMP_ID")]
        Employee,

    }
}
