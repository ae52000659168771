using System;
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace ValvoNia.Base
{
    /// <summary>
    /// A class to decribe one element in the contract. 
    /// This is a wrapper for the "Element" class, as because contact
    /// needs to know about levels, i addede this class
    /// </summary>
    [Serializable]
    [DebuggerDisplay("ID={this.ID}, Name={this.Name}, GUID={this.GUID}, Level={this.Level}")]
    public class ContractElement
    {
        #region Fields

        private Level m_Level;
        private Element m_element;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Level Property
        /// </summary>
        /// <value>
        /// The Level
        /// </value>
        public Level Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        /// <summary>
        /// Gets the Element Property
        /// </summary>
        /// <value>
        /// The Element
        /// </value>
        public Element Element
        {
            get { return m_element; }
        }

        /// <summary>
        /// Gets or sets the ID Property
        /// </summary>
        /// <value>
        /// The value as a System.Int32
        /// </value>
        public int ID
        {
            get { return m_element.ID; }
            // ID and Name share one Element; each setter passes the other two values back
            // unchanged so only the one field moves.
            set { m_element.Set(m_element.Name, m_element.GUID, value); }
        }

        public ProjectGuid GUID
        {
            get { return m_element.GUID; }
        }

        /// <summary>
        /// Gets or sets the Name Property
        /// </summary>
        /// <value>
        /// The value as a System.String
        /// </value>
        public string Name
        {
            get { return m_element.Name; }
            set { m_element.Set(value, m_element.GUID, m_element.ID); }
        }



        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ContractElement"/> class.
        /// </summary>
        public ContractElement()
        {
            this.m_Level = Level.Contract;
            this.m_element = new Element();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContractElement"/> class.
        /// </summary>
        /// <param name="contractElement">The contract element.</param>
        public ContractElement(ContractElement contractElement)
        {
            this.m_Level = contractElement.Level;
            // The wrapped Element is copied, so a clone can be renamed or renumbered without
            // touching the source.
            this.m_element = new Element(contractElement.Element);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContractElement"/> class.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="ID">The ID.</param>
        public ContractElement(Level level, int ID)
        {
            this.m_Level = level;
            // Name starts empty and GUID as ProjectGuid.Null, so HasGuid on such an element
            // reports whatever Element decides for the null GUID.
            this.m_element = new Element("", ProjectGuid.Null, ID);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContractElement"/> class.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="ID">The ID.</param>
        /// <param name="GUID">The GUID.</param>
        public ContractElement(Level level, int ID, ProjectGuid GUID, string name)
        {
            this.m_Level = level;
            this.m_element = new Element(name, GUID, ID);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContractElement" /> class.
        /// </summary>
        /// <param name="Level">The level.</param>
        /// <param name="element">The element.</param>
        public ContractElement(Level Level, Element element)
        {
            this.m_Level = Level;
            // This overload stores the caller's Element as is, so later ID or Name changes through
            // either object are seen by both.
            this.m_element = element;
        }

        #endregion

        #region Methods

        public bool HasGuid()
        {
            return m_element.HasGuid();
        }

        public ContractElement Clone()
        {
            return new ContractElement(this);
        }

        /// <summary>
        /// Equality compares ID, Name and Level, and the hash is built from the same values.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = this.ID;
                hash = hash * 31 + (this.Name == null ? 0 : this.Name.GetHashCode());
                hash = hash * 31 + this.Level.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var tmp = obj as ContractElement;
            if (tmp == null)
                return false;

            // GUID is not compared: two elements with the same ID, Name and Level but different
            // GUIDs count as equal.
            if (tmp.ID == this.ID && tmp.Name == this.Name)
                return tmp.Level == this.Level;
            return false;
        }

        public static bool operator ==(ContractElement cmp1, ContractElement cmp2)
        {
            //Make a reference Comparison
            var left = cmp1 as object;
            // Casting to object makes the null checks use reference comparison instead of calling
            // this operator again, which would recurse forever.
            var right = cmp2 as object;


            //Deal with null Comparison
            if (left == null && right == null)
                return true;
            if (left == null && right != null)
                return false;
            if (left != null && right == null)
                return false;

            // Both sides are non-null here, so Equals is always called on a real instance.
            return cmp1.Equals(cmp2);
        }

        public static bool operator !=(ContractElement cmp1, ContractElement cmp2)
        {
            return !(cmp1 == cmp2);
        }


        #endregion
    }
}
