/*
 * Wraps a Tekla Structures Assembly held in the inherited obj field and exposes it through the
 * Api.Model.IAssembly interface. The properties check obj for null and fall back to null or an
 * empty string. Every method casts obj straight to Assembly, so those calls need a wrapped
 * assembly to be present. Arguments that arrive as Api interfaces are unwrapped through their Obj
 * property before being passed on, and model objects going out are wrapped in new T-prefixed
 * wrappers.
 */
using System;
using System.Collections;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TAssembly : TModelObject, Api.Model.IAssembly
    {
        #region DATA
        /// <summary>
        /// Each get builds a new TNumberingSeries around the series read from the assembly. The
        /// setter reads value.Obj, so a null value throws rather than clearing the series.
        /// </summary>
        public Api.Model.INumberingSeries AssemblyNumber
        {
            get
            {
                if (obj == null) return null;
                return new TNumberingSeries(((global::Tekla.Structures.Model.Assembly)obj).AssemblyNumber);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Assembly)obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
            }
        }

        public string Name
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Assembly)obj).Name;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Assembly)obj).Name = value;
            }
        }
        #endregion

        #region CONSTRUCTORS
        public TAssembly() : base()
        {
            // The parameterless form starts from a fresh, empty Tekla assembly, whereas the other
            // constructor wraps an existing one.
            obj = new global::Tekla.Structures.Model.Assembly();
        }

        public TAssembly(object assembly) : base(assembly)
        { }
        #endregion

        #region METHODS
        public bool Add(ArrayList Assemblables)
        {
            ArrayList Tassemblables = new ArrayList();

            // Each list item must be a TIAssemblable; any other type throws InvalidCastException
            // during the loop, before Tekla's Add is reached.
            foreach (TIAssemblable a in Assemblables)
                Tassemblables.Add((global::Tekla.Structures.Model.IAssemblable)a.Obj);

            return ((global::Tekla.Structures.Model.Assembly)obj).Add(Tassemblables);
        }

        public bool Add(Api.Model.IAssembly Assembly)
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Add((global::Tekla.Structures.Model.Assembly)Assembly.Obj);
        }

        public bool Add(Api.Model.IIAssemblable Object)
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Add((global::Tekla.Structures.Model.IAssemblable)Object.Obj);
        }

        public bool CompareTo(Api.Model.IAssembly AssemblyToCompare)
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).CompareTo((global::Tekla.Structures.Model.Assembly)AssemblyToCompare.Obj);
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Delete();
        }

        public Api.Model.IAssembly GetAssembly()
        {
            return new TAssembly(((global::Tekla.Structures.Model.Assembly)obj).GetAssembly());
        }

        public Api.Model.TAssembly.AssemblyTypeEnum GetAssemblyType()
        {
            // The Tekla value's number is looked up among the Api enum's members to get a name,
            // and Enum.Parse turns that name back into the Api value. If no Api member has that
            // number, the name is null and Parse throws.
            return (Api.Model.TAssembly.AssemblyTypeEnum)Enum.Parse(typeof(Api.Model.TAssembly.AssemblyTypeEnum), Enum.GetName(typeof(Api.Model.TAssembly.AssemblyTypeEnum), ((global::Tekla.Structures.Model.Assembly)obj).GetAssemblyType()));
        }

        public Api.Model.IModelObject GetMainPart()
        {
            // The main part comes back as a plain TModelObject, not a part-specific wrapper.
            return new TModelObject(((global::Tekla.Structures.Model.Assembly)obj).GetMainPart());
        }

        public ArrayList GetSecondaries()
        {
            ArrayList Tarray = ((global::Tekla.Structures.Model.Assembly)obj).GetSecondaries();
            ArrayList array = new ArrayList();

            // Every secondary is wrapped in TModelObject, so callers get the same wrapper type as
            // from GetMainPart.
            foreach (global::Tekla.Structures.Model.ModelObject o in Tarray)
                array.Add(new TModelObject(o));

            return array;
        }

        public ArrayList GetSubAssemblies()
        {
            // The list is returned as Tekla gives it, so its items are Tekla objects, not
            // wrappers.
            return ((global::Tekla.Structures.Model.Assembly)obj).GetSubAssemblies();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Modify();
        }

        public bool Remove(Api.Model.IModelObject Object)
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Remove((global::Tekla.Structures.Model.ModelObject)Object.Obj);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Select();
        }

        public bool SetMainPart(Api.Model.IPart Part)
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).SetMainPart((global::Tekla.Structures.Model.Part)Part.Obj);
        }
        #endregion
    }
}
