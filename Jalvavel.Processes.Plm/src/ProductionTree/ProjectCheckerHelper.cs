/*
 * Checks and edits a production tree in which transforms turn one input bar reference into several
 * output references, all linked by id strings inside the batches of a fabrication job. Parent and
 * child transforms are found by matching one transform's output ref ids against another's input
 * ref id, scanning batch.Transforms on each call. The extension overloads of GetMachine and GetBar
 * resolve the object behind a ref once and cache it on the ref, and GetBarRefLink relies on this
 * to fill those caches for a whole job. CleanMefObjects first drops unused bars with negative
 * numeric ids. It then has the nested BarIdHelper walk each batch from its root refs to build a
 * table from old ids to counter-based ids, and writes that table back into bars, refs, bar names
 * and transform ids.
 */
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.ProductionTree
{
    public static class ProjectCheckerHelper
    {
        /// <summary>
        /// Looks up the machine by MachineName only while InternalMachine is null, so later calls
        /// return the cached machine even for a different project. A failed lookup leaves the cache
        /// null and is repeated on the next call, and a blank MachineName makes the name lookup
        /// throw ArgumentNullException.
        /// </summary>
        public static Machine GetMachine(this TransformMachine transformMachine, Project project)
        {
            if (transformMachine is null)
            {
                throw new ArgumentNullException(global::abc.lch(13099));
            }

            if (project is null)
            {
                throw new ArgumentNullException(global::abc.lch(13107));
            }

            if (transformMachine.InternalMachine is null)
            {
                transformMachine.InternalMachine = GetMachine(project, transformMachine.MachineName);
            }

            return transformMachine.InternalMachine;
        }

        /// <summary>
        /// Resolves the ref through BarRefId only while InternalBar is null, so a ref keeps the bar
        /// of the first batch it was resolved against. A null result is not cached, and a blank
        /// BarRefId throws ArgumentNullException from the id lookup.
        /// </summary>
        public static Bar GetBar(this BarRef barRef, Batch batch)
        {
            if (barRef is null)
            {
                throw new ArgumentNullException(global::abc.lch(13003));
            }

            if (batch is null)
            {
                throw new ArgumentNullException(global::abc.lch(13019));
            }

            if (barRef.InternalBar is null)
            {
                barRef.InternalBar = GetBar(batch, barRef.BarRefId);
            }

            return barRef.InternalBar;
        }

        /// <summary>
        /// A limit of zero or less disables that check, and the comparisons are strict, so a length
        /// equal to the limit passes. With BarMaxLen 6000, an input of 6500 returns false, while
        /// BarMaxLenExit 0 leaves the outputs unchecked. An empty output list throws even when both
        /// limits are disabled.
        /// </summary>
        public static bool CheckLength(Machine machine, Bar inBar, List<Bar> outBars)
        {
            if (machine is null)
            {
                throw new ArgumentNullException(global::abc.lch(13009));
            }

            if (inBar is null)
            {
                throw new ArgumentNullException(global::abc.lch(12939));
            }

            if (outBars is null)
            {
                throw new ArgumentNullException(global::abc.lch(12929));
            }

            if (outBars.Count == 0)
            {
                throw new ArgumentException(global::abc.lch(12929));
            }

            if (machine.BarMaxLen > 0)
            {
                if (inBar.Length > machine.BarMaxLen)
                {
                    return false;
                }
            }

            if (machine.BarMaxLenExit > 0)
            {
                foreach (Bar bar in outBars)
                {
                    if (bar.Length > machine.BarMaxLenExit)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Adds one Length error per failing transform, in batch order. A ref that resolves to no
        /// bar throws InvalidOperationException. A machine name not found in the layout passes a
        /// null machine to CheckLength, which throws ArgumentNullException, and a transform with no
        /// outputs makes CheckLength throw ArgumentException.
        /// </summary>
        public static List<TransformError> GetTranformWithError(Project project, Batch batch, ProjectCheck check)
        {
            if (project is null)
            {
                throw new ArgumentNullException(global::abc.lch(12981));
            }

            if (batch is null)
            {
                throw new ArgumentNullException(global::abc.lch(12877));
            }

            List<TransformError> errors = new List<TransformError>();
            // This is a flags test; only the CheckLength check is run here, and other flags return no
            // errors.
            if ((check & ProjectCheck.CheckLength) > 0)
            {
                foreach (Transform transform in batch.Transforms)
                {
                    // The result is cached on transform.Machine, so each later check of this
                    // transform reuses it.
                    Machine machine = GetMachine(transform.Machine, project);
                    Bar inBar = GetBar(transform.InBar, batch);
                    if (inBar == null)
                    {
                        throw new InvalidOperationException();
                    }

                    List<Bar> outBars = new List<Bar>();
                    foreach (BarRef barRef in transform.OutBars)
                    {
                        Bar bar = GetBar(barRef, batch);
                        if (bar == null)
                        {
                            throw new InvalidOperationException();
                        }

                        outBars.Add(bar);
                    }

                    if (!CheckLength(machine, inBar, outBars))
                    {
                        TransformError transformError = new TransformError(transform, TransformErrorType.Length);
                        errors.Add(transformError);
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Results follow the order of the output refs, then batch order. A transform whose input
        /// matches two outputs of this transform is listed twice.
        /// </summary>
        public static List<Transform> GetChildTransform(Batch batch, Transform transform)
        {
            if (batch is null)
            {
                throw new ArgumentNullException(global::abc.lch(12867));
            }

            if (transform is null)
            {
                throw new ArgumentNullException(global::abc.lch(12880));
            }

            List<Transform> transforms = new List<Transform>();
            foreach (BarRef barRef in transform.OutBars)
            {
                foreach (Transform potentialChild in batch.Transforms)
                {
                    if (potentialChild.InBar.BarRefId == barRef.BarRefId)
                    {
                        transforms.Add(potentialChild);
                    }
                }
            }

            return transforms;
        }

        /// <summary>
        /// Returns the first transform in batch order whose outputs include this transform's input
        /// id, or null when no transform produces it.
        /// </summary>
        public static Transform GetParentTransform(Batch batch, Transform transform)
        {
            if (batch is null)
            {
                throw new ArgumentNullException(global::abc.lch(12906));
            }

            if (transform is null)
            {
                throw new ArgumentNullException(global::abc.lch(12903));
            }

            foreach (Transform potentialParent in batch.Transforms)
            {
                foreach (BarRef barRef in potentialParent.OutBars)
                {
                    if (barRef.BarRefId == transform.InBar.BarRefId)
                    {
                        return potentialParent;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Removes the transform and its whole subtree, then walks upward and removes each parent
        /// left with no children. For a chain A→B→C, removing C leaves B childless, so B is
        /// removed, then A, and the whole chain disappears.
        /// </summary>
        public static void RemoveTransform(Batch batch, Transform transform)
        {
            if (batch is null)
            {
                throw new ArgumentNullException(global::abc.lch(12808));
            }

            if (transform is null)
            {
                throw new ArgumentNullException(global::abc.lch(12818));
            }

            // Children are collected before the transform leaves the batch; the child lookup
            // depends only on ids.
            List<Transform> children = GetChildTransform(batch, transform);
            batch.Transforms.Remove(transform);
            foreach (Transform child in children)
            {
                RemoveTransform(batch, child);
            }

            // The transform is already out of batch.Transforms here, so the child count below no
            // longer includes it. For the same reason, a child's recursive call above does not
            // find this transform as its parent.
            Transform parent = GetParentTransform(batch, transform);
            if (parent != null)
            {
                if (GetChildTransform(batch, parent).Count == 0)
                {
                    RemoveTransform(batch, parent);
                }
            }
        }

        /// <summary>
        ///     Removes unused bars with negative ids and replaces the
        ///     negative ids of the remaining bars with new ones.
        /// </summary>
        /// <param name="fabricationJob">Project to clean from mef properties.</param>
        public static void CleanMefObjects(FabricationJob fabricationJob)
        {

            if (fabricationJob is null)
            {
                throw new ArgumentNullException(global::abc.lch(12854));
            }

            // Built before any bar is removed. It maps each ref id to every ref object carrying
            // it, across all batches, so the renaming below reaches refs in each batch. Building
            // it also fills the InternalBar cache of every ref.
            BarRefLink barRefLink = GetBarRefLink(fabricationJob);
            // Groups the kept negative-id bars by id text across all batches, so equal ids in
            // different batches receive the same new id.
            Dictionary<string, HashSet<Bar>> normalMef = new Dictionary<string, HashSet<Bar>>();
            // Receives every transform of every batch, not only those linked to renamed bars, so
            // each TrfId is rebuilt whenever a lookup table is produced.
            HashSet<Transform> changedTransforms = new HashSet<Transform>();
            List<Bar> toRemoveBars;
            List<BarRef> toRemoveBarRef;
            foreach (Batch batch in fabricationJob.Batches)
            {
                toRemoveBars = new List<Bar>();
                toRemoveBarRef = new List<BarRef>();

                foreach (Bar bar in batch.AllBars)
                {
                    int intBarId = 0;
                    // Ids that are not integers, and ids of zero or above, are left untouched.
                    if (int.TryParse(bar.BarId, out intBarId))
                    {
                        if (intBarId < 0)
                        {
                            // The key is the parsed number written back as text, so "-07" and "-7"
                            // fall into the same group under "-7".
                            string barString = intBarId.ToString();
                            if (BarUsed(bar, batch))
                            {
                                // First check if the bar is also used in a tranform.
                                // In that case we update the bar id later.
                                // Just store the bar in the correct list
                                HashSet<Bar> normalList = null;
                                if (normalMef.ContainsKey(barString))
                                {
                                    normalList = normalMef[barString];
                                }
                                else
                                {
                                    normalList = new HashSet<Bar>();
                                    normalMef.Add(barString, normalList);
                                }

                                if (!normalList.Contains(bar))
                                {
                                    normalList.Add(bar);
                                }
                            }
                            else
                            {
                                // Not used in transform we can remove the bar
                                // And all its references plus if its just used as a leaf the leaf bars
                                toRemoveBars.Add(bar);
                                // Only leaf refs are dropped; an unused bar has no matching ref in
                                // any transform, so transforms need no change.
                                foreach (BarRef barRef in batch.LeafBars)
                                {
                                    if (barRef.BarRefId == bar.BarId)
                                    {
                                        if (!toRemoveBarRef.Contains(barRef))
                                        {
                                            toRemoveBarRef.Add(barRef);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Removal waits until the scan has finished, so AllBars is not changed while
                // foreach enumerates it.
                foreach (Bar bar in toRemoveBars)
                {
                    batch.AllBars.Remove(bar);
                }

                foreach (BarRef barRef in toRemoveBarRef)
                {
                    batch.LeafBars.Remove(barRef);
                }
                // Collected after the removals, so only transforms still in the batch are
                // recorded.
                foreach (Transform tf in batch.Transforms)
                {
                    if (!changedTransforms.Contains(tf))
                    {
                        changedTransforms.Add(tf);
                    }
                }
            }

            // The table is computed from the root refs after the removals above, so refs to
            // removed leaves get no number.
            BarIdHelper helper = new BarIdHelper(fabricationJob);
            Dictionary<string, string> barIdLut = helper.GetBarIdLut();
            // Null means every table entry already maps to itself, and nothing is rewritten.
            if (barIdLut != null)
            {
                // Update all normal objects
                foreach (KeyValuePair<string, HashSet<Bar>> keyValuePair in normalMef)
                {
                    // Each kept negative id must have been reached from a root ref by BarIdHelper;
                    // otherwise this indexer throws KeyNotFoundException.
                    string newId = barIdLut[keyValuePair.Key];
                    foreach (Bar bar in keyValuePair.Value)
                    {
                        bar.BarId = newId;
                        // The number is the text from the third character up to the first
                        // underscore. When it is negative, every occurrence of that text in the
                        // name is replaced by its table value, not only the first one.
                        if (bar.Name.StartsWith(global::abc.lch(12692)))
                        {
                            string oldName = bar.Name.Substring(2, bar.Name.IndexOf('_') - 2);
                            int intOldName = 0;
                            if (int.TryParse(oldName, out intOldName))
                            {
                                if (intOldName < 0)
                                {
                                    bar.Name = bar.Name.Replace(oldName, barIdLut[oldName]);
                                }
                            }
                        }
                    }

                    // Refs with no stored bar still receive the new id because they are found
                    // through the link built before the removals.
                    if (barRefLink.ContainsKey(keyValuePair.Key))
                    {
                        foreach (BarRef barRef in barRefLink[keyValuePair.Key])
                        {
                            barRef.BarRefId = newId;
                        }
                    }
                }

                // Update all ids in transforms.
                foreach (Transform tf in changedTransforms)
                {
                    // The last part of the id is either this fixed text, when the current TrfId
                    // already contains it, or the first output ref id. The second case needs at
                    // least one output ref.
                    string target = global::abc.lch(12695);
                    if (!tf.TrfId.Contains(global::abc.lch(12695)))
                    {
                        target = tf.OutBars[0].BarRefId;
                    }

                    // The input ref id used here already carries its new value, since the refs
                    // were renamed above.
                    tf.TrfId = string.Format(global::abc.lch(12713), tf.Machine.MachineName, tf.InBar.BarRefId, target);
                }
            }
        }

        /// <summary>
        /// Gets bar refs which would be created if the selected bar ref is splitted.
        /// </summary>
        /// <param name="batch">Batch where the bar is located.</param>
        /// <param name="barRef">Bar ref for which the child refs should be returned.</param>
        /// <returns>List of child refs.</returns>
        public static List<BarRef> GetChildBarRef(Batch batch, BarRef barRef)
        {
            if (batch is null)
            {
                throw new ArgumentNullException(global::abc.lch(14058));
            }

            if (barRef is null)
            {
                throw new ArgumentNullException(global::abc.lch(14071));
            }

            List<BarRef> barRefs = new List<BarRef>();
            foreach (Transform transform in batch.Transforms)
            {
                if (transform.InBar.BarRefId == barRef.BarRefId)
                {
                    foreach (BarRef child in transform.OutBars)
                    {
                        barRefs.Add(child);
                    }
                }
            }

            return barRefs;
        }

        /// <summary>
        /// True as soon as any transform in the batch names the bar's id as its input or as one of
        /// its outputs.
        /// </summary>
        public static bool BarUsed(Bar bar, Batch batch)
        {
            if (bar is null)
            {
                throw new ArgumentNullException(global::abc.lch(13997));
            }

            if (batch is null)
            {
                throw new ArgumentNullException(global::abc.lch(13920));
            }

            foreach (Transform transform in batch.Transforms)
            {
                if (BarUsed(bar, transform))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares the ref id strings with the bar id exactly, so differently written forms of the
        /// same number do not match.
        /// </summary>
        public static bool BarUsed(Bar bar, Transform transform)
        {
            if (bar is null)
            {
                throw new ArgumentNullException(global::abc.lch(13926));
            }

            if (transform is null)
            {
                throw new ArgumentNullException(global::abc.lch(13946));
            }

            if (transform.InBar.BarRefId == bar.BarId)
            {
                return true;
            }

            foreach (BarRef barRef in transform.OutBars)
            {
                if (barRef.BarRefId == bar.BarId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the input, output, root and leaf refs of each batch. Each ref is also resolved
        /// against its own batch only to fill its InternalBar cache; the returned bar is not used.
        /// </summary>
        public static BarRefLink GetBarRefLink(FabricationJob fabricationJob)
        {
            if (fabricationJob is null)
            {
                throw new ArgumentNullException(global::abc.lch(13940));
            }

            BarRefLink barRefLink = new BarRefLink();
            foreach (Batch batch in fabricationJob.Batches)
            {
                foreach (Transform transform in batch.Transforms)
                {
                    barRefLink.AddBarRef(transform.InBar);
                    GetBar(transform.InBar, batch);
                    foreach (BarRef barRef in transform.OutBars)
                    {
                        barRefLink.AddBarRef(barRef);
                        GetBar(barRef, batch);
                    }
                }

                foreach (BarRef barRef in batch.RootBars)
                {
                    barRefLink.AddBarRef(barRef);
                    GetBar(barRef, batch);
                }

                foreach (BarRef barRef in batch.LeafBars)
                {
                    barRefLink.AddBarRef(barRef);
                    GetBar(barRef, batch);
                }
            }

            return barRefLink;
        }

        /// <summary>
        /// Checks if the barRef with the given id is used as leaf on the cutting list
        /// </summary>
        public static bool IsLeafBar(Batch batch, string barRefId)
        {
            if (batch is null)
            {
                throw new ArgumentNullException(global::abc.lch(13827));
            }

            foreach (BarRef barRef in batch.LeafBars)
            {
                if (barRef.BarRefId == barRefId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the machine with the given name in the project
        /// </summary>
        /// <param name="project">Project to get the machine from.</param>
        /// <param name="machineName">Name of the required machine.</param>
        /// <returns></returns>
        public static Machine GetMachine(Project project, string machineName)
        {
            if (project is null)
            {
                throw new ArgumentNullException(global::abc.lch(13849));
            }

            if (string.IsNullOrWhiteSpace(machineName))
            {
                throw new ArgumentNullException(global::abc.lch(13841));
            }

            foreach (Machine machine in project.Layout.Machines)
            {
                if (machine.Name == machineName)
                {
                    return machine;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets a bar from the batch which matches the given id.
        /// </summary>
        /// <param name="batch">Batch to get the bar from.</param>
        /// <param name="barId">Id of bar which should be returned.</param>
        /// <returns></returns>
        public static Bar GetBar(Batch batch, string barId)
        {
            if (batch is null)
            {
                throw new ArgumentNullException(global::abc.lch(13869));
            }

            if (string.IsNullOrWhiteSpace(barId))
            {
                throw new ArgumentNullException(global::abc.lch(13859));
            }

            foreach (Bar bar in batch.AllBars)
            {
                if (bar.BarId == barId)
                {
                    return bar;
                }
            }

            return null;
        }

        /// <summary>
        /// Helper class to replace neg. bar ids with positive ones.
        /// </summary>
        private class BarIdHelper
        {
            /// <summary>
            /// Read only by GetBarIdLut, which walks every batch of this job.
            /// </summary>
            private FabricationJob fabricationJob;

            /// <summary>
            /// Holds the last number handed out; it runs across all batches, so new ids are unique
            /// within the job.
            /// </summary>
            private int barIdCounter;

            /// <summary>
            /// Replaced on each GetBarIdLut call and filled by the recursive AddBarRef calls.
            /// </summary>
            private Dictionary<string, string> barIdLut;

            public BarIdHelper(FabricationJob fabricationJob)
            {
                this.fabricationJob = fabricationJob;
            }

            /// <summary>
            /// Gets a lookup table which maps an neg bar id to a new positive one.
            /// </summary>
            /// <returns>Lookup table.</returns>
            public Dictionary<string, string> GetBarIdLut()
            {
                // The reset makes each call number from 1. With a root R whose children are a
                // (normal) and b (leaf), and where a has a leaf child c, the depth-first walk
                // gives a "1", c "2", b "3". R itself gets no entry.
                this.barIdCounter = 0;
                this.barIdLut = new Dictionary<string, string>();
                foreach (Batch batch in fabricationJob.Batches)
                {
                    foreach (BarRef barRef in batch.RootBars)
                    {
                        this.AddBarRef(batch, null, barRef, BarIdHelper.BarRefNugget.Root);
                    }
                }

                // For example, {"1":"1","2":"2"} is rejected because the ids are already in
                // counter form.
                if (BarIdHelper.IsOkId(this.barIdLut))
                {
                    return barIdLut;
                }

                return null;
            }

            /// <summary>
            /// "Traverses" the transform chain and fill the bar id lut.
            /// </summary>
            /// <param name="batch">>Batch where bar is located.</param>
            /// <param name="parent">Parent ref.</param>
            /// <param name="barRef">Current bar ref.</param>
            /// <param name="nugget">Bar ref nugget</param>
            /// <exception cref="System.InvalidOperationException"></exception>
            /// <exception cref="ArgumentNullException"></exception>
            /// <exception cref="ArgumentNullException"></exception>
            private void AddBarRef(Batch batch, BarRef parent, BarRef barRef, BarIdHelper.BarRefNugget nugget)
            {
                if (batch is null)
                {
                    throw new ArgumentNullException(global::abc.lch(13881));
                }

                if (barRef is null)
                {
                    throw new ArgumentNullException(global::abc.lch(13472));
                }

                // A leaf whose bar name carries a negative number maps that number to the parent's
                // current ref id, not to the parent's new number. A leaf with parent "P" and the
                // number "-3" in its name gives "-3" → "P".
                if (nugget == BarIdHelper.BarRefNugget.Leaf)
                {
                    if (!this.barIdLut.ContainsKey(barRef.BarRefId))
                    {
                        Bar bar = GetBar(barRef, batch);
                        if (bar.Name.StartsWith(global::abc.lch(13479)))
                        {
                            if (parent == null)
                            {
                                throw new InvalidOperationException(global::abc.lch(13498));
                            }

                            // As in the renaming pass, the number is the text from the third
                            // character to the first underscore.
                            string barNum = bar.Name.Substring(2, bar.Name.IndexOf('_') - 2);
                            int intbarNum = 0;
                            if (int.TryParse(barNum, out intbarNum))
                            {
                                if (intbarNum < 0)
                                {
                                    // This entry is made before the counter step below, so a leaf
                                    // whose own id equals the number in its name keeps the
                                    // parent's id instead of a counter value.
                                    if (!this.barIdLut.ContainsKey(barNum))
                                    {
                                        this.barIdLut.Add(barNum, parent.BarRefId);
                                    }
                                }
                            }
                        }
                    }
                }

                if (nugget == BarIdHelper.BarRefNugget.Normal || nugget == BarIdHelper.BarRefNugget.Leaf)
                {
                    // The first visit wins, so a ref reached again through another branch or batch
                    // keeps its first value. The value is the counter, so the third new id
                    // is "3".
                    if (!this.barIdLut.ContainsKey(barRef.BarRefId))
                    {
                        this.barIdCounter++;
                        this.barIdLut.Add(barRef.BarRefId, this.barIdCounter.ToString());
                    }
                }

                if (nugget == BarIdHelper.BarRefNugget.Root || nugget == BarIdHelper.BarRefNugget.Normal)
                {
                    // A child counts as a leaf only when its id appears in the batch's LeafBars;
                    // any other child is treated as normal and descended into.
                    foreach (BarRef childRef in ProjectCheckerHelper.GetChildBarRef(batch, barRef))
                    {
                        BarIdHelper.BarRefNugget childNugget = BarIdHelper.BarRefNugget.Normal;
                        if (ProjectCheckerHelper.IsLeafBar(batch, childRef.BarRefId))
                        {
                            childNugget = BarIdHelper.BarRefNugget.Leaf;
                        }

                        this.AddBarRef(batch, barRef, childRef, childNugget);
                    }
                }
            }

            /// <summary>
            /// Checks if the id lut contains an entry whose key differs from its value.
            /// </summary>
            /// <param name="dict">Dictionary to check.</param>
            /// <returns>True if at least one key is mapped to a different value, otherwise false.</returns>
            /// <exception cref="ArgumentNullException"></exception>
            private static bool IsOkId(Dictionary<string, string> dict)
            {
                if (dict is null)
                {
                    throw new ArgumentNullException(global::abc.lch(13320));
                }

                foreach (KeyValuePair<string, string> keyValuePair in dict)
                {
                    if (keyValuePair.Key != keyValuePair.Value)
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Categories a bar ref as root, leaf or "normal".
            /// </summary>
            internal enum BarRefNugget
            {
                Normal,
                Root,
                Leaf,
            }
        }

        /// <summary>
        /// Maps a ref id to the set of ref objects that carry it, so every ref with one id can be
        /// renamed together.
        /// </summary>
        public class BarRefLink : Dictionary<string, HashSet<BarRef>>
        {
            public BarRefLink() : base()
            {
            }

            /// <summary>
            /// The entry for a new id is created on first use; adding the same ref object again
            /// leaves the set unchanged.
            /// </summary>
            public void AddBarRef(BarRef barRef)
            {
                if (barRef is null)
                {
                    throw new ArgumentNullException(global::abc.lch(13316));
                }

                HashSet<BarRef> list = null;
                if (ContainsKey(barRef.BarRefId))
                {
                    list = this[barRef.BarRefId];
                }
                else
                {
                    list = new HashSet<BarRef>();
                    this.Add(barRef.BarRefId, list);
                }

                if (!list.Contains(barRef))
                {
                    list.Add(barRef);
                }
            }
        }
    }
}
