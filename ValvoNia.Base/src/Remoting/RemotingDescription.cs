/*
 * Pairs a name with an interface type and an implementing object type, all fixed at construction,
 * and collects such pairs in a list indexed by name.
 */
using System;
using System.Collections.ObjectModel;

namespace ValvoNia.Base.Remoting
{
    public class RemotingDescription
    {
        string name;
        Type interfaceType;
        Type objectType;

        public string Name
        {
            get { return name; }
        }

        public Type InterfaceType
        {
            get { return interfaceType; }
        }

        public Type ObjectType
        {
            get { return objectType; }
        }

        public RemotingDescription(string name, Type interfaceType, Type objectType)
        {
            this.name = name;
            this.interfaceType = interfaceType;
            this.objectType = objectType;
        }

    } //end of class

    /// <summary>
    /// Adding a second description with an existing name throws ArgumentException, so each name
    /// appears once.
    /// </summary>
    public class RemotingDescriptionList : KeyedCollection<string, RemotingDescription>
    {
        public RemotingDescriptionList()
        {
        }

        /// <summary>
        /// The name is read as each item is added, and it never changes afterwards, so the stored
        /// key stays valid.
        /// </summary>
        protected override string GetKeyForItem(RemotingDescription item)
        {
            return item.Name;
        }

    }//end of class
}
