/*
 * Wraps a Tekla Structures Assembly kept in the inherited obj field behind Api.Model.IAssembly,
 * casting obj to Assembly in each member and forwarding the call. Wrapper arguments are unwrapped
 * through their Obj before forwarding. Results that are model objects are wrapped again in new
 * TAssembly or TModelObject instances. Only Name and AssemblyNumber guard against a null obj: they
 * return an empty string or null and ignore writes. Every other member casts obj directly.
 */
using System.Collections;
using Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [System.Serializable()]
    public class TAssembly : TModelObject, Api.Model.IAssembly
    {
        /// <summary>
        /// Each read builds a new TNumberingSeries around the current number. The setter reads
        /// value.Obj, so value must be non-null and must wrap a NumberingSeries, or the cast
        /// throws.
        /// </summary>
        public Api.Model.INumberingSeries AssemblyNumber
        {
            get
            {
                if (obj == null) return null;
                else return new TNumberingSeries(((Assembly)obj).AssemblyNumber);
            }
            set
            {
                if (obj != null) ((Assembly)obj).AssemblyNumber = (NumberingSeries)value.Obj;
            }
        }

        public string Name
        {
            get
            {
                if (obj == null) return string.Empty;
                else return ((Assembly)obj).Name;
            }
            set
            {
                if (obj != null) ((Assembly)obj).Name = value;
            }
        }

        /// <summary>
        /// Creates a fresh Assembly, so a wrapper built this way never has a null obj and can be
        /// filled in before Insert.
        /// </summary>
        public TAssembly() : base()
        {
            obj = new Assembly();
        }

        /// <summary>
        /// The argument goes to the base unchecked, so an object that is not an Assembly fails only
        /// at the first member that casts obj.
        /// </summary>
        public TAssembly(object assembly) : base(assembly)
        {

        }

        /// <summary>
        /// Every element must be a TIAssemblable, or the foreach cast throws InvalidCastException.
        /// The underlying objects are copied into a new list and forwarded in one call, whose bool
        /// result is returned unchanged.
        /// </summary>
        public bool Add(ArrayList Assemblables)
        {
            ArrayList myAssemblables = new ArrayList();

            foreach (TIAssemblable myTIAssemblable in Assemblables)
            {
                myAssemblables.Add((global::Tekla.Structures.Model.IAssemblable)myTIAssemblable.Obj);
            }
            return ((Assembly)obj).Add(myAssemblables);
        }

        public bool Add(Api.Model.IAssembly Assembly)
        {
            return ((global::Tekla.Structures.Model.Assembly)obj).Add((global::Tekla.Structures.Model.Assembly)Assembly.Obj);
        }

        public bool Add(Api.Model.IIAssemblable Object)
        {
            return ((Assembly)obj).Add((global::Tekla.Structures.Model.IAssemblable)Object.Obj);
        }

        public bool CompareTo(Api.Model.IAssembly AssemblyToCompare)
        {
            return ((Assembly)obj).CompareTo((global::Tekla.Structures.Model.Assembly)AssemblyToCompare.Obj);
        }

        public override bool Delete()
        {
            return ((Assembly)obj).Delete();
        }

        public Api.Model.IAssembly GetAssembly()
        {
            return new TAssembly(((Assembly)obj).GetAssembly());
        }

        public Api.Model.TAssembly.AssemblyTypeEnum GetAssemblyType()
        {
            // Maps the value by name. GetName finds the Api member for the Tekla value, and Parse
            // turns that name back into an Api value. If no Api member matches, GetName returns
            // null and Parse throws.
            return (Api.Model.TAssembly.AssemblyTypeEnum)(System.Enum.Parse(typeof(Api.Model.TAssembly.AssemblyTypeEnum), System.Enum.GetName(typeof(Api.Model.TAssembly.AssemblyTypeEnum), ((Assembly)obj).GetAssemblyType())));
        }

        /// <summary>
        /// The main part comes back as a plain TModelObject, not a part-specific wrapper.
        /// </summary>
        public Api.Model.IModelObject GetMainPart()
        {
            return new TModelObject(((Assembly)obj).GetMainPart());
        }

        public ArrayList GetSecondaries()
        {
            ArrayList mySecondaries = ((Assembly)obj).GetSecondaries();
            ArrayList MyList = new ArrayList();
            // Each secondary must be a ModelObject for this cast. Each one is wrapped so callers
            // receive TModelObject items.
            foreach (ModelObject modelObject in mySecondaries)
            {
                MyList.Add(new TModelObject(modelObject));
            }
            return MyList;
        }

        public ArrayList GetSubAssemblies()
        {
            // Unlike GetSecondaries, this returns the Tekla list as it is, so its elements are not
            // wrapped.
            return ((Assembly)obj).GetSubAssemblies();
        }

        public override bool Insert()
        {
            return ((Assembly)obj).Insert();
        }

        public override bool Modify()
        {
            return ((Assembly)obj).Modify();
        }

        public bool Remove(Api.Model.IModelObject Object)
        {
            return ((Assembly)obj).Remove((ModelObject)Object.Obj);
        }

        public override bool Select()
        {
            return ((Assembly)obj).Select();
        }

        /// <summary>
        /// Part.Obj must be a Tekla Part, or the cast throws.
        /// </summary>
        public bool SetMainPart(Api.Model.IPart Part)
        {
            return ((Assembly)obj).SetMainPart((global::Tekla.Structures.Model.Part)Part.Obj);
        }
    }
}
