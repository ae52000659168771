/*
 * Adapts a Tekla Structures BaseComponent to the QuavoRio IBaseComponent interface by casting the
 * inherited obj in each member. Name and Number allow a null obj: they return empty text or zero
 * and drop writes. The attribute and file methods cast and call directly. Attribute reads and
 * writes come in double, int and string overloads that pass the name and value straight to Tekla.
 */
using QuavoRio.Api;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TBaseComponent : TModelObject, IBaseComponent, IModelObject, IObject, ITekla
    {
        public string Name
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.BaseComponent)obj).Name;
            }
            set
            {
                int i;
                if (obj != null)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    ((global::Tekla.Structures.Model.BaseComponent)obj).Name = value;
                }
            }
        }

        public int Number
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return 0;
                }
                return ((global::Tekla.Structures.Model.BaseComponent)obj).Number;
            }
            set
            {
                int i;
                if (obj != null)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    ((global::Tekla.Structures.Model.BaseComponent)obj).Number = value;
                }
            }
        }

        /// <summary>
        /// This constructor assigns no BaseComponent itself. Name, Number and the attribute methods
        /// see whatever the base constructor leaves in obj.
        /// </summary>
        public TBaseComponent()
        {
        }

        public TBaseComponent(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Each GetAttribute overload hands its ref argument to Tekla to be filled for AttrName and
        /// returns Tekla's bool result. The argument's type picks which overload, and so which
        /// value type, is read.
        /// </summary>
        public bool GetAttribute(string AttrName, ref double DValue)
        {
            return ((global::Tekla.Structures.Model.BaseComponent)obj).GetAttribute(AttrName, ref DValue);
        }

        public bool GetAttribute(string AttrName, ref int Value)
        {
            return ((global::Tekla.Structures.Model.BaseComponent)obj).GetAttribute(AttrName, ref Value);
        }

        public bool GetAttribute(string AttrName, ref string StrValue)
        {
            return ((global::Tekla.Structures.Model.BaseComponent)obj).GetAttribute(AttrName, ref StrValue);
        }

        public bool LoadAttributesFromFile(string Filename)
        {
            return ((global::Tekla.Structures.Model.BaseComponent)obj).LoadAttributesFromFile(Filename);
        }

        /// <summary>
        /// The SetAttribute overloads return nothing, so no success result reaches the caller; the
        /// value's type picks the Tekla overload.
        /// </summary>
        public void SetAttribute(string AttrName, double DValue)
        {
            ((global::Tekla.Structures.Model.BaseComponent)obj).SetAttribute(AttrName, DValue);
        }

        public void SetAttribute(string AttrName, int Value)
        {
            ((global::Tekla.Structures.Model.BaseComponent)obj).SetAttribute(AttrName, Value);
        }

        public void SetAttribute(string AttrName, string StrValue)
        {
            ((global::Tekla.Structures.Model.BaseComponent)obj).SetAttribute(AttrName, StrValue);
        }
    }
}
