/*
 * Static helpers that pick an icon and tooltip for an SP_ImageCell value, each reading the
 * StringValue of the CellValueInfo it is given. Each helper compares that string against one or
 * more fixed strings from cp.eab and, on a match, writes an image resource into Ico and usually a
 * text translated through Traduction.TradWord into ToolTipText. The helpers share no fields and
 * write only to the object passed in, so when a caller runs several on the same object, a later
 * match overwrites an earlier one. Most leave the object untouched when nothing matches; the
 * cut-type and nesting-state helpers instead blank ToolTipText and keep the existing Ico.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ProjectTypeStd = ValvoNia.Base.Enums.ProjectTypeStd;
using StockType = ValvoNia.Base.TradCombos.StockType;

namespace ElnoRa
{
    public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip {
        /// <summary>
        /// Maps a project type to its icon by parsing StringValue into ProjectTypeStd with
        /// ToEnumType, once per comparison, and handles Standard, Catalog and SubContracting. Any
        /// other parsed value leaves both Ico and ToolTipText as they were.
        /// </summary>
        private static void ApplyProjectTypeIcon(CellValueInfo from) {
            // The early return keeps a Standard value out of the Catalog/SubContracting chain
            // below.
            if (from.StringValue.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Standard) {
                from.Ico = Properties.Resources.affaire_standard;
                from.ToolTipText = Traduction.TradWord(cp.eab(2097));
                return;
            }
            if (from.StringValue.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Catalog) {
                from.Ico = Properties.Resources.affaires_catalogue;
                from.ToolTipText = Traduction.TradWord(cp.eab(2287));
            }
            else {
                // Values that are neither Catalog nor SubContracting exit here without setting
                // anything.
                if (from.StringValue.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.SubContracting)
                    return;
                from.Ico = Properties.Resources.SubContracting;
                from.ToolTipText = Traduction.TradWord(cp.eab(2289));
            }
        }

        /// <summary>
        /// Sets the part-anomaly icon and its translated tooltip only when StringValue equals the
        /// cp.eab(2267) string exactly; any other value, including null, makes no change.
        /// </summary>
        private static void ApplyPartAnomalyIcon(CellValueInfo from) {
            if (!(from.StringValue == cp.eab(2267)))
                return;
            from.Ico = Properties.Resources.Part_Anomaly;
            from.ToolTipText = Traduction.TradWord(cp.eab(2262));
        }

        /// <summary>
        /// Sets only the warning icon; ToolTipText is never touched here, so it keeps whatever an
        /// earlier step put there.
        /// </summary>
        private static void ApplyWarningIcon(CellValueInfo from) {
            if (from.StringValue != cp.eab(2215))
                return;
            from.Ico = Properties.Resources.warning;
        }

        /// <summary>
        /// Chooses one of three cut icons by exact string match, and each icon comes with its own
        /// translated tooltip.
        /// </summary>
        private static void ApplyCutTypeIcon(CellValueInfo from) {
            if (from.StringValue == cp.eab(2233)) {
                from.Ico = Properties.Resources.CutToLength_16x16;
                from.ToolTipText = Traduction.TradWord(cp.eab(2235));
            }
            else if (from.StringValue == cp.eab(2189)) {
                from.Ico = Properties.Resources.PackingCut;
                from.ToolTipText = Traduction.TradWord(cp.eab(2191));
            }
            else if (from.StringValue == cp.eab(2206)) {
                from.Ico = Properties.Resources.BarInTwo;
                from.ToolTipText = Traduction.TradWord(cp.eab(2192));
            }
            else {
                // With no match, the tooltip is cleared but Ico is left as it was, so an icon set
                // earlier stays visible without a tooltip.
                from.ToolTipText = "";
            }
        }

        /// <summary>
        /// Like the warning helper, this sets only Ico and leaves ToolTipText unchanged.
        /// </summary>
        private static void ApplyGrayNormalIcon(CellValueInfo from) {
            if (!(from.StringValue == cp.eab(3930)))
                return;
            from.Ico = Properties.Resources.GrayNormal;
        }

        /// <summary>
        /// Handles three nesting-state strings: the cp.eab(3880) match takes the else branch and
        /// gets the lock icon, and the other two are tested inside the first branch.
        /// </summary>
        private static void ApplyNestingStateIcon(CellValueInfo from) {
            // Anything that is not the lock value reaches the information and control checks, each
            // of which returns as soon as it has set its icon and tooltip.
            if (from.StringValue != cp.eab(3880)) {
                if (from.StringValue == cp.eab(4095)) {
                    from.Ico = Properties.Resources.Information16x16;
                    from.ToolTipText = Traduction.TradWord(cp.eab(4063));
                    return;
                }
                if (from.StringValue == cp.eab(4011)) {
                    from.Ico = Properties.Resources.control_imbrication;
                    from.ToolTipText = Traduction.TradWord(cp.eab(4026));
                    return;
                }
                // Reached only when none of the three values matched; the tooltip is blanked and
                // Ico is kept.
                from.ToolTipText = "";
            }
            else {
                from.Ico = Properties.Resources._lock;
                from.ToolTipText = Traduction.TradWord(cp.eab(3869));
            }
        }

        /// <summary>
        /// Resolves a stock-type value to an entry of the stock type collection by fixed index and
        /// uses that entry's icons and Text. Three independent checks run in order, so a match in a
        /// later one replaces what an earlier one wrote. For example, with ImageIn32x32 true and a
        /// value equal to cp.eab(3766), Ico becomes the index 1 entry's Icon32x32 and ToolTipText
        /// becomes the prefix followed by that entry's translated Text.
        /// </summary>
        private static void ApplyStockTypeIcon(CellValueInfo from) {
            // The collection is fetched once, before any comparison, even when the value matches
            // nothing.
            StockTypeCollection stockTypeCollection = from.GetStockTypeCollection();
            StockType byItem;
            // Every stock-type tooltip built below starts with this prefix: a translated word
            // followed by the cp.eab(3765) string.
            string prefix = Traduction.TradWord(cp.eab(3813)) + cp.eab(3765);
            // In this first chain each branch takes the plain icon, 32x32 or 16x16 according to
            // the column's ImageIn32x32 flag.
            if (from.StringValue == cp.eab(3607)) {
                byItem = stockTypeCollection.GetByItem(0);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3766)) {
                byItem = stockTypeCollection.GetByItem(1);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3720)) {
                byItem = stockTypeCollection.GetByItem(2);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3722)) {
                byItem = stockTypeCollection.GetByItem(3);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3716)) {
                byItem = stockTypeCollection.GetByItem(4);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3718)) {
                byItem = stockTypeCollection.GetByItem(5);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3736)) {
                byItem = stockTypeCollection.GetByItem(6);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3738)) {
                byItem = stockTypeCollection.GetByItem(7);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3740)) {
                byItem = stockTypeCollection.GetByItem(8);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3742)) {
                byItem = stockTypeCollection.GetByItem(9);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3728)) {
                byItem = stockTypeCollection.GetByItem(10);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3733)) {
                byItem = stockTypeCollection.GetByItem(11);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3734)) {
                byItem = stockTypeCollection.GetByItem(12);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3435) && (byItem = stockTypeCollection.GetByItem(13)) != null) {
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }

            // A second chain, not joined to the first by else, so it is always evaluated. Its
            // early branches take the Composed icon variants of the matching entries.
            if (from.StringValue == cp.eab(3448)) {
                byItem = stockTypeCollection.GetByItem(0);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32Composed
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3342)) {
                byItem = stockTypeCollection.GetByItem(1);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32Composed
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3357)) {
                byItem = stockTypeCollection.GetByItem(2);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32Composed
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(3577)) {
                byItem = stockTypeCollection.GetByItem(3);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32Composed
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(12661)) {
                byItem = stockTypeCollection.GetByItem(4);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32Composed
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(12623)) {
                byItem = stockTypeCollection.GetByItem(5);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32Composed
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(12531)) {
                byItem = stockTypeCollection.GetByItem(6);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32Composed
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(12480)) {
                byItem = stockTypeCollection.GetByItem(8);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32Composed
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(12462)) {
                byItem = stockTypeCollection.GetByItem(9);
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32Composed
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(13838)) {
                byItem = stockTypeCollection.GetByItem(10);
                from.Ico = from.ImageColumn.ImageIn32x32 ? byItem.Icon32x32 : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(14028)) {
                byItem = stockTypeCollection.GetByItem(11);
                from.Ico = from.ImageColumn.ImageIn32x32 ? byItem.Icon32x32 : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(14040)) {
                byItem = stockTypeCollection.GetByItem(12);
                from.Ico = from.ImageColumn.ImageIn32x32 ? byItem.Icon32x32 : byItem.Icon16x16;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }
            else if (from.StringValue == cp.eab(13992) && (byItem = stockTypeCollection.GetByItem(13)) != null) {
                from.Ico = from.ImageColumn.ImageIn32x32
                    ? byItem.Icon32x32
                    : byItem.Icon16x16Composed;
                from.ToolTipText = prefix + Traduction.TradWord(byItem.Text);
            }

            // This last check does not use the collection: a match sets a fixed bar-pack resource
            // and a translated tooltip without the stock-type prefix.
            if (from.StringValue != cp.eab(13996))
                return;
            byItem = null;
            from.Ico = Properties.Resources.PDE_TYP_6_BAR_PACK32;
            from.ToolTipText = Traduction.TradWord(cp.eab(13984));
        }

        /// <summary>
        /// On an exact match this sets the GUID-managed icon and its translated tooltip; any other
        /// value leaves the object unchanged.
        /// </summary>
        private static void ApplyGuidManagedIcon(CellValueInfo from) {
            if (from.StringValue != cp.eab(14524))
                return;
            from.Ico = Properties.Resources.Managed_with_GUID;
            from.ToolTipText = Traduction.TradWord(cp.eab(16132));
        }

        /// <summary>
        /// On an exact match this sets the project-locked icon and its tooltip; any other value
        /// returns at once.
        /// </summary>
        private static void ApplyProjectLockedIcon(CellValueInfo from) {
            if (from.StringValue != cp.eab(16155))
                return;
            from.Ico = Properties.Resources.Project_Locked;
            from.ToolTipText = Traduction.TradWord(cp.eab(16157));
        }

        /// <summary>
        /// On an exact match this sets the product icon and its tooltip; any other value returns at
        /// once.
        /// </summary>
        private static void ApplyProductIcon(CellValueInfo from) {
            if (from.StringValue != cp.eab(16150))
                return;
            from.Ico = Properties.Resources.Product_16x16;
            from.ToolTipText = Traduction.TradWord(cp.eab(16360));
        }

        /// <summary>
        /// On an exact match this sets the send-to-fabrication icon and its tooltip; any other
        /// value returns at once.
        /// </summary>
        private static void ApplySendToFabricationIcon(CellValueInfo from) {
            if (from.StringValue != cp.eab(16370))
                return;
            from.Ico = Properties.Resources.SEND_TO_FABRICATION;
            from.ToolTipText = Traduction.TradWord(cp.eab(15953));
        }

        /// <summary>
        /// On an exact match this sets the user-translate icon and its tooltip; any other value
        /// returns at once.
        /// </summary>
        private static void ApplyUserTranslateIcon(CellValueInfo from) {
            if (from.StringValue != cp.eab(15914))
                return;
            from.Ico = Properties.Resources.User_Translate;
            from.ToolTipText = Traduction.TradWord(cp.eab(15923));
        }

        /// <summary>
        /// On an exact match this sets the phase icon and its tooltip; any other value returns at
        /// once.
        /// </summary>
        private static void ApplyPhaseIcon(CellValueInfo from) {
            if (from.StringValue != cp.eab(15874))
                return;
            from.Ico = Properties.Resources.LISTS_TABS_Phase;
            from.ToolTipText = Traduction.TradWord(cp.eab(16068));
        }
    }
}
