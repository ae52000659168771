#pragma warning disable 1591

// The xsd-generated types of the MO_RAPPORT schema that Export.cs and Export.LIGNES.cs name and that did not come with the
// commit; each holds only the members the export sets.
namespace Jalvavel.Interfaces.Ixmeto.Feedback {

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class DATE
    {
        public short ANNEE { get; set; }
        public sbyte MOIS { get; set; }
        public sbyte JOUR { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class DESTINATION
    {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class TACHE
    {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class INDEMNITE
    {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    public enum TYPE_DE_RAPPORT
    {
        JOURNEE_EMPLOYE,
    }
}

#pragma warning restore 1591
