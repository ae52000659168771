/*
 * Builds and refreshes a Cam3D model for one plate offcut row, treated as a single plate nesting
 * remain. OnLoad queues the row's profile table on the shared context. UpdateCam3D, under a lock,
 * then creates a fresh NestBar model holding one PlateNestingRemain. AddEditTable attaches the
 * profile to that model and UpdateCam3DParameters copies the row's values into it, each step gated
 * by the context's update level. UpdateGraphics builds the model when needed and takes its
 * graphics from the first nesting remain; cam3D, graphics and lockUpdate3D are base-class members
 * shared by all these methods.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProfileItems;
using NormeLin.Base.Profile;
using NormeLin.Plm.Plate_Offcut;
using System;

namespace NormeLin.Plm.Cam3D
{
    public sealed class Cam3DNestingRemainRowManager : Cam3DRowManager
    {
        #region [Properties]

        /// <summary>
        /// A null Row gives null here, which the null checks below depend on; a Row of any other
        /// type throws InvalidCastException.
        /// </summary>
        public PlateOffcut_Row PlateOffcutRow => (PlateOffcut_Row)Row;

        #endregion [Properties]

        #region [Constructors]

        /// <summary>
        /// Unlike the other constructor, this one does not check the row type.
        /// </summary>
        public Cam3DNestingRemainRowManager()
            : base()
        {
        }

        public Cam3DNestingRemainRowManager(SOLVEVAN_Cam3DRowItem row)
            : base(row)
        {
            // Rejects any row whose Type is not NestingRemain, so a manager built here always
            // wraps a nesting remain row.
            if (row.Type != Cam3DItemType.NestingRemain)
                throw new ArgumentException($"nesting remain cam3d row manager but row is not nesting remain -> {row.Type}");
        }

        #endregion [Constructors]

        #region [Event Handlers]

        protected override void OnLoad()
        {
            // The profile is queued only when tables may be added, the level is at least
            // TableChange and PRF_ID is set and above -1; a PRF_ID of -1 skips it. ProfileTable is
            // passed as a delegate, so the query runs only when the context loads it.
            if (Context.CanAddTables() && Context.IsMinimumLevel(Cam3DUpdateLevel.TableChange))
                if (!PlateOffcutRow.PRF_ID.NullOrDbNull() && PlateOffcutRow.PRF_ID.ToInt32(0) > -1)
                    Context.AddLoadingTable(Cam3DUpdateContextSource.Profiles, ProfileTable);
        }

        public override void UpdateCam3D(bool forceUpdate = false)
        {
            // The lock stops two threads from rebuilding cam3D at the same time.
            lock (lockUpdate3D)
            {
                // The model is rebuilt only when none exists or forceUpdate is set; otherwise the
                // existing cam3D is kept.
                if (cam3D == null | forceUpdate)
                {
                    if (PlateOffcutRow != null)
                    {
                        // Load runs before the model is built, so the row's loading step comes
                        // before AddEditTable looks up the profile table.
                        Load();

                        // Each rebuild replaces cam3D with a new model holding this one remain,
                        // dropping any profile items linked earlier.
                        var nestingRemain = new PlateNestingRemain();
                        cam3D = new global::ValvoNia.Cad.Cam3D.Cam3D(Cam3DType.NestBar);
                        cam3D.Optimizing.NestingRemains.Add(nestingRemain);

                        // The profile is attached at TableChange exactly, or at TableLoad and
                        // above.
                        if (Context.Level == Cam3DUpdateLevel.TableChange || Context.IsMinimumLevel(Cam3DUpdateLevel.TableLoad))
                            AddEditTable();

                        // Dimensions and identifiers are copied only at the Cam3D level or higher.
                        if (Context.IsMinimumLevel(Cam3DUpdateLevel.Cam3D))
                            UpdateCam3DParameters();
                    }
                }
            }
        }

        /// <summary>
        /// Graphics are rebuilt only when missing or forced; a forced call also forces a model
        /// rebuild.
        /// </summary>
        public override void UpdateGraphics(bool forceUpdate = false)
        {
            if (graphics == null || forceUpdate)
            {
                if (PlateOffcutRow != null)
                {
                    if (forceUpdate || cam3D == null)
                        UpdateCam3D(forceUpdate);

                    if (cam3D != null)
                    {
                        var nestingRemains = cam3D.Optimizing.NestingRemains;

                        if (nestingRemains != null && nestingRemains.Count > 0)
                        {
                            // Any exception from GetGraphics leaves graphics null, so callers get
                            // no graphics instead of an exception.
                            try
                            {
                                var nestingRemain = cam3D.Optimizing.NestingRemains.GetFirst();

                                graphics = nestingRemain.GetGraphics();
                            }
                            catch { graphics = null; }
                        }
                    }
                }
            }
        }

        #endregion [Event Handlers]

        #region [Private Methodes]

        /// <summary>
        /// Finds the offcut's profile in the loaded Profiles table and converts it to a Cam3D
        /// Profile. A remain that is already linked has its profile entry replaced. An unlinked one
        /// gets a new NestingRemainProfileItem, which is linked both ways. Any missing table, row
        /// or conversion result leaves the model unchanged.
        /// </summary>
        private void AddEditTable()
        {
            if (cam3D != null && PlateOffcutRow != null)
            {
                var nestingRemains = cam3D.Optimizing.NestingRemains;

                if (nestingRemains != null && nestingRemains.Count > 0)
                {
                    if (nestingRemains.GetFirst() is PlateNestingRemain nestingRemain)
                    {
                        if (!PlateOffcutRow.PRF_ID.NullOrDbNull() && PlateOffcutRow.PRF_ID.ToInt32(0) > -1)
                        {
                            if (Context.ContainTable(Cam3DUpdateContextSource.Profiles))
                            {
                                // Rows.Find searches by the table's primary key and returns null
                                // when no row matches.
                                var dataRow = Context.GetTable(Cam3DUpdateContextSource.Profiles).Rows.Find(PlateOffcutRow.PRF_ID.ToInt32(0));

                                if (dataRow != null)
                                {
                                    var row = (Profile_Row)((SP_DataRow)dataRow).Row;

                                    if (row != null)
                                    {
                                        var profile = (Profile)row.ToCam3D();

                                        if (profile != null)
                                        {
                                            // A ProfileItemId above -1 means the remain is already
                                            // linked, so only the profile entry is overwritten.
                                            if (nestingRemain.ProfileItemId > -1)
                                                cam3D.BaseData.Profiles[nestingRemain.ProfileItemId] = profile;
                                            else
                                            {
                                                cam3D.BaseData.Profiles.Add(profile);

                                                var profileItem = new NestingRemainProfileItem();

                                                // A Rectangular section makes the item a Plate;
                                                // every other section type makes it a Bar.
                                                if (profile.Type == SectionType.Rectangular)
                                                    profileItem.ProfileType = ProfileType.Plate;
                                                else
                                                    profileItem.ProfileType = ProfileType.Bar;

                                                cam3D.ProfileItems.NestingRemainProfileItems.Add(profileItem);
                                                nestingRemain.ProfileItemId = profileItem.Id;

                                                // The profile Id comes from looking the profile up
                                                // by Name, and it is set on the first item in the
                                                // collection.
                                                var profileId = cam3D.BaseData.Profiles.GetItemByKey(profile.Name).Id;
                                                cam3D.ProfileItems.NestingRemainProfileItems.GetFirst().ProfileId = profileId;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies values from the row's ToCam3D result into the model's existing remain: first the
        /// general NestingRemain fields, then the plate-only size, face and file name. If the
        /// result is not a NestingRemain, nothing is copied.
        /// </summary>
        private void UpdateCam3DParameters()
        {
            if (cam3D != null && PlateOffcutRow != null)
            {
                var nestingRemains = cam3D.Optimizing.NestingRemains;

                if (nestingRemains != null && nestingRemains.Count > 0)
                {
                    var nestingRemain = cam3D.Optimizing.NestingRemains.GetFirst();
                    var val = PlateOffcutRow.ToCam3D();

                    if (val is NestingRemain valNestingRemain)
                    {
                        nestingRemain.Type = valNestingRemain.Type;
                        nestingRemain.CuttingNestingId = valNestingRemain.CuttingNestingId;
                        nestingRemain.IsScrap = valNestingRemain.IsScrap;
                        nestingRemain.Guid = valNestingRemain.Guid;
                    }

                    if (val is PlateNestingRemain valPlateNestingRemain)
                    {
                        if (nestingRemain is PlateNestingRemain plateNestingRemain)
                        {
                            plateNestingRemain.Guid = valPlateNestingRemain.Guid;
                            plateNestingRemain.Length = valPlateNestingRemain.Length;
                            plateNestingRemain.Width = valPlateNestingRemain.Width;
                            plateNestingRemain.Face = valPlateNestingRemain.Face;
                            plateNestingRemain.Filename = valPlateNestingRemain.Filename;

                            // This is null when no profile item is linked, for example when the
                            // level skipped AddEditTable; the profile item's size is then left as
                            // it was.
                            NestingRemainProfileItem ni = plateNestingRemain.GetNestingRemainProfileItem();

                            if (ni != null)
                            {
                                ni.Length = plateNestingRemain.Length;
                                ni.Width = plateNestingRemain.Width;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is the deferred loader queued in OnLoad; it fetches the profile table for this
        /// row's PRF_ID.
        /// </summary>
        private Profile_Table ProfileTable()
        {
            return Profile_Factory.GetById(PlateOffcutRow.PRF_ID.ToInt32(0));
        }

        #endregion [Private Methodes]
    }
}
