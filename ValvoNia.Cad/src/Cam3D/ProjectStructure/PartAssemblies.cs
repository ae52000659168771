/*
 * Holds a part's assembly links and finds a link by its assembly id. FindAssembly uses a lookup
 * index once SetAssemblyIndex has built one and falls back to a linear scan otherwise. When the
 * index reports Disposed, it detaches its handler and clears the field, so lookups return to the
 * scan until SetAssemblyIndex is called again.
 */
using ValvoNia.Cad.Cam3D.Index;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class PartAssemblies : Cam3DList<PartAssembly>
    {
        #region Fields
        private Index.Cam3DIndex<int, PartAssembly> assemblyIndex;
        #endregion

        #region Override Methods
        public override List<PartAssembly> Items
        {
            // Returns a new list built from the current contents, so adding to or removing from it
            // leaves this collection unchanged.
            get { return new List<PartAssembly>(this); }
        }
        #endregion

        #region Constructors
        public PartAssemblies()
            : base(ItemType.PartAssembly)
        {

        }
        public PartAssemblies(PartAssemblies clone)
            : base(clone)
        {
            // Each assembly is cloned, so the copy does not share PartAssembly objects with the
            // source.
            for (int c = 0; c < clone.Count; c++)
                this.Add((PartAssembly)clone[c].Clone());
        }
        #endregion

        #region Cam3D Methods
        public override object Clone()
        {
            return new PartAssemblies(this);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the first assembly whose AssemblyId equals assemblyId, or null when none does,
        /// whether the index or the scan answers.
        /// </summary>
        public PartAssembly FindAssembly(int assemblyId, Cam3DIndexContext indexContext = null)
        {
            PartAssembly assembly = null;
            if (assemblyIndex != null)
            {
                PartAssembly[] pa = assemblyIndex.Find(assemblyId);
                if (pa != null)
                {
                    if (pa.Length > 0)
                        return pa[0];
                }
            }
            else
            {

                foreach (PartAssembly a in this)
                {
                    if (a.AssemblyId == assemblyId)
                    {
                        assembly = a;
                        break;
                    }
                }
                return assembly;
            }
            return null;
        }
        public Index.ICam3DIndex SetAssemblyIndex(Cam3DIndexContext indexContext)
        { 
            if (assemblyIndex == null)
            {
                // The handler is declared as null first so the lambda can capture its own variable
                // and unsubscribe itself.
                EventHandler disposed = null;
                disposed = (a, b) =>
                {
                    if (assemblyIndex != null)
                    {
                        if (disposed != null)
                            assemblyIndex.Disposed -= disposed;
                    }
                    assemblyIndex = null;
                };
                // The index is keyed by AssemblyId and built only once; later calls return the
                // same instance until it is disposed.
                assemblyIndex = new Cam3DIndex<int, PartAssembly>(indexContext, this, a => a.AssemblyId);
                assemblyIndex.Disposed += disposed;
            }
            return assemblyIndex;
        }
        #endregion
    }
}
