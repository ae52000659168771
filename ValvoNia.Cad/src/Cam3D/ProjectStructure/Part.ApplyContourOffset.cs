/*
 * Offsets the closed contours of plate parts, builds and caches the part's graphics, checks its
 * toolings and collects its GUIDs. Two cached fields back the graphics methods: graphics holds the
 * PartObject built by the Cam3D PartGraphicsManager, and model holds a GraphicsModel cloned from a
 * beam or plate manager. The Get methods rebuild a cache when asked to or when it is null, and the
 * Set methods replace it directly. The GUID methods start from the part items' PartGuid list,
 * group it by assembly GUID and reduce it to external or internal strings, returning null instead
 * of an empty result.
 */
namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.Graphics;
    using ValvoNia.Cad.Cam3D.ProfileItems;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Graphics;
    using ValvoNia.Cad.Graphics.Managers;
    using ValvoNia.Cad.Graphics.Model;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using Jalvavel.Graphics;

    /// <summary>
    /// Class Part
    /// </summary>
    /// <seealso cref="ValvoNia.Cad.Cam3D.Cam3DList" />
    /// <seealso cref="ValvoNia.Cad.Cam3D.ICam3DItem" />
    /// <seealso cref="ICam3DItemView{PartView}" />
    /// <seealso cref="System.IEquatable{Part}" />
    public sealed partial class Part
        : Cam3DList<ICam3DItem>,
        IEquatable<Part>, ICam3DItemView<PartView>,
        ICam3DListView<PartStructuresView, PartStructureView>,
        ICam3DListView<ValvoNia.Cad.Cam3D.Toolings.PartToolingsView, ValvoNia.Cad.Cam3D.Toolings.PartToolingView>
    {
        /// <summary>
        /// Applies the contour offset.
        /// </summary>
        /// <param name="offset">The offset.</param>
        public void ApplyContourOffset(double offset)
        {
            var profileItem = this.GetProfileItem();

            if (profileItem != null && this.GetProfile() != null
                && profileItem.ProfileType == ProfileType.Plate)
            {
                // The negated comparison returns for any magnitude up to 0.01 and also for NaN,
                // since NaN > 0.01 is false; for example 0.005 returns here, while -0.02 goes on
                // to offset the contours.
                if (!(Math.Abs(offset) > 0.01))
                {
                    return;
                }

                // Stays null when the part has no toolings, which skips the loop below.
                List<ValvoNia.Cad.Cam3D.Toolings.PartContour> pcs = null;
                var toolings = this.GetToolings();
                if (toolings != null)
                {
                    pcs = toolings.Contours;
                }

                if (pcs != null && pcs.Count > 0)
                {
                    foreach (var pc in pcs)
                    {
                        var path = pc.Path3D;
                        // Only closed paths with at least one curve are offset; a null path or
                        // null curve list gives a null count, the comparison is false and the
                        // contour is skipped.
                        if (path?.Curves?.Count > 0
                            && pc.Path3D.IsOpened == false)
                        {
                            // The offset works on a clone, so the contour keeps its original path
                            // if the offset produces no curves.
                            var tmp = (Path3D)pc.Path3D.Clone();
                            // Back web contours use the negative Z axis as the normal and all
                            // other planes use positive Z.
                            var normal = pc.Plane == PartPlane.BackWeb ? Vector3D.NegativeAxisZ : Vector3D.AxisZ;
                            // Inline contours take the offset as given and every other contour
                            // type takes its negation; for offset 2, an inline contour gets +2 and
                            // an outer one gets -2.
                            ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref tmp, normal, pc.Type == PartContourType.Inline ? offset : -1d * offset, true, 0.5);
                            // The contour's path is replaced only when the offset result still has
                            // curves; otherwise the contour is left untouched.
                            if (tmp.Curves?.Count > 0)
                            {
                                pc.Path3D = tmp;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the graphics.
        /// </summary>
        public void UpdateGraphics()
        {
            // Any exception from the graphics manager is traced and not rethrown; callers then see
            // null graphics instead of an error.
            try
            {
                // Clearing the cache first means a null result from the manager also leaves
                // graphics null rather than keeping the previous object.
                this.graphics = null;
                var graphicsObject = (new ValvoNia.Cad.Cam3D.Graphics.PartGraphicsManager(this)).GetGraphicsObject();
                if (graphicsObject != null)
                {
                    // If the returned object is not a PartObject, the cast throws, the exception
                    // is traced below and graphics stays null.
                    this.graphics = (PartObject)graphicsObject;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Gets the graphics.
        /// </summary>
        /// <param name="forceUpdate">if set to <c>true</c> [force update].</param>
        /// <returns>PartObject.</returns>
        public PartObject GetGraphics(bool forceUpdate = false)
        {
            // Lazy cache: a new build happens only on request or when nothing is cached, so a
            // failed build is retried on the next call.
            if (forceUpdate || this.graphics == null)
            {
                this.UpdateGraphics();
            }

            return this.graphics;
        }

        /// <summary>
        /// Sets the graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        public void SetGraphics(PartObject graphics)
        {
            // A non-null value set here is returned by GetGraphics until a forced update replaces
            // it.
            this.graphics = graphics;
        }

        /// <summary>
        /// Gets the differential graphics.
        /// </summary>
        /// <param name="previous">The previous.</param>
        /// <param name="modifiedToolings">The modified toolings.</param>
        /// <returns>The differential graphics.</returns>
        public PartObject GetDifferentialGraphics(PartObject previous, Dictionary<ToolingType, Dictionary<int, GraphicsItemOperation>> modifiedToolings)
        {
            // A fresh manager is created for each call, and the result is not stored in the
            // graphics field.
            var manager = new ValvoNia.Cad.Cam3D.Graphics.PartGraphicsManager(this);

            // The as cast returns null instead of throwing when the manager's result is not a
            // PartObject.
            return manager.GetDifferentialGraphicsObject(previous, modifiedToolings) as PartObject;
        }

        /// <summary>
        /// Gets the graphics data.
        /// </summary>
        /// <param name="update">if set to <c>true</c> [update].</param>
        /// <returns>ValvoNia.Cad.Graphics.GraphicsData.</returns>
        public GraphicsData GetGraphicsData(bool update = true)
        {
            // The cached data source is reused only when update is false and a model exists;
            // otherwise the model is rebuilt with the default mode and level.
            if (this.model != null && !update)
            {
                return this.model.Datasource;
            }

            this.UpdateGraphicsModel(UpdateMode.Default);

            // Null when the rebuild produced no model or failed inside UpdateGraphicsModel.
            return this.model != null ? this.model.Datasource : null;
        }

        /// <summary>
        /// Gets the graphics model.
        /// </summary>
        /// <param name="updateMode">The update mode.</param>
        /// <param name="level">The level.</param>
        /// <param name="update">if set to <c>true</c> [update].</param>
        /// <returns>ValvoNia.Cad.Graphics.Model.GraphicsModel.</returns>
        public GraphicsModel GetGraphicsModel(UpdateMode updateMode = UpdateMode.Default, RepresentationLevel level = RepresentationLevel.Unknown, bool update = true)
        {
            // Unlike GetGraphics, the default here rebuilds on every call; passing update as false
            // reuses the cached model when one exists.
            if (update || this.model == null)
            {
                this.UpdateGraphicsModel(updateMode, level);
            }

            return this.model;
        }

        /// <summary>
        /// Updates the graphics model.
        /// </summary>
        /// <param name="updateMode">The update mode.</param>
        /// <param name="level">The level.</param>
        public void UpdateGraphicsModel(UpdateMode updateMode = UpdateMode.Default, RepresentationLevel level = RepresentationLevel.Unknown)
        {
            try
            {
                // The model is cleared before the rebuild; the empty catch below swallows every
                // exception without tracing, so any failure just leaves the model null.
                this.model = null;
                // GetGraphicsManager returns null for parts without a profile item or with a
                // profile type other than Beam or Plate; using accepts a null value and the check
                // below skips the update.
                using (var manager = this.GetGraphicsManager())
                {
                    if (manager != null)
                    {
                        manager.Update(updateMode, level, null);
                        if (manager.Model != null)
                        {
                            // The cached model is a clone of the manager's model, so it is a
                            // separate object from the one owned by the manager disposed at the
                            // end of the using block.
                            this.model = (GraphicsModel)manager.Model.Clone();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the graphics model.
        /// </summary>
        /// <param name="model">The model.</param>
        public void SetGraphicsModel(GraphicsModel model)
        {
            this.model = model;
        }

        /// <summary>
        /// Gets the graphics manager.
        /// </summary>
        /// <returns>GraphicsManager.</returns>
        public ValvoNia.Cad.Graphics.Managers.GraphicsManager GetGraphicsManager()
        {
            // This is the Managers PartGraphicsManager type, not the Cam3D.Graphics one used by
            // UpdateGraphics and GetDifferentialGraphics.
            ValvoNia.Cad.Graphics.Managers.PartGraphicsManager m = null;
            if (this.GetProfileItem() != null)
            {
                // GetProfileItem is called a second time here instead of reusing the earlier
                // result.
                var t = this.GetProfileItem().ProfileType;
                switch (t)
                {
                    case ProfileType.Beam:
                        m = new PartBeamGraphicsManager(this);
                        break;

                    case ProfileType.Plate:
                        m = new PartPlateGraphicsManager(this);
                        break;
                }
            }

            // Null for any profile type other than Beam and Plate.
            return m;
        }

        /// <summary>
        /// Check the part.
        /// </summary>
        /// <returns><c>true</c> if 
        /// the part is OK, <c>false</c> otherwise.
        /// </returns>
        public bool CheckPart()
        {
            ValvoNia.Cad.Cam3D.Toolings.PartToolings toolings = this.GetToolings();
            // A part without toolings counts as correct; otherwise the result comes from the
            // toolings' own check.
            return toolings == null || toolings.Check();
        }

        /// <summary>
        /// Gets the GUIDs.
        /// </summary>
        /// <returns>List{PartGuid}.</returns>
        public List<PartGuid> GetGUIDs()
        {
            // Null when PartItems is null or empty; otherwise a list that may be empty if no item
            // returns GUIDs. Duplicates are kept and the order follows the part items.
            List<PartGuid> guids = null;
            if (this.PartItems != null)
            {
                if (this.PartItems.Count > 0)
                {
                    guids = new List<PartGuid>();
                    foreach (PartItem partItem in this.PartItems)
                    {
                        List<PartGuid> guidss = partItem.GetGUIDs();
                        if (guidss != null)
                        {
                            foreach (var guid in guidss)
                            {
                                guids.Add(guid);
                            }
                        }
                    }

                    return guids;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the project GUIDs.
        /// </summary>
        /// <returns>The GUIDs of each project.</returns>
        public Dictionary<AssemblyGuid, List<PartGuid>> GetProjectGUIDs()
        {
            // Groups the part GUIDs by the GUID of their assembly item; GUIDs without an assembly
            // item or whose assembly item has no GUID are dropped, so the dictionary can be empty
            // but is not null when GetGUIDs returned a list.
            var guids = this.GetGUIDs();
            if (guids != null)
            {
                var dictionary = new Dictionary<AssemblyGuid, List<PartGuid>>();
                foreach (var guid in guids)
                {
                    var assemblyItem = guid.GetAssemblyItem();
                    if (assemblyItem != null)
                    {
                        var projectGuid = assemblyItem.GetGUID();
                        if (projectGuid != null)
                        {
                            // Keys are matched through AssemblyGuid's equality and hash code, so
                            // GUIDs of equal assembly items share one list.
                            if (!dictionary.ContainsKey(projectGuid))
                            {
                                dictionary.Add(projectGuid, new List<PartGuid>());
                            }

                            dictionary[projectGuid].Add(guid);
                        }
                    }
                }

                return dictionary;
            }

            return null;
        }

        /// <summary>
        /// Gets the GUIDs.
        /// </summary>
        /// <param name="assemblyItemId">Id of the assembly item identifier.</param>
        /// <returns>List{PartGuid}.</returns>
        public List<PartGuid> GetGUIDs(int assemblyItemId)
        {
            // Each part item adds at most one GUID for the given assembly item id; the result is
            // null only when there are no part items and may be empty otherwise.
            List<PartGuid> guids = null;
            if (this.PartItems != null)
            {
                if (this.PartItems.Count > 0)
                {
                    guids = new List<PartGuid>();
                    foreach (var partItem in this.PartItems)
                    {
                        var guid = partItem.GetGUID(assemblyItemId);
                        if (guid != null)
                        {
                            guids.Add(guid);
                        }
                    }

                    return guids;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the external GUIDs.
        /// </summary>
        /// <returns>List{System.String}.</returns>
        public List<string> GetExternalGUIDs()
        {
            // Null and empty external GUIDs are skipped, and an empty result is turned into null,
            // so callers never receive an empty list.
            var guids = new List<string>();
            var pguids = this.GetGUIDs();
            if (pguids != null)
            {
                foreach (var pguid in pguids)
                {
                    if (!string.IsNullOrEmpty(pguid.ExternalGuid))
                    {
                        guids.Add(pguid.ExternalGuid);
                    }
                }
            }

            if (guids.Count > 0)
            {
                return guids;
            }

            return null;
        }

        /// <summary>
        /// Gets the external project GUIDs.
        /// </summary>
        /// <returns>The GUIDs of each project.</returns>
        public Dictionary<string, List<string>> GetExternalProjectGUIDs()
        {
            // The keys are the projects' external GUID strings, so two assembly GUIDs with the
            // same external string merge into one list; projects without an external GUID are
            // skipped.
            var guids = new Dictionary<string, List<string>>();
            var pguids = this.GetProjectGUIDs();
            if (pguids != null)
            {
                foreach (var pguid in pguids.Keys)
                {
                    if (!string.IsNullOrEmpty(pguid.ExternalGuid))
                    {
                        if (!guids.ContainsKey(pguid.ExternalGuid))
                        {
                            guids.Add(pguid.ExternalGuid, new List<string>());
                        }

                        // A project key can end up with an empty list when none of its part GUIDs
                        // has an external GUID, and the dictionary is then still returned because
                        // it is not empty.
                        foreach (var guid in pguids[pguid])
                        {
                            if (!string.IsNullOrEmpty(guid.ExternalGuid))
                            {
                                guids[pguid.ExternalGuid].Add(guid.ExternalGuid);
                            }
                        }
                    }
                }
            }

            if (guids.Count > 0)
            {
                return guids;
            }

            return null;
        }

        /// <summary>
        /// Gets the external GUIDs.
        /// </summary>
        /// <param name="assemblyItemId">Id of the assembly item identifier.</param>
        /// <returns>List{System.String}.</returns>
        public List<string> GetExternalGUIDs(int assemblyItemId)
        {
            // Same filtering as the parameterless overload, but only over the GUIDs that the part
            // items give for one assembly item id.
            var guids = new List<string>();
            var pguids = this.GetGUIDs(assemblyItemId);
            if (pguids != null)
            {
                foreach (var pguid in pguids)
                {
                    if (!string.IsNullOrEmpty(pguid.ExternalGuid))
                    {
                        guids.Add(pguid.ExternalGuid);
                    }
                }
            }

            if (guids.Count > 0)
            {
                return guids;
            }

            return null;
        }

        /// <summary>
        /// Gets the internal GUIDs.
        /// </summary>
        /// <returns>List{System.String}.</returns>
        public List<string> GetInternalGUIDs()
        {
            // Collects the internal GUID strings of all part GUIDs, skipping null or empty values
            // and returning null instead of an empty list.
            var guids = new List<string>();
            var pguids = this.GetGUIDs();
            if (pguids != null)
            {
                foreach (var pguid in pguids)
                {
                    if (!string.IsNullOrEmpty(pguid.InternalGuid))
                    {
                        guids.Add(pguid.InternalGuid);
                    }
                }
            }

            if (guids.Count > 0)
            {
                return guids;
            }

            return null;
        }

        /// <summary>
        /// Gets the internal project GUIDs.
        /// </summary>
        /// <returns>The GUIDs of each project.</returns>
        public Dictionary<string, List<string>> GetInternalProjectGUIDs()
        {
            // Same grouping as GetExternalProjectGUIDs, keyed by the projects' internal GUID
            // strings; equal internal keys merge their lists and keys whose part GUIDs have no
            // internal GUID keep an empty list.
            var guids = new Dictionary<string, List<string>>();
            var pguids = this.GetProjectGUIDs();
            if (pguids != null)
            {
                foreach (var pguid in pguids.Keys)
                {
                    if (!string.IsNullOrEmpty(pguid.InternalGuid))
                    {
                        if (!guids.ContainsKey(pguid.InternalGuid))
                        {
                            guids.Add(pguid.InternalGuid, new List<string>());
                        }

                        foreach (var guid in pguids[pguid])
                        {
                            if (!string.IsNullOrEmpty(guid.InternalGuid))
                            {
                                guids[pguid.InternalGuid].Add(guid.InternalGuid);
                            }
                        }
                    }
                }
            }

            if (guids.Count > 0)
            {
                return guids;
            }

            return null;
        }

        /// <summary>
        /// Gets the internal GUIDs.
        /// </summary>
        /// <param name="assemblyItemId">Id of the assembly item identifier.</param>
        /// <returns>List{System.String}.</returns>
        public List<string> GetInternalGUIDs(int assemblyItemId)
        {
            // Internal GUIDs for one assembly item id, with the same null-for-empty rule as the
            // other list methods.
            var guids = new List<string>();
            var pguids = this.GetGUIDs(assemblyItemId);
            if (pguids != null)
            {
                foreach (var pguid in pguids)
                {
                    if (!string.IsNullOrEmpty(pguid.InternalGuid))
                    {
                        guids.Add(pguid.InternalGuid);
                    }
                }
            }

            if (guids.Count > 0)
            {
                return guids;
            }

            return null;
        }

        /// <summary>
        /// Gets the external IDs.
        /// </summary>
        /// <returns>List{System.String}.</returns>
        public List<string> GetExternalIDs()
        {
            // Reads the ExternalId property, not ExternalGuid, from every part GUID, skipping null
            // or empty values and returning null when none remain.
            var guids = new List<string>();
            var pguids = this.GetGUIDs();
            if (pguids != null)
            {
                foreach (var guid in pguids)
                {
                    if (!string.IsNullOrEmpty(guid.ExternalId))
                    {
                        guids.Add(guid.ExternalId);
                    }
                }
            }

            if (guids.Count > 0)
            {
                return guids;
            }

            return null;
        }
    }
}
