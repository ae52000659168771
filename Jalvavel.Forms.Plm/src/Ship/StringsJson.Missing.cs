// The text table StringsJson that the plan-shipping manager reads (in no part), written from its callers: its texts did not come with the commit; the menu item's text its name in words (chosen), the context menu's name throws.
using System;

namespace Jalvavel.Forms.Plm.Ship
{
    internal static class StringsJson
    {
        /// <summary>The name of the carriage grid's context menu.</summary>
        internal static string dgvCarriage
        {
            get { throw new NotImplementedException("StringsJson.dgvCarriage: the text table did not come with the commit"); }
        }

        /// <summary>The text of the schedule's assignment menu item that opens the carriage.</summary>
        internal static string lstcmd
        {
            get { return "Open the carriage"; }
        }
    }
}
