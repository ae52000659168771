/*
 * Declares Profile and ProfileGroup, which add no members, so each carries only UniqueItem's
 * members in XML, under its own root element name.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [XmlRoot("Profile")]
    [DebuggerDisplay("Id={Id}, Name={Name}")]
    public class Profile : UniqueItem
    {
    } // class Profile

    [Serializable]
    [XmlRoot("ProfileGroup")]
    [DebuggerDisplay("Id={Id}, Name={Name}")]
    public class ProfileGroup : UniqueItem
    {
    } // class ProfileGroup
}
