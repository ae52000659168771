/*
 * Adapts the Tekla Structures Assembly and BaseComponent classes to the QuavoRio model interfaces:
 * each wrapper keeps the library object in the inherited obj field and casts it back to the
 * concrete library type on every call. Properties guard against a missing obj and fall back to an
 * empty string, zero or null, while the methods forward directly and assume obj is set. Wrapper
 * arguments are unwrapped through their Obj member before reaching the library, and library
 * results are wrapped again in TAssembly or TModelObject, except where a list is returned as is.
 */
namespace QuavoRio.V2023.Model
{
    using QuavoRio.Api.Model;
    using System;
    using System.Collections;

    [Serializable]
    public class TAssembly : TModelObject, IAssembly, IModelObject, IObject, Api.ITekla
    {
        /// <summary>
        /// Each read builds a fresh TNumberingSeries around the library's value, so two reads give
        /// two distinct wrappers; a write hands over the wrapper's Obj cast to the library
        /// NumberingSeries.
        /// </summary>
        public INumberingSeries AssemblyNumber
        {
            get
            {
                return ((obj == null) ? null : new TNumberingSeries(((global::Tekla.Structures.Model.Assembly)((object)obj)).AssemblyNumber));
            }
            set
            {
                // With no wrapped object the assignment is dropped without any signal to the
                // caller.
                if (obj != null)
                {
                    ((global::Tekla.Structures.Model.Assembly)((object)obj)).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
                }
            }
        }

        public string Name
        {
            get
            {
                return (obj == null) ? string.Empty : ((global::Tekla.Structures.Model.Assembly)((object)obj)).Name;
            }
            set
            {
                if (obj != null)
                {
                    ((global::Tekla.Structures.Model.Assembly)((object)obj)).Name = value;
                }
            }
        }

        /// <summary>
        /// Starts from a fresh library Assembly, so the properties and methods have an object to
        /// work on from the outset.
        /// </summary>
        public TAssembly()
        {
            obj = new global::Tekla.Structures.Model.Assembly();
        }

        public TAssembly(object assembly) : base(assembly)
        {
        }

        /// <summary>
        /// Unwraps each element into a new list of library IAssemblable objects and adds them in
        /// one library call; every element must be a TIAssemblable, or the cast throws
        /// InvalidCastException before anything is added.
        /// </summary>
        public bool Add(ArrayList Assemblables)
        {
            ArrayList arrayList = new ArrayList();
            IEnumerator enumerator = Assemblables.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TIAssemblable tIAssemblable = (TIAssemblable)enumerator.Current;
                    arrayList.Add((global::Tekla.Structures.Model.IAssemblable)tIAssemblable.Obj);
                }
            }
            finally
            {
                // Disposes the enumerator only if it implements IDisposable, the same cleanup a
                // foreach loop performs.
                IDisposable disposable;
                if ((disposable = enumerator as IDisposable) != null)
                {
                    disposable.Dispose();
                }
            }
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).Add(arrayList);
        }

        public bool Add(IAssembly Assembly)
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).Add((global::Tekla.Structures.Model.Assembly)Assembly.Obj);
        }

        public bool Add(IIAssemblable Object)
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).Add((global::Tekla.Structures.Model.IAssemblable)Object.Obj);
        }

        public bool CompareTo(IAssembly AssemblyToCompare)
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).CompareTo((global::Tekla.Structures.Model.Assembly)AssemblyToCompare.Obj);
        }

        /// <summary>
        /// Delete, Insert, Modify and Select override TModelObject so that these calls reach the
        /// Assembly's own library methods.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).Delete();
        }

        /// <summary>
        /// Returns a new TAssembly wrapper on every call around the library's enclosing assembly.
        /// </summary>
        public IAssembly GetAssembly()
        {
            return new TAssembly(((global::Tekla.Structures.Model.Assembly)((object)obj)).GetAssembly());
        }

        /// <summary>
        /// Passes the library's value to Enum.GetName against the API enum type and parses the
        /// resulting name into that type; a value with no name there gives null, which Enum.Parse
        /// rejects with an exception.
        /// </summary>
        public Api.Model.TAssembly.AssemblyTypeEnum GetAssemblyType()
        {
            return (Api.Model.TAssembly.AssemblyTypeEnum)Enum.Parse(typeof(Api.Model.TAssembly.AssemblyTypeEnum), Enum.GetName(typeof(Api.Model.TAssembly.AssemblyTypeEnum), ((global::Tekla.Structures.Model.Assembly)((object)obj)).GetAssemblyType()));
        }

        /// <summary>
        /// The main part is wrapped as a plain TModelObject, not as a part wrapper.
        /// </summary>
        public IModelObject GetMainPart()
        {
            return new TModelObject(((global::Tekla.Structures.Model.Assembly)((object)obj)).GetMainPart());
        }

        /// <summary>
        /// Wraps every secondary in its own TModelObject; each library element must be a
        /// ModelObject or the cast throws, and an empty library list yields an empty result.
        /// </summary>
        public ArrayList GetSecondaries()
        {
            ArrayList secondaries = ((global::Tekla.Structures.Model.Assembly)((object)obj)).GetSecondaries();
            ArrayList arrayList = new ArrayList();
            IEnumerator enumerator = secondaries.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    global::Tekla.Structures.Model.ModelObject modelObject = (global::Tekla.Structures.Model.ModelObject)enumerator.Current;
                    arrayList.Add(new TModelObject(modelObject));
                }
            }
            finally
            {
                IDisposable disposable;
                if ((disposable = enumerator as IDisposable) != null)
                {
                    disposable.Dispose();
                }
            }
            return arrayList;
        }

        /// <summary>
        /// Returns the library's list as is, so its elements are library objects, unlike the
        /// wrapped elements of GetSecondaries.
        /// </summary>
        public ArrayList GetSubAssemblies()
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).GetSubAssemblies();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).Modify();
        }

        /// <summary>
        /// Accepts any model object wrapper and passes its Obj on as a library ModelObject.
        /// </summary>
        public bool Remove(IModelObject Object)
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).Remove((global::Tekla.Structures.Model.ModelObject)Object.Obj);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).Select();
        }

        public bool SetMainPart(IPart Part)
        {
            return ((global::Tekla.Structures.Model.Assembly)((object)obj)).SetMainPart((global::Tekla.Structures.Model.Part)Part.Obj);
        }
    }
    /// <summary>
    /// Wraps a library BaseComponent, adding Name, Number and the typed attribute accessors on top
    /// of TModelObject.
    /// </summary>
    [Serializable]
    public class TBaseComponent : TModelObject, IBaseComponent, IModelObject, IObject, Api.ITekla
    {
        public string Name
        {
            get
            {
                return (obj == null) ? string.Empty : ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).Name;
            }
            set
            {
                if (obj != null)
                {
                    ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).Name = value;
                }
            }
        }

        public int Number
        {
            get
            {
                // Reports 0 when nothing is wrapped, so a result of 0 cannot distinguish a missing
                // object from a component numbered zero.
                return (obj == null) ? 0 : ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).Number;
            }
            set
            {
                if (obj != null)
                {
                    ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).Number = value;
                }
            }
        }

        /// <summary>
        /// Creates no library object, unlike TAssembly(), so until obj is set elsewhere the
        /// properties return their empty defaults.
        /// </summary>
        public TBaseComponent()
        {
        }

        public TBaseComponent(object obj) : base(obj)
        {
        }

        /// <summary>
        /// The ref argument is passed straight through, so whatever the library writes lands in the
        /// caller's variable; the bool result comes from the library call.
        /// </summary>
        public bool GetAttribute(string AttrName, ref double DValue)
        {
            return ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).GetAttribute(AttrName, ref DValue);
        }

        public bool GetAttribute(string AttrName, ref int Value)
        {
            return ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).GetAttribute(AttrName, ref Value);
        }

        public bool GetAttribute(string AttrName, ref string StrValue)
        {
            return ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).GetAttribute(AttrName, ref StrValue);
        }

        public bool LoadAttributesFromFile(string Filename)
        {
            return ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).LoadAttributesFromFile(Filename);
        }

        /// <summary>
        /// Returns nothing, so callers cannot learn from this call whether the library accepted the
        /// value.
        /// </summary>
        public void SetAttribute(string AttrName, double DValue)
        {
            ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).SetAttribute(AttrName, DValue);
        }

        public void SetAttribute(string AttrName, int Value)
        {
            ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).SetAttribute(AttrName, Value);
        }

        public void SetAttribute(string AttrName, string StrValue)
        {
            ((global::Tekla.Structures.Model.BaseComponent)((object)obj)).SetAttribute(AttrName, StrValue);
        }
    }
}
