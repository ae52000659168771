/*
 * Selector for transmittal status filters built on EnumSelectorItem, whose overrides supply its
 * buttons and its title. ButtonNeeded registers six buttons: an all-statuses entry plus five
 * statuses, each with an image resource and a shortcut from Alt+F2 to Alt+F7.
 */
using ElnoRa;
using Jalvavel.Forms.Plm.Properties;
using ElnoRa.Data.Properties;

namespace Jalvavel.Forms.Plm.Blueprint
{
    public class TransmittalStatusSelector : EnumSelectorItem<TransmittalStatusFilter>
    {
        /// <summary>
        /// Initialise the control
        /// </summary>
        public TransmittalStatusSelector()
            : base()
        {
        }

        protected override void ButtonNeeded()
        {
            // Null is paired with the all-statuses label, and every button passes false as its
            // last argument; shortcuts run in order, so a new button needs an unused key.
            AddNewButton(TransmittalStatusFilter.Null, Resources.TransmittalStatusFilterAll, DevComponents.DotNetBar.eShortcut.AltF2, false);
            AddNewButton(TransmittalStatusFilter.Ready, TransmittalStatus.Ready32, DevComponents.DotNetBar.eShortcut.AltF3, false);
            AddNewButton(TransmittalStatusFilter.Sent, TransmittalStatus.Sent32, DevComponents.DotNetBar.eShortcut.AltF4, false);
            AddNewButton(TransmittalStatusFilter.ReturnedOk, TransmittalStatus.Ok32, DevComponents.DotNetBar.eShortcut.AltF5, false);
            AddNewButton(TransmittalStatusFilter.ReturnedKo, TransmittalStatus.Ko32, DevComponents.DotNetBar.eShortcut.AltF6, false);
            AddNewButton(TransmittalStatusFilter.Aborted, TransmittalStatus.Aborted32, DevComponents.DotNetBar.eShortcut.AltF7, false);
        }

        protected override string GetTitle()
        {
            // The qualified name resolves to this assembly's Properties namespace through the
            // enclosing namespace, not ElnoRa.Data.Properties.
            return Properties.Resources.TransmittalStatusSelector_Title;
        }
    }
}
