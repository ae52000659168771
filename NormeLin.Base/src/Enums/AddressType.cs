/*
 * Names three address types, each carrying a French display text in its Description attribute.
 */
using System.ComponentModel;

namespace NormeLin.Base.Enums
{
    /// <summary>
    /// Liste des types d'adresse.
    /// </summary>
    public enum AddressType
    {
       [Description("Client")]
        Customer,
       [Description("Sous-traitant")]
        SubContractor,
        [Description("Fournisseur")]
        Supplier
    }
}
