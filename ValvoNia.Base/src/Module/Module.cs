/*
 * Tracks licensed modules: a Module ties a Feature to a seat count and an optional expiry date.
 * ModuleList keys its modules by Feature, so each feature appears at most once, and adding a
 * second module for the same feature throws ArgumentException. ModuleManager is a process-wide
 * singleton that stays empty until SetSourceModule supplies an ISourceModule. After that it
 * answers HaveModule from the list it fetched once from that source.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ValvoNia.Base.Module
{
    [Serializable]
    public class Module
    {
        /// <summary>
        /// This value is the ModuleList key. Changing it on a module already in a list does not
        /// move its key, so remove the module and add it back instead.
        /// </summary>
        Feature m_Feature;
        int m_SeatNum;
        /// <summary>
        /// May be null; no code here checks it.
        /// </summary>
        System.Nullable<DateTime> m_ExperyDate;

        public Feature Feature
        {
            get { return m_Feature; }
            set { m_Feature = value; }
        }

        public int SeatNum
        {
            get { return m_SeatNum; }
            set { m_SeatNum = value; }
        }

        public System.Nullable<DateTime> ExperyDate
        {
            get { return m_ExperyDate; }
            set { m_ExperyDate = value; }
        }

        public Module() { }

        public Module(Feature feature, int seatNum, System.Nullable<DateTime> experyDate)
        {
            Feature = feature;
            SeatNum = seatNum;
            ExperyDate = experyDate;
        }
    }

    /// <summary>
    /// a <see cref="System.Collections.ObjectModel.KeyedCollection"/> of <see cref="Module"/>s
    /// </summary>
    [Serializable]
    public class ModuleList : KeyedCollection<Feature, Module>
    {
        public ModuleList() : base() { }

        protected override Feature GetKeyForItem(Module item)
        {
            return item.Feature;
        }

        /// <summary>
        /// Keys in the list are unique, so the set always ends up with as many entries as the list
        /// has modules.
        /// </summary>
        public HashSet<Feature> ToHashSet()
        {
            HashSet<Feature> hset = new HashSet<Feature>();
            foreach (Module module in this)
                hset.Add(module.Feature);
            return hset;
        }
    }

    /// <summary>
    /// provides a static reference to a source module of <see cref="Feature"/>.
    /// <see cref="ModuleManager"/> also caches its <see cref="ISourceModule"/> <see cref="Feature"/>s substantially for faster runtime results
    /// </summary>
    public class ModuleManager
    {
        /// <summary>
        /// Created by the static constructor. Because the instance constructor is private, this is
        /// the only instance.
        /// </summary>
        public static readonly ModuleManager Manager;

        private ModuleList moduleList;
        ISourceModule sourceModule;

        public ModuleList ModuleList
        {
            get
            {
                // Builds a new list so callers cannot add or remove entries in the manager's own
                // list. The Module objects themselves are the same references, so changes to their
                // fields are shared. The manager's list must already be set by SetSourceModule
                // before this runs.
                ModuleList moduleList = new ModuleList();
                foreach (Module module in this.moduleList)
                    moduleList.Add(module);
                return moduleList;
            }
        }

        static ModuleManager()
        {
            Manager = new ModuleManager();
        }

        private ModuleManager() { }

        public void SetSourceModule(ISourceModule source)
        {
            if (source == null) throw new ArgumentNullException("source");
            sourceModule = source;
            // The list is fetched only here. Later changes made by the source are not seen until
            // SetSourceModule is called again.
            moduleList = sourceModule.GetModuleList();
        }

        public bool HaveModule(Feature module)
        {
            // These two values are rejected with ArgumentOutOfRangeException even before any
            // source has been set.
            if(module == Features.NoFeature || module == Features.HackedFeature)
            {
                throw new ArgumentOutOfRangeException("module");
            }
            // Before SetSourceModule has run, the caller gets false for every valid feature rather
            // than an exception.
            if(moduleList == null)
            {
                try
                {
                    throw new InvalidOperationException("You cant check for module having since a source module has not been set");
                } 
                catch
                {
                    return false;
                }
            }
            // Looks up the module by its Feature key through the collection's key lookup.
            return moduleList.Contains(module);
        }

        public T GetSource<T>() where T : ISourceModule
        {
            // A direct cast, so an InvalidCastException is thrown when the current source is not a
            // T.
            return (T)GetSource();
        }

        public ISourceModule GetSource()
        {
            return sourceModule;
        }
    }
}
