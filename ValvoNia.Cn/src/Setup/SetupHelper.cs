/*
 * Works out which setup workstations can produce a part by intersecting the workstation sets
 * allowed by each of its features. GetSetup walks the part's macros, and its breaks when the
 * profile is of section type L and angleCutting is set. For each feature it calls the matching
 * private GetMachines extension and folds the result into one running HashSet. The PartMacro
 * overload finds its branch by comparing the macro name with strings fetched from ResourceStrings
 * by numeric key. It builds one candidate list per active group of dimension parameters and
 * intersects those lists, so each feature reports only workstations that all of its sub-features
 * accept. No state is kept between calls.
 */
using System;
using Math = System.Math;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cn.Setup
{
    /// <summary>
    /// Holds only static members and no fields, so each call depends only on the part and flag
    /// passed in. Both GetMachines overloads are private, so within the shown code GetSetup is
    /// their only caller.
    /// </summary>
    public static class SetupHelper
    {
        /// <summary>
        /// Returns the workstations on which every constraining feature can be made. Macros are
        /// handled first; breaks are added only when all three profile conditions below hold, and
        /// otherwise angleCutting has no effect. An empty array comes back in two cases: when no
        /// feature constrained the set, and when the features had no workstation in common. The
        /// array alone does not tell these two cases apart.
        /// </summary>
        public static SetupWorkstation[] GetSetup(Part part, bool angleCutting)
        {
            // Reused as the per-feature result and finally as the returned array. Its initial null
            // is never returned, because the end of the method always assigns a new array.
            SetupWorkstation[] workstations = null;
            // This running set is the intersection so far. Until the first contributing set has
            // been unioned in it counts as not yet seeded; after that every set is intersected.
            var commonWorkstations = new HashSet<SetupWorkstation>();
            // Needed because an empty commonWorkstations means two things: before seeding it means
            // no constraint yet, and after seeding it means no workstation fits. Intersecting into
            // the unseeded empty set would leave it empty for good, whatever the features allow.
            var seeded = false;
            // GetToolings is called again on each use rather than held in a local. When Macros is
            // null the loop is skipped and only breaks, if any, can seed the set.
            if (part.GetToolings().Macros != null)
            {
                foreach (var pl in part.GetToolings().Macros)
                {
                    // Switched-off macros are ignored completely. If every macro is OFF and no
                    // break contributes, the set stays unseeded and the method returns an empty
                    // array.
                    if (pl.Status == ToolingStatus.OFF)
                        continue;
                    // This resolves to the PartMacro extension below. A macro whose name matches
                    // no branch there returns null.
                    workstations = pl.GetMachines();
                    // A null result means this feature adds no constraint. An empty array means
                    // no workstation can machine it, so intersecting with it empties the result.
                    if (workstations == null) continue;

                    // Seed on the first contributing set, then intersect. Example: {N14,N16,N22}
                    // followed by {N16,N22,N25} leaves {N16,N22}. If an intersection comes out
                    // empty, it stays empty.
                    if (seeded)
                        commonWorkstations.IntersectWith(workstations);
                    else
                    {
                        // The first contributing array is copied into the empty set. Any repeated
                        // entries in it collapse, because the target is a HashSet.
                        commonWorkstations.UnionWith(workstations);
                        seeded = true;
                    }
                }
            }

            // Breaks count only when all three nested checks pass: the profile exists, its section
            // type is L, and angleCutting is true. For any other profile type the macros alone
            // decide the result.
            if (part.GetProfile() != null)
                if (part.GetProfile().Type == SectionType.L)
                    if (angleCutting)
                    {
                        // A null Breaks list is skipped. The PartBreak overload never returns
                        // null, so below only the array length needs testing.
                        if (part.GetToolings().Breaks != null)
                            foreach (var pb in part.GetToolings().Breaks)
                            {
                                // Each break yields either an empty array or the single entry N17.
                                // Example: if macros left {N16,N17,N22}, a free-angle break with a
                                // non-zero flange angle narrows the set to {N17}. If macros left
                                // {N16,N22}, the same break empties the set.
                                workstations = pb.GetMachines();
                                // An empty set from a break leaves the running intersection
                                // untouched.
                                if (workstations.Length == 0) continue;

                                // Uses the same seed-then-intersect rule as macros and the same
                                // seeded flag. A break can therefore seed the set when no macro
                                // contributed, giving {N17} on its own.
                                if (seeded)
                                    commonWorkstations.IntersectWith(workstations);
                                else
                                {
                                    commonWorkstations.UnionWith(workstations);
                                    seeded = true;
                                }
                            }
                    }

            // The array is sized from the final set. When nothing was seeded, Count is zero and an
            // empty array is returned, not null.
            workstations = new SetupWorkstation[commonWorkstations.Count];
            // CopyTo fills the array in HashSet enumeration order, so the order of the returned
            // workstations carries no meaning.
            commonWorkstations.CopyTo(workstations);
            return workstations;
        }

        /// <summary>
        /// Maps one macro, by name and dimension parameters, to the workstations that can machine
        /// it. A branch may build several candidate lists, usually one per pair of parameters that
        /// is non-zero. The lists are then intersected, so the macro is only allowed where every
        /// active sub-feature is. A name that matches no branch returns null, and the
        /// caller treats that as no constraint.
        /// </summary>
        private static SetupWorkstation[] GetMachines(this PartMacro pm)
        {
            // Starts empty. Only the branch that seeds a fallback writes to it before the final
            // step, and that step overwrites it whenever any candidate list was collected.
            var allWorkstations = new List<SetupWorkstation>();
            // Holds one list per active sub-feature. Every list added here takes part in the
            // intersection at the end, so adding a list can only narrow or keep the macro's
            // result, never widen it.
            var allCombined = new List<List<SetupWorkstation>>();
            // Serves some branches as a holder for the list being built. Every list it holds is
            // still added to allCombined explicitly, and nothing after the branch chain reads it.
            List<SetupWorkstation> workstations = null;
            List<SetupWorkstation> tempWorkstations;
            // The branches compare this name with strings looked up by numeric key, and each
            // comparison fetches its string again. The first matching branch is the only one that
            // runs. A name matching no branch leaves allCombined empty, and unless a fallback was
            // seeded the method returns null.
            var name = pm.Name;
            if (name == ResourceStrings.LookupString(19442))
            {
                // A pair counts as active when either of its values lies more than 0.001 from
                // zero, so one zero value is enough to open the block. Example: 10 and 0 opens it;
                // 0.0005 and 0 does not.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001)
                {
                    // This is the base list for the first pair. The two tests below only add
                    // entries, and neither removes any.
                    workstations = new List<SetupWorkstation>();
                    workstations.Add(SetupWorkstation.N14);
                    workstations.Add(SetupWorkstation.N15);
                    workstations.Add(SetupWorkstation.N16);
                    workstations.Add(SetupWorkstation.N21);
                    workstations.Add(SetupWorkstation.N23);
                    workstations.Add(SetupWorkstation.N24);
                    workstations.Add(SetupWorkstation.N25);
                    // Computes 90 minus the arctangent, in degrees, of the second value divided by
                    // the first, and adds N22 when the result is at most 88. Example: 10 and 10
                    // give atan(1) = 45, so 45 adds N22. 100 and 3 give about 1.72, so 88.28
                    // leaves N22 out. With the first value 0 and the second positive, the division
                    // gives positive infinity, atan returns 90 degrees, the result is 0, and N22
                    // is added.
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)])
                        * 180 / Math.PI <= 88) workstations.Add(SetupWorkstation.N22);
                    // When EqualWithPrecision accepts the two values at 0.01, twelve more
                    // workstations are added. A pair such as 10 and 10 therefore gets both N22 and
                    // these twelve.
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19085)],
                            pm.Parameters[ResourceStrings.LookupString(19075)], 0.01))
                    {
                        workstations.Add(SetupWorkstation.N1);
                        workstations.Add(SetupWorkstation.N2);
                        workstations.Add(SetupWorkstation.N3);
                        workstations.Add(SetupWorkstation.N4);
                        workstations.Add(SetupWorkstation.N6);
                        workstations.Add(SetupWorkstation.N7);
                        workstations.Add(SetupWorkstation.N8);
                        workstations.Add(SetupWorkstation.N12);
                        workstations.Add(SetupWorkstation.N13);
                        workstations.Add(SetupWorkstation.N18);
                        workstations.Add(SetupWorkstation.N20);
                        workstations.Add(SetupWorkstation.N28);
                    }

                    // The list is added only when the pair was active. An inactive pair adds
                    // nothing, so it places no limit on the final intersection.
                    allCombined.Add(workstations);
                }

                // The second pair uses the same activity test and the same 88-degree rule. Its
                // base list lacks N15, and its equal-values extension has four entries.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N21);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    // The ratio is again the second value of the pair over the first, as they are
                    // listed in the test above. Example: 4 and 4 give 45 degrees and add N22. 50
                    // and 1 give atan(0.02), about 1.15 degrees, so 88.85 leaves N22 out.
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18797)] / pm.Parameters[ResourceStrings.LookupString(19095)])
                        * 180 / Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                    // Example: when both pairs are active, equal and at or below 88 degrees,
                    // intersecting the two lists leaves N14, N16, N21, N23, N24, N25, N22, N2, N3,
                    // N4 and N12. The other entries of the first pair, such as N15 or N28, drop
                    // out.
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19095)],
                            pm.Parameters[ResourceStrings.LookupString(18797)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N12);
                    }

                    // If neither pair is present, nothing is added to allCombined. The macro then
                    // returns null and puts no limit on the setup.
                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19419))
            {
                // Same structure, keys and thresholds as the first branch. Only the first pair's
                // equal-values extension differs: it lists N19 and leaves out N6, N7, N8, N13 and
                // N18.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001)
                {
                    workstations = new List<SetupWorkstation>();
                    workstations.Add(SetupWorkstation.N14);
                    workstations.Add(SetupWorkstation.N15);
                    workstations.Add(SetupWorkstation.N16);
                    workstations.Add(SetupWorkstation.N21);
                    workstations.Add(SetupWorkstation.N23);
                    workstations.Add(SetupWorkstation.N24);
                    workstations.Add(SetupWorkstation.N25);
                    // The same 88-degree rule as above. A first value of 0 with a positive second
                    // value lands at 0 degrees, so N22 is added.
                    if (90 -
                        Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)]) * 180 /
                        Math.PI <= 88) workstations.Add(SetupWorkstation.N22);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19085)],
                            pm.Parameters[ResourceStrings.LookupString(19075)], 0.01))
                    {
                        workstations.Add(SetupWorkstation.N1);
                        workstations.Add(SetupWorkstation.N2);
                        workstations.Add(SetupWorkstation.N3);
                        workstations.Add(SetupWorkstation.N4);
                        workstations.Add(SetupWorkstation.N12);
                        workstations.Add(SetupWorkstation.N19);
                        workstations.Add(SetupWorkstation.N20);
                        workstations.Add(SetupWorkstation.N28);
                    }

                    allCombined.Add(workstations);
                }

                // The second pair here matches the first branch exactly: the same base list, angle
                // rule and four-entry extension.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N21);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18797)] / pm.Parameters[ResourceStrings.LookupString(19095)]) * 180 /
                        Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19095)],
                            pm.Parameters[ResourceStrings.LookupString(18797)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N12);
                    }

                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19379) || name == ResourceStrings.LookupString(19381) ||
                     name == ResourceStrings.LookupString(19343) || name == ResourceStrings.LookupString(19329))
            {
                // These four names pin the macro to N0 alone, with no parameter read. If another
                // feature of the part lacks N0, GetSetup's intersection comes out empty.
                workstations = new List<SetupWorkstation>();
                workstations.Add(SetupWorkstation.N0);
                allCombined.Add(workstations);
            }
            else if (name == ResourceStrings.LookupString(19355) || name == ResourceStrings.LookupString(19357))
            {
                // N24 and N25 are always allowed, whatever the parameters hold.
                workstations = new List<SetupWorkstation>();
                workstations.Add(SetupWorkstation.N24);
                workstations.Add(SetupWorkstation.N25);
                // This test is the reverse of the activity tests elsewhere: N30 is added when
                // either value lies within 0.001 of zero. Example: 0 and 12 give {N24,N25,N30}; 5
                // and 12 give {N24,N25}.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) < 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) < 0.001)
                    workstations.Add(SetupWorkstation.N30);
                allCombined.Add(workstations);
            }
            else if (name == ResourceStrings.LookupString(19351))
            {
                // Unlike the first branches, this pair needs both values non-zero. A zero in
                // either skips the block, so the divisions below never see a zero denominator.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N15);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    // Two thresholds read the same angle. Below 82 adds seven workstations, and at
                    // most 88 adds N22. Example: 10 and 10 give 45, so both apply. 10 and 1 give
                    // about 84.29, so only N22 is added. 10 and 0.1 give about 89.43, so neither
                    // applies.
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)])
                        * 180 / Math.PI < 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N17);
                        tempWorkstations.Add(SetupWorkstation.N18);
                        tempWorkstations.Add(SetupWorkstation.N19);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                    }

                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)])
                        * 180 / Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                    // This extension brings N9 and N27, which none of the earlier branches add.
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19085)],
                            pm.Parameters[ResourceStrings.LookupString(19075)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N1);
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N9);
                        tempWorkstations.Add(SetupWorkstation.N13);
                        tempWorkstations.Add(SetupWorkstation.N27);
                    }

                    allCombined.Add(tempWorkstations);
                }

                // The second pair has no angle or equality test. The same fifteen entries apply
                // whenever either value is non-zero.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N2);
                    tempWorkstations.Add(SetupWorkstation.N3);
                    tempWorkstations.Add(SetupWorkstation.N9);
                    tempWorkstations.Add(SetupWorkstation.N13);
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N17);
                    tempWorkstations.Add(SetupWorkstation.N18);
                    tempWorkstations.Add(SetupWorkstation.N19);
                    tempWorkstations.Add(SetupWorkstation.N20);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    tempWorkstations.Add(SetupWorkstation.N31);
                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19049))
            {
                // The only fallback in the method. If neither pair below is active, allCombined
                // stays empty but allWorkstations holds N24, so the macro returns {N24} instead of
                // null. If any pair is active, the final intersection replaces this list and the
                // fallback has no effect.
                allWorkstations.Add(SetupWorkstation.N24);
                // Same AND test and two angle thresholds as the previous branch. The under-82 set
                // adds N23, and the equal-values extension uses N4 in place of N3.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N15);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)])
                        * 180 / Math.PI < 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N17);
                        tempWorkstations.Add(SetupWorkstation.N18);
                        tempWorkstations.Add(SetupWorkstation.N19);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N23);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                    }

                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)])
                        * 180 / Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19085)],
                            pm.Parameters[ResourceStrings.LookupString(19075)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N1);
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N9);
                        tempWorkstations.Add(SetupWorkstation.N13);
                        tempWorkstations.Add(SetupWorkstation.N27);
                    }

                    allCombined.Add(tempWorkstations);
                }

                // A fixed list like the previous branch's second pair, with N4 in place of N3 and
                // no angle or equality test.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N2);
                    tempWorkstations.Add(SetupWorkstation.N4);
                    tempWorkstations.Add(SetupWorkstation.N9);
                    tempWorkstations.Add(SetupWorkstation.N13);
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N17);
                    tempWorkstations.Add(SetupWorkstation.N18);
                    tempWorkstations.Add(SetupWorkstation.N19);
                    tempWorkstations.Add(SetupWorkstation.N20);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    tempWorkstations.Add(SetupWorkstation.N31);
                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19043))
            {
                // Up to four pairs are tested here, and each needs both values non-zero. Every
                // active pair adds one list, so a macro with all four pairs active is limited to
                // the workstations common to four lists.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N15);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)])
                        * 180 / Math.PI < 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N17);
                        tempWorkstations.Add(SetupWorkstation.N18);
                        tempWorkstations.Add(SetupWorkstation.N19);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N23);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                    }

                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)])
                        * 180 / Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19085)],
                            pm.Parameters[ResourceStrings.LookupString(19075)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N1);
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N13);
                        tempWorkstations.Add(SetupWorkstation.N27);
                    }

                    allCombined.Add(tempWorkstations);
                }

                // Unlike the previous branch, this second pair needs both values non-zero and
                // applies the 82 and 88 degree thresholds. The ratio is again the second listed
                // value over the first.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N2);
                    tempWorkstations.Add(SetupWorkstation.N3);
                    tempWorkstations.Add(SetupWorkstation.N4);
                    tempWorkstations.Add(SetupWorkstation.N13);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N31);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18797)] / pm.Parameters[ResourceStrings.LookupString(19095)]) * 180 /
                        Math.PI < 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N17);
                        tempWorkstations.Add(SetupWorkstation.N18);
                        tempWorkstations.Add(SetupWorkstation.N19);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N23);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                    }

                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18797)] / pm.Parameters[ResourceStrings.LookupString(19095)]) * 180 /
                        Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                    allCombined.Add(tempWorkstations);
                }

                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18714)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18712)]) > 0.001)
                {
                    // Starts empty, and the angle tests decide most of its content. N23 can be
                    // added both here and with the fixed entries below. Repeats do not change the
                    // macro's set of workstations, because Intersect yields distinct values and
                    // GetSetup gathers everything into a HashSet.
                    tempWorkstations = new List<SetupWorkstation>();
                    // Example: 10 and 10 give 45 degrees, so N14 and N23 join, and N22 follows
                    // below. 10 and 0.2 give about 88.85, so neither threshold adds anything.
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18712)] / pm.Parameters[ResourceStrings.LookupString(18714)]) * 180 /
                        Math.PI < 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N23);
                    }

                    tempWorkstations.Add(SetupWorkstation.N15);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18712)] / pm.Parameters[ResourceStrings.LookupString(18714)]) * 180 /
                        Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(18714)],
                            pm.Parameters[ResourceStrings.LookupString(18712)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N1);
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N6);
                        tempWorkstations.Add(SetupWorkstation.N7);
                        tempWorkstations.Add(SetupWorkstation.N8);
                        tempWorkstations.Add(SetupWorkstation.N13);
                        tempWorkstations.Add(SetupWorkstation.N18);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N28);
                    }

                    allCombined.Add(tempWorkstations);
                }

                // The fourth pair tests at most 82, not strictly below, so a value of exactly 82
                // degrees takes the wider list. N16 is added both inside the block and after it,
                // and the repeat collapses as described above.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18718)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18716)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18716)] /
                            pm.Parameters[ResourceStrings.LookupString(18718)]) * 180 / Math.PI <= 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N16);
                        tempWorkstations.Add(SetupWorkstation.N23);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                    }

                    tempWorkstations.Add(SetupWorkstation.N16);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18716)] /
                            pm.Parameters[ResourceStrings.LookupString(18718)]) * 180 / Math.PI <= 88)
                        tempWorkstations.Add(SetupWorkstation.N22);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(18714)],
                            pm.Parameters[ResourceStrings.LookupString(18712)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N13);
                    }

                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19045))
            {
                // Mirrors the previous branch, except that both 82-degree tests accept values up
                // to and including 82. The first pair's extension uses N4 and N9 rather than N3
                // and N4 together.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N15);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)]) * 180 /
                        Math.PI <= 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N17);
                        tempWorkstations.Add(SetupWorkstation.N18);
                        tempWorkstations.Add(SetupWorkstation.N19);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N23);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                    }

                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)]) * 180 /
                        Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19085)],
                            pm.Parameters[ResourceStrings.LookupString(19075)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N1);
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N9);
                        tempWorkstations.Add(SetupWorkstation.N13);
                        tempWorkstations.Add(SetupWorkstation.N27);
                    }

                    allCombined.Add(tempWorkstations);
                }

                // The second pair starts from five fixed entries. Its at-most-82 set also brings
                // N31, which the matching pair in the previous branch lists in its base.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N2);
                    tempWorkstations.Add(SetupWorkstation.N4);
                    tempWorkstations.Add(SetupWorkstation.N9);
                    tempWorkstations.Add(SetupWorkstation.N13);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18797)] / pm.Parameters[ResourceStrings.LookupString(19095)])
                        * 180 / Math.PI <= 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N17);
                        tempWorkstations.Add(SetupWorkstation.N18);
                        tempWorkstations.Add(SetupWorkstation.N19);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N23);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                        tempWorkstations.Add(SetupWorkstation.N31);
                    }

                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18797)] / pm.Parameters[ResourceStrings.LookupString(19095)]) * 180 /
                        Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                    allCombined.Add(tempWorkstations);
                }

                // At most 82 degrees adds N14, N23, N24 and N25. The equal-values extension lists
                // N19 and leaves out N6, N7, N8, N13 and N18, compared with the third pair of the
                // previous branch.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18714)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18712)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18712)] /
                            pm.Parameters[ResourceStrings.LookupString(18714)]) * 180 / Math.PI <= 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N23);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                    }

                    tempWorkstations.Add(SetupWorkstation.N15);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18712)] /
                            pm.Parameters[ResourceStrings.LookupString(18714)]) * 180 / Math.PI <= 88)
                        tempWorkstations.Add(SetupWorkstation.N22);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(18714)],
                            pm.Parameters[ResourceStrings.LookupString(18712)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N1);
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N19);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N28);
                    }

                    allCombined.Add(tempWorkstations);
                }

                // N16 is kept in every case, and N22 is added up to 88 degrees. A pair above 88
                // degrees therefore narrows this list to N16 plus whatever the equality test adds.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18718)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18716)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18716)] /
                            pm.Parameters[ResourceStrings.LookupString(18718)]) * 180 / Math.PI <= 82)
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N23);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                    }

                    tempWorkstations.Add(SetupWorkstation.N16);
                    if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(18716)] /
                            pm.Parameters[ResourceStrings.LookupString(18718)]) * 180 / Math.PI <= 88)
                        tempWorkstations.Add(SetupWorkstation.N22);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(18714)],
                            pm.Parameters[ResourceStrings.LookupString(18712)], 0.01))
                    {
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                    }

                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19071))
            {
                // All three values must be non-zero for the first list. No angle or equality
                // refinement applies, so the list is a fixed eighteen entries.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001)
                {
                    workstations = new List<SetupWorkstation>();
                    workstations.Add(SetupWorkstation.N2);
                    workstations.Add(SetupWorkstation.N3);
                    workstations.Add(SetupWorkstation.N4);
                    workstations.Add(SetupWorkstation.N9);
                    workstations.Add(SetupWorkstation.N12);
                    workstations.Add(SetupWorkstation.N13);
                    workstations.Add(SetupWorkstation.N14);
                    workstations.Add(SetupWorkstation.N16);
                    workstations.Add(SetupWorkstation.N17);
                    workstations.Add(SetupWorkstation.N18);
                    workstations.Add(SetupWorkstation.N19);
                    workstations.Add(SetupWorkstation.N20);
                    workstations.Add(SetupWorkstation.N21);
                    workstations.Add(SetupWorkstation.N22);
                    workstations.Add(SetupWorkstation.N23);
                    workstations.Add(SetupWorkstation.N24);
                    workstations.Add(SetupWorkstation.N25);
                    workstations.Add(SetupWorkstation.N31);
                    allCombined.Add(workstations);
                }

                // The nine entries of this list all appear in the eighteen-entry list. When both
                // blocks are active, the intersection is exactly these nine.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18714)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N17);
                    tempWorkstations.Add(SetupWorkstation.N18);
                    tempWorkstations.Add(SetupWorkstation.N19);
                    tempWorkstations.Add(SetupWorkstation.N20);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19057))
            {
                // Has no parameter test, so this macro always limits the part to at most N23 and
                // N25.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N23);
                tempWorkstations.Add(SetupWorkstation.N25);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19019))
            {
                // Four workstations are always allowed. Three more, including N30, are added only
                // when both values lie within 0.001 of zero. Example: both 0 gives seven entries;
                // either non-zero gives N21, N22, N24 and N25.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N21);
                tempWorkstations.Add(SetupWorkstation.N22);
                tempWorkstations.Add(SetupWorkstation.N24);
                tempWorkstations.Add(SetupWorkstation.N25);
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) < 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18714)]) < 0.001)
                {
                    tempWorkstations.Add(SetupWorkstation.N13);
                    tempWorkstations.Add(SetupWorkstation.N17);
                    tempWorkstations.Add(SetupWorkstation.N30);
                }

                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19021))
            {
                // A single list with no activity test, so the angle formula runs even on zero
                // values. Example: 0 and 5 give positive infinity, 0 degrees, and N22 is added. 5
                // and 0 give 90 degrees, and N22 is left out. Both 0 give NaN, every comparison
                // with NaN is false, and N22 is left out.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N14);
                tempWorkstations.Add(SetupWorkstation.N15);
                tempWorkstations.Add(SetupWorkstation.N16);
                tempWorkstations.Add(SetupWorkstation.N21);
                tempWorkstations.Add(SetupWorkstation.N23);
                tempWorkstations.Add(SetupWorkstation.N24);
                tempWorkstations.Add(SetupWorkstation.N25);
                if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)])
                    * 180 / Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19085)],
                        pm.Parameters[ResourceStrings.LookupString(19075)], 0.01))
                {
                    tempWorkstations.Add(SetupWorkstation.N1);
                    tempWorkstations.Add(SetupWorkstation.N2);
                    tempWorkstations.Add(SetupWorkstation.N3);
                    tempWorkstations.Add(SetupWorkstation.N4);
                    tempWorkstations.Add(SetupWorkstation.N6);
                    tempWorkstations.Add(SetupWorkstation.N7);
                    tempWorkstations.Add(SetupWorkstation.N8);
                    tempWorkstations.Add(SetupWorkstation.N12);
                    tempWorkstations.Add(SetupWorkstation.N13);
                    tempWorkstations.Add(SetupWorkstation.N18);
                }

                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19015))
            {
                // Same base list and angle rule as the branch before, with no activity test. The
                // equal-values extension is shorter, with six entries.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N14);
                tempWorkstations.Add(SetupWorkstation.N15);
                tempWorkstations.Add(SetupWorkstation.N16);
                tempWorkstations.Add(SetupWorkstation.N21);
                tempWorkstations.Add(SetupWorkstation.N23);
                tempWorkstations.Add(SetupWorkstation.N24);
                tempWorkstations.Add(SetupWorkstation.N25);
                if (90 - Math.Atan(pm.Parameters[ResourceStrings.LookupString(19075)] / pm.Parameters[ResourceStrings.LookupString(19085)])
                    * 180 / Math.PI <= 88) tempWorkstations.Add(SetupWorkstation.N22);
                if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19085)],
                        pm.Parameters[ResourceStrings.LookupString(19075)], 0.01))
                {
                    tempWorkstations.Add(SetupWorkstation.N1);
                    tempWorkstations.Add(SetupWorkstation.N2);
                    tempWorkstations.Add(SetupWorkstation.N3);
                    tempWorkstations.Add(SetupWorkstation.N4);
                    tempWorkstations.Add(SetupWorkstation.N8);
                    tempWorkstations.Add(SetupWorkstation.N12);
                }

                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19033) || name == ResourceStrings.LookupString(19027))
            {
                // Either name yields the same thirteen fixed entries, and no parameter is read.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N7);
                tempWorkstations.Add(SetupWorkstation.N11);
                tempWorkstations.Add(SetupWorkstation.N14);
                tempWorkstations.Add(SetupWorkstation.N15);
                tempWorkstations.Add(SetupWorkstation.N16);
                tempWorkstations.Add(SetupWorkstation.N17);
                tempWorkstations.Add(SetupWorkstation.N18);
                tempWorkstations.Add(SetupWorkstation.N19);
                tempWorkstations.Add(SetupWorkstation.N20);
                tempWorkstations.Add(SetupWorkstation.N22);
                tempWorkstations.Add(SetupWorkstation.N23);
                tempWorkstations.Add(SetupWorkstation.N24);
                tempWorkstations.Add(SetupWorkstation.N25);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19029) || name == ResourceStrings.LookupString(18991))
            {
                // Either name yields eleven fixed entries, and no parameter is read.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N6);
                tempWorkstations.Add(SetupWorkstation.N9);
                tempWorkstations.Add(SetupWorkstation.N11);
                tempWorkstations.Add(SetupWorkstation.N14);
                tempWorkstations.Add(SetupWorkstation.N15);
                tempWorkstations.Add(SetupWorkstation.N16);
                tempWorkstations.Add(SetupWorkstation.N21);
                tempWorkstations.Add(SetupWorkstation.N22);
                tempWorkstations.Add(SetupWorkstation.N23);
                tempWorkstations.Add(SetupWorkstation.N24);
                tempWorkstations.Add(SetupWorkstation.N25);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(18977) || name == ResourceStrings.LookupString(19003))
            {
                // Four fixed entries for either name, with no parameter test.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N6);
                tempWorkstations.Add(SetupWorkstation.N10);
                tempWorkstations.Add(SetupWorkstation.N15);
                tempWorkstations.Add(SetupWorkstation.N16);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19005) || name == ResourceStrings.LookupString(18999))
            {
                // Six fixed entries for either name, with no parameter test.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N7);
                tempWorkstations.Add(SetupWorkstation.N10);
                tempWorkstations.Add(SetupWorkstation.N14);
                tempWorkstations.Add(SetupWorkstation.N15);
                tempWorkstations.Add(SetupWorkstation.N16);
                tempWorkstations.Add(SetupWorkstation.N23);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(18953) || name == ResourceStrings.LookupString(18947))
            {
                // Eight fixed entries. N15 joins only when the single parameter read here lies
                // within 0.001 of zero.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N9);
                tempWorkstations.Add(SetupWorkstation.N14);
                tempWorkstations.Add(SetupWorkstation.N16);
                tempWorkstations.Add(SetupWorkstation.N21);
                tempWorkstations.Add(SetupWorkstation.N22);
                tempWorkstations.Add(SetupWorkstation.N23);
                tempWorkstations.Add(SetupWorkstation.N24);
                tempWorkstations.Add(SetupWorkstation.N25);
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) < 0.001)
                    tempWorkstations.Add(SetupWorkstation.N15);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(18949) || name == ResourceStrings.LookupString(18975))
            {
                // Either name limits the macro to N8 alone.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N8);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(18961) || name == ResourceStrings.LookupString(19179))
            {
                // Seven fixed entries headed by N12. N15 is added under the same near-zero test as
                // in the branch two above.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N12);
                tempWorkstations.Add(SetupWorkstation.N14);
                tempWorkstations.Add(SetupWorkstation.N16);
                tempWorkstations.Add(SetupWorkstation.N22);
                tempWorkstations.Add(SetupWorkstation.N23);
                tempWorkstations.Add(SetupWorkstation.N24);
                tempWorkstations.Add(SetupWorkstation.N25);
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) < 0.001)
                    tempWorkstations.Add(SetupWorkstation.N15);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19181) || name == ResourceStrings.LookupString(19175))
            {
                // Either name limits the macro to N13 and N22.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N13);
                tempWorkstations.Add(SetupWorkstation.N22);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19193))
            {
                // Six fixed entries, and no parameter is read.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N1);
                tempWorkstations.Add(SetupWorkstation.N2);
                tempWorkstations.Add(SetupWorkstation.N3);
                tempWorkstations.Add(SetupWorkstation.N4);
                tempWorkstations.Add(SetupWorkstation.N8);
                tempWorkstations.Add(SetupWorkstation.N12);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19187))
            {
                // Nine fixed entries, and no parameter is read.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N1);
                tempWorkstations.Add(SetupWorkstation.N2);
                tempWorkstations.Add(SetupWorkstation.N3);
                tempWorkstations.Add(SetupWorkstation.N4);
                tempWorkstations.Add(SetupWorkstation.N6);
                tempWorkstations.Add(SetupWorkstation.N7);
                tempWorkstations.Add(SetupWorkstation.N8);
                tempWorkstations.Add(SetupWorkstation.N11);
                tempWorkstations.Add(SetupWorkstation.N12);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19189))
            {
                // Limits the macro to N26 alone.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N26);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19150))
            {
                // Limits the macro to N29 alone.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N29);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19136) || name == ResourceStrings.LookupString(19162))
            {
                // Either name limits the macro to N32 alone.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N32);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19164))
            {
                // Each test in this branch ORs two pairs, and each pair needs both values
                // non-zero. Because && binds tighter than ||, the condition reads as (a and b) or
                // (c and d). Either parameter set can open the list.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18706)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18704)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N15);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N17);
                    tempWorkstations.Add(SetupWorkstation.N18);
                    tempWorkstations.Add(SetupWorkstation.N19);
                    tempWorkstations.Add(SetupWorkstation.N20);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    tempWorkstations.Add(SetupWorkstation.N35);
                    // The extra non-zero checks mean a pair counts as equal only when its first
                    // value is also non-zero. A pair whose first value is zero therefore cannot
                    // trigger the extension, whatever EqualWithPrecision returns for it.
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(19085)],
                            pm.Parameters[ResourceStrings.LookupString(19075)], 0.01) &&
                        Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 ||
                        CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(18706)],
                            pm.Parameters[ResourceStrings.LookupString(18704)], 0.01) &&
                        Math.Abs(pm.Parameters[ResourceStrings.LookupString(18706)]) > 0.001)
                    {
                        tempWorkstations.Add(SetupWorkstation.N1);
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N13);
                        tempWorkstations.Add(SetupWorkstation.N27);
                    }

                    allCombined.Add(tempWorkstations);
                }

                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18710)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18708)]) > 0.001)
                {
                    // The list is built under workstations and then aliased as tempWorkstations.
                    // Both names point to one list, which is added to allCombined once.
                    workstations = new List<SetupWorkstation>();
                    workstations.Add(SetupWorkstation.N2);
                    workstations.Add(SetupWorkstation.N3);
                    workstations.Add(SetupWorkstation.N4);
                    workstations.Add(SetupWorkstation.N13);
                    workstations.Add(SetupWorkstation.N14);
                    workstations.Add(SetupWorkstation.N16);
                    workstations.Add(SetupWorkstation.N17);
                    workstations.Add(SetupWorkstation.N18);
                    workstations.Add(SetupWorkstation.N19);
                    workstations.Add(SetupWorkstation.N20);
                    workstations.Add(SetupWorkstation.N22);
                    workstations.Add(SetupWorkstation.N23);
                    workstations.Add(SetupWorkstation.N24);
                    workstations.Add(SetupWorkstation.N25);
                    workstations.Add(SetupWorkstation.N31);
                    tempWorkstations = workstations;
                    allCombined.Add(tempWorkstations);
                }

                // The same two-pair OR pattern. Its extension adds the eleven entries used for the
                // matching pair in the four-pair branch above.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18714)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18712)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18922)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18920)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N15);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(18714)],
                            pm.Parameters[ResourceStrings.LookupString(18712)], 0.01) &&
                        Math.Abs(pm.Parameters[ResourceStrings.LookupString(18714)]) > 0.001 ||
                        CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(18922)],
                            pm.Parameters[ResourceStrings.LookupString(18920)], 0.01) &&
                        Math.Abs(pm.Parameters[ResourceStrings.LookupString(18922)]) > 0.001)
                    {
                        tempWorkstations.Add(SetupWorkstation.N1);
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N6);
                        tempWorkstations.Add(SetupWorkstation.N7);
                        tempWorkstations.Add(SetupWorkstation.N8);
                        tempWorkstations.Add(SetupWorkstation.N13);
                        tempWorkstations.Add(SetupWorkstation.N18);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N28);
                    }

                    allCombined.Add(tempWorkstations);
                }

                // The fourth two-pair test. It has a six-entry base, and the same non-zero-guarded
                // equality check adds N2, N3, N4 and N13.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18718)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18716)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18926)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18924)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    if (CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(18718)],
                            pm.Parameters[ResourceStrings.LookupString(18716)], 0.01) &&
                        Math.Abs(pm.Parameters[ResourceStrings.LookupString(18718)]) > 0.001 ||
                        CompareFunctions.EqualWithPrecision(pm.Parameters[ResourceStrings.LookupString(18926)],
                            pm.Parameters[ResourceStrings.LookupString(18924)], 0.01) &&
                        Math.Abs(pm.Parameters[ResourceStrings.LookupString(18926)]) > 0.001)
                    {
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N13);
                    }

                    allCombined.Add(tempWorkstations);
                }

                // When either set of four keys is fully non-zero, the macro is narrowed to N22,
                // N24, N25 and N30.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18914)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18942)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18930)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18932)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    tempWorkstations.Add(SetupWorkstation.N30);
                    allCombined.Add(tempWorkstations);
                }

                // The list holds only N37, and no other list in this branch contains N37. If this
                // block and any other block here are active, the macro's result is empty.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18894)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18905)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N37);
                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19157))
            {
                // The same three-value test and eighteen-entry list as the earlier branch that
                // starts this way. The list is aliased through workstations as well.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001)
                {
                    workstations = new List<SetupWorkstation>();
                    workstations.Add(SetupWorkstation.N2);
                    workstations.Add(SetupWorkstation.N3);
                    workstations.Add(SetupWorkstation.N4);
                    workstations.Add(SetupWorkstation.N9);
                    workstations.Add(SetupWorkstation.N12);
                    workstations.Add(SetupWorkstation.N13);
                    workstations.Add(SetupWorkstation.N14);
                    workstations.Add(SetupWorkstation.N16);
                    workstations.Add(SetupWorkstation.N17);
                    workstations.Add(SetupWorkstation.N18);
                    workstations.Add(SetupWorkstation.N19);
                    workstations.Add(SetupWorkstation.N20);
                    workstations.Add(SetupWorkstation.N21);
                    workstations.Add(SetupWorkstation.N22);
                    workstations.Add(SetupWorkstation.N23);
                    workstations.Add(SetupWorkstation.N24);
                    workstations.Add(SetupWorkstation.N25);
                    workstations.Add(SetupWorkstation.N31);
                    tempWorkstations = workstations;
                    allCombined.Add(tempWorkstations);
                }

                // The same nine-entry list as in that earlier branch, so the first two lists
                // together again leave exactly these nine.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18797)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18714)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N17);
                    tempWorkstations.Add(SetupWorkstation.N18);
                    tempWorkstations.Add(SetupWorkstation.N19);
                    tempWorkstations.Add(SetupWorkstation.N20);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    allCombined.Add(tempWorkstations);
                }

                // Three values must all be non-zero. The list has seven fixed entries, including
                // N13 and N30.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18712)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18718)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18716)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N13);
                    tempWorkstations.Add(SetupWorkstation.N17);
                    tempWorkstations.Add(SetupWorkstation.N21);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    tempWorkstations.Add(SetupWorkstation.N30);
                    allCombined.Add(tempWorkstations);
                }

                // Both values must be non-zero. The result is four fixed entries.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18914)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18942)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N21);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    allCombined.Add(tempWorkstations);
                }

                // A single non-zero value adds N37. No other list in this branch contains N37, so
                // together with any other active list the macro's result is empty.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18704)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N37);
                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19119))
            {
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N22);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19104))
            {
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N33);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19129))
            {
                // The first list depends on whether the two values differ. A difference over 0.001
                // selects six entries from N1 to N27, and equal values select the ten-entry list.
                // The two choices share no workstation. Example: 10 and 8 differ by 2, giving the
                // first set; 10 and 10 give the second.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)]) > 0.001 &&
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001)
                {
                    workstations = new List<SetupWorkstation>();
                    if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19085)] -
                                 pm.Parameters[ResourceStrings.LookupString(19075)]) > 0.001)
                    {
                        workstations.Add(SetupWorkstation.N1);
                        workstations.Add(SetupWorkstation.N2);
                        workstations.Add(SetupWorkstation.N3);
                        workstations.Add(SetupWorkstation.N4);
                        workstations.Add(SetupWorkstation.N13);
                        workstations.Add(SetupWorkstation.N27);
                    }
                    else
                    {
                        workstations.Add(SetupWorkstation.N14);
                        workstations.Add(SetupWorkstation.N15);
                        workstations.Add(SetupWorkstation.N16);
                        workstations.Add(SetupWorkstation.N17);
                        workstations.Add(SetupWorkstation.N18);
                        workstations.Add(SetupWorkstation.N19);
                        workstations.Add(SetupWorkstation.N20);
                        workstations.Add(SetupWorkstation.N22);
                        workstations.Add(SetupWorkstation.N23);
                        workstations.Add(SetupWorkstation.N24);
                    }

                    tempWorkstations = workstations;
                    allCombined.Add(tempWorkstations);
                }

                // Either value being non-zero is enough. The list has fifteen fixed entries.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(19095)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18710)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N2);
                    tempWorkstations.Add(SetupWorkstation.N3);
                    tempWorkstations.Add(SetupWorkstation.N4);
                    tempWorkstations.Add(SetupWorkstation.N13);
                    tempWorkstations.Add(SetupWorkstation.N14);
                    tempWorkstations.Add(SetupWorkstation.N16);
                    tempWorkstations.Add(SetupWorkstation.N17);
                    tempWorkstations.Add(SetupWorkstation.N18);
                    tempWorkstations.Add(SetupWorkstation.N19);
                    tempWorkstations.Add(SetupWorkstation.N20);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N23);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    tempWorkstations.Add(SetupWorkstation.N31);
                    allCombined.Add(tempWorkstations);
                }

                // If either pair differs by more than 0.001, the eleven-entry list is used. Only
                // when both pairs match is the seven-entry list chosen. A pair whose values are
                // both zero counts as matching.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18714)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18922)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18714)] -
                                 pm.Parameters[ResourceStrings.LookupString(18712)]) > 0.001 ||
                        Math.Abs(pm.Parameters[ResourceStrings.LookupString(18922)] -
                                 pm.Parameters[ResourceStrings.LookupString(18920)]) > 0.001)
                    {
                        tempWorkstations.Add(SetupWorkstation.N1);
                        tempWorkstations.Add(SetupWorkstation.N2);
                        tempWorkstations.Add(SetupWorkstation.N3);
                        tempWorkstations.Add(SetupWorkstation.N4);
                        tempWorkstations.Add(SetupWorkstation.N6);
                        tempWorkstations.Add(SetupWorkstation.N7);
                        tempWorkstations.Add(SetupWorkstation.N8);
                        tempWorkstations.Add(SetupWorkstation.N13);
                        tempWorkstations.Add(SetupWorkstation.N18);
                        tempWorkstations.Add(SetupWorkstation.N20);
                        tempWorkstations.Add(SetupWorkstation.N28);
                    }
                    else
                    {
                        tempWorkstations.Add(SetupWorkstation.N14);
                        tempWorkstations.Add(SetupWorkstation.N15);
                        tempWorkstations.Add(SetupWorkstation.N16);
                        tempWorkstations.Add(SetupWorkstation.N22);
                        tempWorkstations.Add(SetupWorkstation.N23);
                        tempWorkstations.Add(SetupWorkstation.N24);
                        tempWorkstations.Add(SetupWorkstation.N25);
                    }

                    allCombined.Add(tempWorkstations);
                }

                // Any of four values being non-zero narrows the macro to N25 alone. Combined with
                // a first list that lacks N25, the result is empty.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18718)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18716)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18926)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18924)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N25);
                    allCombined.Add(tempWorkstations);
                }

                // Either value being non-zero adds five fixed entries, ending in N30.
                if (Math.Abs(pm.Parameters[ResourceStrings.LookupString(18914)]) > 0.001 ||
                    Math.Abs(pm.Parameters[ResourceStrings.LookupString(18930)]) > 0.001)
                {
                    tempWorkstations = new List<SetupWorkstation>();
                    tempWorkstations.Add(SetupWorkstation.N21);
                    tempWorkstations.Add(SetupWorkstation.N22);
                    tempWorkstations.Add(SetupWorkstation.N24);
                    tempWorkstations.Add(SetupWorkstation.N25);
                    tempWorkstations.Add(SetupWorkstation.N30);
                    allCombined.Add(tempWorkstations);
                }
            }
            else if (name == ResourceStrings.LookupString(19122))
            {
                // Limits the macro to N34 alone.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N34);
                allCombined.Add(tempWorkstations);
            }
            else if (name == ResourceStrings.LookupString(19083))
            {
                // Limits the macro to N28 alone.
                tempWorkstations = new List<SetupWorkstation>();
                tempWorkstations.Add(SetupWorkstation.N28);
                allCombined.Add(tempWorkstations);
            }

            // Folds the lists left to right with Enumerable.Intersect, which keeps the first
            // list's order and drops repeated entries. A single list is returned as built.
            // Example: {N14,N16,N22}, then {N16,N22,N25}, then {N22} gives {N22}.
            if (allCombined.Count > 0)
            {
                // This replaces the fallback list, so an N24 seeded earlier is dropped whenever
                // any list was collected.
                allWorkstations = allCombined[0];
                for (var idx = 1; idx < allCombined.Count; idx++)
                    allWorkstations = allWorkstations.Intersect(allCombined[idx])
                        .ToList();
            }

            // With no list collected and no fallback seeded, null is returned, which the caller
            // reads as no constraint. An empty array means no workstation suits every sub-feature.
            if (allCombined.Count == 0 && allWorkstations.Count == 0)
                return null;
            // Returns either the fallback-only list or the intersection. When the array is empty,
            // GetSetup either intersects with it or seeds from it, and in both cases the part's
            // final set becomes empty.
            return allWorkstations.ToArray();
        }

        /// <summary>
        /// Returns {N17} only for a free-angle break with a non-zero flange angle, and an empty
        /// array for everything else. It never returns null, and GetSetup relies on that when it
        /// reads Length.
        /// </summary>
        private static SetupWorkstation[] GetMachines(this PartBreak pb)
        {
            var allWorkstations = new List<SetupWorkstation>();
            // Break types other than Free_Angle leave the switch with nothing added, so they never
            // constrain the setup.
            switch (pb.Type)
            {
                case PartBreakType.Free_Angle:
                {
                    // This is an exact comparison with 0.0, so even a flange angle of 0.0001 adds
                    // N17. The macro tests use a 0.001 tolerance instead.
                    if (pb.FlangeAngle != 0.0)
                        allWorkstations.Add(SetupWorkstation.N17);
                    break;
                }
            }

            return allWorkstations.ToArray();
        }
    }
}
