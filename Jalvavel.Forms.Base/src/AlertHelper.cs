/*
 * Shows modal warnings about a bad barcode or an unavailable item: each method fills a resource
 * format string with a translated word and the offending value, opens a FormConfirm warning titled
 * with the application name, centers it on owner with the owner's font, and waits until the user
 * closes it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Base.Properties;
using Jalvavel.Forms.Base.WA;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base;

public static class AlertHelper
{
    public static void AlertInvalidBarCode(string barCode, Form owner)
    {
        using (FormConfirm formConfirm = new FormConfirm(string.Format(global::Resources.CodeA0n[50], global::ValvoNia.Base.Traduction.TradWord(global::Resources.CodeA0n[51]), barCode), Variables.AppName, mode: ConfirmMode.Warning))
        {
            formConfirm.StartPosition = FormStartPosition.CenterParent;
            // Reading owner.Font means a null owner throws here, before the dialog is shown.
            formConfirm.Font = owner.Font;
            formConfirm.ShowDialog(owner);
        }
    }

    public static void AlertUnavailableItem(BarcodeType barcodeType, Form owner)
    {
        using FormConfirm formConfirm = new FormConfirm(string.Format(global::Resources.CodeA0n[52], global::ValvoNia.Base.Traduction.TradWord(global::Resources.CodeA0n[53]), barcodeType.GetTrad()), Variables.AppName, mode: ConfirmMode.Warning);
        formConfirm.StartPosition = FormStartPosition.CenterParent;
        formConfirm.Font = owner.Font;
        formConfirm.ShowDialog(owner);
    }
}
