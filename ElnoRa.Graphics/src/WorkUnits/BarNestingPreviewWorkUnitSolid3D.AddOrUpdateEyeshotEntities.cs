/*
 * Turns the text solids of one work area's solid collection into Eyeshot entities, colours them
 * and stores them under the work-area id. All three dictionaries are keyed by that id. The method
 * leaves early when the id is negative, when data is missing or empty, when an entry for the id
 * already exists, when the progress bar cannot refresh or update, or when the user cancels.
 */
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Base;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using devDept.Eyeshot.Entities;


namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Source data per work-area id; when it is null, nothing is built.
        /// </summary>
        Dictionary<int, SolidCollectionData> denormalizedDataToEyeshotDictionary = null;
        Dictionary<int, List<devDept.Eyeshot.Entities.Solid>> eyeshotWorkAreas = null;
        /// <summary>
        /// Created lazily; it records the ids that have already been processed.
        /// </summary>
        Dictionary<int, List<Entity>> listOfEyeshotEntitiesForWorkArea = null;

        #region Private Methods

        #region Eyeshot entities

        /// <summary>
        /// Add or update entities in Eyeshot setup.
        /// </summary>
        private void AddOrUpdateEyeshotEntities(int id)
        {
            if (id <= -1)
                return;

            // The id must have a solid list here, although the loop reads only the denormalized
            // data.
            eyeshotWorkAreas.TryGetValue(id, out List<devDept.Eyeshot.Entities.Solid> list);
            if (list == null)
                return;

            if (denormalizedDataToEyeshotDictionary == null)
                return;

            if (!denormalizedDataToEyeshotDictionary.TryGetValue(id, out SolidCollectionData data))
                return;

            if (data == null || data.Solids == null)
                return;

            // The progress text is set before the empty check, so an empty collection still shows
            // the message.
            SetProgressBarText(Traduction.TradWord(915));

            if (data.Solids.Count <= 0)
                return;

            if (!RefreshProgressBar())
                return;

            if (listOfEyeshotEntitiesForWorkArea == null)
                listOfEyeshotEntitiesForWorkArea = new Dictionary<int, List<Entity>>();

            // Prevents duplicates: any later call for this id returns here, including one after an
            // earlier run stopped partway.
            if (listOfEyeshotEntitiesForWorkArea.ContainsKey(id))
                return;

            listOfEyeshotEntitiesForWorkArea.Add(id, new List<Entity>());

            foreach (SolidData s in data.Solids)
            {
                // Only TextSolid instances produce entities; other solids are skipped but still
                // advance the progress bar.
                if (s.Solid != null && s.ElementData != null)
                {
                    PrimitiveSolid solid = s.Solid;
                    if (solid is TextSolid)
                    {
                        List<Entity> ioL = solid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                        if (ioL != null && ioL.Count > 0)
                        {
                            foreach (Entity ioEntity in ioL)
                            {
                                listOfEyeshotEntitiesForWorkArea[id].Add(ioEntity);

                                if (s.ElementData.Color != Color.Empty)
                                {
                                    ioEntity.ColorMethod = colorMethodType.byEntity;
                                    ioEntity.Color = s.ElementData.Color;

                                    // Transparency keeps the RGB value and sets alpha to 127 out
                                    // of 255.
                                    if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                        ioEntity.Color = Color.FromArgb(127, ioEntity.Color);

                                    // Applied last, so a virtual element is shown as opaque
                                    // LightGray even when transparency is on.
                                    if (s.ElementData.IsVirtual)
                                        ioEntity.Color = Color.LightGray;
                                }

                                if (IsCanceled())
                                    return;
                            }
                        }
                    }
                }

                if (!UpdateProgressBar())
                    return;
            }
        }

        #endregion

        #endregion
    }
}
