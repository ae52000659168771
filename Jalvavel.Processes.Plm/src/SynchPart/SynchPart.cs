/*
 * Models PLM parts as id-and-name records, compares parts field by field and orders them. DbItem
 * supplies identity: two items are equal exactly when their Ids are, whatever their names. Part
 * adds project, profile, material, dimensions, unit and texts. Its Match method returns both a set
 * of mismatch flags and a yes/no verdict, and its CompareTo orders parts by project name and then
 * by name. PartList stores parts keyed by Id.
 */
using System;

namespace Jalvavel.Processes.Plm.SynchPart
{
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    using NormeLin.Plm.Enums;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Name is carried but takes no part in equality or hashing, so items with the same Id and
    /// different names compare equal.
    /// </summary>
    public class DbItem
    {
        #region fields

        private readonly int _id;
        private readonly string _name;

        #endregion fields

        #region properties

        public int Id => _id;
        public string Name => _name;
        #endregion properties

        public DbItem(int id, string name)
        {
            this._id = id;
            this._name = name;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Any non-DbItem, null included, is unequal, and a Part equals a plain DbItem with the
            // same Id.
            return obj is DbItem && (this.Id == ((DbItem)obj).Id);
        }
        /// <summary>
        /// Casts to object so the null checks do not call this operator again. Two nulls are equal,
        /// one null is unequal, and otherwise Equals decides by Id; new DbItem(3,"a") == new
        /// DbItem(3,"b") is true.
        /// </summary>
        public static bool operator ==(DbItem obj1, DbItem obj2)
        {
            if ((object)obj1 == null && (object)obj2 == null)
            {
                return true;
            }
            if ((object)obj1 != null && (object)obj2 == null)
            {
                return false;
            }
            if ((object)obj1 == null && (object)obj2 != null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(DbItem obj1, DbItem obj2)
        {
            return !(obj1 == obj2);
        }
    }

    public class Part : DbItem, IComparable, IComparable<Part>
    {
        #region properties

        /// <summary>
        /// Sentinel with Id -1 and an empty name; its project, profile and material stay null, and
        /// ToString returns an empty string for it.
        /// </summary>
        public static readonly Part Null = new Part();
        public DbItem Project { get => _project; }
        public DbItem Profile { get => _profile; }
        public DbItem Material { get => _material; }
        public double PartLength { get => _partLength; }
        public double PartWidth { get => _partWidth; }
        public Unite PartUnit { get => _partUnit; }
        public string PartDescription { get => _partDescription; }
        public string PartComment1 { get => _partComment1; }
        public string PartComment2 { get => _partComment2; }
        public string PartComment3 { get => _partComment3; }
        public string PartComment4 { get => _partComment4; }
        /// <summary>
        /// Only writable property, so a caller can keep a Match result on the part itself.
        /// </summary>
        public PartProcessedSyncMissmatchStatus SyncMissmatchStatus { get => this._syncMissmatchStatus; set => this._syncMissmatchStatus = value; }
        #endregion properties

        #region fields

        public const double DefaultTolerence = 0.01;
        private DbItem _project;
        private DbItem _profile;
        private DbItem _material;
        private double _partLength;
        private double _partWidth;
        private string _partDescription = string.Empty;
        private string _partComment1 = string.Empty;
        private string _partComment2 = string.Empty;
        private string _partComment3 = string.Empty;
        private string _partComment4 = string.Empty;
        private Unite _partUnit;
        private PartProcessedSyncMissmatchStatus _syncMissmatchStatus;

        #endregion fields

        private Part(): base(-1, string.Empty)
        {

        }

        public Part(int id, string name, DbItem project, DbItem profile, DbItem material,
                  double partLength, double partWidth, string partDescription, string partComment1, string partComment2,
                   string partComment3, string partComment4, Unite partUnit): base(id, name)
        {
            this._project = project;
            this._profile = profile;
            this._material = material;
            this._partLength = partLength;
            this._partWidth = partWidth;
            this._partDescription = partDescription;
            this._partComment1 = partComment1;
            this._partComment2 = partComment2;
            this._partComment3 = partComment3;
            this._partComment4 = partComment4;
            this._partUnit = partUnit;
        }

        /// <summary>
        /// Each difference adds a flag to status, but only some decide isMatch. With checkName set,
        /// the verdict is name equality alone, and profile, length and width differences are
        /// recorded but ignored; otherwise any of those three makes it false. A material difference
        /// makes it false whenever checkMaterial is set, even after a name match. Description and
        /// comments never change isMatch. Example: same name, lengths 100 and 100.5, checkName
        /// true: status holds Length and isMatch stays true.
        /// </summary>
        public (PartProcessedSyncMissmatchStatus status, bool isMatch) Match(Part part, bool checkMaterial = true, bool checkName = false, double tolerence = DefaultTolerence)
        {
            PartProcessedSyncMissmatchStatus status = PartProcessedSyncMissmatchStatus.NO_MISMATCH;
            bool isMatch = true;
            if(part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if(part._partDescription != this._partDescription)
            {
                status |= PartProcessedSyncMissmatchStatus.Description;
            }
            if (part._partComment1 != this._partComment1)
            {
                status |= PartProcessedSyncMissmatchStatus.Comment1;
            }
            if (part._partComment2 != this._partComment2)
            {
                status |= PartProcessedSyncMissmatchStatus.Comment2;
            }
            if (part._partComment3 != this._partComment3)
            {
                status |= PartProcessedSyncMissmatchStatus.Comment3;
            }
            if (part._partComment4 != this._partComment4)
            {
                status |= PartProcessedSyncMissmatchStatus.Comment4;
            }
            // DbItem's operator compares by Id and handles null, so profiles with the same Id
            // match even if their names differ, and null matches only null.
            if (part._profile != this._profile)
            {
                status |= PartProcessedSyncMissmatchStatus.Profil;
            }
            if (part.Material != this.Material)
            {
                status |= PartProcessedSyncMissmatchStatus.Material;
            }
            // Length and width go through the precision comparison, so gaps within the tolerance
            // are not flagged.
            if (CompareFunctions.EqualWithPrecision(part.PartLength, this.PartLength, tolerence) == false)
            {
                status |= PartProcessedSyncMissmatchStatus.Length;
            }
            if (CompareFunctions.EqualWithPrecision(part.PartWidth, this.PartWidth, tolerence) == false)
            {
                status |= PartProcessedSyncMissmatchStatus.Width;
            }
            if (checkName == true)
            {
                isMatch = part.Name == this.Name;
            }
            else if(status.HasFlag(PartProcessedSyncMissmatchStatus.Profil) == true ||
                status.HasFlag(PartProcessedSyncMissmatchStatus.Width) == true ||
                status.HasFlag(PartProcessedSyncMissmatchStatus.Length) == true)
            {
                isMatch = false;
            }
            if (checkMaterial == true)
            {
                if (status.HasFlag(PartProcessedSyncMissmatchStatus.Material) == true)
                {
                    isMatch = false;
                }
            }
            return (status, isMatch);
        }

        /// <summary>
        /// For a non-negative Id the project must be set, because its Name is read here.
        /// </summary>
        public override string ToString()
        {
            if (this.Id < 0)
            {
                return string.Empty;
            }
            return this._project.Name + " - " + this.Name;
        }

        /// <summary>
        /// Compares (other, this), which reverses string order, so sorting gives descending project
        /// names and, within a project, descending part names. Project names are compared as text,
        /// not by Id. The result is -1 when other is null or has no project name, and 1 when only
        /// this lacks one. Example: this in "A" and other in "B" gives Compare("B","A") &gt; 0, so
        /// "B" sorts first.
        /// </summary>
        public int CompareTo(Part other)
        {
            if(other != null)
            {
                if (other.Project != null)
                {
                    if (string.IsNullOrEmpty(other.Project.Name) == false)
                    {
                        if (this.Project != null)
                        {
                            if (string.IsNullOrEmpty(this.Project.Name) == false)
                            {
                                int num_project = string.Compare(other.Project.Name, this.Project.Name);

                                if (num_project != 0)
                                {
                                    return num_project;
                                }
                                return string.Compare(other.Name, this.Name);
                            }
                        }
                        return 1;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Anything that is not a Part, null included, yields -1.
        /// </summary>
        int IComparable.CompareTo(object a)
        {
            if (a is Part)
            {
                return CompareTo((Part)a);
            }
            return -1;
        }
    }

    /// <summary>
    /// Keyed by Id, so each Id may appear only once: KeyedCollection rejects a second item with an
    /// existing key, and this[id] finds a part directly.
    /// </summary>
    public class PartList : KeyedCollection<int, Part>
    {
        public PartList()
        {

        }
        protected override int GetKeyForItem(Part item)
        {
            return item.Id;
        }

        protected override void InsertItem(int index, Part item)
        {
            base.InsertItem(index, item);
        }
    }
}
