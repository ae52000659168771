using System;

namespace NormeLin.Plm.WsActivity
{
    /// <summary>
    /// The user-interface text lookup WsActivity_Factory reads the present/absent captions through
    /// ("SMS.PRESENT", "SMS.ABSENT"). No part holds it and nothing shows where its texts come from:
    /// it throws NotSupportedException when reached.
    /// </summary>
    internal static class UI
    {
        public static string GetResource(string name, params Enum[] args)
        {
            throw new NotSupportedException("UI.GetResource: its body did not come with the commit");
        }
    }
}
