/*
 * Configuration item kinds: a pallet, a slot, or a relation between a slot and a pallet.
 */
namespace ValvoNia.Base.Enums;

public enum SolrozoConfigItemType
{
    Pallet,
    Slot,
    SlotPalletRelation
}
