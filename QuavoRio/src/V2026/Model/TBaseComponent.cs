/*
 * Exposes a Tekla Structures BaseComponent kept in obj through Api.Model.IBaseComponent. Name and
 * Number read as an empty string or 0 and ignore writes when obj is null. The attribute methods
 * forward by name, with overloads for double, int and string values, and cast obj without a null
 * check.
 */
using System;
using Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable()]
    public class TBaseComponent : TModelObject, Api.Model.IBaseComponent
    {
        public string Name
        {
            get
            {
                if (obj == null) return string.Empty;
                else return ((BaseComponent)obj).Name;
            }
            set
            {
                if (obj != null) ((BaseComponent)obj).Name = value;
            }
        }

        public int Number
        {
            get
            {
                if (obj == null) return 0;
                else return ((BaseComponent)obj).Number;
            }
            set
            {
                if (obj != null) ((BaseComponent)obj).Number = value;
            }
        }

        /// <summary>
        /// Unlike TAssembly, this constructor creates no underlying object itself. The attribute
        /// methods therefore need obj set before they are called.
        /// </summary>
        public TBaseComponent() : base()
        {

        }

        public TBaseComponent(object obj) : base(obj)
        {

        }

        /// <summary>
        /// The caller's variable is passed by ref, so it receives whatever the Tekla call writes.
        /// The bool result is passed back unchanged.
        /// </summary>
        public bool GetAttribute(string AttrName, ref double DValue)
        {
            return ((BaseComponent)obj).GetAttribute(AttrName, ref DValue);
        }

        public bool GetAttribute(string AttrName, ref int Value)
        {
            return ((BaseComponent)obj).GetAttribute(AttrName, ref Value);
        }

        public bool GetAttribute(string AttrName, ref string StrValue)
        {
            return ((BaseComponent)obj).GetAttribute(AttrName, ref StrValue);
        }

        public bool LoadAttributesFromFile(string Filename)
        {
            return ((BaseComponent)obj).LoadAttributesFromFile(Filename);
        }

        /// <summary>
        /// The setters return nothing, so a caller gets no success result from them.
        /// </summary>
        public void SetAttribute(string AttrName, double DValue)
        {
            ((BaseComponent)obj).SetAttribute(AttrName, DValue);
        }

        public void SetAttribute(string AttrName, int Value)
        {
            ((BaseComponent)obj).SetAttribute(AttrName, Value);
        }

        public void SetAttribute(string AttrName, string StrValue)
        {
            ((BaseComponent)obj).SetAttribute(AttrName, StrValue);
        }
    }
}
