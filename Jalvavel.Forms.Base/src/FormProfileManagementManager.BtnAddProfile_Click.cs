/*
 * Handles three buttons on the profile management form, each acting on the selected node of
 * tvEditProfile, whose root nodes carry a Profile_Category tag. The first opens the profile
 * manager for the chosen category, or for none. The second adds a copy row to profileTable and
 * numbers its dimensions. The third removes a category's non-default profiles, except those listed
 * in profileIds. allowRefresh picks the branch in the first and third handlers, and
 * selectedCategory is the category given to the copied row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.UI;
using NormeLin.Base.Profile;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    public partial class FormProfileManagementManager : FormStandardManager<FormProfileManagement>
    {
        /// <summary>
        /// Handler for switching between category and profile views; allowRefresh selects which way the
        /// switch goes, and nothing changes while function is null.
        /// </summary>
        private void BtnAddProfile_Click(object d, EventArgs e)
        {
            if (this.allowRefresh)
            {
                if (this.function == null)
                {
                    return;
                }
                // Clearing the selection and resetting selectedCategory to None before OpenProfileManager(null) leaves no
                // category filter applied.
                this.Form.tvEditProfile.SelectedNode = null;
                this.selectedCategory = Profile_Category.None;
                this.OpenProfileManager(null);
                return;
            }
            // With no selection the first root node is taken, and a selected child moves up one
            // level, so picking a profile opens its category.
            if (this.Form.tvEditProfile.SelectedNode == null)
            {
                this.Form.tvEditProfile.SelectedNode = this.Form.tvEditProfile.Nodes[0];
            }
            else if (this.Form.tvEditProfile.SelectedNode.Parent != null)
            {
                this.Form.tvEditProfile.SelectedNode = this.Form.tvEditProfile.SelectedNode.Parent;
            }
            // A node two or more levels deep still has a parent after that single step up, so the
            // handler stops here.
            if (this.Form.tvEditProfile.SelectedNode.Parent != null)
            {
                return;
            }
            if (this.function == null)
            {
                return;
            }
            // Only root nodes reach this cast, so their Tag must hold a Profile_Category.
            this.selectedCategory = (Profile_Category)this.Form.tvEditProfile.SelectedNode.Tag;
            this.OpenProfileManager(null);
            return;
        }

        private void BtnEditProfileListPrfAuto_Click(object d, EventArgs e)
        {
            // Dimensions listed here are left unset on the new row, and every other dimension of
            // the row gets a number.
            ProfileDimDescriptionList dims = new ProfileDimDescriptionList();
            dims.Add(new ProfileDimDescription(ProfileDim.PieceInBatch, false, true, true));
            dims.Add(new ProfileDimDescription(ProfileDim.Length, false, true, true));
            dims.Add(new ProfileDimDescription(ProfileDim.Qty, false, true, true));
            dims.Add(new ProfileDimDescription(ProfileDim.TotalLength, false, true, true));
            dims.Add(new ProfileDimDescription(ProfileDim.Width, false, true, true));
            dims.Add(new ProfileDimDescription(ProfileDim.WebHeight, false, true, true));
            Profile_Row profileRow = new Profile_Row(this.profileTable.GetTable());
            // The copy is made only when the selected node is not a category node, and its name is
            // currentFilter with " (copie)" appended.
            if (this.Form.tvEditProfile.SelectedNode != null && !(this.Form.tvEditProfile.SelectedNode.Tag is Profile_Category))
            {
                profileRow.PRF_NAM = this.currentFilter + " (copie)";
                profileRow.PRF_CAT = this.selectedCategory;
                // i counts only the numbered dimensions: the first dimension outside dims gets 1
                // in its PRF_ column, the next gets 2, and skipped dimensions do not advance it.
                int i = 1;
                foreach (ProfileDimDescription dim in profileRow.GetDimList())
                {
                    if (!dims.Contains(dim))
                    {
                        profileRow["PRF_" + dim.Dim.ToString()] = i;
                        i++;
                    }
                }
                // Weight is computed after the dimension values are set and before the row is
                // added to the table.
                profileRow.ComputeWeight();
                this.profileTable.NewRow(profileRow);
            }
        }

        private void BtnEditCategoryListDelInused_Click(object d, EventArgs e)
        {
            Profile_Row[] profileRowArray;
            // Nothing happens when allowRefresh is false or when the selected node is not a root
            // node.
            if (this.allowRefresh)
            {
                if (this.Form.tvEditProfile.SelectedNode == null)
                {
                    return;
                }
                if (this.Form.tvEditProfile.SelectedNode.Parent != null)
                {
                    return;
                }
                // The tag is unboxed as an int and turned into the char with that code, so 65
                // gives "A". That char is placed unquoted in the filter.
                char id = (char)(int)this.Form.tvEditProfile.SelectedNode.Tag;
                string str = id.ToString();
                // Default profiles are excluded by PRF_ISD=FALSE; profiles whose id is in profileIds are
                // skipped below.
                profileRowArray = this.profileTable.Select("PRF_CAT=" + str + " AND PRF_ISD=FALSE");
                for (int i = 0; i < profileRowArray.Length; i++)
                {
                    Profile_Row profileRow = profileRowArray[i];
                    if (profileIds.Contains(profileRow.PRF_ID.ToInt32(0)))
                    {
                        continue;
                    }
                    // SelectProfileNode runs on each row before it is removed from profileTable.
                    this.SelectProfileNode(profileRow);
                    this.profileTable.Remove(profileRow);
                }
                // The guard above returned for any node with a parent, so Parent is null here and
                // the selection is cleared.
                this.Form.tvEditProfile.SelectedNode = this.Form.tvEditProfile.SelectedNode.Parent;
            }
        }
    }
}
