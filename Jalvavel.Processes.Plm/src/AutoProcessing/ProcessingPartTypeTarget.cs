/*
 * Serializable part kinds an automatic process can target, each with a TradKeyWord string; an
 * XmlEnum with no name writes the member's own name.
 */
using ValvoNia.Base.Attributes;
using System;
using System.Xml.Serialization;


namespace Jalvavel.Processes.Plm.AutoProcessing
{
    [Serializable]
    public enum ProcessingPartTypeTarget
    {
        /// <summary>
        /// Values start at 1, so the default 0 names no member.
        /// </summary>
        [TradKeyWord("Piece maitre")]
        [XmlEnum]
        Master = 1,
        [TradKeyWord("Finies de preparation")]
        [XmlEnum]
        FinishedPieces = 2,
        [TradKeyWord("Autres")]
        [XmlEnum]
        Others = 3
    }
}
