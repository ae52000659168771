/*
 * Keeps a registry of link types grouped by link kind. Add files each entry in a two-level
 * dictionary keyed by kind and then by type, and also in the CollectionBase list that backs
 * enumeration and Count. GetItems answers lookups either by one kind filtered by link idt, or by
 * several kinds combined.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;

namespace Jalvavel.Processes.Api.Link
{
    public class LinkTypeObjectCollection : CollectionBase
    {
        /// <summary>
        /// The outer key is the link kind and the inner key is the .NET type, so each kind holds at
        /// most one entry per type.
        /// </summary>
        Dictionary<LinkType, Dictionary<System.Type, LinkTypeObject>> items;

        public LinkTypeObjectCollection()
        {
            this.items = new Dictionary<LinkType, Dictionary<System.Type, LinkTypeObject>>();
        }

        public void Add(LinkTypeObject item)
        {
            Dictionary<System.Type, LinkTypeObject> iItemsTypes = null;
            if (!this.items.ContainsKey(item.Type))
            {
                iItemsTypes = new Dictionary<System.Type, LinkTypeObject>();
                this.items.Add(item.Type, iItemsTypes);
            }
            else
            {
                iItemsTypes = this.items[item.Type];
            }
            // A second entry with the same kind and type is silently ignored, which keeps the
            // dictionary and List in step without duplicates.
            if (!iItemsTypes.ContainsKey(item.TypeObject))
            {
                iItemsTypes.Add(item.TypeObject, item);
                this.List.Add(item);
            }
        }

        /// <summary>
        /// Returns null when the kind was never added, otherwise a possibly empty array. A negative
        /// idt keeps only entries whose type has no idt; for example, with A carrying none and B
        /// carrying idt 3, -1 yields A and 3 yields B.
        /// </summary>
        public LinkTypeObject[] GetItems(LinkType type, int linkIdt)
        {
            if (this.items.ContainsKey(type))
            {
                Dictionary<System.Type, LinkTypeObject> iItemsTypes = this.items[type];
                if (iItemsTypes != null)
                {
                    List<LinkTypeObject> ret = new List<LinkTypeObject>();
                    foreach (LinkTypeObject item in iItemsTypes.Values)
                    {
                        var idt = LinkAttributesHelper.GetLinkIdt(item.TypeObject);
                        //If we are not looking for a specific idt, then keep only items without one
                        if (linkIdt < 0)
                        {
                            if (!idt.HasValue)
                                ret.Add(item);
                        }
                        else
                        {
                            //If there is a specific idt attributed in the current ILinkObject, then compare desired one
                            if (idt.HasValue && idt.Value == linkIdt)
                                ret.Add(item);
                        }
                    }
                    return ret.ToArray();
                }
            }
            return null;
        }

        public LinkTypeObject[] GetItems(List<LinkType> types)
        {
            List<LinkTypeObject> ret = new List<LinkTypeObject>();
            // Kinds absent from the registry are skipped, and a kind listed twice contributes its
            // entries twice.
            foreach (var type in types)
            {
                if (this.items.ContainsKey(type))
                {
                    Dictionary<System.Type, LinkTypeObject> iItemsTypes = this.items[type];
                    if (iItemsTypes != null)
                    {
                        ret.AddRange(iItemsTypes.Values.ToArray());
                    }
                }
            }
            return ret.ToArray();
        }
    }
}
