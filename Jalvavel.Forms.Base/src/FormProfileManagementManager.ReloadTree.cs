/*
 * Rebuilds and drives the profile tree of the profile management form in one of two modes chosen
 * by allowRefresh. In category mode, top-level nodes carry a Profile_Category and their children
 * carry a Profile_Row; in list mode, the handlers treat every node as carrying a Profile_Row.
 * ReloadTree clears the tree, resets dimDescriptions and fills it. Selecting a node then updates
 * the delete buttons, selectedCategory, currentFilter and the preview image. The click and button
 * handlers open or remove the profile in the selected node's Tag, using fields shared with the
 * rest of the class such as profileIds and profileTable.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base.TradCombos;
using ElnoRa;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Profile;
using ValvoNia.Base.Profile;
using ValvoNia.Single;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Forms.Data;


namespace Jalvavel.Forms.Base
{
    public partial class FormProfileManagementManager : FormStandardManager<FormProfileManagement>
    {
        /// <summary>
        /// Both branches clear the nodes and columns and rebuild dimDescriptions before filling, so
        /// the fill method always starts from an empty tree with no columns; only the fill call
        /// differs by mode.
        /// </summary>
        void ReloadTree()
        {
            if (allowRefresh)
            {
                form.tvEditProfile.Nodes.Clear();
                form.tvEditProfile.Columns.Clear();
                BuildDimDescriptions();
                FillCategoryTree();
            }
            else
            {
                form.tvEditProfile.Nodes.Clear();
                form.tvEditProfile.Columns.Clear();
                BuildDimDescriptions();
                FillProfileList();
            }
        }


        /// <summary>
        /// Searches two levels deep, the top-level groups and their direct children, for a node
        /// with the same Name, then selects it and expands its group. Nothing happens when node is
        /// null or is itself top-level.
        /// </summary>
        public void ReSelect(Node node)
        {
            if(node != null)
            {
                if(node.Parent != null)
                {
                    foreach (Node group in form.tvEditProfile.Nodes)
                    {
                        foreach (Node her in group.Nodes)
                        {
                            if(her.Name == node.Name)
                            {
                                form.tvEditProfile.SelectedNode = her;
                                her.Parent.Expand();
                                // This break leaves only the inner loop, so the search goes on in
                                // later groups; if several children share the name, each matching
                                // group is expanded and the last match stays selected.
                                break;
                            }
                        }
                    }
                }
                
            }
        }


        /// <summary>
        /// In list mode this builds nineteen column descriptions, one per dimension, all with the
        /// same three flags.
        /// </summary>
        void BuildDimDescriptions()
        {
            // When allowRefresh is set, dimDescriptions ends up null rather than empty.
            dimDescriptions = new ProfileDimDescriptionList();
            if (allowRefresh)
            {
                dimDescriptions = null;
            }
            else
            {
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.DimH_Code, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Specific, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.DimH_Family, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Max_Length, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Max_Thikness_Ep, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Max_Mass, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.DimH_Description, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Materiau, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.DimR5_Family, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Max_Section, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Classify, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Scale, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Quality, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Min_Length, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Min_Section, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Min_Thikness_Ep, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Min_Mass, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Weight, false, true, true));
                dimDescriptions.Add(new ProfileDimDescription(ProfileDim.Surface, false, true, true));
            }
        }
        /// <summary>
        /// Keeps the part of the name before the first '_', '-' or '.', or the whole name when none
        /// occurs; for example "HEA_200" gives "HEA" and "IPE200" gives "IPE200". A name that
        /// starts with a separator gives an empty filter, which the selection handler treats like a
        /// category node.
        /// </summary>
        void ExtractNamePrefix(string found)
        {
            var indx = 0;
            indx = found.IndexOfAny("_-.".ToCharArray());
            if (indx != -1)
            {
                currentFilter = found.Substring(0, indx);
            }
            else
            {
                currentFilter = found;
            }
        }
        void TvEditProfile_NodeCollectionChanging(object sender, TreeNodeCollectionEventArgs e)
        {
            // Changes to the node collection are cancelled for profile nodes.
            if(e.Node is ProfileTreeView)
            {
                ((ProfileTreeView)e.Node).CancelEvent();
            }
        }
        void TvEditProfile_SelectionChanged(object sender, EventArgs e)
        {
            ProfileType found=null;
            if (form.tvEditProfile.SelectedNode != null)
            {
                // In category mode, a child node's parent Tag holds its category, while a
                // top-level node's own Tag is the category.
                if (allowRefresh)
                {
                    if (form.tvEditProfile.SelectedNode.Parent != null)
                    {
                        var data = (Profile_Row)form.tvEditProfile.SelectedNode.Tag;
                        // Deleting is disabled when the id is in profileIds or when the node text ends
                        // with "/".
                        form.btnDel.Enabled = form.btnEditProfileListRemoveProfile.Enabled = profileIds.Contains(data.PRF_ID.ToInt32())==false && !form.tvEditProfile.SelectedNode.Text.EndsWith("/");
                        selectedCategory = (Profile_Category)form.tvEditProfile.SelectedNode.Parent.Tag;
                        ExtractNamePrefix(data.PRF_NAM.ToString());
                    }
                    else
                    {
                        selectedCategory = (Profile_Category)form.tvEditProfile.SelectedNode.Tag;
                        // Clearing the filter here is what later skips the name lookup for
                        // category nodes.
                        currentFilter = string.Empty;
                    }
                }
                else
                {
                    var data = (Profile_Row)form.tvEditProfile.SelectedNode.Tag;
                    form.btnDel.Enabled = form.btnEditProfileListRemoveProfile.Enabled = profileIds.Contains(data.PRF_ID.ToInt32()) == false && !form.tvEditProfile.SelectedNode.Text.EndsWith("/");
                    // In list mode there is no parent node, so the category comes from the row
                    // itself.
                    selectedCategory = data.GetCategory();
                    ExtractNamePrefix(data.PRF_NAM.ToString());
                }
                // For a category node currentFilter is empty, so the automatic naming button keeps whatever
                // state it had before.
                if(currentFilter!=string.Empty)
                {
                    // Single quotes are doubled so the prefix is a valid DataTable.Select string
                    // literal, and the trailing % matches any name that starts with it; for the
                    // prefix "HEA" the expression is PRF_NAM Like 'HEA%'. Automatic naming is
                    // enabled only when no existing row matches.
                    var all = profileTable.Select(string.Concat("PRF_NAM Like '", currentFilter.Replace("'", "''"), "%'"));
                    if (all.Length < 1)
                    {
                        form.btnEditProfileListPrfAuto.Enabled = true;
                    }
                    else
                    {
                        form.btnEditProfileListPrfAuto.Enabled = false;
                    }
                }
                // Only category strings of one or two characters are looked up. The first profile
                // type whose ProfileCategory string is equal supplies the preview image; when none
                // matches, the current image stays.
                string Ctg = selectedCategory.ToString();
                if (Ctg != string.Empty&&Ctg.Length<3)
                {
                    foreach (var Item in profileTypes)
                    {
                        if (Item.ProfileCategory.ToString() == Ctg)
                        {
                            found = Item;
                            break;
                        }
                    }
                    
                    if (found != null)
                    {
                        // The old image is disposed only after the new bitmap, scaled to 235x280,
                        // has been assigned, so the picture box never shows a disposed image.
                        var previousImage = form.pcbImage.Image;
                        form.pcbImage.Image = new System.Drawing.Bitmap(found.Image235x280, new System.Drawing.Size(235, 280));
                        previousImage?.Dispose();
                    }
                }

            }
        }
        /// <summary>
        /// Only left clicks open a profile. In category mode the parent test uses the clicked node
        /// e.Node, while the opened profile comes from SelectedNode's Tag.
        /// </summary>
        void TvEditProfile_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (allowRefresh)
                {
                    if (e.Node.Parent != null)
                    {
                        OpenProfileManager((Profile_Row)form.tvEditProfile.SelectedNode.Tag);
                    }
                }
                else
                {
                    OpenProfileManager((Profile_Row)form.tvEditProfile.SelectedNode.Tag);
                }
            }
        }
        void ContextMenu_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The cleaning entry is shown only for nodes whose text ends with "/", the same nodes
            // for which deletion is disabled on selection.
            form.btnCleaning.Visible = form.tvEditProfile.SelectedNode.Text.EndsWith("/");
            var cell = GetSelectedNodeCell(ProfileTreeView.UsedCellName);
            // Replace is enabled only when GetSelectedNodeCell returns a cell for the UsedCellName
            // column and that cell is selectable.
            form.btnReplace.Enabled = cell != null && cell.Selectable;
        }
        void BtnOpenProfile_Click(object sender, EventArgs e)
        {
            // Unlike the node click, this opens the selected node's profile in either mode,
            // without checking for a parent.
            OpenProfileManager((Profile_Row)form.tvEditProfile.SelectedNode.Tag);
        }
        /// <summary>
        /// Passes the selected node's Profile_Row to RemoveProfile. In category mode only child
        /// nodes qualify, and nothing happens when no node is selected.
        /// </summary>
        void BtnLoadProfile_Click(object sender, EventArgs e)
        {
            try
            {
                Profile_Row r;
                if (allowRefresh)
                {
                    if (form.tvEditProfile.SelectedNode != null)
                    {
                        if(form.tvEditProfile.SelectedNode.Parent != null)
                        {
                            r = (Profile_Row)form.tvEditProfile.SelectedNode.Tag;
                            RemoveProfile(r);
                        }
                    }
                }
                else
                {
                    if (form.tvEditProfile.SelectedNode != null)
                    {
                        r = (Profile_Row)form.tvEditProfile.SelectedNode.Tag;
                        RemoveProfile(r);
                    }
                }
            }
            catch (Exception f)
            {
                // Any exception from the cast or from RemoveProfile is shown to the user instead
                // of propagating out of the click handler.
                global::ElnoRa.MessageBox.Show(f);
            }
        }
    }
}
