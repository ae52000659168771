/*
 * Turns a grid cell's raw value into the icon and the translated tooltip the cell shows, by
 * writing into the CellValueInfo object each method receives. Most methods read StringValue,
 * either converting it to an integer (and sometimes on to an enum) or comparing it with a fixed
 * string. The production-change methods instead test whether Value holds a particular enum type.
 * Tooltip texts are French phrases passed through Traduction.TradWord. Some branches write only
 * Ico, or write nothing at all, so any field a branch skips keeps whatever value args already held
 * when the method was called.
 */
using System.Drawing;
using System.Windows.Forms;

using ValvoNia.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums;
using ZalneBex.Enums.Logistics;

using ElnoRa.Properties;

using ValvoNia.Base.Extensions;


namespace ElnoRa
{
    /// <summary>
    /// Classe personnalisée des cellules d'une colonne image d'un Datagridview
    /// </summary>
    public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip
    {
        #region Methods

        #region Static

        /// <summary>
        /// Converts StringValue to an integer and picks a state icon: 0 gives the error icon, 1 the
        /// ok icon, 2 the warning icon, and any other number the empty icon. For example "2" shows
        /// the warning icon. No branch writes ToolTipText, so its existing value is left as it was.
        /// </summary>
        private static void PlanningProjectState(SP_ImageCell.CellValueInfo args)
        {
            switch (args.StringValue.ToInt32(0))
            {
                case 0:
                    args.Ico = Resources.PlanningProjectStateError;
                    break;
                case 1:
                    args.Ico = Resources.PlanningProjectStateOk;
                    break;
                case 2:
                    args.Ico = Resources.PlanningProjectStateWarning;
                    break;
                default:
                    args.Ico = Resources.empty;
                    break;
            }
        }

        private static void BlueprintHold(SP_ImageCell.CellValueInfo args)
        {
            // The integer is compared with AllowedBlueprintHold.None cast to int. Only that exact
            // value clears the icon. Every other number shows the hold icon and sets the tooltip,
            // including numbers that no named enum member uses.
            if (args.StringValue.ToInt32(0) == (int)ZalneBex.Enums.TechnicalData.AllowedBlueprintHold.None)
            {
                args.Ico = Resources.empty;
                return;
            }

            args.Ico = Resources.BlueprintHold;
            args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Baisser de votre a disposition");
        }

        private static void LogIO(SP_ImageCell.CellValueInfo args)
        {
            // The integer goes through ToEnumType, and only Carrier and Exterior get an arrow icon
            // and a tooltip. The default branch clears the icon but leaves ToolTipText untouched.
            LogicIoState state = args.StringValue.ToInt32(0).ToEnumType<LogicIoState>();

            switch (state)
            {
                case LogicIoState.Carrier:
                    args.Ico = Resources.ArrowInput;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Chargement installation");
                    break;
                case LogicIoState.Exterior:
                    args.Ico = Resources.ArrowOutput;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Chargement exterieur");
                    break;
                default:
                    args.Ico = Resources.empty;
                    break;
            }
        }

        private static void LogIsMtkr(SP_ImageCell.CellValueInfo args)
        {
            // This is a case-sensitive, ordinal string equality test. When StringValue does not
            // match, nothing is written, so Ico and ToolTipText keep their earlier values. The
            // tooltip uses the constant itself as the translation key.
            if (args.StringValue == Nesting.MaterialKindRawString)
            {
                args.Ico = Resources.About;
                args.ToolTipText = ValvoNia.Base.Traduction.TradWord(Nesting.MaterialKindRawString);
            }
        }

        private static void LogIsInc(SP_ImageCell.CellValueInfo args)
        {
            // Same pattern as the material-kind check above. An exact match with the
            // incoming-transport constant sets the icon, and that constant is also the translation
            // key. Any other value leaves args unchanged.
            if (args.StringValue == ZalneBex.Enums.Logistics.ExportTransportDocumentRow.TransportIncomingString)
            {
                args.Ico = Resources.Carriage_Incoming;
                args.ToolTipText = ValvoNia.Base.Traduction.TradWord(ZalneBex.Enums.Logistics.ExportTransportDocumentRow.TransportIncomingString);
            }
        }

        private static void IsPartial(SP_ImageCell.CellValueInfo args)
        {
            // Zero clears the icon and returns early. Any non-zero integer, negative ones
            // included, shows the partial-load icon and tooltip.
            if (args.StringValue.ToInt32(0) == 0)
            {
                args.Ico = Resources.empty;
                return;
            }

            args.Ico = Resources.Partial;
            args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Chargement partiel");
        }

        /// <summary>
        /// This has the same zero versus non-zero logic as IsPartial, but it is declared as an
        /// instance method, so calling it needs an SP_ImageCell instance, unlike its static
        /// neighbours.
        /// </summary>
        private void IsBatch(SP_ImageCell.CellValueInfo args)
        {
            if (args.StringValue.ToInt32(0) == 0)
            {
                args.Ico = Resources.empty;
                return;
            }

            args.Ico = Resources.AnyPartialQty_16;
            args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Stockage par lot");
        }

        /// <summary>
        /// This is public, so other code can use it outside the cell-value path. It maps four lock
        /// states to icons and returns null for any other value, so callers must allow for a null
        /// Icon. Keep its cases in step with SetNeststkLockText.
        /// </summary>
        public static Icon SetNeststkLockIcon(NestingStockLock nstLock)
        {
            switch (nstLock)
            {
                case NestingStockLock.LockLogBase:
                    return Resources._lock; 
                case NestingStockLock.LogBaseInLock:
                    return Resources.Information16x16; 
                case NestingStockLock.LogBaseResultLock:
                    return Resources.Stock_Anomaly; 
                case NestingStockLock.NestingStockCreated:
                    return Resources.Stock_Created; 
                default:
                    return null;
            }
        }

        /// <summary>
        /// This is the text counterpart of SetNeststkLockIcon and covers the same four lock states.
        /// Any other value gives string.Empty rather than null.
        /// </summary>
        public static string SetNeststkLockText(NestingStockLock nstLock)
        {
            switch (nstLock)
            {
                case NestingStockLock.LockLogBase:
                    return ValvoNia.Base.Traduction.TradWord("Verrouillé");
                case NestingStockLock.LogBaseInLock:
                    return ValvoNia.Base.Traduction.TradWord("Travail"); 
                case NestingStockLock.LogBaseResultLock:
                    return ValvoNia.Base.Traduction.TradWord("Erreurs"); 
                case NestingStockLock.NestingStockCreated:
                    return ValvoNia.Base.Traduction.TradWord("Crée"); 
                default:
                    return string.Empty;
            }
        }

        private static void NeststkLock(SP_ImageCell.CellValueInfo args)
        {
            // The string is converted twice, once for each helper. Both assignments always run, so
            // an unmapped state sets Ico to null and ToolTipText to empty, overwriting any earlier
            // values.
            args.Ico = SetNeststkLockIcon(args.StringValue.ToInt32(0).ToEnumType<NestingStockLock>());
            args.ToolTipText = SetNeststkLockText(args.StringValue.ToInt32(0).ToEnumType<NestingStockLock>());
        }

        private static void ProductionChangePipeStockEvent(SP_ImageCell.CellValueInfo args)
        {
            // The type pattern both tests Value and extracts the enum. If Value does not hold this
            // enum type, the method returns without touching args.
            if (!(args.Value is OrderDetailProjectProductionChange orderDetailProjectProductionChange))
                return;

            // None and any value without a case fall through and leave Ico and ToolTipText
            // unchanged. Created and Removed both use the Stock_Created icon, and each has its own
            // message.
            switch (orderDetailProjectProductionChange)
            {
                case OrderDetailProjectProductionChange.None:
                    break;
                case OrderDetailProjectProductionChange.Modified:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Ligne de commande projet modifié. Relancer l'assitant de production.");
                    break;
                case OrderDetailProjectProductionChange.Created:
                    args.Ico = Resources.Stock_Created;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Ligne de commande projet créée. Relancer l'assitant de production.");
                    break;
                case OrderDetailProjectProductionChange.Removed:
                    args.Ico = Resources.Stock_Created;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Ligne de commande projet supprimée. Relancer l'assitant de production.");
                    break;
                default:
                    break;
            }
        }

        private static void ProductionChangeStockEvent(CellValueInfo args)
        {
            // Same guard as the project variant, but it tests for OrderDetailProductionChange.
            if (!(args.Value is OrderDetailProductionChange orderDetailProductionChange))
                return;
            
            // Modified, Removed and Created all set the same anomaly icon and the same translated
            // text, so this cell shows no difference between the three changes.
            switch (orderDetailProductionChange)
            {
                case OrderDetailProductionChange.None:
                    break;
                case OrderDetailProductionChange.Modified:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Ligne de commande modifié. Relancer l'assitant de production.");
                    break;
                case OrderDetailProductionChange.Removed:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Ligne de commande modifié. Relancer l'assitant de production.");
                    break;
                case OrderDetailProductionChange.Created:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Ligne de commande modifié. Relancer l'assitant de production.");
                    break;
                default:
                    break;
            }
        }

        private static void OrderProductionChangeEvent(CellValueInfo args)
        {
            // Only Modified is handled. None and every other value leave args as they were.
            if (!(args.Value is OrderProductionChange orderProductionChange))
                return;

            switch (orderProductionChange)
            {
                case OrderProductionChange.None:
                    break;
                case OrderProductionChange.Modified:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Commande modifié. Relancer l'assitant de production.");
                    break;
                default:
                    break;
            }
       }

        /// <summary>
        /// This follows the same single-case pattern for purchase-request changes, where only
        /// Modified sets the icon and text.
        /// </summary>
        private static void PurchaseRequestProductionChangeEvent(CellValueInfo args)
        {
            if (!(args.Value is PurchaseRequestProductionChange purchaseRequestProductionChange))
                return;
            switch (purchaseRequestProductionChange)
            {
                case PurchaseRequestProductionChange.None:
                    break;
                case PurchaseRequestProductionChange.Modified:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Demande de prix modifié. Relancer l'assitant de production.");
                    break;
                default:
                    break;
            }
        }

        private static void PurchaseRequestDetailProductionChangeEvent(CellValueInfo args)
        {
            // Modified and Created share one icon and one message. None and unlisted values write
            // nothing.
            if (!(args.Value is PurchaseRequestDetailProductionChange purchaseRequestDetailProductionChange))
                return;

            switch (purchaseRequestDetailProductionChange)
            {
                case PurchaseRequestDetailProductionChange.None:
                    break;
                case PurchaseRequestDetailProductionChange.Modified:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Demande de prix modifié. Relancer l'assitant de production.");
                    break;
                case PurchaseRequestDetailProductionChange.Created:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Demande de prix modifié. Relancer l'assitant de production.");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only Modified is mapped. This method and PriceEnquiryDetailProductionChangeEvent set the
        /// same tooltip text.
        /// </summary>
        private static void PriceEnquiryProductionChangeEvent(CellValueInfo args)
        {
            if (!(args.Value is PriceEnquiryProductionChange purchaseEnquiryProductionChange))
                return;

            switch (purchaseEnquiryProductionChange)
            {
                case PriceEnquiryProductionChange.None:
                    break;
                case PriceEnquiryProductionChange.Modified:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Appel d'offre modifié. Relancer l'assitant de production.");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Modified and Created are treated the same way. Any other value leaves args unchanged.
        /// </summary>
        private static void PriceEnquiryDetailProductionChangeEvent(CellValueInfo args)
        {
            if (!(args.Value is PriceEnquiryDetailProductionChange priceEnquiryDetailProductionChange))
                return;

            switch (priceEnquiryDetailProductionChange)
            {
                case PriceEnquiryDetailProductionChange.None:
                    break;
                case PriceEnquiryDetailProductionChange.Modified:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Appel d'offre modifié. Relancer l'assitant de production.");
                    break;
                case PriceEnquiryDetailProductionChange.Created:
                    args.Ico = Resources.Stock_Anomaly;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Appel d'offre modifié. Relancer l'assitant de production.");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Converts StringValue to an integer: 1 means exported, 2 means to be exported, 3 means
        /// not exportable. For example "3" shows Part_Error with its tooltip.
        /// </summary>
        private static void ProductionChange(CellValueInfo args)
        {
            switch (args.StringValue.ToInt32(0))
            {
                case 1:
                    args.Ico = Resources.Part_Exported;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Composant exporté.");
                    break;
                case 2:
                    args.Ico = Resources.Part_NotExported;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Composant à exportrer.");
                    break;
                case 3:
                    args.Ico = Resources.Part_Error;
                    args.ToolTipText = ValvoNia.Base.Traduction.TradWord("Composant non exportable.");
                    break;
                // Unlike most defaults here, this branch also resets ToolTipText to an empty
                // string, so a tooltip left over from earlier is cleared for any value other than
                // 1, 2 or 3.
                default:
                    args.Ico = Resources.empty;
                    args.ToolTipText = "";
                    break;
            }
        }

        #endregion  Static
        #endregion
    }
}
