using System;

namespace NormeLin.Base.Profile
{
    /// <summary>
    /// <see cref="IDimProfile"/> : Représente un profilé.
    /// </summary>
    /// <example>
    /// Il contient un nombre illimité de propriétés de type dimensios (h1, h2, b1, b2, a1, a2, e1, e2). Le niveau des dimensions n'est pas pris en charge.
    /// Les valeurs des dimensions sont embarquées dans une représentation nullable à l'aide du sortable struct dms. 
    /// Il comporte également une propriété de type entier : prf_cat.
    /// </example>
    public interface IDimProfile
    {
        /// <summary>
        /// Values are typed as object so a missing dimension can be null.
        /// </summary>
        Object PRF_CAT { get; }
        Object PRF_PRE { get; }
        /// <summary>
        /// Each dimension comes as a pair numbered 1 and 2.
        /// </summary>
        Object PRF_H1 { get; }
        Object PRF_H2 { get; }
        Object PRF_B1 { get; }
        Object PRF_B2 { get; }
        Object PRF_A1 { get; }
        Object PRF_A2 { get; }
        Object PRF_E1 { get; }
        Object PRF_E2 { get; }
    }
}
