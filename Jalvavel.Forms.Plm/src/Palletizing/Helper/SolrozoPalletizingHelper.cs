/*
 * Converts pallet and slot definitions into GenericConfigParamsList entries, taken either from
 * database rows (Pallet_Table, SlotView_Table) or from configuration objects (ConfigPallet,
 * ConfigLayout). Each CreateFrom overload returns a new list, which is empty when its source is
 * null or empty. An entry is added only when the list's Contains does not already report it. Slot
 * entries carry the PalletName and PalletIdExterne of their linked pallet, and those ids are built
 * the same way as the pallet entries' IdExterne so the two lists can be matched: through
 * PalletIdExterne for rows, and through the raw ConfigPallet Id for configuration objects.
 */
using NormeLin.Base.Pallet;
using NormeLin.Base.SlotView;
using Jalvavel.Forms.Plm.Palletizing.Interface;
using Jalvavel.Forms.Plm.Palletizing.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Palletizing.Helper
{
    public static class SolrozoPalletizingHelper
    {
        /// <summary>
        /// Uses the external id when the column holds a value; otherwise it builds one from the
        /// internal id, e.g. PAL_ID 42 with PAL_ID_EXT null gives "PAL_42".
        /// </summary>
        public static string PalletIdExterne(Pallet_Row pal) => pal.PAL_ID_EXT != DBNull.Value ? pal.PAL_ID_EXT.ToString() : "PAL_" + pal.PAL_ID.ToString();

        public static Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList CreateFrom(Pallet_Table palletTable)
        {
            Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList list = new Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList();
            if (palletTable != null && palletTable.Count > 0)
            {
                foreach (NormeLin.Base.Pallet.Pallet_Row pal in palletTable)
                {
                    Jalvavel.Forms.Plm.Palletizing.Interface.PalletConfigParams palletParams = new Jalvavel.Forms.Plm.Palletizing.Interface.PalletConfigParams()
                    {
                        IdExterne = PalletIdExterne(pal),
                        Name = pal.PAL_DES.ToString(),
                        Length = pal.PAL_LEN.ToDouble(),
                        Width = pal.PAL_WDT.ToDouble(),
                        Height = pal.PAL_HEI.ToDouble(),
                        MaxLoad = pal.PAL_WEI_MAX.ToDouble(),
                        MaxHeight = pal.PAL_HEI_MAX.ToDouble()
                    };
                    // Skips a duplicate before adding; GenericConfigParamsList's Contains decides
                    // what counts as a duplicate.
                    if (!list.Contains(palletParams)) list.Add(palletParams);
                }
            }
            return list;
        }

        /// <summary>
        /// Configuration counterpart of the table overload: the ConfigPallet values are already
        /// typed, and Id is used unchanged as IdExterne, with no "PAL_" fallback.
        /// </summary>
        internal static Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList CreateFrom(List<ConfigPallet> configPallets)
        {
            Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList list = new Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList();
            if (configPallets != null && configPallets.Count > 0)
            {
                foreach (ConfigPallet pal in configPallets)
                {
                    Jalvavel.Forms.Plm.Palletizing.Interface.PalletConfigParams palletParams = new Jalvavel.Forms.Plm.Palletizing.Interface.PalletConfigParams()
                    {
                        IdExterne = pal.Id,
                        Name = pal.Name,
                        Length = pal.Length,
                        Width = pal.Width,
                        Height = pal.Height,
                        MaxLoad = pal.MaxLoad,
                        MaxHeight = pal.MaxHeight
                    };
                    if (!list.Contains(palletParams)) list.Add(palletParams);
                }
            }
            return list;
        }

        public static Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList CreateFrom(NormeLin.Base.SlotView.SlotView_Table slotViewTable, NormeLin.Base.Pallet.Pallet_Table palletTable)
        {
            Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList list = new Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList();
            if (slotViewTable != null && slotViewTable.Count > 0)
            {
                foreach (NormeLin.Base.SlotView.SlotView_Row slotView in slotViewTable)
                {
                    // Pairs the slot with its pallet by comparing PAL_ID as integers and taking
                    // the first match; with no table or no match, pal is null and the slot gets no
                    // pallet fields.
                    NormeLin.Base.Pallet.Pallet_Row pal = palletTable != null ? palletTable.FirstOrDefault(p => p.PAL_ID.ToInt32() == slotView.PAL_ID.ToInt32()) : null;
                    // IdExterne falls back the way pallets do, e.g. SLO_ID 7 with SLO_ID_EXT null
                    // gives "SLO_7".
                    Jalvavel.Forms.Plm.Palletizing.Interface.SlotConfigParams slotParams = new Jalvavel.Forms.Plm.Palletizing.Interface.SlotConfigParams()
                    {
                        IdExterne = slotView.SLO_ID_EXT != DBNull.Value ? slotView.SLO_ID_EXT.ToString() : "SLO_" + slotView.SLO_ID.ToString(),
                        Name = slotView.SLO_DES.ToString(),
                        DepositAreaName = slotView.LOC_NAM.ToString(),
                        WareHouse = slotView.STR_NAM.ToString(),
                    };
                    if (pal != null)
                    {
                        slotParams.PalletName = pal.PAL_DES.ToString();
                        // Same "PAL_" fallback as the pallet's own IdExterne, so a null PAL_ID_EXT
                        // still matches the id the pallet gets.
                        slotParams.PalletIdExterne = PalletIdExterne(pal);
                    }
                    if (!list.Contains(slotParams)) list.Add(slotParams);
                }

            }
            return list;
        }

        /// <summary>
        /// Slot entries come from configLayout.ConfigSlots, and each slot reaches its pallet in two
        /// hops: the slot's IdDrawer to a ConfigSlotPalletRelations entry's Id, then that entry's
        /// IdPallet to a ConfigPallets entry's Id.
        /// </summary>
        internal static Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList CreateFrom(ConfigLayout configLayout)
        {
            Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList list = new Jalvavel.Forms.Plm.Palletizing.Interface.GenericConfigParamsList();
            if (configLayout.ConfigSlots != null && configLayout.ConfigSlots.Count > 0)
            {
                foreach (ConfigSlot configSlot in configLayout.ConfigSlots)
                {
                    // A null or empty WareHouse is replaced by DepositAreaName, so every slot
                    // entry still gets a warehouse value.
                    Jalvavel.Forms.Plm.Palletizing.Interface.SlotConfigParams slotParams = new Jalvavel.Forms.Plm.Palletizing.Interface.SlotConfigParams()
                    {
                        IdExterne = configSlot.Id,
                        Name = configSlot.Name,
                        DepositAreaName = configSlot.DepositAreaName,
                        WareHouse = string.IsNullOrEmpty(configSlot.WareHouse) ? configSlot.DepositAreaName : configSlot.WareHouse,
                    };
                    ConfigDrawer configDrawer = configLayout != null ? configLayout.ConfigSlotPalletRelations.FirstOrDefault(dra => dra.Id == configSlot.IdDrawer) : null;
                    // When either hop finds nothing, PalletName and PalletIdExterne stay unset on
                    // the slot entry.
                    if (configDrawer != null)
                    {
                        ConfigPallet pal = configLayout != null ? configLayout.ConfigPallets.FirstOrDefault(p => p.Id == configDrawer.IdPallet) : null;
                        if (pal != null)
                        {
                            slotParams.PalletName = pal.Name;
                            // Id is copied unchanged, which matches the IdExterne that the list
                            // overload gives the same ConfigPallet.
                            slotParams.PalletIdExterne = pal.Id;
                        }
                    }

                    if (!list.Contains(slotParams)) list.Add(slotParams);
                }
            }
            return list;
        }
    }
}
