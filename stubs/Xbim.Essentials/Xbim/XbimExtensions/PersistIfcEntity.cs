// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.XbimExtensions
{
    using System.Collections.Generic;
    using System.Linq;
    using Xbim.IO;

    /// <summary>Base of the stand-in's entities: the label and the model that holds the entity.</summary>
    public abstract class PersistIfcEntity
    {
        /// <summary>The label of the entity (#n in the IFC file).</summary>
        public int EntityLabel { get; internal set; }

        internal XbimModel ModelOf { get; set; }

        /// <summary>Inverse attributes: the instances of the model of type T that point at this entity.</summary>
        protected IEnumerable<T> Inverse<T>(System.Func<T, bool> test)
        {
            if (this.ModelOf == null)
            {
                return Enumerable.Empty<T>();
            }

            return this.ModelOf.OfType<T>().Where(test).ToList();
        }
    }
}
