/*
 * Maps each enum member to the code or word that XmlSerializer writes and reads for it, so an XML
 * value such as "o" becomes HolePlane.TopFlange and back again; a value with no matching XmlEnum
 * fails to deserialize.
 */
namespace Jalvavel.Interfaces.Fenlenix.File
{
    using System;
    using System.Xml.Serialization;
    
    
    [Serializable()]
    public enum Action
    {
        
        [XmlEnum("INSERT")]
        Insert = 0,
        
        [XmlEnum("UPDATE")]
        Update = 1,
        
        [XmlEnum("DELETE")]
        Delete = 2,
    }
    
    [Serializable()]
    public enum HolePlane
    {
        
        [XmlEnum("o")]
        TopFlange = 0,
        
        [XmlEnum("v")]
        Web = 1,
        
        [XmlEnum("u")]
        BottomFlange = 2,
        
        [XmlEnum("h")]
        BackWeb = 3,
    }
    
    /// <summary>
    /// Codes such as "o", "s" and "u" recur across these enums with different meanings; the enum
    /// type of the serialized member decides which applies.
    /// </summary>
    [Serializable()]
    public enum HoleReference
    {
        
        /// <summary>
        /// Previous is both the empty-string value and the default 0.
        /// </summary>
        [XmlEnum("")]
        Previous = 0,
        
        [XmlEnum("o")]
        TopEdge = 1,
        
        [XmlEnum("s")]
        Axis = 2,
        
        [XmlEnum("u")]
        BottomEdge = 3,
    }
    
    [Serializable()]
    public enum HoleType
    {
        
        [XmlEnum("")]
        Hole = 0,
        
        [XmlEnum("g")]
        Tapping = 1,
        
        [XmlEnum("l")]
        LShaped = 2,
        
        [XmlEnum("m")]
        Pointing = 3,
        
        [XmlEnum("s")]
        Flare = 4,
    }
    
    [Serializable()]
    public enum PunchCode
    {
        
        [XmlEnum("PunchY")]
        PunchY = 0,
        
        [XmlEnum("PunchZ")]
        PunchZ = 1,
    }
    
    [Serializable()]
    public enum SlotType
    {
        
        [XmlEnum("")]
        Null = 0,
        
        [XmlEnum("l")]
        LShaped = 1,
    }
    
    [Serializable()]
    public enum ZSide
    {
        
        /// <summary>
        /// With Unknown at -1, default(ZSide) is Near, not Unknown.
        /// </summary>
        [XmlEnum("Unknown")]
        Unknown = -1,
        
        [XmlEnum("Near")]
        Near = 0,
        
        [XmlEnum("Far")]
        Far = 1,
        
        [XmlEnum("Center")]
        Center = 2,
    }
}
