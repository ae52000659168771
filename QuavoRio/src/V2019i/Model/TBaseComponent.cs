/*
 * Adapts a Tekla Structures BaseComponent, kept in the inherited obj field, to IBaseComponent by
 * casting obj and forwarding each call. When obj is null, Name and Number fall back to an empty
 * string and 0, and their setters do nothing. The attribute and file methods cast without that
 * check.
 */
using System;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;
using ICollection = System.Collections.ICollection;

namespace QuavoRio.V2019i.Model
{
    [Serializable]
    public class TBaseComponent : TModelObject, IBaseComponent
    {
        /// <summary>
        /// Unlike the TAssembly constructor, this creates no Tekla object, so obj stays as the base
        /// constructor leaves it.
        /// </summary>
        public TBaseComponent() : base()
        {
        }

        public TBaseComponent(object obj) : base(obj)
        {
        }

        public string Name
        {
            get
            {
                if (obj != null)
                {
                    return ((BaseComponent) obj).Name;
                }

                return String.Empty;
            }
            set
            {
                if (obj != null)
                {
                    ((BaseComponent) obj).Name = value;
                }
            }
        }

        public int Number
        {
            get
            {
                if (obj != null)
                {
                    return ((BaseComponent) obj).Number;
                }

                return 0;
            }
            set
            {
                if (obj != null)
                {
                    ((BaseComponent) obj).Number = value;
                }
            }
        }

        /// <summary>
        /// Each GetAttribute overload passes its ref variable straight through, so Tekla fills it
        /// directly and the returned flag is Tekla's. The type of the caller's variable picks the
        /// overload and so the typed lookup.
        /// </summary>
        public bool GetAttribute(string AttrName, ref double DValue)
        {
            return ((BaseComponent) obj).GetAttribute(AttrName, ref DValue);
        }

        public bool GetAttribute(string AttrName, ref int Value)
        {
            return ((BaseComponent) obj).GetAttribute(AttrName, ref Value);
        }

        public bool GetAttribute(string AttrName, ref string StrValue)
        {
            return ((BaseComponent) obj).GetAttribute(AttrName, ref StrValue);
        }

        public bool LoadAttributesFromFile(string Filename)
        {
            return ((BaseComponent) obj).LoadAttributesFromFile(Filename);
        }

        /// <summary>
        /// The SetAttribute overloads forward the name and typed value and report no result.
        /// </summary>
        public void SetAttribute(string AttrName, double DValue)
        {
            ((BaseComponent) obj).SetAttribute(AttrName, DValue);
        }

        public void SetAttribute(string AttrName, int Value)
        {
            ((BaseComponent) obj).SetAttribute(AttrName, Value);
        }

        public void SetAttribute(string AttrName, string StrValue)
        {
            ((BaseComponent) obj).SetAttribute(AttrName, StrValue);
        }
    }
}
