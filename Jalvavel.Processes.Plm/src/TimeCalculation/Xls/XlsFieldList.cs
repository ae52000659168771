/*
 * Builds fixed catalogues of spreadsheet template fields, each keyed by an XlsTplRanges member and
 * wrapped in an XlsField with a title. Two public factories create an empty list and then run
 * private builders that each add one group of keys. The part list combines the part, part-profile,
 * tooling, break, assembly and master-part-profile groups. The bar list combines the bar and
 * part-profile groups. Both end with Result, and callers then read fields by key through the
 * indexer or all at once through Fields.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.TimeCalculation.Xls
{
    /// <summary>
    /// Entries live in the Hashtable that DictionaryBase wraps, so each XlsTplRanges key can appear
    /// at most once per list.
    /// </summary>
    public class XlsFieldList : DictionaryBase
    {
        /// <summary>
        /// Each read builds a new list, so changing the returned collection does not change the
        /// stored fields. Values come from a Hashtable, so their order does not follow the order of
        /// the Add calls.
        /// </summary>
        public ICollection<XlsField> Fields => Dictionary.Values.OfType<XlsField>().ToList();
        /// <summary>
        /// A key that was never added makes the underlying Hashtable return null instead of
        /// throwing.
        /// </summary>
        public XlsField this[XlsTplRanges key] => (XlsField)Dictionary[key];

        /// <summary>
        /// Keeping the constructor private means instances come only from the static builders, so
        /// every list holds one of the predefined key sets.
        /// </summary>
        private XlsFieldList()
        {
        }

        private void Add(XlsTplRanges key, string title)
        {
            // Adding a key that is already present throws ArgumentException. The groups that each
            // factory combines use distinct keys, so a full build never hits this.
            Dictionary.Add(key, new XlsField(key, title));
        }

        public static XlsFieldList BuildForPart()
        {
            var fld = new XlsFieldList();
            // This calls the private overload that takes the list, not this method again. That
            // overload also adds the part-profile, tooling and break groups.
            BuildForPart(fld);
            // Assembly fields and, through BuildForAssembly, the master-part-profile group are
            // part of the part list only.
            BuildForAssembly(fld);
            BuildCommon(fld);
            return fld;
        }

        public static XlsFieldList BuildForBar()
        {
            var fld = new XlsFieldList();
            // Unlike the part list, this list has no assembly, tooling, break or
            // master-part-profile keys.
            BuildForBar(fld);
            BuildCommon(fld);
            return fld;
        }

        private static void BuildCommon(XlsFieldList fld)
        {
            // Every shown caller passes a freshly created list, so this guard only trips if a
            // future caller passes null.
            if (fld == null) { throw new ArgumentNullException(nameof(fld)); }
            // nameof turns the enum member into its identifier text, so this field is titled
            // "Result".
            fld.Add(XlsTplRanges.Result, nameof(XlsTplRanges.Result));
        }

        private static void BuildForBar(XlsFieldList fld)
        {
            if (fld == null) { throw new ArgumentNullException(nameof(fld)); }
            // Bar fields take their titles from GetDescription, whereas every other group uses the
            // member name from nameof.
            fld.Add(XlsTplRanges.BarWeight, XlsTplRanges.BarWeight.GetDescription());
            fld.Add(XlsTplRanges.BarFabricationGroup, XlsTplRanges.BarFabricationGroup.GetDescription());
            fld.Add(XlsTplRanges.BarName, XlsTplRanges.BarName.GetDescription());
            fld.Add(XlsTplRanges.BarMaterialName, XlsTplRanges.BarMaterialName.GetDescription());
            // This key is also added by the part group, which is allowed because the bar list
            // never runs that group, so the key is added only once.
            fld.Add(XlsTplRanges.PartProjectCustomerName, XlsTplRanges.PartProjectCustomerName.GetDescription());
            fld.Add(XlsTplRanges.BarProjectName, XlsTplRanges.BarProjectName.GetDescription());
            fld.Add(XlsTplRanges.BarLength, XlsTplRanges.BarLength.GetDescription());
            fld.Add(XlsTplRanges.BarWidth, XlsTplRanges.BarWidth.GetDescription());
            // The bar list reuses the same part-profile keys and nameof titles as the part list.
            BuildForPartProfile(fld);
        }

        private static void BuildForAssembly(XlsFieldList fld)
        {
            if (fld == null) { throw new ArgumentNullException(nameof(fld)); }
            // Titles here are the identifiers themselves, for example "AssemblyName" for
            // AssemblyName.
            fld.Add(XlsTplRanges.AssemblyName, nameof(XlsTplRanges.AssemblyName));
            fld.Add(XlsTplRanges.AssemblyWeightNet, nameof(XlsTplRanges.AssemblyWeightNet));
            fld.Add(XlsTplRanges.AssemblyPartQuantity, nameof(XlsTplRanges.AssemblyPartQuantity));
            fld.Add(XlsTplRanges.AssemblyMasterPartName, nameof(XlsTplRanges.AssemblyMasterPartName));
            fld.Add(XlsTplRanges.AssemblyPartDescriptionQuantity, nameof(XlsTplRanges.AssemblyPartDescriptionQuantity));
            fld.Add(XlsTplRanges.AssemblyDetPartWeight, nameof(XlsTplRanges.AssemblyDetPartWeight));
            fld.Add(XlsTplRanges.AssemblyDetPartQuantity, nameof(XlsTplRanges.AssemblyDetPartQuantity));
            fld.Add(XlsTplRanges.AssemblageArea, nameof(XlsTplRanges.AssemblageArea));
            fld.Add(XlsTplRanges.AssemblyWeight, nameof(XlsTplRanges.AssemblyWeight));
            // The master-part-profile group is reached only through here, so its keys exist only
            // in lists built by the public BuildForPart.
            BuildForMasterPartProfile(fld);
        }

        private static void BuildForPart(XlsFieldList fld)
        {
            if (fld == null) { throw new ArgumentNullException(nameof(fld)); }
            fld.Add(XlsTplRanges.PartName, nameof(XlsTplRanges.PartName));
            fld.Add(XlsTplRanges.PartArea, nameof(XlsTplRanges.PartArea));
            fld.Add(XlsTplRanges.PartWidth, nameof(XlsTplRanges.PartWidth));
            fld.Add(XlsTplRanges.PartProjectName, nameof(XlsTplRanges.PartProjectName));
            fld.Add(XlsTplRanges.PartQuantity, nameof(XlsTplRanges.PartQuantity));
            fld.Add(XlsTplRanges.PartMaterialName, nameof(XlsTplRanges.PartMaterialName));
            fld.Add(XlsTplRanges.PartWeight, nameof(XlsTplRanges.PartWeight));
            fld.Add(XlsTplRanges.PartProjectCustomerName, nameof(XlsTplRanges.PartProjectCustomerName));
            fld.Add(XlsTplRanges.PartLength, nameof(XlsTplRanges.PartLength));
            fld.Add(XlsTplRanges.PartFabricationGroup, nameof(XlsTplRanges.PartFabricationGroup));
            // The profile, tooling and break groups follow the basic part keys. Their order
            // affects only when each Add runs, not how Fields orders its values.
            BuildForPartProfile(fld);
            BuildForPartTooling(fld);
            BuildForPartBreaks(fld);
        }

        private static void BuildForPartTooling(XlsFieldList fld)
        {
            if (fld == null) { throw new ArgumentNullException(nameof(fld)); }
            // Five tooling quantity keys, the unnumbered one plus numbers 1 to 4, each titled with
            // its own identifier.
            fld.Add(XlsTplRanges.PartToolingQuantity, nameof(XlsTplRanges.PartToolingQuantity));
            fld.Add(XlsTplRanges.PartToolingQuantity1, nameof(XlsTplRanges.PartToolingQuantity1));
            fld.Add(XlsTplRanges.PartToolingQuantity2, nameof(XlsTplRanges.PartToolingQuantity2));
            fld.Add(XlsTplRanges.PartToolingQuantity3, nameof(XlsTplRanges.PartToolingQuantity3));
            fld.Add(XlsTplRanges.PartToolingQuantity4, nameof(XlsTplRanges.PartToolingQuantity4));
        }

        private static void BuildForPartBreaks(XlsFieldList fld)
        {
            if (fld == null) { throw new ArgumentNullException(nameof(fld)); }
            // Four break keys covering the front and back of the flange and of the web.
            fld.Add(XlsTplRanges.PartFlangeBackBreak, nameof(XlsTplRanges.PartFlangeBackBreak));
            fld.Add(XlsTplRanges.PartWebFrontBreak, nameof(XlsTplRanges.PartWebFrontBreak));
            fld.Add(XlsTplRanges.PartFlangeFrontBreak, nameof(XlsTplRanges.PartFlangeFrontBreak));
            fld.Add(XlsTplRanges.PartWebBackBreak, nameof(XlsTplRanges.PartWebBackBreak));
        }

        private static void BuildForMasterPartProfile(XlsFieldList fld)
        {
            if (fld == null) { throw new ArgumentNullException(nameof(fld)); }
            fld.Add(XlsTplRanges.MasterPartProfileName, nameof(XlsTplRanges.MasterPartProfileName));
            fld.Add(XlsTplRanges.MasterPartProfileCategory, nameof(XlsTplRanges.MasterPartProfileCategory));
            fld.Add(XlsTplRanges.MasterPartProfileE, nameof(XlsTplRanges.MasterPartProfileE));
            fld.Add(XlsTplRanges.MasterPartProfileEy, nameof(XlsTplRanges.MasterPartProfileEy));
            fld.Add(XlsTplRanges.MasterPartProfileH, nameof(XlsTplRanges.MasterPartProfileH));
            fld.Add(XlsTplRanges.MasterPartProfileE1, nameof(XlsTplRanges.MasterPartProfileE1));
            fld.Add(XlsTplRanges.MasterPartProfileEx, nameof(XlsTplRanges.MasterPartProfileEx));
            fld.Add(XlsTplRanges.MasterPartProfileH1, nameof(XlsTplRanges.MasterPartProfileH1));
            fld.Add(XlsTplRanges.MasterPartProfileLinearWeight, nameof(XlsTplRanges.MasterPartProfileLinearWeight));
            fld.Add(XlsTplRanges.MasterPartProfileSection, nameof(XlsTplRanges.MasterPartProfileSection));
            fld.Add(XlsTplRanges.MasterPartProfileLinearArea, nameof(XlsTplRanges.MasterPartProfileLinearArea));
            fld.Add(XlsTplRanges.MasterPartProfileR, nameof(XlsTplRanges.MasterPartProfileR));
            fld.Add(XlsTplRanges.MasterPartProfileR1, nameof(XlsTplRanges.MasterPartProfileR1));
            fld.Add(XlsTplRanges.MasterPartProfileA, nameof(XlsTplRanges.MasterPartProfileA));
            fld.Add(XlsTplRanges.MasterPartProfileA1, nameof(XlsTplRanges.MasterPartProfileA1));
            fld.Add(XlsTplRanges.MasterPartProfileTr, nameof(XlsTplRanges.MasterPartProfileTr));
            fld.Add(XlsTplRanges.MasterPartProfileTr1, nameof(XlsTplRanges.MasterPartProfileTr1));
            fld.Add(XlsTplRanges.MasterPartWeld, nameof(XlsTplRanges.MasterPartWeld));
            fld.Add(XlsTplRanges.MasterPartWeldProbing, nameof(XlsTplRanges.MasterPartWeldProbing));
            fld.Add(XlsTplRanges.MasterPartScribing, nameof(XlsTplRanges.MasterPartScribing));
            fld.Add(XlsTplRanges.MasterPartScribingProbing, nameof(XlsTplRanges.MasterPartScribingProbing));
            fld.Add(XlsTplRanges.MasterPartProfileR2, nameof(XlsTplRanges.MasterPartProfileR2));
            // Although named for the assembly, this key is added with the master-part-profile
            // group and so shares its presence rules.
            fld.Add(XlsTplRanges.AssemblyDetPartProfile, nameof(XlsTplRanges.AssemblyDetPartProfile));
            fld.Add(XlsTplRanges.MasterPartProfileB, nameof(XlsTplRanges.MasterPartProfileB));
            fld.Add(XlsTplRanges.MasterPartProfileB1, nameof(XlsTplRanges.MasterPartProfileB1));
            fld.Add(XlsTplRanges.MasterPartProfilePrc, nameof(XlsTplRanges.MasterPartProfilePrc));
            fld.Add(XlsTplRanges.MasterPartProfilePrc1, nameof(XlsTplRanges.MasterPartProfilePrc1));
            fld.Add(XlsTplRanges.MasterPartProfileC, nameof(XlsTplRanges.MasterPartProfileC));
            fld.Add(XlsTplRanges.MasterPartProfileC1, nameof(XlsTplRanges.MasterPartProfileC1));
        }

        /// <summary>
        /// Shared by both factories, so changing this group changes the part and the bar lists
        /// alike.
        /// </summary>
        private static void BuildForPartProfile(XlsFieldList fld)
        {
            if (fld == null) { throw new ArgumentNullException(nameof(fld)); }
            fld.Add(XlsTplRanges.PartProfileName, nameof(XlsTplRanges.PartProfileName));
            fld.Add(XlsTplRanges.PartProfileR1, nameof(XlsTplRanges.PartProfileR1));
            fld.Add(XlsTplRanges.PartProfileTr, nameof(XlsTplRanges.PartProfileTr));
            fld.Add(XlsTplRanges.PartProfileR, nameof(XlsTplRanges.PartProfileR));
            fld.Add(XlsTplRanges.PartProfileB, nameof(XlsTplRanges.PartProfileB));
            fld.Add(XlsTplRanges.PartProfileEy, nameof(XlsTplRanges.PartProfileEy));
            fld.Add(XlsTplRanges.PartProfileA, nameof(XlsTplRanges.PartProfileA));
            fld.Add(XlsTplRanges.PartProfileR2, nameof(XlsTplRanges.PartProfileR2));
            fld.Add(XlsTplRanges.PartProfileE1, nameof(XlsTplRanges.PartProfileE1));
            fld.Add(XlsTplRanges.PartProfileEx, nameof(XlsTplRanges.PartProfileEx));
            fld.Add(XlsTplRanges.PartProfileCategory, nameof(XlsTplRanges.PartProfileCategory));
            fld.Add(XlsTplRanges.PartProfileLinearWeight, nameof(XlsTplRanges.PartProfileLinearWeight));
            fld.Add(XlsTplRanges.PartProfileH, nameof(XlsTplRanges.PartProfileH));
            fld.Add(XlsTplRanges.PartProfileC1, nameof(XlsTplRanges.PartProfileC1));
            fld.Add(XlsTplRanges.PartProfileA1, nameof(XlsTplRanges.PartProfileA1));
            fld.Add(XlsTplRanges.PartProfileB1, nameof(XlsTplRanges.PartProfileB1));
            fld.Add(XlsTplRanges.PartProfileC, nameof(XlsTplRanges.PartProfileC));
            fld.Add(XlsTplRanges.PartProfileLinearArea, nameof(XlsTplRanges.PartProfileLinearArea));
            fld.Add(XlsTplRanges.PartProfileTr1, nameof(XlsTplRanges.PartProfileTr1));
            fld.Add(XlsTplRanges.PartProfilePrc1, nameof(XlsTplRanges.PartProfilePrc1));
            fld.Add(XlsTplRanges.PartProfileE, nameof(XlsTplRanges.PartProfileE));
            fld.Add(XlsTplRanges.PartProfileSection, nameof(XlsTplRanges.PartProfileSection));
            fld.Add(XlsTplRanges.PartProfilePrc, nameof(XlsTplRanges.PartProfilePrc));
            fld.Add(XlsTplRanges.PartProfileH1, nameof(XlsTplRanges.PartProfileH1));
        }
    }
}
