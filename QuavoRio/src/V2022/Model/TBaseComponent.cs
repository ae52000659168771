/*
 * Wraps a Tekla Structures BaseComponent held in obj, exposing its name, number and named
 * attributes through Api.Model.IBaseComponent. When no object is wrapped, Name and Number return
 * an empty string or 0, and their setters do nothing. The attribute and file methods cast obj
 * directly and need an object to be present. Each GetAttribute overload passes its ref argument
 * straight through, so the caller's variable is filled in place and the bool from Tekla is passed
 * back unchanged.
 */
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TBaseComponent : TModelObject, Api.Model.IBaseComponent
    {
        #region DATA
        public string Name
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.BaseComponent)obj).Name;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseComponent)obj).Name = value;
            }
        }

        public int Number
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.BaseComponent)obj).Number;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseComponent)obj).Number = value;
            }
        }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// No Tekla object is created here, so obj stays as the base constructor leaves it; the
        /// Name and Number fallbacks cover a null obj.
        /// </summary>
        public TBaseComponent() : base()
        { }

        public TBaseComponent(object obj) : base(obj)
        { }
        #endregion

        #region METHODS
        /// <summary>
        /// Three overloads pick the Tekla reader by the ref argument's type, so the caller chooses
        /// double, int or string by the variable it passes.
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
        /// The setters return nothing, so unlike GetAttribute and LoadAttributesFromFile there is
        /// no result to check here.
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
        #endregion
    }
}
