/*
 * Holds one user-defined attribute record from a STEP file: an entity id, identifier and
 * description fixed at construction, plus a dictionary of named attribute values.
 */
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Step
{
    public class StepUserDefinedAttribute
    {
        public StepUserDefinedAttribute(int entityId, string identifier, string description)
        {
            EntityId = entityId;
            Identifier = identifier;
            Description = description;
            // Keys compare ordinally and case-insensitively, so "Material" and "MATERIAL" address
            // the same entry.
            UserDefinedAttributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }



        private int entityId;
        public int EntityId { get => entityId; private set => entityId = value; }



        private string identifier;
        public string Identifier { get => identifier; private set => identifier = value; }



        private string description;
        public string Description { get => description; private set => description = value; }



        private Dictionary<string, string> userDefinedAttributes;
        /// <summary>
        /// After construction, only the dictionary contents can change.
        /// </summary>
        public Dictionary<string, string> UserDefinedAttributes { get => userDefinedAttributes; private set => userDefinedAttributes = value; }
    }
}
