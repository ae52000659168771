/*
 * Serializable tool outline; XmlEnum with no name writes the member name.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.NotchTool
{
    [Serializable]
    public enum ToolShape
    {
        [XmlEnum] Rectangle,
        [XmlEnum] Triangle
    }
}
