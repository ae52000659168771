/*
 * Splits an ordered sequence of bar items into groups of one or two and gives each two-item group
 * a pair of opposite orientation states. Compute walks the items once. For each Id it caches the
 * macro kind from GetMacroKind and the authorized states pruned by KeepPairableStates. It pairs
 * consecutive short, single-quantity items that share an Id. A second pass picks candidate states
 * from the macro kind and group type, lets ApplyRetStates set both items through
 * GetOppositeStates, assigns or clears Delta values and flags unpairable short items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;

namespace NormeLin.Plm.OptimizeCuttingView.GroupMacro
{
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    public class GroupMacroManager
    {
        /// <summary>
        /// Enumerated once per Compute call, and its order decides which items get paired, since
        /// only neighbours can join.
        /// </summary>
        private IEnumerable<IGroupMacroItem> items;

        /// <summary>
        /// Assigned to the second item of a BothMacro pair when that item has no Delta yet.
        /// </summary>
        private double defaultDelta;

        /// <summary>
        /// Both this flag and uManagement are passed unchanged to NestdetRow.IsAuthorized when
        /// collecting the states an Id may take.
        /// </summary>
        private bool r90;

        private UManagement? uManagement;

        /// <summary>
        /// Records which ends of a part carry a macro, as GetMacroKind derives it from Start and
        /// End macro positions.
        /// </summary>
        private enum MacroKind
        {
            NoMacro,
            InitialMacro,
            FinalMacro,
            BothMacro
        }

        public GroupMacroManager(IEnumerable<IGroupMacroItem> list, double defaultDelta, bool r90, UManagement? uManagement = default(UManagement?))
        {
            items = list;
            this.defaultDelta = defaultDelta;
            this.r90 = r90;
            this.uManagement = uManagement;
        }

        /// <summary>
        /// Returns the groups in input order, each holding one item or two. Throws
        /// ArgumentNullException for a null macroPredicate. Throws ArgumentOutOfRangeException when
        /// a one-sided macro pair meets a groupType other than MacroOutside or MacroInside.
        /// </summary>
        public List<GroupMacroList> Compute(double minLength, Func<PartMacro, bool> macroPredicate, GroupMacroType groupType)
        {
            if (macroPredicate == null)
            {
                throw new ArgumentNullException(global::lm.iwe(1366304));
            }
            List<GroupMacroList> list = new List<GroupMacroList>();
            // Per-Id cache of the macro kind and the pairable authorized states, with null meaning
            // no pair is possible. GetMacroKind and IsAuthorized therefore run once per Id, and
            // later items reuse the first item's result.
            Dictionary<int, Tuple<MacroKind, HashSet<ValvoNia.Base.Enums.PartRetState>>> dictionary = new Dictionary<int, Tuple<MacroKind, HashSet<ValvoNia.Base.Enums.PartRetState>>>();
            // The open group, which the current item either joins or replaces with a new group.
            GroupMacroList groupMacroList = null;
            foreach (IGroupMacroItem macroItem in items)
            {
                MacroKind kind;
                HashSet<ValvoNia.Base.Enums.PartRetState> states;
                if (!dictionary.ContainsKey(macroItem.Id))
                {
                    kind = GetMacroKind(macroItem, macroPredicate);
                    states = new HashSet<ValvoNia.Base.Enums.PartRetState>();
                    foreach (ValvoNia.Base.Enums.PartRetState state in new HashSet<ValvoNia.Base.Enums.PartRetState>
                    {
                        ValvoNia.Base.Enums.PartRetState.Normal,
                        ValvoNia.Base.Enums.PartRetState.Rotated,
                        ValvoNia.Base.Enums.PartRetState.Reversed,
                        ValvoNia.Base.Enums.PartRetState.ReversedRotated
                    })
                    {
                        if (macroItem.NestdetRow.IsAuthorized(state, r90, uManagement))
                        {
                            states.Add(state);
                        }
                    }
                    // Keeps only the states that have an authorized opposite; if none remain, the
                    // Id is marked unpairable with a null set.
                    if (!KeepPairableStates(states, kind == MacroKind.BothMacro))
                    {
                        states = null;
                    }
                    dictionary.Add(macroItem.Id, new Tuple<MacroKind, HashSet<ValvoNia.Base.Enums.PartRetState>>(kind, states));
                }
                else
                {
                    kind = dictionary[macroItem.Id].Item1;
                    states = dictionary[macroItem.Id].Item2;
                }
                // True means the item starts a new group.
                bool flag = false;
                // An item joins only as the second member, and only if it is shorter than
                // minLength, its Quantity is at most 1, and it has a macro and pairable states.
                // Example: three consecutive short items of Id 5 followed by one of Id 7 give
                // [5,5], [5], [7], because the third finds the group full.
                if (groupMacroList != null && groupMacroList.Count != 2 && !(macroItem.Length >= minLength) && macroItem.Quantity <= 1 && states != null && kind != MacroKind.NoMacro)
                {
                    if (groupMacroList.Count == 1)
                    {
                        // The first member must share the Id, and so the kind and states, and must
                        // itself have Quantity at most 1; its length is not checked.
                        if (groupMacroList[0].Id != macroItem.Id || groupMacroList[0].Quantity > 1)
                        {
                            flag = true;
                        }
                    }
                    else
                    {
                        // Unreachable while every new group receives its item at once, so an empty
                        // group here means that invariant was broken.
                        throw new InvalidOperationException();
                    }
                }
                else
                {
                    flag = true;
                }
                if (flag)
                {
                    groupMacroList = new GroupMacroList();
                    list.Add(groupMacroList);
                }
                groupMacroList.Add(macroItem);
            }
            // Second pass, which assigns states and deltas now that the groups are fixed.
            foreach (GroupMacroList group in list)
            {
                if (group.Count == 2)
                {
                    // The first item of a pair never carries a delta.
                    group[0].Delta = null;
                    MacroKind kind = dictionary[group[0].Id].Item1;
                    HashSet<ValvoNia.Base.Enums.PartRetState> authorized = dictionary[group[0].Id].Item2;
                    if (kind == MacroKind.NoMacro)
                    {
                        group[1].Delta = null;
                        continue;
                    }
                    // Candidate states for the first item. A one-sided macro limits it to the
                    // Normal/Rotated side or the Reversed/ReversedRotated side, depending on which
                    // end holds the macro and on groupType. BothMacro allows all four.
                    HashSet<ValvoNia.Base.Enums.PartRetState> intersection = new HashSet<ValvoNia.Base.Enums.PartRetState>();
                    if (kind != MacroKind.BothMacro)
                    {
                        if (kind == MacroKind.InitialMacro)
                        {
                            switch (groupType)
                            {
                            case GroupMacroType.MacroOutside:
                                intersection.Add(ValvoNia.Base.Enums.PartRetState.Normal);
                                intersection.Add(ValvoNia.Base.Enums.PartRetState.Rotated);
                                break;
                            case GroupMacroType.MacroInside:
                                intersection.Add(ValvoNia.Base.Enums.PartRetState.Reversed);
                                intersection.Add(ValvoNia.Base.Enums.PartRetState.ReversedRotated);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException(global::lm.iwe(1366286));
                            }
                        }
                        else if (kind == MacroKind.FinalMacro)
                        {
                            switch (groupType)
                            {
                            case GroupMacroType.MacroOutside:
                                intersection.Add(ValvoNia.Base.Enums.PartRetState.Reversed);
                                intersection.Add(ValvoNia.Base.Enums.PartRetState.ReversedRotated);
                                break;
                            case GroupMacroType.MacroInside:
                                intersection.Add(ValvoNia.Base.Enums.PartRetState.Normal);
                                intersection.Add(ValvoNia.Base.Enums.PartRetState.Rotated);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException(global::lm.iwe(1366286));
                            }
                        }
                    }
                    else
                    {
                        intersection.Add(ValvoNia.Base.Enums.PartRetState.Normal);
                        intersection.Add(ValvoNia.Base.Enums.PartRetState.Rotated);
                        intersection.Add(ValvoNia.Base.Enums.PartRetState.Reversed);
                        intersection.Add(ValvoNia.Base.Enums.PartRetState.ReversedRotated);
                    }
                    // Rebuilds the set with the item's current state added first. ApplyRetStates
                    // takes the first usable candidate in enumeration order, so this puts the
                    // current state ahead of the others.
                    if (intersection.Contains(group[0].RetState))
                    {
                        ValvoNia.Base.Enums.PartRetState[] array = intersection.ToArray();
                        intersection = new HashSet<ValvoNia.Base.Enums.PartRetState>();
                        intersection.Add(group[0].RetState);
                        intersection.UnionWith(array);
                    }
                    // Mutates intersection, and leaves both items unchanged when no candidate has
                    // an authorized opposite.
                    ApplyRetStates(group, intersection, authorized, kind == MacroKind.BothMacro);
                    // Only BothMacro pairs keep a delta on the second item; an existing value is
                    // preserved, otherwise defaultDelta is used.
                    if (kind == MacroKind.BothMacro)
                    {
                        if (!group[1].Delta.HasValue)
                        {
                            group[1].Delta = defaultDelta;
                        }
                    }
                    else
                    {
                        group[1].Delta = null;
                    }
                    continue;
                }
                // A lone item never has a delta. If it has a macro and is below minLength it could
                // not be paired, so its group is flagged.
                if (group.Count == 1)
                {
                    MacroKind kind = dictionary[group[0].Id].Item1;
                    group[0].Delta = null;
                    if (kind != MacroKind.NoMacro && group[0].Length < minLength)
                    {
                        group.Error = true;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Narrows candidates to the authorized states, mutating the caller's set. It then takes
        /// the first candidate with an authorized opposite: group[0] gets that state and group[1]
        /// the first opposite found. Example: candidates {Normal, Rotated}, authorized {Rotated,
        /// ReversedRotated}, bothMacro true. Rotated's opposite ReversedRotated survives, so the
        /// items become Rotated and ReversedRotated. The group must hold two items.
        /// </summary>
        private static void ApplyRetStates(List<IGroupMacroItem> group, HashSet<ValvoNia.Base.Enums.PartRetState> candidates, HashSet<ValvoNia.Base.Enums.PartRetState> authorized, bool bothMacro = false)
        {
            candidates.IntersectWith(authorized);
            if (candidates.Count <= 0)
            {
                return;
            }
            foreach (ValvoNia.Base.Enums.PartRetState state in candidates)
            {
                HashSet<ValvoNia.Base.Enums.PartRetState> opposite = GetOppositeStates(state, bothMacro);
                opposite.IntersectWith(authorized);
                if (opposite.Count <= 0)
                {
                    continue;
                }
                group[0].SetRetState(state);
                group[1].SetRetState(opposite.First());
                return;
            }
        }

        /// <summary>
        /// Scans the macros of the first part reached through the item's manager, and a null link
        /// in that chain yields NoMacro. Only macros accepted by macroPredicate count. The loop
        /// stops once both a Start and an End macro have been seen.
        /// </summary>
        private static MacroKind GetMacroKind(IGroupMacroItem macroItem, Func<PartMacro, bool> macroPredicate)
        {
            if (macroItem == null)
            {
                throw new ArgumentNullException(global::lm.iwe(1367545));
            }
            if (macroPredicate == null)
            {
                throw new ArgumentNullException(global::lm.iwe(1368085));
            }
            bool initial = false;
            bool final = false;
            if (macroItem.GetManager() != null && macroItem.GetManager().Cam3D != null && macroItem.GetManager().Cam3D.ProjectStructure.Parts != null && macroItem.GetManager().Cam3D.ProjectStructure.Parts.GetFirst() != null && macroItem.GetManager().Cam3D.ProjectStructure.Parts.GetFirst().GetToolings() != null && macroItem.GetManager().Cam3D.ProjectStructure.Parts.GetFirst().GetToolings()
                .Macros != null)
            {
                foreach (PartMacro macro in macroItem.GetManager().Cam3D.ProjectStructure.Parts.GetFirst().GetToolings().Macros)
                {
                    if (macroPredicate(macro))
                    {
                        if (macro.GetPosition() == PartMacroPosition.Start)
                        {
                            initial = true;
                        }
                        else if (macro.GetPosition() == PartMacroPosition.End)
                        {
                            final = true;
                        }
                    }
                    if (initial & final)
                    {
                        break;
                    }
                }
            }
            if (initial & final)
            {
                return MacroKind.BothMacro;
            }
            if (initial)
            {
                return MacroKind.InitialMacro;
            }
            if (final)
            {
                return MacroKind.FinalMacro;
            }
            return MacroKind.NoMacro;
        }

        /// <summary>
        /// Keeps in states only those with at least one opposite also in states, mutating the set,
        /// and returns whether any remain. Fewer than two states clears the set and returns false.
        /// Example: {Rotated, Reversed} stays intact when bothMacro is false, since Rotated opposes
        /// Reversed. It empties when bothMacro is true, since Rotated then opposes only
        /// ReversedRotated and Reversed only Normal.
        /// </summary>
        private static bool KeepPairableStates(HashSet<ValvoNia.Base.Enums.PartRetState> states, bool bothMacro)
        {
            HashSet<ValvoNia.Base.Enums.PartRetState> intersection = new HashSet<ValvoNia.Base.Enums.PartRetState>();
            if (states.Count >= 2)
            {
                foreach (ValvoNia.Base.Enums.PartRetState state in states)
                {
                    HashSet<ValvoNia.Base.Enums.PartRetState> next = GetOppositeStates(state, bothMacro);
                    next.IntersectWith(states);
                    if (next.Count > 0)
                    {
                        intersection.Add(state);
                    }
                }
                states.IntersectWith(intersection);
                return intersection.Count > 0;
            }
            states.Clear();
            return false;
        }

        /// <summary>
        /// Normal pairs with Reversed, and Rotated with ReversedRotated, in both directions. The
        /// crossed pairs Normal–ReversedRotated and Rotated–Reversed are added only when bothMacro
        /// is false. Each call returns a new set that callers may mutate, and an unlisted state
        /// gives an empty set.
        /// </summary>
        private static HashSet<ValvoNia.Base.Enums.PartRetState> GetOppositeStates(ValvoNia.Base.Enums.PartRetState state, bool bothMacro = false)
        {
            HashSet<ValvoNia.Base.Enums.PartRetState> result = new HashSet<ValvoNia.Base.Enums.PartRetState>();
            switch (state)
            {
            case ValvoNia.Base.Enums.PartRetState.Normal:
                result.Add(ValvoNia.Base.Enums.PartRetState.Reversed);
                if (!bothMacro)
                {
                    result.Add(ValvoNia.Base.Enums.PartRetState.ReversedRotated);
                }
                break;
            case ValvoNia.Base.Enums.PartRetState.Rotated:
                if (!bothMacro)
                {
                    result.Add(ValvoNia.Base.Enums.PartRetState.Reversed);
                }
                result.Add(ValvoNia.Base.Enums.PartRetState.ReversedRotated);
                break;
            case ValvoNia.Base.Enums.PartRetState.Reversed:
                result.Add(ValvoNia.Base.Enums.PartRetState.Normal);
                if (!bothMacro)
                {
                    result.Add(ValvoNia.Base.Enums.PartRetState.Rotated);
                }
                break;
            case ValvoNia.Base.Enums.PartRetState.ReversedRotated:
                if (!bothMacro)
                {
                    result.Add(ValvoNia.Base.Enums.PartRetState.Normal);
                }
                result.Add(ValvoNia.Base.Enums.PartRetState.Rotated);
                break;
            }
            return result;
        }
    }
}
