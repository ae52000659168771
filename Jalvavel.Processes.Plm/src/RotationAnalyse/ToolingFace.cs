/*
 * Flag set of profile faces with TradKeyWord strings; Web = 0x03 joins FrontWeb 0x01 and BackWeb
 * 0x02, and Flange = 0x0C joins TopFlange 0x04 and BottomFlange 0x08.
 */
using ValvoNia.Base.Attributes;
using System;
using System.Xml.Serialization;


namespace Jalvavel.Processes.Plm.RotationAnalyse
{
    [Serializable, Flags]
    public enum ToolingFace
    {
        [TradKeyWord("Ame"), XmlEnum] FrontWeb = 0x01,
        [TradKeyWord("Ame arriere"), XmlEnum] BackWeb = 0x02,
        [TradKeyWord("Ame"), XmlEnum] Web = 0x03,
        [TradKeyWord("Aile superieure"), XmlEnum] TopFlange = 0x04,
        [TradKeyWord("Aile inferieure"), XmlEnum] BottomFlange = 0x08,
        [TradKeyWord("Aile"), XmlEnum] Flange = 0x0C
    }
}
