/*
 * Adapts a Tekla Structures Assembly, held in the inherited obj field, to the IAssembly interface.
 * Each member casts obj to Assembly and forwards the call. Arguments arrive as API wrappers and
 * are unwrapped through their Obj property, while most returned Tekla objects are wrapped again in
 * T types. Only Name and AssemblyNumber check obj for null; every other member assumes obj holds
 * an Assembly.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using QuavoRio.Api.Model;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Model;
using ICollection = System.Collections.ICollection;

namespace QuavoRio.V2019i.Model
{
    [Serializable]
    public class TAssembly : TModelObject, IAssembly
    {
        /// <summary>
        /// Overwrites obj with a new, empty Tekla Assembly after the parameterless base constructor
        /// has run.
        /// </summary>
        public TAssembly() : base()
        {
            this.obj = new Assembly();
        }

        /// <summary>
        /// The object passed in must be a Tekla Assembly, since later members cast obj without a
        /// type check.
        /// </summary>
        public TAssembly(object assembly) : base(assembly)
        {
        }

        public IAssembly GetAssembly()
        {
            return new TAssembly(((Assembly)this.obj).GetAssembly());
        }

        public INumberingSeries AssemblyNumber
        {
            get
            {
                if (this.obj != null)
                {
                    return new TNumberingSeries(((Assembly)this.obj).AssemblyNumber);
                }

                return null;
            }

            // The value must be non-null and its Obj a Tekla NumberingSeries, or the cast throws.
            set
            {
                if (this.obj != null)
                {
                    ((Assembly)this.obj).AssemblyNumber = (NumberingSeries)value.Obj;
                }
            }
        }

        /// <summary>
        /// Converts by member name, not by number. The name of the Tekla value is looked up in its
        /// own enum type and then parsed into the API enum, so both enums must share member names.
        /// A value with no name, or a name missing from the API enum, makes Enum.Parse throw.
        /// </summary>
        public QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum GetAssemblyType()
        {
            object assemblyType = ((Assembly)this.obj).GetAssemblyType();
            return (QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum)System.Enum.Parse(typeof(QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum), System.Enum.GetName(assemblyType.GetType(), assemblyType));
        }

        /// <summary>
        /// The main part is wrapped as a plain TModelObject, so only IModelObject members are
        /// reachable through it.
        /// </summary>
        public IModelObject GetMainPart()
        {
            return new TModelObject(((Assembly)this.obj).GetMainPart());
        }

        /// <summary>
        /// Builds a new list with one TModelObject per secondary, in the same order, so no
        /// secondaries gives an empty list.
        /// </summary>
        public ArrayList GetSecondaries()
        {
            ArrayList objects = ((Assembly)this.obj).GetSecondaries();
            ArrayList list = new ArrayList();
            foreach (ModelObject item in objects)
            {
                list.Add(new TModelObject(item));
            }

            return list;
        }

        /// <summary>
        /// Unlike GetSecondaries, this returns the Tekla objects themselves, not wrappers.
        /// </summary>
        public ArrayList GetSubAssemblies()
        {
            return ((Assembly)this.obj).GetSubAssemblies();
        }

        public bool CompareTo(IAssembly AssemblyToCompare)
        {
            return ((Assembly)this.obj).CompareTo((Assembly)AssemblyToCompare.Obj);
        }

        public bool Add(IIAssemblable Object)
        {
            return ((Assembly)this.obj).Add((IAssemblable)Object.Obj);
        }

        public bool Add(IAssembly Assembly)
        {
            return ((global::Tekla.Structures.Model.Assembly)this.obj).Add((global::Tekla.Structures.Model.Assembly)Assembly.Obj);
        }

        /// <summary>
        /// Every element must be a TIAssemblable or the foreach cast throws. The unwrapped objects
        /// are handed to Tekla in a single Add call, and its result is returned.
        /// </summary>
        public bool Add(ArrayList Assemblables)
        {
            ArrayList collection = new ArrayList();
            foreach (TIAssemblable item in Assemblables)
            {
                collection.Add((IAssemblable)item.Obj);
            }

            return ((Assembly)this.obj).Add(collection);
        }

        public bool Remove(IModelObject Object)
        {
            return ((Assembly)this.obj).Remove((ModelObject)Object.Obj);
        }

        public bool SetMainPart(IPart Part)
        {
            return ((Assembly)this.obj).SetMainPart((global::Tekla.Structures.Model.Part)Part.Obj);
        }

        public string Name
        {
            get
            {
                if (this.obj != null)
                {
                    return ((Assembly)this.obj).Name;
                }

                return string.Empty;
            }

            set
            {
                if (this.obj != null)
                {
                    ((Assembly)this.obj).Name = value;
                }
            }
        }

        public override bool Delete()
        {
            return ((Assembly)this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((Assembly)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((Assembly)this.obj).Modify();
        }

        public override bool Select()
        {
            return ((Assembly)this.obj).Select();
        }
    }
}
