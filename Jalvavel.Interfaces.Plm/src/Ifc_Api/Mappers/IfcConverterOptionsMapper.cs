/*
 * Builds a new IfcOptionsDto for the CAD model layer from an IfcConverterOptions object.
 * ConvertIfcOption copies the precision, picks the unit system through a switch, and fills the
 * prefix-to-profile-category dictionary using ToDmtOption. It then copies every property set and
 * property name string as is, and sends each Option enum through MapEnum, which matches members by
 * name. The mapper has no fields, so calls share no state and one instance can serve any number of
 * conversions. An enum name the target lacks, or a repeated prefix, ends the call with an
 * exception instead of a partial result.
 */
namespace Jalvavel.Interfaces.Plm.Ifc_Api.Mappers
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Ifc;
    using ZalneBex.Cad.Interface.Ifc;
    using IfcConverterOptions = ValvoNia.Cad.Ifc.IfcConverterOptions;
    using IfcOptionsDto = ZalneBex.Cad.Interface.Ifc.IfcOptionsDto;
    // the back end's option enums (Model.Cad.*) stand in ZalneBex.Model.Cad (043)
    using Model = ZalneBex.Model;

    /// <summary>
    /// Maps the import settings onto the transfer settings of the CAD model layer. Each call builds
    /// a new result and does not change the options passed in.
    /// </summary>
    internal class IfcConverterOptionsMapper
    {
        /// <summary>
        /// Matches enum members by name, not by numeric value, so both enums must keep the same
        /// member names. A source name missing from the target makes Enum.Parse throw
        /// ArgumentException, which aborts the whole conversion.
        /// </summary>
        public TTarget MapEnum<TSource, TTarget>(TSource value)
            where TSource : Enum
            where TTarget : Enum
        {
            // Enum.Parse here is case-sensitive. A source value that is not a named member (an
            // undefined cast integer) gives its number as text, which Enum.Parse reads as a
            // numeric value of the target.
            return (TTarget)Enum.Parse(typeof(TTarget), value.ToString());
        }

        /// <summary>
        /// Each Option enum is carried over by name and each property set or property name string
        /// is copied as is. Any enum that gains a member on one side only will make this method
        /// throw for that value.
        /// </summary>
        public IfcOptionsDto ConvertIfcOption(IfcConverterOptions options)
        {
            // The DTO starts from its own defaults, so any DTO property that is not assigned below
            // keeps that default instead of a value taken from options.
            var result = new IfcOptionsDto();
            // Precision is copied with no conversion or range check, so whatever the source holds,
            // zero included, reaches the DTO unchanged.
            result.Precision = options.Precision;

            // Any unit other than the two listed falls back to metric, so an unknown unit never
            // fails the conversion.
            switch (options.Unit)
            {
                // Metrique gives the same Metric value as the default branch, so within this
                // switch only Imperial changes the outcome.
                case Unite.Metrique: // other version: UniteSI
                    result.Units = Model.Cad.UnitSystem.Metric;
                    break;
                // This is the only source unit that yields UnitSystem.Imperial; every other value,
                // undefined casts included, ends up Metric.
                case Unite.Imperial: // other version: United
                    result.Units = Model.Cad.UnitSystem.Imperial;
                    break;
                default:
                    result.Units = Model.Cad.UnitSystem.Metric;
                    break;
            }

            // A fresh dictionary is built on every call, so no prefix from an earlier conversion
            // carries over.
            result.LinkCategoryProfiles = new Dictionary<string, Model.Cad.ProfileCategory>();
            // A null link list makes foreach throw NullReferenceException, while an empty list
            // leaves the dictionary empty. For example, the links ("HEA", A), ("", B) and ("IPE",
            // a category ToDmtOption has no case for) leave only HEA mapped to A.
            foreach (PrefixCategoryLinkIfcList prefix in options.PrefixCategoryLinkIfcList)
            {
                // The prefix is used exactly as stored, with no trimming, so "HEA " and "HEA"
                // become separate keys, and a prefix made only of spaces passes the emptiness
                // check and is kept.
                var prefixName = prefix.ProfilePrefix;
                // The category is converted before the prefix is checked; an unknown category
                // comes back as null and the entry is dropped below.
                var category = this.ToDmtOption(prefix.ProfileCategory);
                // Entries with a null or empty prefix are skipped.
                if (string.IsNullOrEmpty(prefixName) == false)
                {
                    // A null category means ToDmtOption found no case for it; reading
                    // category.Value is only valid inside this check, because Value on an empty
                    // nullable throws InvalidOperationException.
                    if (category is null == false)
                    {
                        // Dictionary.Add throws on a repeated prefix, so two links with the same
                        // prefix abort the conversion instead of one replacing the other. Prefix
                        // keys compare case-sensitively.
                        result.LinkCategoryProfiles.Add(prefixName, category.Value);
                    }
                }
            }

            // From here on, each DTO property is assigned once, in no grouped order. Because
            // result is a local until the return, an exception from any MapEnum call below leaves
            // the caller with no DTO at all rather than a half-filled one.
            result.ExplodeQuantities = options.ExplodeQuantities;
            result.ProjectManagerPropertySet = options.ProjectManagerPropertySet;
            result.ProjectManagerPropertyName = options.ProjectManagerPropertyName;
            result.ProjectObjectPropertySet = options.ProjectObjectPropertySet;
            result.ProjectObjectPropertyName = options.ProjectObjectPropertyName;
            result.ProjectStartDatePropertySet = options.ProjectStartDatePropertySet;
            // MapEnum turns the source value into its member name and parses that name in the
            // target enum, so a member that sits at position 2 in one enum and position 5 in the
            // other still maps correctly as long as both use the same name.
            result.DrawingDescription = this.MapEnum<DrawingDescriptionOption, Model.Cad.DrawingDescriptionOption>(options.DrawingDescription);
            result.DrawingNamePrefix = options.DrawingNamePrefix;
            // ActorRole goes through the same generic pair three times (drawing designer,
            // customer, project manager), so a role that exists only on the source side fails the
            // call for whichever of the three holds it.
            result.DrawingDesignerActorRole = this.MapEnum<ActorRole, Model.Cad.ActorRole>(options.DrawingDesignerActorRole);
            result.DrawingNameSeparator = options.DrawingNameSeparator;
            result.DrawingDesigner = this.MapEnum<DrawingDesignerOption, Model.Cad.DrawingDesignerOption>(options.DrawingDesigner);
            result.PartComment1PropertyName = options.PartComment1PropertyName;
            result.PartComment2PropertySet = options.PartComment2PropertySet;
            result.PartComment2PropertyName = options.PartComment2PropertyName;
            result.PartComment3PropertySet = options.PartComment3PropertySet;
            result.PartComment3PropertyName = options.PartComment3PropertyName;
            // Only the option choice goes through MapEnum; the matching property set and property
            // name strings that follow are copied as is, whatever the chosen option is.
            result.ContractName = this.MapEnum<ContractNameOption, Model.Cad.ContractNameOption>(options.ContractName);
            result.ContractNamePropertySet = options.ContractNamePropertySet;
            result.ContractNamePropertyName = options.ContractNamePropertyName;
            result.ContractDescription = this.MapEnum<ContractDescriptionOption, Model.Cad.ContractDescriptionOption>(options.ContractDescription);
            result.ContractDescriptionPropertySet = options.ContractDescriptionPropertySet;
            result.MainPartPropertyName = options.MainPartPropertyName;
            result.PartDescription = this.MapEnum<PartDescriptionOption, Model.Cad.PartDescriptionOption>(options.PartDescription);
            result.PartDescriptionPropertySet = options.PartDescriptionPropertySet;
            result.PartDescriptionPropertyName = options.PartDescriptionPropertyName;
            result.PartComment1PropertySet = options.PartComment1PropertySet;
            // The source property is OptionProfile but the DTO property is Profile, so a search
            // for one name finds only one side of this mapping.
            result.Profile = this.MapEnum<OptionProfile, Model.Cad.OptionProfile>(options.OptionProfile);
            result.CustomerActorRole = this.MapEnum<ActorRole, Model.Cad.ActorRole>(options.CustomerActorRole);
            result.ImportWelds = options.ImportWelds;
            result.ImportProducts = options.ImportProducts;
            result.Customer = this.MapEnum<CustomerOption, Model.Cad.CustomerOption>(options.Customer);
            result.CustomerPropertySet = options.CustomerPropertySet;
            result.CustomerPropertyName = options.CustomerPropertyName;
            result.Address = this.MapEnum<AddressOption, Model.Cad.AddressOption>(options.Address);
            result.AddressPropertySet = options.AddressPropertySet;
            result.AddressPropertyName = options.AddressPropertyName;
            result.MaterialTypePropertySet = options.MaterialTypePropertySet;
            result.MaterialTypePropertyName = options.MaterialTypePropertyName;
            result.Finish = this.MapEnum<FinishOption, Model.Cad.FinishOption>(options.Finish);
            result.FinishPropertySet = options.FinishPropertySet;
            result.FinishPropertyName = options.FinishPropertyName;
            result.ProjectComment2PropertyName = options.ProjectComment2PropertyName;
            result.ProjectComment3PropertySet = options.ProjectComment3PropertySet;
            result.ProjectComment3PropertyName = options.ProjectComment3PropertyName;
            result.ProjectManager = this.MapEnum<ProjectManagerOption, Model.Cad.ProjectManagerOption>(options.ProjectManager);
            result.ProjectManagerActorRole = this.MapEnum<ActorRole, Model.Cad.ActorRole>(options.ProjectManagerActorRole);
            result.PartLengthPropertySet = options.PartLengthPropertySet;
            result.PartLengthPropertyName = options.PartLengthPropertyName;
            result.PartWidthPropertySet = options.PartWidthPropertySet;
            result.PartWidthPropertyName = options.PartWidthPropertyName;
            result.Material = this.MapEnum<MaterialOption, Model.Cad.MaterialOption>(options.Material);
            result.DrawingDesignerPropertySet = options.DrawingDesignerPropertySet;
            result.DrawingDesignerPropertyName = options.DrawingDesignerPropertyName;
            result.DrawingNamePropertySet = options.DrawingNamePropertySet;
            result.DrawingNamePropertyName = options.DrawingNamePropertyName;
            result.DrawingDescriptionPropertySet = options.DrawingDescriptionPropertySet;
            result.ContractDescriptionPropertyName = options.ContractDescriptionPropertyName;
            result.ProjectName = this.MapEnum<ProjectNameOption, Model.Cad.ProjectNameOption>(options.ProjectName);
            result.ProjectNamePropertySet = options.ProjectNamePropertySet;
            result.ProjectNamePropertyName = options.ProjectNamePropertyName;
            result.ProjectDescription = this.MapEnum<ProjectDescriptionOption, Model.Cad.ProjectDescriptionOption>(options.ProjectDescription);
            result.ProjectStartDatePropertyName = options.ProjectStartDatePropertyName;
            result.ProjectEndDatePropertySet = options.ProjectEndDatePropertySet;
            result.ProjectEndDatePropertyName = options.ProjectEndDatePropertyName;
            result.DrawingName = this.MapEnum<DrawingNameOption, Model.Cad.DrawingNameOption>(options.DrawingName);
            // This is the widest type pair mapped here; as with the rest, both enums need the same
            // member names, and case counts, because Enum.Parse is called without ignoreCase.
            result.DrawingNameSpatialStructure = this.MapEnum<DrawingNameSpatialStructureOption, Model.Cad.DrawingNameSpatialStructureOption>(options.DrawingNameSpatialStructure);
            result.MaterialNameSeparator = options.MaterialNameSeparator;
            result.MaterialNamePrefix = options.MaterialNamePrefix;
            result.MaterialType = this.MapEnum<MaterialTypeOption, Model.Cad.MaterialTypeOption>(options.MaterialType);
            result.MaterialNamePropertySet = options.MaterialNamePropertySet;
            result.MaterialNamePropertyName = options.MaterialNamePropertyName;
            result.AssemblyDescriptionPropertySet = options.AssemblyDescriptionPropertySet;
            result.AssemblyDescriptionPropertyName = options.AssemblyDescriptionPropertyName;
            result.AssemblyComment1PropertySet = options.AssemblyComment1PropertySet;
            result.AssemblyComment1PropertyName = options.AssemblyComment1PropertyName;
            result.AssemblyComment2PropertySet = options.AssemblyComment2PropertySet;
            result.PartNamePropertySet = options.PartNamePropertySet;
            result.PartNamePropertyName = options.PartNamePropertyName;
            // MainPart is an enum and goes through MainPartOption, while MainPartName is a plain
            // string copied straight across.
            result.MainPart = this.MapEnum<MainPartOption, Model.Cad.MainPartOption>(options.MainPart);
            result.MainPartName = options.MainPartName;
            result.MainPartPropertySet = options.MainPartPropertySet;
            result.DrawingDescriptionPropertyName = options.DrawingDescriptionPropertyName;
            result.AssemblyName = this.MapEnum<AssemblyNameOption, Model.Cad.AssemblyNameOption>(options.AssemblyName);
            result.AssemblyNamePropertySet = options.AssemblyNamePropertySet;
            result.AssemblyNamePropertyName = options.AssemblyNamePropertyName;
            result.AssemblyDescription = this.MapEnum<AssemblyDescriptionOption, Model.Cad.AssemblyDescriptionOption>(options.AssemblyDescription);
            result.AssemblyWidthPropertySet = options.AssemblyWidthPropertySet;
            result.AssemblyWidthPropertyName = options.AssemblyWidthPropertyName;
            result.AssemblyDepthPropertySet = options.AssemblyDepthPropertySet;
            result.AssemblyDepthPropertyName = options.AssemblyDepthPropertyName;
            result.PartName = this.MapEnum<PartNameOption, Model.Cad.PartNameOption>(options.PartName);
            result.AssemblyComment2PropertyName = options.AssemblyComment2PropertyName;
            result.AssemblyComment3PropertySet = options.AssemblyComment3PropertySet;
            result.AssemblyComment3PropertyName = options.AssemblyComment3PropertyName;
            result.AssemblyLengthPropertySet = options.AssemblyLengthPropertySet;
            result.AssemblyLengthPropertyName = options.AssemblyLengthPropertyName;
            result.ProjectDescriptionPropertySet = options.ProjectDescriptionPropertySet;
            result.ProjectDescriptionPropertyName = options.ProjectDescriptionPropertyName;
            result.ProjectComment1PropertySet = options.ProjectComment1PropertySet;
            result.ProjectComment1PropertyName = options.ProjectComment1PropertyName;
            result.ProjectComment2PropertySet = options.ProjectComment2PropertySet;
            // This is the last field copied; a DTO property added later needs its own line here,
            // or it keeps the DTO default.
            result.UseFinishAsTreatment = options.UseFinishAsTreatment;

            // The returned DTO belongs to the caller. Its LinkCategoryProfiles dictionary was
            // built in this call, so later edits to the source link list do not reach it.
            return result;
        }

        /// <summary>
        /// Maps a profile category by explicit case. It returns null for any value without a case,
        /// so a new source category is ignored by the caller until a case is added here.
        /// </summary>
        private Model.Cad.ProfileCategory? ToDmtOption(Profile_Category category)
        {
            // Cases match source members by identity, not by name text, so, unlike MapEnum, an
            // unknown value ends in null instead of an exception. There are 35 cases, each
            // returning the target member spelled the same way.
            switch (category)
            {
                // Cases are not in alphabetical order; because every label is a distinct constant,
                // their order does not change the result, and the compiler rejects a repeated
                // label.
                case Profile_Category.T:
                    return Model.Cad.ProfileCategory.T;
                case Profile_Category.A:
                    return Model.Cad.ProfileCategory.A;
                case Profile_Category.N:
                    return Model.Cad.ProfileCategory.N;
                case Profile_Category.C:
                    return Model.Cad.ProfileCategory.C;
                case Profile_Category.B:
                    return Model.Cad.ProfileCategory.B;
                case Profile_Category.P:
                    return Model.Cad.ProfileCategory.P;
                case Profile_Category.D:
                    return Model.Cad.ProfileCategory.D;
                case Profile_Category.L:
                    return Model.Cad.ProfileCategory.L;
                case Profile_Category.E:
                    return Model.Cad.ProfileCategory.E;
                case Profile_Category.F:
                    return Model.Cad.ProfileCategory.F;
                case Profile_Category.H:
                    return Model.Cad.ProfileCategory.H;
                case Profile_Category.G:
                    return Model.Cad.ProfileCategory.G;
                // Members whose names are digits carry a leading underscore, because C#
                // identifiers cannot start with a digit; the target enum uses the same spelling.
                case Profile_Category._7:
                    return Model.Cad.ProfileCategory._7;
                case Profile_Category._8:
                    return Model.Cad.ProfileCategory._8;
                case Profile_Category.Z:
                    return Model.Cad.ProfileCategory.Z;
                case Profile_Category.U:
                    return Model.Cad.ProfileCategory.U;
                case Profile_Category.R:
                    return Model.Cad.ProfileCategory.R;
                case Profile_Category._5:
                    return Model.Cad.ProfileCategory._5;
                case Profile_Category._6:
                    return Model.Cad.ProfileCategory._6;
                case Profile_Category.Y:
                    return Model.Cad.ProfileCategory.Y;
                case Profile_Category._1:
                    return Model.Cad.ProfileCategory._1;
                case Profile_Category.V:
                    return Model.Cad.ProfileCategory.V;
                case Profile_Category.O:
                    return Model.Cad.ProfileCategory.O;
                case Profile_Category.I:
                    return Model.Cad.ProfileCategory.I;
                case Profile_Category.J:
                    return Model.Cad.ProfileCategory.J;
                case Profile_Category.K:
                    return Model.Cad.ProfileCategory.K;
                case Profile_Category.W:
                    return Model.Cad.ProfileCategory.W;
                case Profile_Category.M:
                    return Model.Cad.ProfileCategory.M;
                case Profile_Category._2:
                    return Model.Cad.ProfileCategory._2;
                case Profile_Category._3:
                    return Model.Cad.ProfileCategory._3;
                case Profile_Category._4:
                    return Model.Cad.ProfileCategory._4;
                case Profile_Category.X:
                    return Model.Cad.ProfileCategory.X;
                case Profile_Category.S:
                    return Model.Cad.ProfileCategory.S;
                case Profile_Category.Q:
                    return Model.Cad.ProfileCategory.Q;
                case Profile_Category._9:
                    return Model.Cad.ProfileCategory._9;
                // Null reaches ConvertIfcOption, which drops the link without an error, so an
                // unmapped category only shows up as a prefix missing from LinkCategoryProfiles.
                default:
                    return null;
            }
        }
    }
}
