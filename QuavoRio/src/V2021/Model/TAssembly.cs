/*
 * Wraps a Tekla Structures model assembly behind the QuavoRio API interfaces. The library object
 * lives in the inherited obj field and is cast to Assembly on every call. Properties read and
 * write through that object; when obj is null they fall back to null or an empty string, and
 * writes do nothing. Methods unwrap API arguments through their Obj property, forward them to the
 * library, and wrap returned library objects in new TAssembly or TModelObject wrappers.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

using QuavoRio.Api.Model;
using QuavoRio.Api;


namespace QuavoRio.V2021.Model
{
    [Serializable]
    public class TAssembly : TModelObject, Api.Model.IAssembly, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
    {
        #region Propiedades generales

        public QuavoRio.Api.Model.INumberingSeries AssemblyNumber
        {
            get
            {
                // Each read builds a new TNumberingSeries around the library's series, so two
                // reads give two distinct wrapper objects.
                return this.obj == null ? null : new TNumberingSeries((object)((global::Tekla.Structures.Model.Assembly) this.obj).AssemblyNumber);
            }
            set
            {
                // The value is unwrapped through its Obj, so it must wrap a library
                // NumberingSeries; with no wrapped assembly the assignment is silently dropped.
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.Assembly) this.obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries) value.Obj;
            }
        }

        public string Name
        {
            get
            {
                return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Assembly) this.obj).Name;
            }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.Assembly) this.obj).Name = value;
            }
        }

        #endregion

        #region Constructores

        public TAssembly()
        {
            // Unlike the wrapping constructor, this one creates a fresh library assembly, so
            // properties and methods work on it straight away.
            this.obj = (object) new global::Tekla.Structures.Model.Assembly();
        }

        public TAssembly(object assembly)
          : base(assembly)
        {
        }

        #endregion

        #region Métodos generales

        /// <summary>
        /// Every element of Assemblables must be a TIAssemblable, or the foreach cast throws. Each
        /// element is unwrapped to the library IAssemblable, and the whole list is handed to the
        /// library Add in a single call.
        /// </summary>
        public bool Add(ArrayList Assemblables)
        {
            ArrayList objects1 = new ArrayList();
            foreach (TIAssemblable assemblable in Assemblables)
                objects1.Add((object)(global::Tekla.Structures.Model.IAssemblable)assemblable.Obj);
            return ((global::Tekla.Structures.Model.Assembly) this.obj).Add(objects1);
        }

        public bool Add(Api.Model.IAssembly Assembly)
        {
            return ((global::Tekla.Structures.Model.Assembly) this.obj).Add(
                (global::Tekla.Structures.Model.Assembly) Assembly.Obj);
        }

        public bool Add(Api.Model.IIAssemblable Object)
        {
            return ((global::Tekla.Structures.Model.Assembly) this.obj).Add(
                (global::Tekla.Structures.Model.IAssemblable) Object.Obj);
        }

        public bool CompareTo(Api.Model.IAssembly AssemblyToCompare)
        {
            return ((global::Tekla.Structures.Model.Assembly) this.obj).CompareTo(
                (global::Tekla.Structures.Model.Assembly) AssemblyToCompare.Obj);
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Assembly) this.obj).Delete();
        }
        public Api.Model.IAssembly GetAssembly()
        {
            return (Api.Model.IAssembly)new TAssembly((object)((global::Tekla.Structures.Model.Assembly) this.obj).GetAssembly());
        }

        public Api.Model.TAssembly.AssemblyTypeEnum GetAssemblyType()
        {
            // Converts between the two enums by member name rather than by numeric cast: the
            // library value's name is looked up and then parsed back into the API enum.
            return (Api.Model.TAssembly.AssemblyTypeEnum)Enum.Parse(typeof(Api.Model.TAssembly.AssemblyTypeEnum), Enum.GetName(typeof(Api.Model.TAssembly.AssemblyTypeEnum), (object)((global::Tekla.Structures.Model.Assembly)this.obj).GetAssemblyType()));
        }
        public IModelObject GetMainPart()
        {
            // The main part comes back in a plain TModelObject wrapper, not in a part-specific
            // type.
            return (Api.Model.IModelObject)new TModelObject((object)((global::Tekla.Structures.Model.Assembly) this.obj).GetMainPart());
        }

        public ArrayList GetSecondaries()
        {
            ArrayList secondaries = ((global::Tekla.Structures.Model.Assembly) this.obj).GetSecondaries();
            // A new list is built so callers get wrappers instead of library objects; when there
            // are no secondaries it is empty.
            ArrayList arrayList = new ArrayList();
            foreach (global::Tekla.Structures.Model.ModelObject modelObject in secondaries)
                arrayList.Add((object) new TModelObject((object) modelObject));
            return arrayList;
        }

        public ArrayList GetSubAssemblies()
        {
            // Unlike GetSecondaries, the library list is returned as is, so it holds library
            // objects rather than wrappers.
            return ((global::Tekla.Structures.Model.Assembly) this.obj).GetSubAssemblies();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Assembly)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Assembly)this.obj).Modify();
        }

        public bool Remove(Api.Model.IModelObject Object)
        {
            return ((global::Tekla.Structures.Model.Assembly) this.obj).Remove(
                (global::Tekla.Structures.Model.ModelObject) Object.Obj);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Assembly)this.obj).Select();
        }

        public bool SetMainPart(Api.Model.IPart Part)
        {
            // Part must wrap a library Part, since its Obj is cast directly.
            return ((global::Tekla.Structures.Model.Assembly) this.obj).SetMainPart(
                (global::Tekla.Structures.Model.Part) Part.Obj);
        }

        #endregion
    }
}
