/*
 * Builds per-part solid caches for the 3D assembly preview. Each cache is keyed by the part number
 * that GetPartItems returns. For each part and each feature kind, the code picks one variant among
 * real, fast, deformed and plain solids, based on the viewer modeling options. LoadGraphicsData
 * runs in up to two phases selected by mode: Modeling runs both in one call, while
 * PartialFirstStep and PartialLastStep run only the first or only the second, so a split load
 * needs the first-step call before the last-step call. The first phase picks the profile solid,
 * caches the profile type, records the deformed flag and adds the feature sets that depend on the
 * profile type; the second phase reads those dictionaries to add the other feature sets and the
 * assembly weld solids. The dictionaries live on the instance and keep their entries between
 * calls, and IsCanceled is polled between steps so that a cancel returns false at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;

using Jalvavel.Graphics.GraphicsData;
using ElnoRa.Graphics.Properties;

using Jalvavel.Graphics;
using ObjectType = Jalvavel.Graphics.ObjectType;
using DeformationState = Jalvavel.Graphics.DeformationState;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// True when the profile solid chosen for a part carries a Deformed item state. Later
        /// choices between deformed and plain variants read this flag instead of the viewer option,
        /// so parts with no deformed data keep plain features.
        /// </summary>
        // The main piece declares these fields; the names of this version forward to them (paired as the other pieces pair them).
        private System.Collections.Generic.Dictionary<int, bool> m_DeformedIndicationDictionary { get { return partFlags; } set { partFlags = value; } }
        /// <summary>
        /// Each property here stores nothing itself: get and set pass straight to the field named
        /// in its body, so the property name and that field name always denote the same dictionary.
        /// Profile types are added only when a key is absent, so the first value cached for a part
        /// stays for later calls.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, ValvoNia.Cad.Cam3D.ProfileType> m_ProfileTypDictionary { get { return profileTypes; } set { profileTypes = value; } }
        /// <summary>
        /// Holds the profile solid chosen for each part. The second phase skips every feature of a
        /// part whose entry here is null, and it throws KeyNotFoundException for a part key the
        /// first phase never added.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidData> m_FastPartProfileDictionary { get { return profileSolids; } set { profileSolids = value; } }
        /// <summary>
        /// Break solid sets, filled only for parts of type ManchetteProfile while ActivateBreaks is
        /// on; an existing entry is never replaced.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_BreakProfileDictionary { get { return outlineSolids; } set { outlineSolids = value; } }
        /// <summary>
        /// Macro solid sets, filled only for ManchetteProfile parts while ActivateMacros is on; as
        /// with breaks, the first value stored for a part is kept.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_MacroProfileDictionary { get { return outlinePreviews; } set { outlinePreviews = value; } }
        /// <summary>
        /// Outline solid sets for WeldTypeProfile parts. Each run with a deformed flag replaces the
        /// entry, while a plain part keeps whatever entry it already had.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_OutlineSolidDictionary { get { return bottomCutSolids; } set { bottomCutSolids = value; } }
        /// <summary>
        /// Inline solid sets for WeldTypeProfile parts, filled under the same add-then-replace rule
        /// as the outlines.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_InlineSolidDictionary { get { return bottomCutPreviews; } set { bottomCutPreviews = value; } }
        /// <summary>
        /// Chamfer solid sets for WeldTypeProfile parts, filled under the same add-then-replace
        /// rule as the outlines.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_ChamferSolidDictionary { get { return outlineCutSolids; } set { outlineCutSolids = value; } }
        /// <summary>
        /// Toolpath solid sets, added once per part with no deformed or real variant to choose
        /// from.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_ToolpathSolidDictionary { get { return holePreviews; } set { holePreviews = value; } }
        /// <summary>
        /// Scribing solid sets; unlike toolpaths, the entry is chosen again on every second-phase
        /// run while ActivateScribings is on.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_FastScribingSolidDictionary { get { return outlineCutPreviews; } set { outlineCutPreviews = value; } }
        /// <summary>
        /// Hole solid sets, chosen again on every second-phase run while ActivateHoles is on.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_FastHoleSolidDictionary { get { return inlineCutSolids; } set { inlineCutSolids = value; } }
        /// <summary>
        /// Milling solid sets, driven by the ActivatePocketings option and the
        /// ShowRealPocketingsSolids flag.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_FastMillingSolidDictionary { get { return inlineCutPreviews; } set { inlineCutPreviews = value; } }
        /// <summary>
        /// Marking solid sets, chosen again on every second-phase run while ActivateMarkings is on.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_FastMarkingSolidDictionary { get { return millingSolids; } set { millingSolids = value; } }
        /// <summary>
        /// Fold solid sets. Only parts whose flag is false get an entry, and the entry is never
        /// replaced.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_FoldSolidDictionary { get { return millingPreviews; } set { millingPreviews = value; } }
        /// <summary>
        /// Leadcut solid sets. The deformed or plain variant is chosen only when the part first
        /// gets an entry, so a later change of the flag does not change it.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SolidCollectionData> m_LeadcutSolidDictionary { get { return holeSolids; } set { holeSolids = value; } }
        /// <summary>
        /// A single collection for the whole assembly rather than a per-part dictionary; it is
        /// assigned only when the assembly exists and the weld option is on, otherwise it keeps its
        /// earlier value.
        /// </summary>
        private SolidCollectionData m_WeldSolid { get { return assemblySolids; } set { assemblySolids = value; } }
        /// <summary>
        /// Returns true at the end of the first phase for PartialFirstStep and at the end of the
        /// second phase for Modeling and PartialLastStep. Returns false on cancel, or when a phase
        /// is skipped because the progress bar refresh fails, the object is not a ProjectPreview,
        /// or there are no parts.
        /// </summary>
        protected override bool LoadGraphicsData()
        {
            // Stays null until the second phase casts the graphics object; the weld step at the
            // end reads Assembly through it.
            ProjectPreviewObject lo_ProjectPreviewObject = null;
            // Reused by both phases; each phase fetches the part list again, so both loops walk
            // the same GetPartItems(-1) result only if the graphics object is unchanged in
            // between.
            System.Collections.Generic.Dictionary<int, PartGraphics> lo_PartDict = null;
            // The caption is set before any mode test, so it is shown even when neither phase runs
            // and the method returns false.
            SetProgressBarText(Traduction.TradWord(77));
            // Modeling and PartialFirstStep both take this phase; PartialLastStep goes straight to
            // the second block.
            if ((mode == ModelingMode.Modeling) || (mode == ModelingMode.PartialFirstStep))
            {
                // A false result skips the whole first phase without returning, so in Modeling
                // mode the second phase is still tried.
                if (RefreshProgressBar())
                {
                    // Any other object type leaves all caches untouched in this phase.
                    if (graphics.Type == ObjectType.ProjectPreview)
                    {
                        // The list is fetched and tested in one expression; a null list skips the
                        // phase and falls through to the second block.
                        if ((lo_PartDict = (graphics as ProjectPreviewObject).GetPartItems(-1)) != null)
                        {
                            // An empty list skips the loop and also skips the PartialFirstStep
                            // return below, so that mode then ends in the final return false.
                            if (lo_PartDict.Count > 0)
                            {
                                foreach (int li_Key in lo_PartDict.Keys)
                                {
                                    PartGraphics lo_Part = lo_PartDict[li_Key];

                                    // Every branch of the choice below assigns this entry again,
                                    // so the value added here never decides the final solid.
                                    if (!m_FastPartProfileDictionary.ContainsKey(li_Key))
                                        m_FastPartProfileDictionary.Add(li_Key, lo_Part.FastPartProfileSolid);

                                    // Real variants are tried when SolidsMode is Deformed, or when
                                    // it is Real and ShowRealProfileSolids is set; every other
                                    // case uses only fast variants. For example, SolidsMode Real
                                    // with ShowRealProfileSolids false falls into the fast branch.
                                    if ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Deformed) || ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real) && (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids == true)))
                                    {
                                        // With ShowDeformedSolids on, the chain tries four solids
                                        // in turn and keeps the first non-null one: real deformed,
                                        // fast deformed, real plain, fast plain.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids)
                                        {
                                            // Example: if RealDeformedPartProfileSolid is null and
                                            // FastDeformedPartProfileSolid exists, the second step
                                            // keeps the fast deformed solid and the last two tests
                                            // see a non-null entry and do nothing.
                                            m_FastPartProfileDictionary[li_Key] = lo_Part.RealDeformedPartProfileSolid;

                                            if (m_FastPartProfileDictionary[li_Key] == null)
                                                m_FastPartProfileDictionary[li_Key] = lo_Part.FastDeformedPartProfileSolid;

                                            if (m_FastPartProfileDictionary[li_Key] == null)
                                                m_FastPartProfileDictionary[li_Key] = lo_Part.RealPartProfileSolid;

                                            // If FastPartProfileSolid is null as well, the entry
                                            // stays null and the second phase skips this part's
                                            // features.
                                            if (m_FastPartProfileDictionary[li_Key] == null)
                                                m_FastPartProfileDictionary[li_Key] = lo_Part.FastPartProfileSolid;
                                        }
                                        else
                                        {
                                            // Without deformed solids, only the real plain solid
                                            // and then the fast plain solid are tried.
                                            m_FastPartProfileDictionary[li_Key] = lo_Part.RealPartProfileSolid;

                                            if (m_FastPartProfileDictionary[li_Key] == null)
                                                m_FastPartProfileDictionary[li_Key] = lo_Part.FastPartProfileSolid;
                                        }
                                    }
                                    else
                                    {
                                        // Fast branch: real variants are never consulted here,
                                        // whatever the part holds.
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids)
                                        {
                                            // The fast deformed solid falls back to the fast plain
                                            // solid when it is null.
                                            m_FastPartProfileDictionary[li_Key] = lo_Part.FastDeformedPartProfileSolid;

                                            if (m_FastPartProfileDictionary[li_Key] == null)
                                                m_FastPartProfileDictionary[li_Key] = lo_Part.FastPartProfileSolid;
                                        }
                                        else
                                            m_FastPartProfileDictionary[li_Key] = lo_Part.FastPartProfileSolid;

                                    }

                                    // The profile type is read only for a part that has no cached
                                    // type yet, so the type tests below use the first value ever
                                    // stored for this key.
                                    if (!m_ProfileTypDictionary.ContainsKey(li_Key))
                                        m_ProfileTypDictionary.Add(li_Key, lo_Part.GetProfileType());

                                    // The flag is derived from the solid actually chosen, not from
                                    // ShowDeformedSolids. A part whose deformed lookups all fell
                                    // back to a plain solid is therefore marked as not deformed.
                                    // The flag is set on every run, so a later run with other
                                    // options takes the new value.
                                    m_DeformedIndicationDictionary[li_Key] = (m_FastPartProfileDictionary[li_Key] != null) && ((m_FastPartProfileDictionary[li_Key] as SolidData).ItemData.Deformation == DeformationState.Deformed);

                                    // A cancel here returns at once, so some parts may have a
                                    // profile solid and flag but no feature sets; the next call
                                    // adds the missing entries through the ContainsKey guards.
                                    if (IsCanceled())
                                        return false;

                                    // Outlines, inlines and chamfers are loaded only for
                                    // WeldTypeProfile parts; other types get no entry in these
                                    // three dictionaries.
                                    if (m_ProfileTypDictionary[li_Key] == ValvoNia.Cad.Cam3D.ProfileType.WeldTypeProfile)
                                    {
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateOutlines)
                                        {
                                            // The plain set is added only for a new key, and is
                                            // replaced only when the part is deformed, so a plain
                                            // part keeps an entry from an earlier run.
                                            if (!m_OutlineSolidDictionary.ContainsKey(li_Key))
                                                m_OutlineSolidDictionary.Add(li_Key, lo_Part.OutlineSolids);

                                            // The flag set a few lines above decides, not
                                            // ShowDeformedSolids, so a part with no deformed
                                            // profile never gets deformed outlines.
                                            if (m_DeformedIndicationDictionary[li_Key])
                                            {
                                                // A missing deformed set falls back to the plain
                                                // set; if both are null the entry is null.
                                                m_OutlineSolidDictionary[li_Key] = lo_Part.DeformedOutlineSolids;

                                                if (m_OutlineSolidDictionary[li_Key] == null)
                                                    m_OutlineSolidDictionary[li_Key] = lo_Part.OutlineSolids;
                                            }
                                        }
                                    }

                                    if (IsCanceled())
                                        return false;

                                    // Same pattern as the outlines, driven by ActivateInlines.
                                    if (m_ProfileTypDictionary[li_Key] == ValvoNia.Cad.Cam3D.ProfileType.WeldTypeProfile)
                                    {
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateInlines)
                                        {
                                            if (!m_InlineSolidDictionary.ContainsKey(li_Key))
                                                m_InlineSolidDictionary.Add(li_Key, lo_Part.InlineSolids);

                                            if (m_DeformedIndicationDictionary[li_Key])
                                            {
                                                // The deformed inline set falls back to the plain
                                                // inline set when it is null.
                                                m_InlineSolidDictionary[li_Key] = lo_Part.DeformedInlineSolids;

                                                if (m_InlineSolidDictionary[li_Key] == null)
                                                    m_InlineSolidDictionary[li_Key] = lo_Part.InlineSolids;
                                            }
                                        }
                                    }

                                    if (IsCanceled())
                                        return false;

                                    // Same pattern again, driven by ActivateChamfers.
                                    if (m_ProfileTypDictionary[li_Key] == ValvoNia.Cad.Cam3D.ProfileType.WeldTypeProfile)
                                    {
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers)
                                        {
                                            if (!m_ChamferSolidDictionary.ContainsKey(li_Key))
                                                m_ChamferSolidDictionary.Add(li_Key, lo_Part.ChamferSolids);

                                            if (m_DeformedIndicationDictionary[li_Key])
                                            {
                                                // The deformed chamfer set falls back to the plain
                                                // chamfer set when it is null.
                                                m_ChamferSolidDictionary[li_Key] = lo_Part.DeformedChamferSolids;

                                                if (m_ChamferSolidDictionary[li_Key] == null)
                                                    m_ChamferSolidDictionary[li_Key] = lo_Part.ChamferSolids;
                                            }
                                        }
                                    }

                                    if (IsCanceled())
                                        return false;

                                    // Breaks and macros apply only to ManchetteProfile parts and
                                    // have no deformed variant, so the plain set is stored once
                                    // and never replaced.
                                    if (m_ProfileTypDictionary[li_Key] == ValvoNia.Cad.Cam3D.ProfileType.ManchetteProfile)
                                    {
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateBreaks)
                                        {
                                            if (!m_BreakProfileDictionary.ContainsKey(li_Key))
                                                m_BreakProfileDictionary.Add(li_Key, lo_Part.BreakSolids);
                                        }
                                    }

                                    if (IsCanceled())
                                        return false;

                                    // Same single-add rule as the breaks, driven by
                                    // ActivateMacros.
                                    if (m_ProfileTypDictionary[li_Key] == ValvoNia.Cad.Cam3D.ProfileType.ManchetteProfile)
                                    {
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMacros)
                                        {
                                            if (!m_MacroProfileDictionary.ContainsKey(li_Key))
                                                m_MacroProfileDictionary.Add(li_Key, lo_Part.MacroSolids);
                                        }
                                    }

                                    // The last cancel check of each part; the loop then moves to
                                    // the next key.
                                    if (IsCanceled())
                                        return false;
                                }

                                // The split first step ends here with true and leaves the feature
                                // sets below for the PartialLastStep call.
                                if (mode == ModelingMode.PartialFirstStep)
                                    return true;
                            }
                        }
                    }
                }
            }


            // Modeling reaches this block after finishing the first phase; PartialLastStep reaches
            // it directly and relies on dictionaries left by an earlier first-step call.
            if ((mode == ModelingMode.Modeling) || (mode == ModelingMode.PartialLastStep))
            {
                if (RefreshProgressBar())
                {
                    if (graphics.Type == ObjectType.ProjectPreview)
                    {
                        // The cast cannot yield null here because the object type was just
                        // checked.
                        lo_ProjectPreviewObject = graphics as ProjectPreviewObject;

                        // A second fetch of the part list; this phase works on whatever the object
                        // returns now.
                        lo_PartDict = lo_ProjectPreviewObject.GetPartItems(-1);

                        if (lo_PartDict != null)
                        {
                            if (lo_PartDict.Count > 0)
                            {
                                // With no profile solids cached, the whole phase is skipped and
                                // the method returns false.
                                if (m_FastPartProfileDictionary.Count > 0)
                                {
                                    foreach (int li_Key in lo_PartDict.Keys)
                                    {
                                        PartGraphics lo_Item = lo_PartDict[li_Key];

                                        if (IsCanceled())
                                            return false;

                                        // The indexer demands that the first phase saw this key; a
                                        // part added to the list since then makes this line throw
                                        // KeyNotFoundException. A null profile solid skips every
                                        // feature below for the part.
                                        if (m_FastPartProfileDictionary[li_Key] != null)
                                        {
                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts)
                                            {
                                                // The variant is chosen only for a new key: a
                                                // deformed part tries the deformed leadcut set and
                                                // falls back to the plain one, while a plain part
                                                // takes the plain one directly.
                                                if (!m_LeadcutSolidDictionary.ContainsKey(li_Key))
                                                {
                                                    if (m_DeformedIndicationDictionary[li_Key])
                                                    {
                                                        m_LeadcutSolidDictionary.Add(li_Key, lo_Item.DeformedLeadcutSolids);

                                                        if (m_LeadcutSolidDictionary[li_Key] == null)
                                                            m_LeadcutSolidDictionary[li_Key] = lo_Item.LeadcutSolids;
                                                    }
                                                    else
                                                        m_LeadcutSolidDictionary.Add(li_Key, lo_Item.LeadcutSolids);
                                                }
                                            }

                                            if (IsCanceled())
                                                return false;

                                            // Toolpaths are added once with no variant choice and
                                            // no flag test.
                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolpaths)
                                            {
                                                if (!m_ToolpathSolidDictionary.ContainsKey(li_Key))
                                                    m_ToolpathSolidDictionary.Add(li_Key, lo_Item.ToolpathSolids);
                                            }

                                            if (IsCanceled())
                                                return false;

                                            // Folds are kept only for plain parts. A deformed part
                                            // gets no entry, but an entry stored while the part
                                            // was plain stays.
                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds)
                                            {
                                                if (!m_DeformedIndicationDictionary[li_Key])
                                                {
                                                    if (!m_FoldSolidDictionary.ContainsKey(li_Key))
                                                        m_FoldSolidDictionary.Add(li_Key, lo_Item.FoldSolids);
                                                }
                                            }

                                            if (IsCanceled())
                                                return false;

                                            // The plain fast set is added for a new key, and every
                                            // branch of the choice below then assigns the entry
                                            // again.
                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings)
                                            {
                                                if (!m_FastScribingSolidDictionary.ContainsKey(li_Key))
                                                    m_FastScribingSolidDictionary.Add(li_Key, lo_Item.FastScribingSolids);

                                                // Real variants are tried when SolidsMode is
                                                // Deformed, or when it is Real and
                                                // ShowRealScribingsSolids is set, as for the
                                                // profile.
                                                if ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Deformed) || ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real) && (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids == true)))
                                                {
                                                    // A deformed part tries, in order, real deformed,
                                                    // fast deformed, real plain and fast plain
                                                    // scribings, and keeps the first non-null set.
                                                    // Example: with only RealScribingSolids present, the
                                                    // first two steps leave null and the third stores
                                                    // the real plain set.
                                                    if (m_DeformedIndicationDictionary[li_Key])
                                                    {
                                                        m_FastScribingSolidDictionary[li_Key] = lo_Item.RealDeformedScribingSolids;

                                                        if (m_FastScribingSolidDictionary[li_Key] == null)
                                                            m_FastScribingSolidDictionary[li_Key] = lo_Item.FastDeformedScribingSolids;

                                                        if (m_FastScribingSolidDictionary[li_Key] == null)
                                                            m_FastScribingSolidDictionary[li_Key] = lo_Item.RealScribingSolids;

                                                        if (m_FastScribingSolidDictionary[li_Key] == null)
                                                            m_FastScribingSolidDictionary[li_Key] = lo_Item.FastScribingSolids;
                                                    }
                                                    else
                                                    {
                                                        // A plain part tries the real set and then the fast
                                                        // set.
                                                        m_FastScribingSolidDictionary[li_Key] = lo_Item.RealScribingSolids;

                                                        if (m_FastScribingSolidDictionary[li_Key] == null)
                                                            m_FastScribingSolidDictionary[li_Key] = lo_Item.FastScribingSolids;
                                                    }
                                                }
                                                else
                                                {
                                                    // Fast branch: a deformed part tries the fast
                                                    // deformed set and then the fast plain set, while a
                                                    // plain part takes the fast plain set.
                                                    if (m_DeformedIndicationDictionary[li_Key])
                                                    {
                                                        m_FastScribingSolidDictionary[li_Key] = lo_Item.FastDeformedScribingSolids;

                                                        if (m_FastScribingSolidDictionary[li_Key] == null)
                                                            m_FastScribingSolidDictionary[li_Key] = lo_Item.FastScribingSolids;
                                                    }
                                                    else
                                                        m_FastScribingSolidDictionary[li_Key] = lo_Item.FastScribingSolids;
                                                }
                                            }

                                            if (IsCanceled())
                                                return false;

                                            // Holes follow the same choice as scribings, with
                                            // ShowRealHolesSolids as the real-variant switch.
                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
                                            {
                                                if (!m_FastHoleSolidDictionary.ContainsKey(li_Key))
                                                    m_FastHoleSolidDictionary.Add(li_Key, lo_Item.FastHoleSolids);

                                                if ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Deformed) || ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real) && (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids == true)))
                                                {
                                                    // Order for a deformed part: real deformed, fast
                                                    // deformed, real plain, fast plain; the first
                                                    // non-null set wins.
                                                    if (m_DeformedIndicationDictionary[li_Key])
                                                    {
                                                        m_FastHoleSolidDictionary[li_Key] = lo_Item.RealDeformedHoleSolids;

                                                        if (m_FastHoleSolidDictionary[li_Key] == null)
                                                            m_FastHoleSolidDictionary[li_Key] = lo_Item.FastDeformedHoleSolids;

                                                        if (m_FastHoleSolidDictionary[li_Key] == null)
                                                            m_FastHoleSolidDictionary[li_Key] = lo_Item.RealHoleSolids;

                                                        if (m_FastHoleSolidDictionary[li_Key] == null)
                                                            m_FastHoleSolidDictionary[li_Key] = lo_Item.FastHoleSolids;
                                                    }
                                                    else
                                                    {
                                                        m_FastHoleSolidDictionary[li_Key] = lo_Item.RealHoleSolids;

                                                        if (m_FastHoleSolidDictionary[li_Key] == null)
                                                            m_FastHoleSolidDictionary[li_Key] = lo_Item.FastHoleSolids;
                                                    }
                                                }
                                                else
                                                {
                                                    // Fast branch for holes: fast deformed falling back
                                                    // to fast plain, or fast plain alone for a plain
                                                    // part.
                                                    if (m_DeformedIndicationDictionary[li_Key])
                                                    {
                                                        m_FastHoleSolidDictionary[li_Key] = lo_Item.FastDeformedHoleSolids;

                                                        if (m_FastHoleSolidDictionary[li_Key] == null)
                                                            m_FastHoleSolidDictionary[li_Key] = lo_Item.FastHoleSolids;
                                                    }
                                                    else
                                                        m_FastHoleSolidDictionary[li_Key] = lo_Item.FastHoleSolids;
                                                }
                                            }

                                            if (IsCanceled())
                                                return false;

                                            // The ActivatePocketings option and the
                                            // ShowRealPocketingsSolids flag control the milling
                                            // sets.
                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings)
                                            {
                                                if (!m_FastMillingSolidDictionary.ContainsKey(li_Key))
                                                    m_FastMillingSolidDictionary.Add(li_Key, lo_Item.FastMillingSolids);

                                                if ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Deformed) || ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real) && (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids == true)))
                                                {
                                                    // Same four-step fallback for milling sets on a
                                                    // deformed part; if all four are null the entry is
                                                    // null.
                                                    if (m_DeformedIndicationDictionary[li_Key])
                                                    {
                                                        m_FastMillingSolidDictionary[li_Key] = lo_Item.RealDeformedMillingSolids;

                                                        if (m_FastMillingSolidDictionary[li_Key] == null)
                                                            m_FastMillingSolidDictionary[li_Key] = lo_Item.FastDeformedMillingSolids;

                                                        if (m_FastMillingSolidDictionary[li_Key] == null)
                                                            m_FastMillingSolidDictionary[li_Key] = lo_Item.RealMillingSolids;

                                                        if (m_FastMillingSolidDictionary[li_Key] == null)
                                                            m_FastMillingSolidDictionary[li_Key] = lo_Item.FastMillingSolids;
                                                    }
                                                    else
                                                    {
                                                        m_FastMillingSolidDictionary[li_Key] = lo_Item.RealMillingSolids;

                                                        if (m_FastMillingSolidDictionary[li_Key] == null)
                                                            m_FastMillingSolidDictionary[li_Key] = lo_Item.FastMillingSolids;
                                                    }
                                                }
                                                else
                                                {
                                                    // Fast branch for milling: fast deformed falling
                                                    // back to fast plain, or fast plain alone for a
                                                    // plain part.
                                                    if (m_DeformedIndicationDictionary[li_Key])
                                                    {
                                                        m_FastMillingSolidDictionary[li_Key] = lo_Item.FastDeformedMillingSolids;

                                                        if (m_FastMillingSolidDictionary[li_Key] == null)
                                                            m_FastMillingSolidDictionary[li_Key] = lo_Item.FastMillingSolids;
                                                    }
                                                    else
                                                        m_FastMillingSolidDictionary[li_Key] = lo_Item.FastMillingSolids;
                                                }
                                            }

                                            if (IsCanceled())
                                                return false;

                                            // Markings follow the same choice, with
                                            // ShowRealMarkingsSolids as the real-variant switch.
                                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings)
                                            {
                                                if (!m_FastMarkingSolidDictionary.ContainsKey(li_Key))
                                                    m_FastMarkingSolidDictionary.Add(li_Key, lo_Item.FastMarkingSolids);

                                                if ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Deformed) || ((viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real) && (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids == true)))
                                                {
                                                    // Same four-step fallback for marking sets on a
                                                    // deformed part.
                                                    if (m_DeformedIndicationDictionary[li_Key])
                                                    {
                                                        m_FastMarkingSolidDictionary[li_Key] = lo_Item.RealDeformedMarkingSolids;

                                                        if (m_FastMarkingSolidDictionary[li_Key] == null)
                                                            m_FastMarkingSolidDictionary[li_Key] = lo_Item.FastDeformedMarkingSolids;

                                                        if (m_FastMarkingSolidDictionary[li_Key] == null)
                                                            m_FastMarkingSolidDictionary[li_Key] = lo_Item.RealMarkingSolids;

                                                        if (m_FastMarkingSolidDictionary[li_Key] == null)
                                                            m_FastMarkingSolidDictionary[li_Key] = lo_Item.FastMarkingSolids;
                                                    }
                                                    else
                                                    {
                                                        m_FastMarkingSolidDictionary[li_Key] = lo_Item.RealMarkingSolids;

                                                        if (m_FastMarkingSolidDictionary[li_Key] == null)
                                                            m_FastMarkingSolidDictionary[li_Key] = lo_Item.FastMarkingSolids;
                                                    }
                                                }
                                                else
                                                {
                                                    // Fast branch for markings: fast deformed falling
                                                    // back to fast plain, or fast plain alone for a
                                                    // plain part.
                                                    if (m_DeformedIndicationDictionary[li_Key])
                                                    {
                                                        m_FastMarkingSolidDictionary[li_Key] = lo_Item.FastDeformedMarkingSolids;

                                                        if (m_FastMarkingSolidDictionary[li_Key] == null)
                                                            m_FastMarkingSolidDictionary[li_Key] = lo_Item.FastMarkingSolids;
                                                    }
                                                    else
                                                        m_FastMarkingSolidDictionary[li_Key] = lo_Item.FastMarkingSolids;
                                                }
                                            }

                                            if (IsCanceled())
                                                return false;
                                        }

                                        // Also checked for parts skipped because their profile
                                        // solid is null, so a cancel is seen between every pair of
                                        // parts.
                                        if (IsCanceled())
                                            return false;
                                    }

                                    //On creer les solides pour les soudures
                                    if (lo_ProjectPreviewObject.Assembly != null)
                                    {
                                        // This switch is read from local graphic settings rather
                                        // than from the viewport modeling options that drive the
                                        // other features.
                                        if (ValvoNia.Cad.LocalSettings.GraphicOptions.AssemblyPreviewShowWelds)
                                        {
                                            // Replaces any earlier weld collection; when the
                                            // assembly is null or the setting is off, the previous
                                            // value is left as it was.
                                            m_WeldSolid = lo_ProjectPreviewObject.Assembly.WeldSolids;
                                        }
                                    }

                                    // Reached after all parts are walked, even when no feature
                                    // option was active and no set was added.
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when mode matches neither phase, when a phase is skipped by one of its
            // guards, or when PartialFirstStep finds no parts.
            return false;
        }
    }
}
