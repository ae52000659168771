/*
 * Wraps a Tekla Structures Assembly behind the QuavoRio IAssembly interface and forwards each call
 * to the wrapped object in obj. QuavoRio arguments are unwrapped through their Obj property before
 * the Tekla call. Tekla results are wrapped again in TAssembly, TModelObject or TNumberingSeries.
 * The property getters and setters allow a null obj, while the methods cast obj directly.
 */
using QuavoRio.Api;
using QuavoRio.Api.Model;
using System;
using System.Collections;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TAssembly : TModelObject, IAssembly, IModelObject, IObject, ITekla
    {
        /// <summary>
        /// When nothing is wrapped the getter returns null; otherwise each read builds a new
        /// TNumberingSeries around the assembly's numbering series. The setter unwraps value.Obj
        /// and does nothing at all when obj is null.
        /// </summary>
        public INumberingSeries AssemblyNumber
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return null;
                }
                return new TNumberingSeries(((global::Tekla.Structures.Model.Assembly)obj).AssemblyNumber);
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
                    ((global::Tekla.Structures.Model.Assembly)obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj;
                }
            }
        }

        /// <summary>
        /// Reads as an empty string and ignores writes when obj is null.
        /// </summary>
        public string Name
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.Assembly)obj).Name;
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
                    ((global::Tekla.Structures.Model.Assembly)obj).Name = value;
                }
            }
        }

        /// <summary>
        /// Starts with a new Tekla Assembly, so the members below have an object to cast.
        /// </summary>
        public TAssembly()
        {
            obj = new global::Tekla.Structures.Model.Assembly();
        }

        public TAssembly(object assembly) : base(assembly)
        {
        }

        /// <summary>
        /// The foreach casts every element to TIAssemblable, so any other element type throws. Each
        /// element's Obj goes into a new list of Tekla IAssemblable objects, and that list is
        /// passed to the Tekla Add in one call. An empty input passes an empty list through.
        /// </summary>
        public bool Add( ArrayList Assemblables )
        {
            ArrayList arrayList = new ArrayList();
            foreach (TIAssemblable assemblable in Assemblables)
            {
                arrayList.Add((object)(global::Tekla.Structures.Model.IAssemblable)assemblable.Obj);
            }
            return ((global::Tekla.Structures.Model.Assembly)obj).Add( arrayList );
        }

        public bool Add(IAssembly Assembly)
        {
            // Assembly.Obj must be a Tekla Assembly, or the cast throws before the call.
            return ((global::Tekla.Structures.Model.Assembly)obj).Add((global::Tekla.Structures.Model.Assembly)Assembly.Obj);
        }

        public bool Add(IIAssemblable Object)
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Add((global::Tekla.Structures.Model.IAssemblable)Object.Obj);
        }

        public bool CompareTo(IAssembly AssemblyToCompare)
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).CompareTo((global::Tekla.Structures.Model.Assembly)AssemblyToCompare.Obj);
        }

        /// <summary>
        /// Delete, Insert, Modify and Select each forward to the same-named Tekla ModelObject
        /// operation on the wrapped assembly and return its bool result.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Assembly)obj).Delete();
        }

        public IAssembly GetAssembly()
        {
            return new TAssembly(((global::Tekla.Structures.Model.Assembly)obj).GetAssembly());
        }

        /// <summary>
        /// The conversion goes by name. The Tekla value is given to Enum.GetName for the QuavoRio
        /// enum, and the returned name is parsed back into that enum. A value with no name there
        /// gives null, which makes Enum.Parse throw.
        /// </summary>
        public QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum GetAssemblyType()
        {
            return (QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum), ((global::Tekla.Structures.Model.Assembly)obj).GetAssemblyType()));
        }

        public IModelObject GetMainPart()
        {
            return new TModelObject(((global::Tekla.Structures.Model.Assembly)obj).GetMainPart());
        }

        /// <summary>
        /// Each Tekla secondary is wrapped in a new TModelObject, so callers get a fresh list of
        /// wrappers; an empty secondary list gives an empty result.
        /// </summary>
        public ArrayList GetSecondaries()
        {
            ArrayList secondaries = ((global::Tekla.Structures.Model.Assembly)obj).GetSecondaries();
            ArrayList arrayList = new ArrayList();
            foreach (global::Tekla.Structures.Model.ModelObject modelObject in secondaries)
            {
                arrayList.Add((object)new TModelObject((object)modelObject));
            }
            return arrayList;
        }

        /// <summary>
        /// Returns the Tekla list as it is, so its entries are Tekla objects rather than wrappers
        /// like those from GetSecondaries.
        /// </summary>
        public ArrayList GetSubAssemblies()
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).GetSubAssemblies();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Assembly)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Assembly)obj).Modify();
        }

        public bool Remove(IModelObject Object)
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Remove((global::Tekla.Structures.Model.ModelObject)Object.Obj);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Assembly)obj).Select();
        }

        public bool SetMainPart(IPart Part)
        {
            // Part.Obj must be a Tekla Part, or the cast throws.
            return ((global::Tekla.Structures.Model.Assembly)obj).SetMainPart((global::Tekla.Structures.Model.Part)Part.Obj);
        }
    }
}
