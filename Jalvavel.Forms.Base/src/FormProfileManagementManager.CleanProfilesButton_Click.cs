/*
 * Folds candidate profiles that repeat the selected profile's dimension pattern into one profile
 * each, and provides tree helpers for that work. The click handler sorts the selected profile's
 * dimensions into groups (groupable dimensions holding a positive index) and fixed values, then
 * keeps only the candidates from Profile_Factory that satisfy both. Each remaining candidate gets
 * a name built from a prefix plus its group values. If a row already has that name and the same
 * dimensions, the candidate is replaced by that row through the replace process and removed via
 * SelectProfileNode, SetSelectedNodeUsed and RemoveProfile; otherwise it is renamed in
 * profileTable with PRF_VIS set to 0.
 */
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using NormeLin.Base.Profile;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Base.ReplaceProcess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Base
{
    #region Mains
    public partial class FormProfileManagementManager : FormStandardManager<FormProfileManagement>
    {
        private void CleanProfilesButton_Click(object sender, EventArgs e)
        {
            // When ForceUserToSave returns false the clean does not start, because the steps below
            // change profileTable rows and the tree selection in place.
            if (!this.ForceUserToSave())
                return;

            Profile_Row selectedProfile = this.Form.tvEditProfile.SelectedNode?.Tag as Profile_Row;
            if (selectedProfile == null)
                return;
            // For these 13 dimensions the selected profile's value is read as a group index rather
            // than as a value to match; every other dimension is always treated as fixed.
            List<ProfileDim> groupableDimensions = new List<ProfileDim>()
            {
                ProfileDim.A, ProfileDim.C, ProfileDim.D, ProfileDim.E, ProfileDim.G, ProfileDim.H, ProfileDim.B,
                ProfileDim.I, ProfileDim.J, ProfileDim.F, ProfileDim.K, ProfileDim.L, ProfileDim.M
            };
            Dictionary<ProfileDim, string> dimensionValues = selectedProfile.GetDimListAndValueForProfile();
            List<ProfileAutoDimensionGroup> groupDimensionsSuffixProfileAuto = new List<ProfileAutoDimensionGroup>();
            Dictionary<ProfileDim, double> dimensionsFixesProfileAuto = new Dictionary<ProfileDim, double>();

            // Example: A="1", C="1", D="2", E="0" gives groups 1 {A, C} and 2 {D} and a fixed E=0,
            // so a candidate survives only if A equals C, E is 0 and A, C and D are all positive.
            foreach (KeyValuePair<ProfileDim, string> dimension in dimensionValues)
            {
                if (groupableDimensions.Contains(dimension.Key))
                {
                    double dimensionGroup = dimension.Value.ToDouble(0d);
                    if (dimensionGroup > 0d)
                    {
                        // Dimensions that share the same positive index join one group, and the
                        // index is compared as a double.
                        ProfileAutoDimensionGroup group = groupDimensionsSuffixProfileAuto.FirstOrDefault(x => x.Index == dimensionGroup);
                        if (group != null)
                            group.Dimensions.Add(dimension.Key);
                        else
                            groupDimensionsSuffixProfileAuto.Add(new ProfileAutoDimensionGroup() { Index = dimensionGroup, Dimensions = new List<ProfileDim>() { dimension.Key } });
                    }
                    else
                        dimensionsFixesProfileAuto.Add(dimension.Key, dimension.Value.ToDouble(0d));
                }
                else
                    dimensionsFixesProfileAuto.Add(dimension.Key, dimension.Value.ToDouble(0d));
            }

            string prefix = Profile_Factory.GetProfileAutoPrefix(selectedProfile.PRF_ID.ToInt32(0), null);
            // Candidates are read by the selected profile's category and dimension keys. The three
            // filters below remove rows from this table, and each filter first copies its matches
            // with ToList so the table is not changed while it is being enumerated.
            Profile_Table profilesToClean = Profile_Factory.GetProfilesToClean(selectedProfile.PRF_CAT.ToString(), dimensionValues.Select(x => x.Key).ToList(), 1, null);

            // A group with one dimension is skipped, since a single value cannot disagree with
            // itself. In larger groups every member must convert to the same number.
            foreach (ProfileAutoDimensionGroup group in groupDimensionsSuffixProfileAuto.Where(x => x.Dimensions != null && x.Dimensions.Count() >= 2))
            {
                foreach (Profile_Row row in profilesToClean.Where(x => group.Dimensions.Select(d => ProfileHelper.GetValue(x, d).ToDouble(0d)).Distinct().Count() > 1).ToList())
                    profilesToClean.Remove(row);
            }

            foreach (Profile_Row row in profilesToClean.Where(x => dimensionsFixesProfileAuto.Any(f => ProfileHelper.GetValue(x, f.Key).ToDouble(0d) != f.Value)).ToList())
                profilesToClean.Remove(row);

            // Every grouped dimension of a candidate must be positive, because these values become
            // the name suffix below.
            foreach (Profile_Row row in profilesToClean.Where(x => groupDimensionsSuffixProfileAuto.Any(gr => gr.Dimensions.Any(d => ProfileHelper.GetValue(x, d).ToDouble(0d) <= 0d))).ToList())
                profilesToClean.Remove(row);

            if (profilesToClean.Any())
            {
                // The bar goes from 0 to 100 and shows the share of candidates processed so far.
                this.Form.pgbClean.Width = 500;
                this.Form.pgbClean.Value = 0;
                int cleanedCount = 0;
                int percent = 0;

                foreach (Profile_Row profileToClean in profilesToClean)
                {
                    string suffix = null;
                    // The suffix takes the first dimension of each group, in ascending index
                    // order, joined by "_". With the example above and a candidate holding A=10
                    // and D=20, the name becomes prefix + "10_20".
                    foreach (ProfileDim dimension in groupDimensionsSuffixProfileAuto.OrderBy(x => x.Index).Select(x => x.Dimensions.FirstOrDefault()))
                        suffix = suffix + (suffix != null ? "_" : "") + ProfileHelper.GetValue(profileToClean, dimension).ToString();

                    string newProfileName = prefix + suffix;
                    bool retry = false;
                    do
                    {
                        // The name is looked up in profileTable, not in the candidate table, so
                        // rows renamed earlier in this loop also count as collisions.
                        IEnumerable<Profile_Row> sameNameProfiles = this.profileTable.Where(x => Convert.ToString(x.PRF_NAM) == newProfileName);
                        if (sameNameProfiles.Any())
                        {
                            List<Profile_Row> matchingProfiles = new List<Profile_Row>();
                            foreach (Profile_Row existingProfile in sameNameProfiles)
                            {
                                bool sameDimensions = true;
                                foreach (ProfileDim dimension in dimensionValues.Keys)
                                {
                                    // Values are compared with object Equals on what GetValue
                                    // returns, not as converted doubles as in the filters above.
                                    // Both the dimension values and the category must match.
                                    if (!Equals(ProfileHelper.GetValue(profileToClean, dimension), ProfileHelper.GetValue(existingProfile, dimension)))
                                    {
                                        sameDimensions = false;
                                        break;
                                    }
                                }
                                if (sameDimensions && profileToClean.GetCategory() == existingProfile.GetCategory())
                                    matchingProfiles.Add(existingProfile);
                            }

                            if (matchingProfiles.Any())
                            {
                                // When several rows match, the first one takes the candidate's
                                // place.
                                Profile_Row existingProfileToUse = matchingProfiles.First();
                                // The replace process gets the candidate's id as OldId and the
                                // surviving row's id as NewId.
                                using (FormProcess formProcess = new FormProcess(this.replaceProfileProcess, false, false, false, false))
                                {
                                    ReplaceArgs args = new ReplaceArgs();
                                    args.OldId = profileToClean.PRF_ID.ToInt32(0);
                                    args.NewId = existingProfileToUse.PRF_ID.ToInt32(0);
                                    formProcess.RunWorkerAsync(args);
                                }

                                // If the profile being cleaned is in profileIds, the surviving profile is
                                // added through SetSelectedNodeUsed(true) first, so that membership carries over
                                // before SetSelectedNodeUsed(false) runs on the old profile.
                                if (profileIds.Any(x => x == profileToClean.PRF_ID.ToInt32(0)))
                                {
                                    if (!profileIds.Any(x => x == existingProfileToUse.PRF_ID.ToInt32(0)))
                                    {
                                        this.SelectProfileNode(existingProfileToUse);
                                        this.SetSelectedNodeUsed(true);
                                    }
                                }
                                // The old profile is selected, marked unused and then removed by
                                // means of the row held by the selected node.
                                this.SelectProfileNode(profileToClean);
                                this.SetSelectedNodeUsed(false);
                                Profile_Row selectedRow = (Profile_Row)this.Form.tvEditProfile.SelectedNode.Tag;
                                this.RemoveProfile(selectedRow);
                                retry = false;
                            }
                            else
                            {
                                // When names collide but no row matches, "_" is appended and the
                                // lookup repeats: "P10_20" becomes "P10_20_", then "P10_20__".
                                // This continues until the name is free or a matching row is
                                // found.
                                newProfileName = newProfileName + "_";
                                retry = true;
                            }
                        }
                        else
                        {
                            // When no row has the target name, the profile takes that name and
                            // PRF_VIS is set to 0. If the row is no longer in profileTable, nothing changes
                            // and the loop still ends.
                            Profile_Row profileRow = this.profileTable.FirstOrDefault(x => x.PRF_ID.ToInt32(0) == profileToClean.PRF_ID.ToInt32(0));
                            if (profileRow != null)
                            {
                                profileRow.PRF_NAM = newProfileName;
                                profileRow.PRF_VIS = 0;
                                retry = false;
                            }
                        }
                    } while (retry);

                    cleanedCount++;
                    // Integer division: the 3rd of 7 candidates gives 42, and the last one gives
                    // 100.
                    percent = cleanedCount * 100 / profilesToClean.Count;
                    this.Form.pgbClean.Value = percent;
                    this.Form.pgbClean.Text = Traduction.TradWord("Cleaning") + " : " + percent.ToString() + " %";
                }
            }
            else
            {
                // Shown when the filters leave no candidate.
                ElnoRa.MessageBox.Show(Traduction.TradWord("No profile to clean"), "", SP_Message_Image.Information);
            }
        }

        private void SelectProfileNode(Profile_Row profile)
        {
            // indexes[0] holds the category node's index and indexes[1] the profile node's index;
            // -1 means not found.
            int[] indexes = new int[] { -1, -1 };
            // When allowRefresh is set, the tree groups profiles under category nodes. Otherwise profiles
            // are top-level nodes named by their id.
            if (this.allowRefresh)
            {
                foreach (Node categoryNode in this.Form.tvEditProfile.Nodes)
                {
                    // The tag of each top-level node is converted to a category, and only profiles
                    // under the node that matches the profile's category are searched.
                    if (categoryNode.Tag.ToProfileCategory(Profile_Category.None) == profile.GetCategory())
                    {
                        foreach (Node profileNode in categoryNode.Nodes)
                        {
                            if (((Profile_Row)profileNode.Tag).PRF_ID.ToInt32(0) != profile.PRF_ID.ToInt32(0))
                                continue;
                            indexes[0] = categoryNode.Index;
                            indexes[1] = profileNode.Index;
                        }
                    }
                }
            }
            else
            {
                foreach (Node node in this.Form.tvEditProfile.Nodes)
                {
                    if (node.Name == profile.PRF_ID.ToString())
                        indexes[1] = node.Index;
                }
            }

            // If both indexes are found, the nested node is selected. If only the profile index is
            // found, the top-level node is selected. If neither is found, the current selection
            // stays as it is.
            if (indexes[0] > -1 && indexes[1] > -1)
            {
                new ProfileTreeView(profile, null, null);
                this.Form.tvEditProfile.SelectedNode = this.Form.tvEditProfile.Nodes[indexes[0]].Nodes[indexes[1]];
                return;
            }
            if (indexes[1] > -1)
                this.Form.tvEditProfile.SelectedNode = this.Form.tvEditProfile.Nodes[indexes[1]];
        }

        /// <summary>
        /// The row is removed only from profileTable. Clearing DisableBtnSave and DisableBtnCancel
        /// lets the user save the removal or cancel it.
        /// </summary>
        private void RemoveProfile(Profile_Row profile)
        {
            this.profileTable.Remove(profile);
            this.DisableBtnSave = false;
            this.DisableBtnCancel = false;
        }

        /// <summary>
        /// Collapses every node of the profile tree, and the handler below expands every node.
        /// Neither changes the selection or profileTable.
        /// </summary>
        private void CollapseAllButton_Click(object sender, EventArgs e)
        {
            this.Form.tvEditProfile.CollapseAll();
        }

        private void ExpandAllButton_Click(object sender, EventArgs e)
        {
            this.Form.tvEditProfile.ExpandAll();
        }
    }
    #endregion
}
