// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>An assembly: a main part, secondary parts and bolts, and sub-assemblies, held by identifier.</summary>
    [Serializable]
    public class Assembly : ModelObject, IAssemblable
    {
        public enum AssemblyTypeEnum { STEEL_ASSEMBLY, PRECAST_ASSEMBLY, IN_SITU_ASSEMBLY, TIMBER_ASSEMBLY, UNKNOWN_ASSEMBLY }

        public string Name { get; set; } = string.Empty;
        public NumberingSeries AssemblyNumber { get; set; } = new NumberingSeries();
        internal int MainPartId;
        internal List<int> SecondaryIds = new List<int>();
        internal List<int> SubAssemblyIds = new List<int>();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.ASSEMBLY; } }

        internal bool Holds(int id) { return id != 0 && (MainPartId == id || SecondaryIds.Contains(id)); }

        public ModelObject GetMainPart() { return Read(MainPartId); }

        public bool SetMainPart(Part Part)
        {
            if (Part == null || Part.Identifier.ID == 0)
                return false;
            SecondaryIds.Remove(Part.Identifier.ID);
            if (MainPartId != 0 && !SecondaryIds.Contains(MainPartId))
                SecondaryIds.Add(MainPartId);
            MainPartId = Part.Identifier.ID;
            return true;
        }

        public ArrayList GetSecondaries()
        {
            ArrayList result = new ArrayList();
            foreach (int id in ((Assembly)Stored).SecondaryIds)
            {
                ModelObject o = Read(id);
                if (o != null)
                    result.Add(o);
            }
            return result;
        }

        public ArrayList GetSubAssemblies()
        {
            ArrayList result = new ArrayList();
            foreach (int id in ((Assembly)Stored).SubAssemblyIds)
            {
                ModelObject o = Read(id);
                if (o != null)
                    result.Add(o);
            }
            return result;
        }

        /// <summary>The assembly this one is a sub-assembly of, or null.</summary>
        public Assembly GetAssembly()
        {
            int id = Identifier.ID;
            return (Assembly)Part.FindStored(o => o is Assembly && ((Assembly)o).SubAssemblyIds.Contains(id));
        }

        private static ModelObject Read(int id)
        {
            return id == 0 || ModelStore.Current == null ? null : ModelStore.Current.Read(ModelStore.Current.Find(new Identifier(id)));
        }

        public bool Add(IAssemblable Object)
        {
            ModelObject o = Object as ModelObject;
            if (o == null || o.Identifier.ID == 0)
                return false;
            if (o is Assembly)
                return Add((Assembly)o);
            if (!Holds(o.Identifier.ID))
                SecondaryIds.Add(o.Identifier.ID);
            return true;
        }

        public bool Add(Assembly Assembly)
        {
            if (Assembly == null || Assembly.Identifier.ID == 0 || Assembly.Identifier.ID == Identifier.ID)
                return false;
            if (!SubAssemblyIds.Contains(Assembly.Identifier.ID))
                SubAssemblyIds.Add(Assembly.Identifier.ID);
            return true;
        }

        public bool Add(ArrayList Assemblables)
        {
            bool added = true;
            foreach (object o in Assemblables)
                added &= o is IAssemblable && Add((IAssemblable)o);
            return added;
        }

        public bool Remove(ModelObject Object)
        {
            if (Object == null)
                return false;
            return SecondaryIds.Remove(Object.Identifier.ID) | SubAssemblyIds.Remove(Object.Identifier.ID);
        }

        /// <summary>Writes the assembly; a part that became a secondary here leaves the assembly it was the only part of.</summary>
        public override bool Modify()
        {
            if (!base.Modify())
                return false;
            List<ModelObject> emptied = new List<ModelObject>();
            foreach (ModelObject o in ModelStore.Open.Stored)
            {
                Assembly other = o as Assembly;
                if (other != null && other.Identifier.ID != Identifier.ID && other.SecondaryIds.Count == 0 && SecondaryIds.Contains(other.MainPartId))
                    emptied.Add(other);
            }
            foreach (ModelObject o in emptied)
                ModelStore.Open.Delete(o);
            return true;
        }

        public AssemblyTypeEnum GetAssemblyType()
        {
            Part main = GetMainPart() as Part;
            if (main == null)
                return AssemblyTypeEnum.UNKNOWN_ASSEMBLY;
            return main.CastUnitType == Part.CastUnitTypeEnum.CAST_IN_PLACE ? AssemblyTypeEnum.IN_SITU_ASSEMBLY : AssemblyTypeEnum.STEEL_ASSEMBLY;
        }

        /// <summary>Two assemblies number alike when their main parts do and they hold as many parts.</summary>
        public bool CompareTo(Assembly AssemblyToCompare)
        {
            Assembly a = (Assembly)Stored, b = (Assembly)AssemblyToCompare.Stored;
            Part mainA = a.GetMainPart() as Part, mainB = b.GetMainPart() as Part;
            return mainA != null && mainB != null && mainA.CompareTo(mainB) && a.SecondaryIds.Count == b.SecondaryIds.Count && a.AssemblyNumber.Prefix == b.AssemblyNumber.Prefix;
        }

        internal override CoordinateSystem GetGlobalCoordinateSystem()
        {
            ModelObject main = ModelStore.Current == null ? null : ModelStore.Current.Find(new Identifier(MainPartId));
            return main == null ? new CoordinateSystem() : main.GetGlobalCoordinateSystem();
        }

        internal override object GetReportValue(string name)
        {
            switch (name)
            {
                case "NAME": return Name;
                case "ASSEMBLY_PREFIX": return AssemblyNumber.Prefix;
                case "ASSEMBLY_POS":
                    int number = AssemblyNumber.StartNumber;
                    if (ModelStore.Current != null)
                    {
                        List<Assembly> kinds = new List<Assembly>();
                        foreach (ModelObject o in ModelStore.Current.Stored)
                        {
                            Assembly other = o as Assembly;
                            if (other == null || other.AssemblyNumber.Prefix != AssemblyNumber.Prefix)
                                continue;
                            int kind = kinds.FindIndex(k => k.CompareTo(other));
                            if (kind < 0)
                            {
                                kinds.Add(other);
                                kind = kinds.Count - 1;
                            }
                            if (other.Identifier.ID == Identifier.ID)
                            {
                                number += kind;
                                break;
                            }
                        }
                    }
                    return AssemblyNumber.Prefix + number;
            }
            return base.GetReportValue(name);
        }
    }
}
