/*
 * Carries one order's project header as XML elements, nearly all of them free text. XmlSerializer
 * finds each ShouldSerialize method by its name and uses it to leave out text that is null, empty
 * or only spaces. Equality looks only at Project, so two orders with the same project code are
 * equal even if every other field differs. Because that comparison is case-sensitive,
 * MakeElementNameUppercase changes which instances count as equal.
 */
using Jalvavel.Pni.Serialization;
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Pni
{
    [Serializable()]
    public class OrderProject : IEquatable<OrderProject>
    {

        #region Class Properties

        [XmlElement("Project")]
        public string Project { get; set; }
        [XmlElement("Comment")]
        public string Comment { get; set; }
        [XmlElement("Comment2")]
        public string Comment2 { get; set; }
        [XmlElement("Comment3")]
        public string Comment3 { get; set; }
        [XmlElement("Comment4")]
        public string Comment4 { get; set; }
        [XmlElement("Comment5")]
        public string Comment5 { get; set; }
        /// <summary>
        /// FinalDate is plain text, so the serializer writes whatever string the caller set, with
        /// no date parsing or formatting.
        /// </summary>
        [XmlElement("FinalDate")]
        public string FinalDate { get; set; }
        [XmlElement("Customer")]
        public string Customer { get; set; }
        [XmlElement("Typology")]
        public string Typology { get; set; }
        [XmlElement("Category")]
        public string Category { get; set; }
        [XmlElement("Manager")]
        public string Manager { get; set; }
        [XmlElement("PrjObject")]
        public string PrjObject { get; set; }
        [XmlElement("AccountManager")]
        public string AccountManager { get; set; }
        [XmlElement("InternalProject")]
        public bool? InternalProject { get; set; }
        #endregion
        #region Class Constructor

        public OrderProject()
        {
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Only Project is upper-cased, using the current culture. Equality compares Project
        /// case-sensitively, so "ab" and "AB" are unequal until both objects have been through this
        /// method.
        /// </summary>
        public void MakeElementNameUppercase()
        {
            // A null or empty Project is left as it is, which also avoids calling ToUpper on null.
            if (!string.IsNullOrEmpty(this.Project))
                Project = Project.ToUpper();
        }


        #region Should serialize
        public bool ShouldSerializeAccountManager()  => !string.IsNullOrWhiteSpace(AccountManager);
        public bool ShouldSerializePrjObject()      => !string.IsNullOrWhiteSpace(PrjObject);
        public bool ShouldSerializeManager()      => !string.IsNullOrWhiteSpace(Manager);
        public bool ShouldSerializeCategory()      => !string.IsNullOrWhiteSpace(Category);
        public bool ShouldSerializeTypology()      => !string.IsNullOrWhiteSpace(Typology);
        public bool ShouldSerializeComment()       => !string.IsNullOrWhiteSpace(Comment);
        public bool ShouldSerializeComment2()      => !string.IsNullOrWhiteSpace(Comment2);
        public bool ShouldSerializeComment3()      => !string.IsNullOrWhiteSpace(Comment3);
        public bool ShouldSerializeComment4()      => !string.IsNullOrWhiteSpace(Comment4);
        public bool ShouldSerializeComment5()      => !string.IsNullOrWhiteSpace(Comment5);
        public bool ShouldSerializeCustomer()      => !string.IsNullOrWhiteSpace(Customer);
        public bool ShouldSerializeFinalDate()     => !string.IsNullOrWhiteSpace(FinalDate);

        #endregion


        // Override the Object.Equals(object o) method:
        public bool Equals(OrderProject other) => this == other;
        /// <summary>
        /// Returns false for null or for any object that is not an OrderProject, and otherwise uses
        /// the == operator.
        /// </summary>
        public override bool Equals(object other) => other is OrderProject && this == (OrderProject)other;
        // Override the Object.GetHashCode() method:
        public override int GetHashCode()
        {
            // Every instance returns the same hash, so equal objects always share a hash even if
            // Project changes after insertion, but all instances fall into one bucket of a hash
            // table.
            return 0;
        }
       

        /// <summary>
        /// The casts to object make these null checks use reference comparison, so this operator
        /// does not call itself again.
        /// </summary>
        public static bool operator==(OrderProject left, OrderProject right)
        {
            //both null
            if ((object)left == null && (object)right == null)
                return true;

            //one is null
            if ((object)left == null || (object)right == null)
                return false;

            // String == compares ordinally and is case-sensitive: "P1" equals "P1" but not "p1".
            // It also treats two null Projects as equal, so two otherwise empty instances are
            // equal.
            if (left.Project == right.Project)
                return true;

            return false;
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(OrderProject left, OrderProject right)
        {
            return !(left == right);
        }
        #endregion
    }
}
