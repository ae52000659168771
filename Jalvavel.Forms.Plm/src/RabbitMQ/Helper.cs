/*
 * Shows a desktop alert for a message. The first overload unpacks a RabbitMQMessageEvent into the
 * second. The second trims the message at a marker, formats it with the title, picks an icon from
 * the alert type and passes everything to DesktopAlert.Show at the bottom left.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Properties;
using Jalvavel.RabbitMQ.Helper;
using System;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
    public static class Helper
    {
        public static void ShowMessageAlert(RabbitMQMessageEvent message, long alertId = -1, Action<long> alertClickAction = null)
        {
            ShowMessageAlert(message.Title, message.Message, message.Type, message.Color, message.Duration, message.MessageTypeId, message.MessageGroupId, alertId, alertClickAction);
        }

        public static void ShowMessageAlert(string title, string message, MessageType alertType, MessageColor alertColor, int durationInSeconds, int messageTypeId = -1, int messageGroupId = -1, long alertId = -1, Action<long> alertClickAction = null)
        {
            string messageToShow = null;
            // Only the text before the marker is shown: a marker at index 10 keeps characters 0 to
            // 9. When the marker is absent or sits at index 0, the whole message is kept.
            if (message.IndexOf(Tsl.aicm(66)) > 0)
            {
                messageToShow = message.Substring(0, message.IndexOf(Tsl.aicm(66)));
            }
            else
            {
                messageToShow = message;
            }
            string alertMessage = string.Format(Tsl.aicm(72), title, messageToShow);
            System.Drawing.Bitmap icon = null;
            if (alertType == MessageType.Alarm)
            {
                icon = Properties.Resources.Alarms.ToBitmap();
            }
            else if (alertType == MessageType.Message)
            {
                icon = Properties.Resources.Messages.ToBitmap();
            }
            else
            {
                icon = Properties.Resources.Informations.ToBitmap();
            }
            // The colour is cast by numeric value, so MessageColor values must line up with
            // eDesktopAlertColor values.
            DevComponents.DotNetBar.Controls.DesktopAlert.Show(alertMessage, icon, (eDesktopAlertColor)alertColor, eAlertPosition.BottomLeft, durationInSeconds, alertId, alertClickAction);
        }
    }
}
