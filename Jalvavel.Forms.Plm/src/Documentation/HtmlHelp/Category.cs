/*
 * Holds a named category with a list of information types and answers whether a given type belongs
 * to it; its reference count starts at 1.
 */
using System;
using System.Linq;
using Jalvavel.Forms.Plm.Documentation.HtmlHelp.UIComponents;
using System.Collections;
using System.Xml.Serialization;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Forms.Data;
using ValvoNia.Cad;

namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp
{
	public class Category
    {
        internal int ReferenceCount
        {
            get { return referenceCount; }
            set { referenceCount = value; }
        }
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public Category(string name, string description) : this(name, description, new ArrayList())
        {
        }
        /// <summary>
        /// The list is stored by reference, not copied, so changes made through it by the caller
        /// show up in this category.
        /// </summary>
        public Category(string name, string description, ArrayList linkedInformationTypes)
        {
            this.name = name;
            this.types = linkedInformationTypes;
            this.description = description;
        }
        public void AddInformationType(InformationType type)
        {
            types.Add(type);
        }
        public bool ContainsInformationType(InformationType type)
        {
            // ArrayList.Contains compares items with Equals, so a type counts as present only if
            // it equals one that was added.
            return types.Contains(type);
        }
        string name = "";
        string description = "";
        ArrayList types;
        int referenceCount = 1;
    }
}
