// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>Welds joined into one: a main weld and the others, held by identifier.</summary>
    [Serializable]
    public class LogicalWeld : BaseWeld
    {
        internal List<int> WeldIds = new List<int>();

        public LogicalWeld() { }

        public LogicalWeld(BaseWeld MainWeld) { AddWeld(MainWeld); }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.LOGICAL_WELD; } }

        public bool AddWeld(BaseWeld Weld)
        {
            if (Weld == null || Weld.Identifier.ID == 0 || WeldIds.Contains(Weld.Identifier.ID))
                return false;
            WeldIds.Add(Weld.Identifier.ID);
            return true;
        }

        /// <summary>Reads the given weld of this logical weld.</summary>
        public bool Select(BaseWeld ChildWeld) { return ChildWeld != null && ((LogicalWeld)Stored).WeldIds.Contains(ChildWeld.Identifier.ID) && ChildWeld.Select(); }

        public bool RemoveWeld(BaseWeld Weld) { return Weld != null && WeldIds.Remove(Weld.Identifier.ID); }

        public bool SetMainWeld(BaseWeld Weld)
        {
            if (Weld == null || !WeldIds.Contains(Weld.Identifier.ID))
                return false;
            WeldIds.Remove(Weld.Identifier.ID);
            WeldIds.Insert(0, Weld.Identifier.ID);
            return true;
        }

        public BaseWeld GetMainWeld()
        {
            return WeldIds.Count == 0 || ModelStore.Current == null ? null : (BaseWeld)ModelStore.Current.Read(ModelStore.Current.Find(new Identifier(WeldIds[0])));
        }

        /// <summary>Breaks the logical weld up: its welds stay, it goes.</summary>
        public bool Explode() { return Delete(); }

        internal override List<List<Point>> GetGlobalSeams()
        {
            List<List<Point>> seams = new List<List<Point>>();
            foreach (int id in WeldIds)
            {
                BaseWeld weld = ModelStore.Current == null ? null : ModelStore.Current.Find(new Identifier(id)) as BaseWeld;
                if (weld != null)
                    seams.AddRange(weld.GetGlobalSeams());
            }
            return seams;
        }
    }
}
