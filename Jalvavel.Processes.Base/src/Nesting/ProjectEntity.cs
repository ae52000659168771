/*
 * Holds one nesting entry that identifies an item at project, drawing, assembly or part level,
 * along with its job and phase, quantities, profile data and sub-assembly parts. Ids default to
 * -1, and the Is* checks treat only positive ids as set, each level giving way to the one below
 * it. Several name getters cut the stored text to a fixed length and trim trailing spaces, and
 * every comparison, copy and display method reads names through them. Equality first matches by
 * ids and then falls back to matching every name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Base.Nesting
{
    public class ProjectEntity : PartEntityBase, IEquatable<ProjectEntity>
    {
        public int ProjectId { get; set; }
        private string _projectName;
        public string ProjectName
        {
            // The stored value is kept as set, and the getter caps it at 31 characters and then
            // removes trailing whitespace, so a 40-character name comes back as its first 31
            // characters without trailing spaces. Null stays null. The same rule applies to
            // DrawingName, AssemblyName and PartName.
            get { return (_projectName?.Length > 31) ? _projectName.Substring(0, 31).TrimEnd() : (_projectName)?.TrimEnd(); }
            set { _projectName = value; }
        }
        private string _drawingName;
        public string DrawingName
        {
            get { return (_drawingName?.Length > 31) ? _drawingName.Substring(0, 31).TrimEnd() : (_drawingName)?.TrimEnd(); }
            set { _drawingName = value; }
        }
        public int DrawingId { get; set; }
        public string DrawingDescription { get; set; }
        public int AssemblyId { get; set; }
        private string _assemblyName;
        public string AssemblyName
        {
            get { return (_assemblyName?.Length > 31) ? _assemblyName.Substring(0, 31).TrimEnd() : (_assemblyName)?.TrimEnd(); }
            set { _assemblyName = value; }
        }
        private string _partName;
        public string PartName
        {
            get { return (_partName?.Length > 31) ? _partName.Substring(0, 31).TrimEnd() : (_partName)?.TrimEnd(); }
            set { _partName = value; }
        }

        public int PhaseId { get; set; }
        public int JobId { get; set; }
        public int LanId { get; set; }

        private string _jobName;
        public string JobName
        {
            // Job and phase names use a 15-character cap instead of 31, with the same trimming and
            // null handling.
            get { return (_jobName?.Length > 15) ? _jobName.Substring(0, 15).TrimEnd() : (_jobName)?.TrimEnd(); }
            set { _jobName = value; }
        }
        private string _phaseName;
        public string PhaseName
        {
            get { return (_phaseName?.Length > 15) ? _phaseName.Substring(0, 15).TrimEnd() : (_phaseName)?.TrimEnd(); }
            set { _phaseName = value; }
        }
        public string ProfileName { get; set; }
        public double Length { get; set; }
        public int Quantity { get; set; }
        public int QuantityBack { get; set; }
        public bool InternalQuantityEmpty { get; set; }
        public int JobQuantity { get; set; }
        public int NestedQuantity { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string Comment3 { get; set; }
        public string Comment4 { get; set; }
        public PartRetState Rotation { get; set; }
        public int? Priority { get; set; }
        public EdgeGaps EdgeGaps { get; set; }
        public string ItemCode { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public string Workstation { get; set; }
        public string AssemblyGuid { get; set; }
        public string PartGuid { get; set; }

        /// <summary>
        /// These keys can only be assigned inside this assembly; the copy constructor carries
        /// KeydiId and KeyriId across with the other fields.
        /// </summary>
        public int KeydiId { get; internal set; }
        public int KeyriId { get; internal set; }
        public string JobComment { get; set; }
        public Flange Flange { get; set; }
        public Profile_Category ProfileCat { get; set; }
        public List<ProjectEntitySubAssemblyPart> SubAssemblyParts { get; set; }
        public int NedId { get; internal set; }
        public int LmfId { get; internal set; }
        // The pre-assembly keys FabjobCreator (082, another version) finds a sub-assembly's nesting and job lines by.
        public int Position { get; set; }
        public int SequenceNumber { get; set; }
        public int PartPosition { get; set; }
        public int PartSequenceNumber { get; set; }
        public string Source { get; internal set; }
        public string ProductName { get; internal set; }
        public int ProductId { get; internal set; }
        public string PreviousStandardProductName { get; internal set; }
        /// <summary>
        /// Plain internal field rather than a property; the copy constructor copies it, and the
        /// default constructor sets it to false.
        /// </summary>
        internal bool IsSubAssembly;
        public bool Lock { get; set; }

        /// <summary>
        /// Sets every id to -1 so that IsProject, IsDrawing, IsAssembly, IsPart and IsJob all
        /// return false until a positive id is assigned; PartId is inherited from the base class.
        /// </summary>
        public ProjectEntity()
        {
            ProjectId = -1;
            PartId = -1;
            AssemblyId = -1;
            EdgeGaps = new EdgeGaps();
            Rotation = PartRetState.None;
            SubAssemblyParts = null;
            IsSubAssembly = false;
            KeydiId = -1;
            KeyriId = -1;
            Flange = Flange.None;
            PhaseId = -1;
            InternalQuantityEmpty = false;
            LanId = -1;
            JobId = -1;
            DrawingId = -1;
            QuantityBack = 0;
            JobId = -1;
        }


        /// <summary>
        /// Copies through the public getters, so truncated and trimmed names become the new stored
        /// values. EdgeGaps is rebuilt through its own copy constructor only when the source has
        /// one; otherwise the property is left null.
        /// </summary>
        public ProjectEntity(ProjectEntity clone)
        {
            ProjectId = clone.ProjectId;
            ProjectName = clone.ProjectName;
            DrawingId = clone.DrawingId;
            Flange = clone.Flange;
            Lock = clone.Lock;
            AssemblyId = clone.AssemblyId;
            AssemblyName = clone.AssemblyName;
            QuantityBack = clone.QuantityBack;
            DrawingName = clone.DrawingName;
            DrawingDescription = clone.DrawingDescription;
            JobQuantity = clone.JobQuantity;
            NestedQuantity = clone.NestedQuantity;
            Comment1 = clone.Comment1;
            PhaseId = clone.PhaseId;
            JobName = clone.JobName;
            PhaseName = clone.PhaseName;
            PartId = clone.PartId;
            PartName = clone.PartName;
            JobId = clone.JobId;
            if (clone.EdgeGaps != null)
            {
                EdgeGaps = new EdgeGaps(clone.EdgeGaps);
            }
            ItemCode = clone.ItemCode;
            Workstation = clone.Workstation;
            ProfileName = clone.ProfileName;
            Length = clone.Length;
            Quantity = clone.Quantity;
            Rotation = clone.Rotation;
            // A fresh list is built only when the source list has items, and the entries are added
            // as they are; an empty or null source list leaves SubAssemblyParts null.
            if (clone.SubAssemblyParts != null && clone.SubAssemblyParts.Count > 0)
            {
                SubAssemblyParts = new List<ProjectEntitySubAssemblyPart>();
                foreach (ProjectEntitySubAssemblyPart subPart in clone.SubAssemblyParts)
                {
                    SubAssemblyParts.Add(subPart);
                }
            }
            IsSubAssembly = clone.IsSubAssembly;
            Priority = clone.Priority;
            Comment2 = clone.Comment2;
            Comment3 = clone.Comment3;
            Comment4 = clone.Comment4;
            InternalQuantityEmpty = clone.InternalQuantityEmpty;
            JobComment = clone.JobComment;
            ProfileCat = clone.ProfileCat;
            ProductName = clone.ProductName;
            ProductId = clone.ProductId;
            DeliveryDate = clone.DeliveryDate;
            AssemblyGuid = clone.AssemblyGuid;
            PartGuid = clone.PartGuid;
            KeydiId = clone.KeydiId;
            KeyriId = clone.KeyriId;
            LanId = clone.LanId;
        }

        /// <summary>
        /// Returns QuantityBack when Param.GestionGuid is false and QuantityBack is positive; in
        /// every other case it returns Quantity. For example, with Quantity 10 and QuantityBack 4
        /// the result is 4 unless GestionGuid is on.
        /// </summary>
        public int GetCorrectQuantityToCheck()
        {
            if (!Param.GestionGuid && QuantityBack > 0) //Eviter que les pieces modifiées entre deux tours de debit ne s'accumulent indéfiniment dans le nesting
            {
                return QuantityBack;
            }
            else
            {
                return Quantity;
            }
        }

        /// <summary>
        /// Joins the non-blank names among project, drawing, assembly, and product-or-part with " -
        /// ". For example, project "P1", a null drawing, assembly "A" and part "X" give "P1 - A -
        /// X". An empty, non-null ProductName still takes the place of PartName and is then skipped
        /// as blank.
        /// </summary>
        public string GetDisplayName()
        {
            List<string> displayNames = new List<string>();

            //Produit prioritaire sur les autres
            string currentDisplayName = ProductName ?? PartName;

            foreach (string name in new[] { ProjectName, DrawingName, AssemblyName, currentDisplayName })
            {
                string sanitizeName = name;
                if (string.IsNullOrWhiteSpace(sanitizeName))
                    sanitizeName = "NULL";

                if (!string.IsNullOrWhiteSpace(name))
                    displayNames.Add(sanitizeName);
            }

            return string.Join(" - ", displayNames);
        }

        /// <summary>
        /// The level checks form a chain in which each is true only when its id is positive and no
        /// deeper level is set. With ProjectId 5, DrawingId 3 and the assembly and part ids at -1,
        /// IsDrawing is true and IsProject is false.
        /// </summary>
        public bool IsProject()
        {
            return ProjectId > 0 && !IsDrawing();
        }
        public bool IsDrawing()
        {
            return DrawingId > 0 && !IsAssembly();
        }


        /// <summary>
        /// True for a positive JobId unless the entity counts as a plain project. A job entity that
        /// also has a drawing, assembly or part set still counts as a job.
        /// </summary>
        public bool IsJob()
        {
            return JobId > 0 && !IsProject();
        }

        public bool IsAssembly()
        {
            return AssemblyId > 0 && !IsPart();
        }
        public bool IsPart()
        {
            return PartId > 0;
        }
        public bool IsProduct()
        {
            return ProductId > 0;
        }
        public bool IsT()
        {
            return ProfileCat == Profile_Category.T_Profile || ProfileCat == Profile_Category.TNS;
        }
        public bool IsPlate()
        {
            return ProfileCat == Profile_Category.Plate || ProfileCat == Profile_Category.PlateNonStandard;
        }

        /// <summary>
        /// Compares only the truncated project, part, phase and job names and ignores ids, so names
        /// that differ only after the cap compare as the same; a null argument returns false.
        /// </summary>
        public bool IsSameProjectEntity(ProjectEntity otherProjectEntity)
        {
            if ((object)otherProjectEntity == null)
            {
                return false;
            }

            if (ProjectName == otherProjectEntity.ProjectName && PartName == otherProjectEntity.PartName
                && PhaseName == otherProjectEntity.PhaseName && JobName == otherProjectEntity.JobName)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds an upper-cased "PROJECT|PART" key from the truncated names. If either name is
        /// null, the Trim call throws a NullReferenceException.
        /// </summary>
        public string GetInternalId()
        {
            return (ProjectName.Trim() + "|" + PartName.Trim()).ToUpper();
        }

        /// <summary>
        /// When no name is available, falls back to the four ids, for example "-1 - -1 - -1 - 12".
        /// It then appends the phase and job names in brackets when they are not blank.
        /// </summary>
        public override string ToString()
        {
            string displayName = GetDisplayName();

            if (string.IsNullOrWhiteSpace(displayName))
            {
                displayName = string.Format("{0} - {1} - {2} - {3}", ProjectId, DrawingId, AssemblyId, PartId);
            }
            if (!string.IsNullOrWhiteSpace(PhaseName))
            {
                displayName += $" [{PhaseName}]";
            }

            if (!string.IsNullOrWhiteSpace(JobName))
            {
                displayName += $" [{JobName}]";
            }

            return displayName;
        }

        /// <summary>
        /// Both Equals overloads defer to operator ==, so they follow its id-then-name rules.
        /// </summary>
        public bool Equals(ProjectEntity other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is ProjectEntity && this == (ProjectEntity)other;
        }

        /// <summary>
        /// Every instance gets the same hash, which keeps hashed collections consistent with an
        /// equality that can match on ids alone or on names alone; lookups then rely entirely on
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }


        /// <summary>
        /// Two nulls are equal, and a single null is unequal. Otherwise, the entities are equal if
        /// their ids match, where a non-positive ProjectId or PartId on the left side matches any
        /// value on the right, while drawing, assembly, phase and job ids must match exactly.
        /// Because only the left side acts as a wildcard, a == b can differ from b == a.
        /// </summary>
        public static bool operator ==(ProjectEntity left, ProjectEntity right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }
            if ((object)left == null)
            {
                return false;
            }
            if ((object)right == null)
            {
                return false;
            }

            if ((left.ProjectId <= 0 || left.ProjectId == right.ProjectId)
                && left.DrawingId == right.DrawingId
                && left.AssemblyId == right.AssemblyId
                && (left.PartId <= 0 || left.PartId == right.PartId)
                && left.PhaseId == right.PhaseId
                && left.JobId == right.JobId)
            {
                return true;
            }

            // Reached only when the id test fails: equality then requires all six truncated names
            // to match in this order, and the first mismatch returns false.
            if (left.ProjectName != right.ProjectName)
                return false;
            else if (left.DrawingName != right.DrawingName)
                return false;
            else if (left.AssemblyName != right.AssemblyName)
                return false;
            else if (left.PartName != right.PartName)
                return false;
            else if (left.PhaseName != right.PhaseName)
                return false;
            else if (left.JobName != right.JobName)
                return false;
            return true;
        }

        public static bool operator !=(ProjectEntity left, ProjectEntity right)
        {
            return !(left == right);
        }
    }
}
