using System;

namespace ValvoNia.Base
{
    /// <summary>
    /// Represents an element project item.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("ID={this.ID}, Name={this.Name}, GUID={this.GUID}")]
    public class Element
    {

        /// <summary>
        /// Get name or value.
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// Gets Unique identifier.
        /// </summary>
        public int ID { get { return id; } }
        /// <summary>
        /// Gets GUID.
        /// </summary>
        public ProjectGuid GUID { get { return guid; } }
        /// <summary>
        /// Gets state.
        /// </summary>
        public int State { get { return state; } }

        private string name = string.Empty;
        private ProjectGuid guid = ProjectGuid.Null;
        private int id = -1;
        private int state = -1;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Element()
        {
            Set(string.Empty, ProjectGuid.Null, -1, -1);
        }

        /// <summary>
        /// Element constructor.
        /// </summary>
        public Element(Element element)
        {
            // Copies all four values, including state; Clone relies on this constructor for its
            // copy.
            Set(element.Name, element.GUID, element.ID, element.state);
        }

        /// <summary>
        /// Scene element constructor.
        /// </summary>
        /// <param name="name">The unique name of the object within a project.</param>
        /// <param name="id">Unique identifier of an object within a project.</param>
        public Element(string name, int id)
        {
            // Name is trimmed here and again inside Set, so the result is the same; a null name
            // throws before Set runs.
            Set(name.Trim(), id);
        }

        /// <summary>
        /// Scene element constructor.
        /// </summary>
        /// <param name="name">The unique name of the object within a project.</param>
        /// <param name="guid">GUID object.</param>
        /// <param name="id">Unique identifier of an object within a project.</param>
        public Element(string name, ProjectGuid guid, int id)
        {
            Set(name.Trim(), guid, id);
        }

        /// <summary>
        /// Scene element constructor.
        /// </summary>
        /// <param name="name">The unique name of the object within a project.</param>
        /// <param name="guid">GUID object.</param>
        /// <param name="id">Unique identifier of an object within a project.</param>
        /// <param name="state">State of object.</param>
        public Element(string name, ProjectGuid guid, int id, int state)
        {
            // Unlike the shorter overloads, state is passed through unchanged rather than forced
            // to -1.
            Set(name, guid, id, state);
        }

        /// <summary>
        /// Scene element constructor.
        /// </summary>
        /// <param name="name">The unique name of the object within a project.</param>
        /// <param name="id">Unique identifier of an object within a project.</param>
        /// <param name="state">State of object.</param>
        public Element(string name, int id, int state)
        {
            Set(name, ProjectGuid.Null, id, state);
        }

        /// <summary>
        /// Returns null reference.
        /// </summary>
        public static Element Null
        {
            get
            {
                // Each read returns a new instance with an empty name, a null GUID and ID and
                // state of -1, so it compares equal to other Null values under Equals but never by
                // reference.
                return new Element();
            }
        }

        /// <summary>
        /// Set values.
        /// </summary>
        /// <param name="name">The unique name of the object within a project.</param>
        /// <param name="guid">GUID object.</param>
        /// <param name="id">Unique identifier of an object within a project.</param>
        /// <param name="state">State of object.</param>
        public void Set(string name, ProjectGuid guid, int id, int state)
        {
            // Every overload goes through this call, so names are always stored without
            // surrounding whitespace and a null name always throws.
            this.name = name.Trim();
            this.guid = guid;
            this.id = id;
            this.state = state;
        }

        /// <summary>
        /// Set values.
        /// </summary>
        /// <param name="name">The unique name of the object within a project.</param>
        /// <param name="guid">GUID object.</param>
        /// <param name="id">Unique identifier of an object within a project.</param>
        public void Set(string name, ProjectGuid guid, int id)
        {
            // Calling a shorter overload resets state to -1, discarding any earlier state.
            Set(name, guid, id, -1);
        }

        /// <summary>
        /// Set values.
        /// </summary>
        /// <param name="name">The unique name of the object within a project.</param>
        /// <param name="id">Unique identifier of an object within a project.</param>
        public void Set(string name, int id)
        {
            Set(name, ProjectGuid.Null, id);
        }

        /// <summary>
        /// Sets the element from a search result's identifier, as another version of 053's subcontracting screen
        /// does; no piece shows what an identifier holds, so it throws.
        /// </summary>
        public void SetIdentifier(object identifier)
        {
            throw new NotImplementedException("Element.SetIdentifier: no piece shows what an identifier holds");
        }

        /// <summary>
        /// Create an Element object.
        /// </summary>
        /// <returns>Returns new Element object which has the same variables as the source Element object.</returns>
        public Element Clone()
        {
            return new Element(this);
        }

        /// <summary>
        /// Returns true if the Element class contains a valid guid.
        /// </summary>
        /// <returns>True if '<see cref="GUID"/>' has valid variable.</returns>
        public bool HasGuid()
        {
            // Compares against ProjectGuid.Null through ProjectGuid's own inequality.
            return GUID != ProjectGuid.Null;
        }

        /// <summary>
        /// Returns the hash code for the Element object.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is built from ID and Name, which Equals also compares, so equal Elements
            // hash alike.
            unchecked
            {
                return (ID * 397) ^ (Name ?? string.Empty).GetHashCode();
            }
        }

        /// <summary>
        /// Equals objects.
        /// </summary>
        /// <returns>True or false.</returns>
        public override bool Equals(object obj)
        {
            bool valid = obj != null;
            if (!valid)
                return false;

            Element item = obj as Element;
            valid = item != null;
            // State is not part of equality, so Elements differing only in State compare equal.
            return valid ? (item.ID == ID && item.Name == Name && item.GUID == GUID) : false;
        }

        /// <summary>
        /// To string.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        public static bool operator ==(Element cmp1, Element cmp2)
        {
            object op1 = cmp1;
            object op2 = cmp2;

            if (op1 == null && op2 == null)
                return true;

            if (op1 == null && op2 != null)
                return false;

            if (op1 != null && op2 == null)
                return false;

            // Reached only when both sides are non-null; the casts to object above keep the null
            // checks from calling this operator recursively.
            return cmp1.Equals(cmp2);
        }

        /// <summary>
        /// Not equals.
        /// </summary>
        public static bool operator !=(Element cmp1, Element cmp2)
        {
            return !(cmp1 == cmp2);
        }

    }
}
