/*
 * Holds the collection of parts and looks parts up by name or by the guids of their part items.
 * The guid lookups flatten every part's items into one list through GetPartItems. Each lookup then
 * returns the owning part of the first item that matches.
 */
namespace Jalvavel.Cad.Cam3D.ProjectStructure
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Jalvavel.Cad.Cam3D.Exceptions;

    public class Parts : Cam3DItem<Part>
    {
        public Parts() : base()
        {
        }

        public Part GetByName(string partName)
        {
            // When there is no Cam3D root or project list, the count is null, the comparison below
            // is false and no exception is thrown.
            var numberOfProjects = this.Cam3D?.ProjectStructure.Projects?.Count ?? null as Nullable<int>;
            if (numberOfProjects > 1)
            {
                // The name lookup is not scoped by project, so it refuses to run once more than
                // one project is loaded.
                throw new Cam3DException(LocalAssemblyLib.MsgTooManyProjectsForMethod);
            }
            // Matching ignores case by comparing upper-cased names; a null partName matches
            // nothing and yields null.
            return this.FirstOrDefault(m => m.Name.ToUpper() == partName?.ToUpper());
        }

        public Part GetByInternalGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid))
            {
                throw new ArgumentException(LocalAssemblyLib.MsgGuidNotSet, nameof(guid));
            }
            // Guids are compared exactly, and the result is null when no part item carries the
            // guid.
            return GetPartItems()
                .Where(pi => pi.InternalGuid == guid)
                .Select(pi => pi.GetPart())
                .FirstOrDefault();
        }

        public Part GetByExternalGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid))
            {
                throw new ArgumentException(LocalAssemblyLib.MsgGuidNotSet, nameof(guid));
            }
            return GetPartItems()
                .Where(pi => pi.ExternalGuid == guid)
                .Select(pi => pi.GetPart())
                .FirstOrDefault();
        }

        public List<PartItem> GetPartItems()
        {
            // Builds a fresh list on every call, so each guid lookup walks all parts and their
            // items.
            return this.Items
                .SelectMany(p => p.PartItems)
                .ToList();
        }
    }
}
