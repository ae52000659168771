/*
 * Pairs a database profile row with an imported profile and exposes both side by side as text:
 * catalogue, unit and each dimension, plus flags saying whether each field matches. The
 * constructor records both profiles and precomputes the catalogue and unit strings. It also builds
 * two sets: a fixed list of ten main dimensions, and the union of dimensions declared by both
 * profiles' descriptions. The per-dimension flags, IsIntoToleranceOther and GetDiffOther all
 * compare through HaveSameDim on the database row. ModifyRowDimension goes the other way and
 * writes the imported catalogue, unit and differing dimensions into a row, then recomputes its
 * weight.
 */
namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Profile;
    using ValvoNia.Base.Tools;
    using NormeLin.Base.Profile;
    using NormeLin.Plm;
    using Jalvavel.Processes.Plm.Import.Objects;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;

    public class ProfileComparison
    {
        private string datasetCatalogue;
        private string importCatalogue;
        private string datasetUnit;
        private string importUnit;
        private Profile_Import profileImp;
        private Profile_Row profileDatabase;
        /// <summary>
        /// Backing field for PRF_NAM; the constructor copies it from the imported profile's name.
        /// </summary>
        private string _PRF_NAM;

        public event PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Selection flag behind Checked; the constructor resets it to false.
        /// </summary>
        private bool checkedVar;

        public string PRF_NAM
        {
            get { return this._PRF_NAM; }
            set { this._PRF_NAM = value; }
        }

        public bool Checked
        {
            get { return this.checkedVar; }
            set { this.checkedVar = value; }
        }

        public string DatabasePRF_CAT
        {
            get { return this.datasetCatalogue.ToString(); }
        }

        public string DatabasePRF_UNIT
        {
            get { return this.datasetUnit.ToString(); }
        }

        /// <summary>
        /// Each Database dimension getter yields an empty string when the row lacks that dimension.
        /// Otherwise it yields the value formatted for the global unit setting through GetValue.
        /// </summary>
        public string DatabasePRF_A
        {
            get { return this.GetValueDatabase(ProfileDim.A); }
        }

        public string DatabasePRF_B
        {
            get { return this.GetValueDatabase(ProfileDim.B); }
        }

        public string DatabasePRF_C
        {
            get { return this.GetValueDatabase(ProfileDim.C); }
        }

        public string DatabasePRF_E
        {
            get { return this.GetValueDatabase(ProfileDim.E); }
        }

        public string DatabasePRF_H
        {
            get { return this.GetValueDatabase(ProfileDim.H); }
        }

        public string DatabasePRF_R
        {
            get { return this.GetValueDatabase(ProfileDim.R); }
        }

        public string DatabasePRF_B1
        {
            get { return this.GetValueDatabase(ProfileDim.B1); }
        }

        public string DatabasePRF_C1
        {
            get { return this.GetValueDatabase(ProfileDim.C1); }
        }

        public string DatabasePRF_E1
        {
            get { return this.GetValueDatabase(ProfileDim.E1); }
        }

        public string DatabasePRF_R1
        {
            get { return this.GetValueDatabase(ProfileDim.R1); }
        }

        public string ImportPRF_CAT
        {
            get { return this.importCatalogue; }
        }

        public string ImportPRF_UNIT
        {
            get { return this.importUnit; }
        }

        /// <summary>
        /// Import counterparts of the Database getters, using the same formatting, so paired
        /// columns are directly comparable as text.
        /// </summary>
        public string ImportPRF_A
        {
            get { return this.GetValueImport(ProfileDim.A); }
        }

        public string ImportPRF_B
        {
            get { return this.GetValueImport(ProfileDim.B); }
        }

        public string ImportPRF_C
        {
            get { return this.GetValueImport(ProfileDim.C); }
        }

        public string ImportPRF_E
        {
            get { return this.GetValueImport(ProfileDim.E); }
        }

        public string ImportPRF_H
        {
            get { return this.GetValueImport(ProfileDim.H); }
        }

        public string ImportPRF_R
        {
            get { return this.GetValueImport(ProfileDim.R); }
        }

        public string ImportPRF_B1
        {
            get { return this.GetValueImport(ProfileDim.B1); }
        }

        public string ImportPRF_C1
        {
            get { return this.GetValueImport(ProfileDim.C1); }
        }

        public string ImportPRF_E1
        {
            get { return this.GetValueImport(ProfileDim.E1); }
        }

        public string ImportPRF_R1
        {
            get { return this.GetValueImport(ProfileDim.R1); }
        }

        /// <summary>
        /// Ordinal comparison of the two precomputed strings. The import side comes from a char and
        /// the database side from object.ToString, so a char 'W' and a stored "W" compare equal.
        /// </summary>
        public bool IsEqualPRF_CAT
        {
            get { return this.datasetCatalogue.ToString() == this.importCatalogue; }
        }

        /// <summary>
        /// Compares translated unit descriptions rather than raw unit values. Two units outside
        /// Metrique and Imperial both become empty strings and therefore count as equal.
        /// </summary>
        public bool IsEqualPRF_UNIT
        {
            get { return this.datasetUnit == this.importUnit; }
        }

        /// <summary>
        /// Each tolerance flag is true when either profile lacks the dimension; only dimensions
        /// present on both sides are actually compared.
        /// </summary>
        public bool IsIntoTolerancePRF_A
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.A); }
        }

        public bool IsIntoTolerancePRF_B
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.B); }
        }

        public bool IsIntoTolerancePRF_C
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.C); }
        }

        public bool IsIntoTolerancePRF_E
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.E); }
        }

        public bool IsIntoTolerancePRF_H
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.H); }
        }

        public bool IsIntoTolerancePRF_R
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.R); }
        }

        public bool IsIntoTolerancePRF_B1
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.B1); }
        }

        public bool IsIntoTolerancePRF_C1
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.C1); }
        }

        public bool IsIntoTolerancePRF_E1
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.E1); }
        }

        public bool IsIntoTolerancePRF_R1
        {
            get { return this.HaveSameDimByTolerance(ProfileDim.R1); }
        }

        /// <summary>
        /// True when every dimension in profileOthers that is not one of the ten main dimensions
        /// passes HaveSameDim. An empty set, or one holding only main dimensions, yields true.
        /// </summary>
        public bool IsIntoToleranceOther
        {
            get
            {
                foreach (ProfileDim key in this.profileOthers)
                {
                    // The double negation reduces to profileEquals.Contains(key), so main
                    // dimensions are skipped here because they have their own flags. Unlike
                    // HaveSameDimByTolerance, no HaveDim check comes first, so a dimension missing
                    // on one side is judged by HaveSameDim itself.
                    if (!(!this.profileEquals.Contains(key)) || this.profileDatabase.HaveSameDim(this.profileImp, key))
                    {
                        continue;
                    }

                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns null when IsIntoToleranceOther holds. Otherwise it returns a header line
        /// followed by one line per differing extra dimension, giving the translated dimension
        /// name, the import value, then the database value.
        /// </summary>
        public string GetDiffOther()
        {
            if (!this.IsIntoToleranceOther)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(abc.lch(165442) + Traduction.TradWord(abc.lch(165474)) + abc.lch(165497) + Traduction.TradWord(abc.lch(165500)) + abc.lch(165388));
                foreach (ProfileDim key in this.profileOthers)
                {
                    // Uses the same filter as IsIntoToleranceOther, so every listed line
                    // corresponds to a dimension that made that property false.
                    if (!this.profileEquals.Contains(key) && !this.profileDatabase.HaveSameDim(this.profileImp, key))
                    {
                        stringBuilder.AppendLine(key.GetTrad() + abc.lch(165379) + this.GetValueImport(key) + abc.lch(165497) + this.GetValueDatabase(key));
                    }
                }

                return stringBuilder.ToString();
            }

            return null;
        }

        public Profile_Import ProfileImp
        {
            get { return this.profileImp; }
        }

        public ProfileComparison(Profile_Row profileRow, Profile_Import profileImp)
        {
            // The ten main dimensions each have dedicated properties and are excluded from the
            // "other" checks.
            this.profileEquals = new HashSet<ProfileDim>();
            this.profileOthers = new HashSet<ProfileDim>();
            this.profileEquals.Add(ProfileDim.A);
            this.profileEquals.Add(ProfileDim.B);
            this.profileEquals.Add(ProfileDim.C);
            this.profileEquals.Add(ProfileDim.E);
            this.profileEquals.Add(ProfileDim.H);
            this.profileEquals.Add(ProfileDim.R);
            this.profileEquals.Add(ProfileDim.B1);
            this.profileEquals.Add(ProfileDim.C1);
            this.profileEquals.Add(ProfileDim.E1);
            this.profileEquals.Add(ProfileDim.R1);
            // Both descriptions are read so that a dimension declared by only one side is still
            // compared. The HashSet drops duplicates, so a dimension declared by both is checked
            // once.
            ProfileDescription profileDescription = ProfileHelper.GetProfileDescription(profileImp);
            ProfileDescription profileDescription2 = ProfileHelper.GetProfileDescription(profileRow);
            ProfileDim[] dims = profileDescription.Dims;
            foreach (ProfileDim item in dims)
            {
                this.profileOthers.Add(item);
            }

            dims = profileDescription2.Dims;
            foreach (ProfileDim item2 in dims)
            {
                this.profileOthers.Add(item2);
            }

            this.PRF_NAM = profileImp.PRF_NAM;
            this.profileImp = profileImp;
            this.profileDatabase = profileRow;
            // The import catalogue is cast to char before ToString, giving a one-character string.
            this.importCatalogue = ((char)profileImp.PRF_CAT).ToString();
            this.datasetCatalogue = ((object)profileRow.PRF_CAT).ToString();
            // Stored unit values are converted to Unite and then to a translated label, so an
            // unrecognised unit gives an empty string.
            this.datasetUnit = GetDescriptionUnite(profileRow.PRF_UNI.ToEnumType<Unite>());
            this.importUnit = GetDescriptionUnite(profileImp.PRF_UNI.ToEnumType<Unite>());
            this.Checked = false;
        }

        private HashSet<ProfileDim> profileEquals;
        private HashSet<ProfileDim> profileOthers;
        /// <summary>
        /// Returns true when either profile lacks the dimension, and otherwise returns the row's
        /// own comparison result.
        /// </summary>
        private bool HaveSameDimByTolerance(ProfileDim dim)
        {
            if (this.profileDatabase.HaveDim(dim) && this.profileImp.HaveDim(dim))
            {
                return this.profileDatabase.HaveSameDim(this.profileImp, dim);
            }

            return true;
        }

        /// <summary>
        /// Both wrappers route through the static GetValue, so import and database values share one
        /// formatting path.
        /// </summary>
        private string GetValueImport(ProfileDim dim)
        {
            return GetValue(this.profileImp, dim);
        }

        private string GetValueDatabase(ProfileDim dim)
        {
            return GetValue(this.profileDatabase, dim);
        }

        private void Onpropertychanged(string nameProperty)
        {
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(nameProperty));
            }
        }

        /// <summary>
        /// The catalogue and unit are overwritten from the import unless the row name contains a
        /// fixed marker string. Init then runs, and only after that is the row's description read
        /// to choose which dimensions to update.
        /// </summary>
        internal void ModifyRowDimension(Profile_Row row)
        {
            if (!row.PRF_NAM.ToString().Contains(abc.lch(165354)))
            {
                row.PRF_CAT = (object)this.importCatalogue;
                row.PRF_UNI = this.profileImp.PRF_UNI;
            }

            row.Init();
            ProfileDim[] dims = ProfileHelper.GetProfileDescription(row).Dims;
            for (int i = 0; i < dims.Length; i++)
            {
                ProfileDim profileDim = dims[i];
                // A dimension is copied only when the import has it and HaveSameDim reports a
                // difference, so values already within tolerance keep their stored value.
                if (this.profileImp.HaveDim(profileDim))
                {
                    if (!row.HaveSameDim(this.profileImp, profileDim))
                    {
                        row.SetValue(profileDim, this.profileImp.GetValue(profileDim));
                    }
                }
            }

            // Runs last, after every dimension has been written, so the weight reflects the
            // updated values.
            row.ComputeWeight();
        }

        /// <summary>
        /// Always false, whatever the state of the comparison.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// Only Metrique and Imperial map to translated labels; every other value maps to an empty
        /// string.
        /// </summary>
        private static string GetDescriptionUnite(Unite unite)
        {
            switch (unite)
            {
                case Unite.Metrique:
                    return Traduction.TradWord(abc.lch(165128));
                case Unite.Imperial:
                    return Traduction.TradWord(abc.lch(165147));
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Formatting follows the global Param.Unite, not the unit of the profile being shown. For
        /// example, a metric profile is displayed through SetPiedPouce when the global setting is
        /// Imperial. Non-imperial values use double.ToString with the current culture.
        /// </summary>
        private static string GetDoubleToString(double value)
        {
            if (Param.Unite == Unite.Imperial)
            {
                return ConversionFunctions.SetPiedPouce(value, 3, 0);
            }

            return value.ToString();
        }

        /// <summary>
        /// Takes IProfileDim so the same code serves both the row and the import. A missing
        /// dimension gives an empty string instead of a formatted zero.
        /// </summary>
        private static string GetValue(IProfileDim profile, ProfileDim dim)
        {
            if (!profile.HaveDim(dim))
            {
                return string.Empty;
            }

            return GetDoubleToString(profile.GetValue(dim).ToDouble());
        }
    }
}
