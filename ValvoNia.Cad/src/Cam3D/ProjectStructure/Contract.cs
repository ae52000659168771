/*
 * Models a contract as a list of items and answers lookups that walk down the project structure of
 * the Cam3D object that owns it. Every lookup returns null when ItemCam3D is unset, and otherwise
 * casts it to Cam3D. The chain starts with projects whose ContractId equals this contract's id. It
 * continues to drawings whose ProjectId names one of those projects, then to assemblies whose
 * Drawings links point at those drawings, then to parts whose Assemblies links point at those
 * assemblies. Name-based lookups return the first match in that walk, and equality compares only
 * Name and Description.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// The debugger summary reads id, itemType and Count from the base list alongside the name and
    /// description fields.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}]")]
    public sealed class Contract : Cam3DList<ICam3DItem>, IEquatable<Contract>
    {
        private string name;
        private string description;

        public string Name
        {
            get => name;
            set => name = value;
        }

        public string Description
        {
            get => description;
            set => description = value;
        }

        //Cria uma nova instância de contrato
        public Contract()
            : base(ItemType.Contract)
        {
            // Defaults are empty strings rather than null; the copy constructor below does not
            // pass through here, so it does not get these defaults.
            name = string.Empty;
            description = string.Empty;
        }

        //Cria uma nova instância de contrato com o nome informado
        public Contract(string name)
            : this()
        {
            this.name = name;
        }

        /// <summary>
        /// Copy constructor that does not chain to the parameterless one, so a null Name or
        /// Description on the source stays null here instead of becoming empty. String.Clone
        /// returns the same instance, which is harmless because strings are immutable.
        /// </summary>
        public Contract(Contract clone)
            : base(clone)
        {
            if (clone.Name != null)
                name = (string)clone.Name.Clone();
            if (clone.Description != null)
                description = (string)clone.Description.Clone();
        }

        public override object Clone() => new Contract(this);

        /// <summary>
        /// Two nulls are equal, and a null never equals a non-null. Otherwise only Name and
        /// Description are compared, ordinally and case-sensitively. The id and the contained items
        /// are ignored, so two contracts named "A" with empty descriptions but different ids
        /// compare equal. The object casts keep the null checks from recursing into this operator.
        /// </summary>
        public static bool operator ==(Contract left, Contract right) =>
            (object)left == null && (object)right == null ||
            !((object)left == null) && (object)right != null &&
            left.Name == right.Name && left.Description == right.Description;

        public static bool operator !=(Contract left, Contract right) => !(left == right);

        public bool Equals(Contract other) => this == other;

        /// <summary>
        /// Returns false for null or any non-Contract before delegating to the operator.
        /// </summary>
        public override bool Equals(object other) => other is Contract && this == (Contract)other;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Collects every part linked to any assembly of this contract, without duplicates, in the
        /// order of the first assembly that reaches it. Returns null, not an empty list, when the
        /// contract has no assemblies. The nested scans with List.Contains grow with assemblies
        /// times parts times links.
        /// </summary>
        public List<Part> GetParts()
        {
            if (ItemCam3D is null)
                return null;
            var _ps = GetAssemblies();
            if (_ps is null)
                return null;
            if (_ps.Count <= 0)
                return null;
            var _l = new List<Part>();
            foreach (var p in _ps)
            {
                // The cast throws InvalidCastException if ItemCam3D holds an object that is not a
                // Cam3D.
                foreach (Part _p in ((Cam3D)ItemCam3D).ProjectStructure.Parts)
                {
                    foreach (PartAssembly m in _p.Assemblies)
                    {
                        if (m.AssemblyId == p.Id)
                        {
                            // Contains keeps a part listed under several of the contract's
                            // assemblies from being added twice.
                            if (!_l.Contains(_p))
                                _l.Add(_p);
                        }
                    }
                }
            }
            return _l;
        }

        /// <summary>
        /// Same gathering as GetParts, but seeded with the assemblies the named drawing reports.
        /// Returns null when the drawing is not found under this contract or reports no assemblies.
        /// </summary>
        public List<Part> GetPartsByDrawing(string drawingName)
        {
            if (ItemCam3D is null)
                return null;
            var _ps = GetAssemblies(drawingName);
            if (_ps is null)
                return null;
            if (_ps.Count <= 0)
                return null;
            var _l = new List<Part>();
            foreach (var p in _ps)
            {
                foreach (Part _p in ((Cam3D)ItemCam3D).ProjectStructure.Parts)
                {
                    foreach (PartAssembly m in _p.Assemblies)
                    {
                        if (m.AssemblyId == p.Id)
                        {
                            if (!_l.Contains(_p))
                                _l.Add(_p);
                        }
                    }
                }
            }
            return _l;
        }

        /// <summary>
        /// Uses only the first assembly of that name found across the contract's drawings. Unlike
        /// GetParts, it returns an empty list rather than null when no part links to that assembly.
        /// </summary>
        public List<Part> GetPartsByAssembly(string assemblyName)
        {
            if (ItemCam3D is null)
                return null;
            var _as = GetAssembly(assemblyName);
            if (_as is null)
                return null;
            var _l = new List<Part>();
            foreach (Part p in ((Cam3D)ItemCam3D).ProjectStructure.Parts)
            {
                foreach (PartAssembly m in p.Assemblies)
                {
                    if (m.AssemblyId == _as.Id)
                    {
                        if (!_l.Contains(p))
                            _l.Add(p);
                    }
                }
            }
            return _l;
        }

        /// <summary>
        /// Resolves the assembly through the named drawing's own GetAssembly, then gathers parts as
        /// GetPartsByAssembly does. It returns an empty list when none link to the assembly.
        /// </summary>
        public List<Part> GetParts(string drawingName, string assemblyName)
        {
            if (ItemCam3D is null)
                return null;
            var _as = GetAssembly(drawingName, assemblyName);
            if (_as is null)
                return null;
            var _l = new List<Part>();
            foreach (Part p in ((Cam3D)ItemCam3D).ProjectStructure.Parts)
            {
                foreach (PartAssembly m in p.Assemblies)
                {
                    if (m.AssemblyId == _as.Id)
                    {
                        if (!_l.Contains(p))
                            _l.Add(p);
                    }
                }
            }
            return _l;
        }

        /// <summary>
        /// Search order decides which part wins when names repeat. Assemblies are checked in
        /// discovery order, then parts in ProjectStructure order, so the first part named partName
        /// under the earliest assembly is returned.
        /// </summary>
        public Part GetPart(string partName)
        {
            if (ItemCam3D is null)
                return null;
            var _as = GetAssemblies();
            if (_as is null)
                return null;
            if (_as.Count <= 0)
                return null;
            foreach (var m in _as)
            {
                foreach (Part p in ((Cam3D)ItemCam3D).ProjectStructure.Parts)
                {
                    foreach (PartAssembly a in p.Assemblies)
                    {
                        if (a.AssemblyId == m.Id)
                        {
                            if (p.Name == partName)
                                return p;
                        }
                    }
                }
            }
            return null;
        }

        public Part GetPartByDrawing(string drawingName, string partName)
        {
            if (ItemCam3D is null)
                return null;
            var d = GetDrawing(drawingName);
            if (d is null)
                return null;
            return d.GetPart(partName);
        }

        public Part GetPartByAssembly(string assemblyName, string partName)
        {
            if (ItemCam3D is null)
                return null;
            var a = GetAssembly(assemblyName);
            if (a is null)
                return null;
            return a.GetPart(partName);
        }

        public Part GetPart(string drawingName, string assemblyName, string partName)
        {
            if (ItemCam3D is null)
                return null;
            var a = GetAssembly(drawingName, assemblyName);
            if (a is null)
                return null;
            return a.GetPart(partName);
        }

        /// <summary>
        /// Returns null when the contract has no drawings. It can return an empty list when
        /// drawings exist but no assembly links to them, which GetParts and GetPart then treat like
        /// null.
        /// </summary>
        public List<Assembly> GetAssemblies()
        {
            if (ItemCam3D is null)
                return null;
            var _ds = GetDrawings();
            if (_ds is null)
                return null;
            if (_ds.Count <= 0)
                return null;
            var _l = new List<Assembly>();
            foreach (var dr in _ds)
            {
                foreach (Assembly a in ((Cam3D)ItemCam3D).ProjectStructure.Assemblies)
                {
                    foreach (AssemblyDrawing d in a.Drawings)
                    {
                        if (d.DrawingId == dr.Id)
                        {
                            if (!_l.Contains(a))
                                _l.Add(a);
                        }
                    }
                }
            }
            return _l;
        }

        public List<Assembly> GetAssemblies(string drawingName)
        {
            if (ItemCam3D is null)
                return null;
            var d = GetDrawing(drawingName);
            if (d is null)
                return null;
            return d.GetAssemblies();
        }

        /// <summary>
        /// Returns the first assembly named assemblyName that links to any contract drawing,
        /// checking drawing by drawing in GetDrawings order. The name comparison is case-sensitive.
        /// </summary>
        public Assembly GetAssembly(string assemblyName)
        {
            if (ItemCam3D is null)
                return null;
            var _ds = GetDrawings();
            if (_ds is null)
                return null;
            if (_ds.Count <= 0)
                return null;
            foreach (var d in _ds)
            {
                foreach (Assembly a in ((Cam3D)ItemCam3D).ProjectStructure.Assemblies)
                {
                    foreach (AssemblyDrawing m in a.Drawings)
                    {
                        if (m.DrawingId == d.Id)
                        {
                            if(a.Name == assemblyName)
                                return a;
                        }
                    }
                }
            }
            return null;
        }

        public Assembly GetAssembly(string drawingName, string assemblyName)
        {
            if (ItemCam3D is null)
                return null;
            var d = GetDrawing(drawingName);
            if (d is null)
                return null;
            return d.GetAssembly(assemblyName);
        }

        /// <summary>
        /// GetProjects cannot return null here because ItemCam3D was already checked. A drawing
        /// with a negative ProjectId is skipped before the project search. The result is empty
        /// rather than null when nothing matches.
        /// </summary>
        public List<Drawing> GetDrawings()
        {
            if (ItemCam3D is null)
                return null;
            var _l = new List<Drawing>();
            var _ps = GetProjects();
            foreach(Drawing d in ((Cam3D)ItemCam3D).ProjectStructure.Drawings)
            {
                if (d.ProjectId > -1)
                {
                    if (_ps.Exists(p => p.Id == d.ProjectId))
                    {
                        _l.Add(d);
                    }
                }
            }
            return _l;
        }

        /// <summary>
        /// Returns the first drawing, in ProjectStructure order, that belongs to one of the
        /// contract's projects and has exactly this name.
        /// </summary>
        public Drawing GetDrawing(string drawingName)
        {
            if (ItemCam3D is null)
                return null;
            var _ps = GetProjects();
            foreach(Drawing d in ((Cam3D)ItemCam3D).ProjectStructure.Drawings)
            {
                if(d.ProjectId > -1)
                {
                    if (_ps.Exists(p => p.Id == d.ProjectId))
                    {
                        if(d.Name == drawingName)
                            return d;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches projects by this contract's id. Because negative ContractId values are skipped,
        /// a contract whose id is negative, say -1, owns no projects, and every drawing, assembly
        /// and part lookup then comes back empty or null.
        /// </summary>
        public List<Project> GetProjects()
        {
            if (ItemCam3D is null)
                return null;
            var _l = new List<Project>();
            foreach(Project p in ((Cam3D)ItemCam3D).ProjectStructure.Projects)
            {
                if (p.ContractId > -1)
                {
                    if (p.ContractId == id)
                    {
                        _l.Add(p);
                    }
                }
            }
            return _l;
        }

        /// <summary>
        /// Applies the same filter as GetProjects, stopping at the first project with the given
        /// name.
        /// </summary>
        public Project GetProject(string projectName)
        {
            if (ItemCam3D is null)
                return null;
            foreach (Project p in ((Cam3D)ItemCam3D).ProjectStructure.Projects)
            {
                if (p.ContractId > -1)
                {
                    if (p.ContractId == id)
                    {
                        if (p.Name == projectName)
                            return p;
                    }
                }
            }
            return null;
        }
    }
}
