/*
 * Serializable web or flange level, each with a TradKeyWord string; Web is 0.
 */
using ValvoNia.Base.Attributes;
using System;

namespace Jalvavel.Processes.Plm
{
    [Serializable]
    public enum MarkHanchLevel
    {
        [TradKeyWord("Ame")]
        Web,
        [TradKeyWord("Aile")]
        Flange
    }
}
