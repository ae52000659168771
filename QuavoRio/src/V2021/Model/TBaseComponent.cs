/*
 * Exposes a Tekla Structures component's name, number and named attributes through the QuavoRio
 * API by casting the inherited obj field to BaseComponent on each access. Properties tolerate a
 * null obj: they return an empty string or 0 and ignore writes. The attribute and file methods
 * cast and call directly, so they need a wrapped object first. GetAttribute overloads fill the
 * caller's variable by ref and return the library's success flag.
 */
using System;
using System.Runtime.CompilerServices;

using QuavoRio.Api.Model;
using QuavoRio.Api;

namespace QuavoRio.V2021.Model
{
    [Serializable]
    public class TBaseComponent : TModelObject, Api.Model.IBaseComponent, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
    {
        #region Propiedades generales

        public string Name
        {
            get
            {
                return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseComponent) this.obj).Name;
            }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.BaseComponent) this.obj).Name = value;
            }
        }

        public int Number
        {
            get
            {
                return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BaseComponent) this.obj).Number;
            }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.BaseComponent) this.obj).Number = value;
            }
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Leaves obj unset, so the properties return their defaults; use the object constructor to
        /// wrap an existing component.
        /// </summary>
        public TBaseComponent()
        {
        }

        public TBaseComponent(object obj)
          : base(obj)
        {
        }

        #endregion

        #region Métodos generales

        /// <summary>
        /// The library call fills DValue through ref. The overload is chosen by the type of the
        /// caller's variable, so a double variable reads the attribute as a double.
        /// </summary>
        public bool GetAttribute(string AttrName, ref double DValue)
        {
            return ((global::Tekla.Structures.Model.BaseComponent) this.obj).GetAttribute(AttrName, ref DValue);
        }

        public bool GetAttribute(string AttrName, ref int Value)
        {
            return ((global::Tekla.Structures.Model.BaseComponent) this.obj).GetAttribute(AttrName, ref Value);
        }

        public bool GetAttribute(string AttrName, ref string StrValue)
        {
            return ((global::Tekla.Structures.Model.BaseComponent) this.obj).GetAttribute(AttrName, ref StrValue);
        }

        public bool LoadAttributesFromFile(string Filename)
        {
            return ((global::Tekla.Structures.Model.BaseComponent) this.obj).LoadAttributesFromFile(Filename);
        }

        /// <summary>
        /// SetAttribute returns nothing, so a failed write is not reported to the caller.
        /// </summary>
        public void SetAttribute(string AttrName, double DValue)
        {
            ((global::Tekla.Structures.Model.BaseComponent) this.obj).SetAttribute(AttrName, DValue);
        }

        public void SetAttribute(string AttrName, int Value)
        {
            ((global::Tekla.Structures.Model.BaseComponent) this.obj).SetAttribute(AttrName, Value);
        }

        public void SetAttribute(string AttrName, string StrValue)
        {
            ((global::Tekla.Structures.Model.BaseComponent) this.obj).SetAttribute(AttrName, StrValue);
        }

        #endregion
    }
}
