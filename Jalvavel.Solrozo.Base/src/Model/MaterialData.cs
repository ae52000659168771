using Jalvavel.Solrozo.Base.Ini;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Data structure exchanged by CatoMgd and WinForm. 
    /// It gathers various information sufficient to produce 
    /// various file header used to compose and send expeditions.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{this.Index} : WsId={this.WsId}, WsName={this.WsName}, Thickness={this.Thickness}, MaterialCode={this.MaterialCode}, MaterialName={this.MaterialName}")]
    public partial class MaterialData : MarshalByRefObject, IEquatable<MaterialData>, IEquatable<string>, IComparable<MaterialData>
    {
        /// <summary>
        /// Gets or sets whenever the material was manually edited by user or automatically via his profile table a.k.a material_code.txt
        /// </summary>
        public bool AutoMaterialCode { get; set; }
        /// <summary>
        /// Gets or sets whenever the name is personnalized
        /// </summary>
        public bool KeepSolrozoProgramName { get; set; }
        /// <summary>
        /// Current Unit Convertor
        /// </summary>
        IUnitConverter converter;
        /// <summary>
        /// Gets or sets the index of this material among all materials.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// The nesting number of this instance.
        /// </summary>
        public int NestingNumber { get; set; }
        /// <summary>
        /// Gets or sets the ws id associated with this material.
        /// </summary>
        public int WsId { get; set; }
        /// <summary>
        /// Gets or sets the name of the worksheet which contains this material.
        /// </summary>
        public string WsName { get; set; }
        /// <summary>
        /// Gets or sets the thickness of the material.
        /// </summary>
        public double Thickness { get; set; }
        /// <summary>
        /// Gets or sets the Material CodeId (matter) associated with this material.
        /// </summary>
        public int MaterialCodeId { get; set; }
        /// <summary>
        /// Gets or sets the Material Code used to designate the material.
        /// </summary>
        public string MaterialCode { get; set; }
        /// <summary>
        /// Gets or sets the Id of the Material Name.
        /// </summary>
        public int? MaterialId { get; set; }
        /// <summary>
        /// Gets or sets the Material Name used to designate the material.
        /// </summary>
        public string MaterialName { get; set; }
        /// <summary>
        /// Gets or sets the EquivMaterial Id of the Material.
        /// </summary>
        public int? MaterialIdEquiv { get; set; }
        /// <summary>
        /// Gets or sets the EquivMaterial Name of the Material.
        /// </summary>
        public string MaterialNameEquiv { get; set; }
        /// <summary>
        /// The cairn-id's associated with this material.
        /// </summary>
        public List<int> NedIds { get; set; }
        /// <summary>
        /// Groups of parts with the same profile name.
        /// </summary>
        public List<StockPlate> StockPlates { get; set; }
        /// <summary>
        /// Parts to cut.
        /// </summary>
        public List<NestPart> NestParts { get; set; }
        /// <summary>
        /// The expedition mode
        /// </summary>
        public FileCreationMode Mode { get; set; }
        /// <summary>
        /// Gets or sets a dimension of cut. 
        /// Should be set with the same value of Ini.SO3::APPLICATION.STANDARD_CUT_INSET_VALUE
        /// </summary>
        public double StandardGap { get; set; }
        /// <summary>
        /// Gets or sets a dimension of cut. Should be set with the same value of 
        /// Ini.SO3::APPLICATION.COMMON_CUT_INSET_VALUE
        /// </summary>
        public double CommonCutGap { get; set; }
        /// <summary>
        /// Gets or sets a dimension of cut. Should be set with the same value of 
        /// Ini.SO3::APPLICATION.SKELETON_CUT_INSET_VALUE
        /// </summary>
        public double SkeletonGap { get; set; }
        /// <summary>
        /// PlateNestings that share the same profile settings (thickness, profile name, profile category.
        /// simple plate are associated with "PLATE" keyword and the standard thickness).
        /// </summary>
        public List<PlateNesting> PlateNestings { get; set; }
        /// <summary>
        /// Status of file synchronization.
        /// </summary>
        public AgiFileStatus AgiSyncFileStatus { get; set; } = AgiFileStatus.Undefined;
        /// <summary>
        /// Gets or sets the Material type (with MaterialCode entry in Space/Acad)
        /// </summary>
        public MaterialCodeType MaterialCodeTyp { get; set; }
        /// <summary>
        /// Id of the next material_code in solrozo.material_code Cairn table.
        /// </summary>
        public int NextMaterialCodeId { get; set; } = -1;
        /// <summary>
        /// Profile name associated with this material.
        /// </summary>
        public string ProfileName { get; set; }
        /// <summary>
        ///  Profile category associated with this material.
        /// </summary>
        public Profile_Category ProfileCategory { get; set; }
        /// <summary>
        /// a flag that indicates whenever the material visible or not.
        /// </summary>
        public bool Visible { get; set; } = true;
        /// <summary>
        /// gets or sets a flag that indicates whenever the material index has been locked by user.
        /// </summary>
        public bool IndexLocked { get; set; }
        /// <summary>
        /// Amperage value (or operating current). Used by PlasmaCutting method. 
        /// </summary>
        public int Amperage { get; set; } = -1;

        /// <summary>
        /// Constructor.
        /// </summary>
        public MaterialData(IUnitConverter convertUnite)
        {
            // Index starts at 1, so a new material without an assigned index gets root name
            // "B{n}D1".
            this.Index = 1;
            // NedIds is the only list built here. StockPlates, NestParts and PlateNestings stay
            // null until they are assigned.
            this.NedIds = new List<int>();
            this.converter = convertUnite;
            if (convertUnite != null)
            {
                // The converter is set up for the current unit with two decimals, and ToString
                // relies on this to format Thickness. With a null converter, no setup is done
                // here.
                this.converter.SP_Unite = Param.Unite;
                this.converter.SP_Nb_Decimale = 2;
                this.converter.SP_Type = MeasurementType.Distance;
            }
        }

        /// <summary>
        /// Adds an instance of PlateNesting to the PlateNestings collection.
        /// </summary>
        /// <param name="plateNesting"></param>
        public void AddPlateNesting(PlateNesting plateNesting)
        {
            // Created lazily, because the constructor leaves PlateNestings null. A null
            // plateNesting is still added.
            if (this.PlateNestings == null)
            {
                this.PlateNestings = new List<PlateNesting>();
            }
            List<PlateNesting> list = this.PlateNestings;
            if (list != null)
            {
                list.Add(plateNesting);
            }
        }
        /// <summary>
        /// Gets the name of this material.
        /// </summary>
        /// <returns>Gets the name of this material</returns>
        public string GetName()
        {
            string name;
            if (string.IsNullOrEmpty(this.ProfileName))
            {
                // A material without a profile is named by its thickness. A profile material is
                // named by its profile name instead. MN appears only when MaterialName is not
                // null, and an empty name still gives " MN=".
                name = string.Format("N={0} WS={1} T={2} MC={3}{4}", new object[]
            {
                this.NestingNumber,
                this.WsName,
                this.Thickness,
                this.MaterialCode,
                (this.MaterialName == null) ? string.Empty : " MN=" + this.MaterialName
            });
            }
            else
            {
                name = string.Format("N={0} WS={1} PN={2} MC={3}{4}", new object[]
            {
                this.NestingNumber,
                this.WsName,
                this.ProfileName,
                this.MaterialCode,
                (this.MaterialName == null) ? string.Empty : " MN=" + this.MaterialName
            });
            }
            // The equivalent name is added only when it is non-empty, unlike ToString, which adds
            // it for any non-null value.
            if (!string.IsNullOrEmpty(this.MaterialNameEquiv))
            {
                name = name + ", E=" + this.MaterialNameEquiv + "";
            }
            return name;
        }
        /// <summary>
        /// Gets the root name of the file (<see cref="bi.dwg"/>).
        /// </summary>
        /// <returns></returns>
        public string GetRootName()
        {
            // NestingNumber comes first, then Index. Nesting 12 with index 3 gives "B12D3". There
            // is no separator, so the pair is recovered only because the letter D lies between the
            // numbers.
            return string.Format("B{0}D{1}", this.NestingNumber, this.Index);
        }
        /// <summary>
        /// Gets the file name without extension (<see cref="bi"/>).
        /// </summary>
        /// <returns></returns>
        public string GetFileBaseName()
        {
            // A Mode not listed below leaves the name empty, and GetFileName then returns only
            // ".dwg".
            FileCreationMode mode;
            string name = "";
            switch (mode = this.Mode)
            {
                case FileCreationMode.Normal:
                    name = string.Format("{0}{1}", this.GetRootName(), string.Empty);
                    break;
                case FileCreationMode.Temporary:
                    name = string.Format("{0}{1}", this.GetRootName(), "_TMP");
                    break;
                case FileCreationMode.Backup:
                    name = string.Format("{0}{1}", this.GetRootName(), "_BU");
                    break;
            }
            return name;
        }
        /// <summary>
        /// Gets the full file name with its extension (.dwg)
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            // The whole name is lower-cased, including the mode suffix. NestingNumber 3, Index 2
            // and Temporary give "b3d2_tmp.dwg".
            return string.Format("{0}{1}", this.GetFileBaseName(), ".dwg").ToLowerInvariant();
        }
        /// <summary>
        /// Gives a human readable representation of this <see cref="MaterialData"/>.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string materialDef = "WS={0} , Th={1} , MC={2}{3}{4}";
            // The Th slot shows the converted thickness, or the profile name when one is set, so
            // profile materials never show their thickness here.
            string[] chunks = new string[]      { this.WsName,
                                                (string.IsNullOrEmpty(this.ProfileName))? ((converter != null) ? converter.SetVal(this.Thickness) : this.Thickness.ToString()) : this.ProfileName,
                                                this.MaterialCode,
                                                (string.IsNullOrEmpty(this.MaterialName)) ? string.Empty : ", MN=" + this.MaterialName,
                                                (this.MaterialNameEquiv == null)? string.Empty : ", E=" + this.MaterialNameEquiv };
            return string.Format(materialDef, chunks);
        }
        /// <summary>
        /// Gets a prefix that could be put before the bar content (before L, S, A).
        /// </summary>
        /// <returns></returns>
        public string GetBarPrefix()
        {
            // Same root as the drawing file, so bar content can be traced back to the nesting
            // file. For example, "B12D3_".
            return this.GetRootName() + "_";
        }
        /// <summary>
        /// Returns true if other is Equals to the current instance otherwise false.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(MaterialData other)
        {
            return this == other;
        }
        /// <summary>
        /// a method used to match a material with the file name.
        /// 
        /// </summary>
        /// <param name="fileName">the file name to match with</param>
        /// <returns>true if other object represent the current instance</returns>
        public bool Equals(string fileName)
        {
            // Only the names without extension are compared, so the extension of fileName never
            // matters. The comparison is ordinal and case-sensitive, and GetFileName is
            // lower-cased. "b3d2.DWG" matches material B3D2, but "B3D2.dwg" does not.
            string file = Path.GetFileNameWithoutExtension(this.GetFileName());
            string  tocompare= Path.GetFileNameWithoutExtension(fileName);
            return file == tocompare;
        }
        /// <summary>
        /// Returns true if obj is Equals to the current instance otherwise false.
        /// </summary>
        /// <param name="other">a provided instance </param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Only MaterialData instances can be equal; a file name passed as object goes here and
            // gives false, not Equals(string).
            return other is MaterialData && this == (MaterialData)other;
        }
        /// <summary>
        /// Generates a hashcode sufficient to identify this instance.
        /// </summary>
        /// <returns>Generated hashcode int</returns>
        public override int GetHashCode()
        {
            // Combined with XOR. A blank WsName, MaterialCode or MaterialName adds nothing, so
            // null, empty and whitespace values hash alike. ProfileName, the thickness (equal
            // within a tolerance) and the equivalent id do not take part.
            int hashCode = this.WsId.GetHashCode();
            if (!string.IsNullOrWhiteSpace(this.WsName))
            {
                hashCode ^= this.WsName.GetHashCode();
            }
            if (!string.IsNullOrWhiteSpace(this.MaterialCode))
            {
                hashCode ^= this.MaterialCode.GetHashCode();
            }
            if (!string.IsNullOrWhiteSpace(this.MaterialName))
            {
                hashCode ^= this.MaterialName.GetHashCode();
            }
            return hashCode;
        }
        /// <summary>
        /// override the equality operator (==). does not compare NestingNumber, Mode, StandardGap, CommonCutGap, SkeletonGap and Index.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(MaterialData left, MaterialData right)
        {
            // object.Equals is used instead of == so these null checks do not call this operator
            // again and recurse.
            if (object.Equals(left, null) && object.Equals(right, null))
            {
                return true;
            }
            if (object.Equals(left, null))
            {
                return false;
            }
            if (object.Equals(right, null))
            {
                return false;
            }
            // Keys are checked from the most selective to the least, and any mismatch falls
            // through to false. NestingNumber, Mode, the gaps, Index, NedIds and the plate and
            // part lists never take part.
            if (left.WsId == right.WsId && left.WsName == right.WsName)
            {
                if (left.ProfileName == right.ProfileName)
                {   /* compare difference of Thickness */
                    // Thicknesses within the tolerance count as the same, and the test is strictly
                    // less than the tolerance. With a tolerance of 0.01, 2.0 and 2.005 match, but
                    // 2.0 and 2.01 do not.
                    if (Math.Abs(left.Thickness - right.Thickness) < Param.ProfileThicknessTolerance)
                    {
                        if (left.MaterialCode == right.MaterialCode && left.MaterialName == right.MaterialName)
                        {
                            int? materialIdEquiv = left.MaterialIdEquiv;
                            int? materialIdEquiv2 = right.MaterialIdEquiv;
                            // Non-short-circuit & on two bools: the equivalent ids match only when
                            // both are null or both hold the same value. For example, null against
                            // 0 gives 0 == 0 from GetValueOrDefault, but the null checks differ,
                            // so the materials are not equal.
                            if (materialIdEquiv.GetValueOrDefault() == materialIdEquiv2.GetValueOrDefault() & materialIdEquiv != null == (materialIdEquiv2 != null))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// inverse ==, see override operator ==
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(MaterialData left, MaterialData right)
        {
            return !(left == right);
        }
        /// <summary>
        /// a comparison method used to sort material.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(MaterialData other)
        {
            int comparison = 0;
            // Each text key is compared only when both sides are non-blank. When either side is
            // blank, that key is treated as equal and the next key decides.
            if (!string.IsNullOrWhiteSpace(this.WsName) && 
                !string.IsNullOrWhiteSpace(other.WsName))
            {
                // string.CompareTo uses the current culture, so the order of worksheet names can
                // change with the culture of the machine.
                comparison = this.WsName.CompareTo(other.WsName);
            }
            if (comparison == 0)
            {
                // Thickness is compared exactly here, with no tolerance. Unlike ==, two materials
                // 0.001 apart can sort as different.
                comparison = this.Thickness.CompareTo(other.Thickness);
            }
            if (comparison == 0)
            {
                if (!string.IsNullOrWhiteSpace(this.ProfileName) &&
                    !string.IsNullOrWhiteSpace(other.ProfileName))
                {
                    comparison = this.ProfileName.CompareTo(other.ProfileName);
                }
            }
            if (comparison == 0)
            {
                if (!string.IsNullOrWhiteSpace(this.MaterialCode) && 
                    !string.IsNullOrWhiteSpace(other.MaterialCode))
                {
                    comparison = this.MaterialCode.CompareTo(other.MaterialCode);
                }
            }
            if (comparison == 0)
            {
                if (!string.IsNullOrWhiteSpace(this.MaterialName) && 
                    !string.IsNullOrWhiteSpace(other.MaterialName))
                {
                    comparison = this.MaterialName.CompareTo(other.MaterialName);
                }
            }
            return comparison;
        }
    }
}
