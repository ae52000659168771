/*
 * Switches the profile management form between two views of tvEditProfile and defines the tree
 * node that shows one profile row. BtnFilter_Click flips allowRefresh on each click. One branch
 * refills the list through FillProfileList; the other removes profileTable from SpDatabase,
 * unhooks its ListChanged handler and calls LoadProfilTreeView. Each ProfileTreeView subscribes to
 * its row's PropertyChanged when it is built and rewrites its own cells when the row changes;
 * CancelEvent is the matching unsubscribe. Cells are added in a fixed order, and lookups by column
 * position depend on that order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ElnoRa;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Profile;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    public partial class FormProfileManagementManager : FormStandardManager<FormProfileManagement>
    {
        /// <summary>
        /// The flag allowRefresh switches between the two views. Both branches clear nodes and columns before
        /// calling BuildDimDescriptions(), so no row or column from the previous view is left behind.
        /// </summary>
        private void BtnFilter_Click(
            object d,
            EventArgs e)
        {
            // A true flag means the tree view is up, so this branch returns to the list and clears
            // the flag; the other branch sets it. Successive clicks therefore alternate between
            // the two views.
            if (allowRefresh)
            {
                allowRefresh = false;
                base.Form.tvEditProfile.Nodes.Clear();
                base.Form.tvEditProfile.Columns.Clear();
                BuildDimDescriptions();
                // The return keeps the list branch from reaching the table removal and tree
                // loading below.
                FillProfileList();
                return;
            }

            allowRefresh = true;
            base.Form.tvEditProfile.Nodes.Clear();
            base.Form.tvEditProfile.Columns.Clear();
            BuildDimDescriptions();
            // profileTable is removed and ProfileTable_ListChanged is unhooked from its ListChanged before the tree reloads, so
            // list changes no longer reach ProfileTable_ListChanged while this view is shown.
            SpDatabase.Remove(profileTable);
            profileTable.ListChanged -= ProfileTable_ListChanged;
            // The tree is loaded only after nodes are cleared and BuildDimDescriptions has run
            // again.
            LoadProfilTreeView();
        }

        /// <summary>
        /// A tree node bound to one Profile_Row whose cells show the row's dimensions, three
        /// further values, a used marker and a visibility image.
        /// </summary>
        private class ProfileTreeView : DevComponents.AdvTree.Node
        {
            /// <summary>
            /// Built once in the constructor from PRF_UNI; no handler in this class resets it, so a
            /// later PRF_UNI change does not alter the unit the cells use.
            /// </summary>
            private UnitConverter unitConverter;

            private Profile_Row currentRow;

            private ProfileDimDescriptionList dimensions;

            private SpTreeView treeView;

            /// <summary>
            /// Lien avec ligne du tableau en cours
            /// </summary>
            public Profile_Row Row
            {
                get
                {
                    return currentRow;
                }

                private set
                {
                    currentRow = value;
                }
            }

            /// <summary>
            /// Liste des dimensions à afficher
            /// </summary>
            public ProfileDimDescriptionList DimList
            {
                get
                {
                    return dimensions;
                }

                private set
                {
                    dimensions = value;
                }
            }

            /// <summary>
            /// Lien vers le TreeView en cours d'utilisation
            /// </summary>
            public SpTreeView TvEditProfile
            {
                get
                {
                    return treeView;
                }

                private set
                {
                    treeView = value;
                }
            }

            /// <summary>
            /// A null dimList makes the node take the row's own dimension list and look up cells
            /// through Parent.NodesColumns. A non-null dimList makes it use tvEditProfile.Columns,
            /// so tvEditProfile must then be given as well.
            /// </summary>
            public ProfileTreeView(Profile_Row row,
                ProfileDimDescriptionList dimList = null,
                SpTreeView tvEditProfile = null)
            {
                Row = row;
                ((NormeLin.Row)Row).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnRowPropertyChanged);
                unitConverter = new UnitConverter();
                unitConverter.SP_Type = MeasurementType.Length;
                unitConverter.SP_Unite = Row.PRF_UNI.ToEnumType<Unite>();
                DimList = dimList;
                TvEditProfile = tvEditProfile;
                // Name holds the row id as text, Text holds the profile name and Tag holds the row
                // itself.
                base.Name = Row.PRF_ID.ToString();
                base.Text = Row.PRF_NAM.ToString();
                base.Tag = row;
                // Cells are built last because they need unitConverter and DimList, which are set
                // above.
                InitColumnDimAndHeaderTag();
            }

            /// <summary>
            /// Removing a newly created delegate works because delegates compare equal when their
            /// target and method match.
            /// </summary>
            public void CancelEvent()
            {
                ((NormeLin.Row)Row).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnRowPropertyChanged);
            }

            /// <summary>
            /// permet d'initialiser les colonnes de de dimensions du profilé
            /// </summary>
            private void InitColumnDimAndHeaderTag()
            {
                var dimList = (DimList != null ? DimList : Row.GetDimList());

                foreach (var dim in dimList)
                {
                    // A dimension whose value is not a double gets an empty cell, so every cell
                    // after it stays in line with its column.
                    if (ProfileHelper.GetValue(Row, dim.Dim) is double)
                    {
                        // The value is read twice: once for the type test and once for the cast,
                        // then formatted by the converter.
                        var cell = new DevComponents.AdvTree.Cell(unitConverter.SetVal((double)ProfileHelper.GetValue(Row, dim.Dim)));
                        base.Cells.Add(cell);
                    }
                    else
                    {
                        base.Cells.Add(new DevComponents.AdvTree.Cell());
                    }
                }

                // These cells follow the dimension cells in the order PRF_PDS, PRF_SRF, PRF_SEC. A
                // value that cannot be converted is shown as 0.
                var subDimension = new DevComponents.AdvTree.Cell(unitConverter.SetVal(Row.PRF_PDS.ToDouble(0)));

                var element = new DevComponents.AdvTree.Cell(unitConverter.SetVal(Row.PRF_SRF.ToDouble(0)));
                var orientation = new DevComponents.AdvTree.Cell(unitConverter.SetVal(Row.PRF_SEC.ToDouble(0)));

                base.Cells.Add(subDimension);
                base.Cells.Add(element);
                base.Cells.Add(orientation);

                //permet de savoir si ce profilé a déjà été utilisé 
                DevComponents.AdvTree.Cell used;
                used = new DevComponents.AdvTree.Cell();
                // The fixed name lets this cell be found through UsedCellName.
                used.Name = ProfileTreeView.UsedCellName;
                used.Selectable = false;
                // A profile whose id is in profileIds shows image 1 and is selectable. Any other profile
                // shows image 0 and cannot be selected. An id that cannot be converted is checked
                // as 0.
                if (FormProfileManagementManager.profileIds.Contains(Row.PRF_ID.ToInt32(0)))
                {
                    used.Images.ImageIndex = 1;
                    used.Selectable = true;
                }
                else
                {
                    used.Images.ImageIndex = 0;
                }

                base.Cells.Add(used);

                DevComponents.AdvTree.Cell _subDimension;

                _subDimension = new DevComponents.AdvTree.Cell();
                // The image index comes straight from PRF_VIS, so a value of 1 selects image 1 and
                // a value that cannot be converted selects image 0.
                _subDimension.Name = "visibilitya2254";
                _subDimension.Images.ImageIndex = Row.PRF_VIS.ToInt32(0);

                base.Cells.Add(_subDimension);
            }

            /// <summary>
            /// For example, a change to PRF_H finds the cell under the column named "PRF_H" and
            /// rewrites its text from the new value. Properties not listed below, or without a
            /// matching column, leave the node unchanged.
            /// </summary>
            private void OnRowPropertyChanged(
                object d,
                System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "PRF_NAM")
                {
                    base.Text = Row.PRF_NAM.ToString();
                    return;
                }

                if (e.PropertyName == "PRF_CAT")
                {
                    // The category icon is refreshed only for nodes built with a dimension list. A
                    // category that matches no profile type keeps the current image.
                    if (DimList != null)
                        foreach (var profileType in ProfileTypeCollection.GetAll())
                        {
                            if (profileType.Text.Trim() == Row.PRF_CAT.ToString().Trim())
                            {
                                base.Image = profileType.Image24x20;
                                return;
                            }
                        }
                    return;
                }

                // A property with no column of the same name yields null, and the change is
                // ignored.
                DevComponents.AdvTree.Cell cell = GetCellByColumnName(e.PropertyName);
                if (cell == null)
                    return;

                if (e.PropertyName == "PRF_H") cell.Text = unitConverter.SetVal(Row.PRF_H.ToDouble(0));
                else if (e.PropertyName == "PRF_B") cell.Text = unitConverter.SetVal(Row.PRF_B.ToDouble(0));
                else if (e.PropertyName == "PRF_C") cell.Text = unitConverter.SetVal(Row.PRF_C.ToDouble(0));
                else if (e.PropertyName == "PRF_A") cell.Text = unitConverter.SetVal(Row.PRF_A.ToDouble(0));
                else if (e.PropertyName == "PRF_E") cell.Text = unitConverter.SetVal(Row.PRF_E.ToDouble(0));
                else if (e.PropertyName == "PRF_R") cell.Text = unitConverter.SetVal(Row.PRF_R.ToDouble(0));
                else if (e.PropertyName == "PRF_H1") cell.Text = unitConverter.SetVal(Row.PRF_H1.ToDouble(0));
                else if (e.PropertyName == "PRF_B1") cell.Text = unitConverter.SetVal(Row.PRF_B1.ToDouble(0));
                else if (e.PropertyName == "PRF_C1") cell.Text = unitConverter.SetVal(Row.PRF_C1.ToDouble(0));
                else if (e.PropertyName == "PRF_A1") cell.Text = unitConverter.SetVal(Row.PRF_A1.ToDouble(0));
                else if (e.PropertyName == "PRF_E1") cell.Text = unitConverter.SetVal(Row.PRF_E1.ToDouble(0));
                else if (e.PropertyName == "PRF_R1") cell.Text = unitConverter.SetVal(Row.PRF_R1.ToDouble(0));
                else if (e.PropertyName == "PRF_R2") cell.Text = unitConverter.SetVal(Row.PRF_R2.ToDouble(0));
                else if (e.PropertyName == "PRF_EX") cell.Text = unitConverter.SetVal(Row.PRF_EX.ToDouble(0));
                else if (e.PropertyName == "PRF_EY") cell.Text = unitConverter.SetVal(Row.PRF_EY.ToDouble(0));
                else if (e.PropertyName == "PRF_TR") cell.Text = unitConverter.SetVal(Row.PRF_TR.ToDouble(0));
                else if (e.PropertyName == "PRF_TR1") cell.Text = unitConverter.SetVal(Row.PRF_TR1.ToDouble(0));
                else if (e.PropertyName == "PRF_PRC") cell.Text = unitConverter.SetVal(Row.PRF_PRC.ToDouble(0));
                else if (e.PropertyName == "PRF_PRC1") cell.Text = unitConverter.SetVal(Row.PRF_PRC1.ToDouble(0));
                else if (e.PropertyName == "PRF_PDS") cell.Text = unitConverter.SetVal(Row.PRF_PDS.ToDouble(0));
                else if (e.PropertyName == "PRF_SRF") cell.Text = unitConverter.SetVal(Row.PRF_SRF.ToDouble(0));
                else if (e.PropertyName == "PRF_SEC") cell.Text = unitConverter.SetVal(Row.PRF_SEC.ToDouble(0));
                else if (e.PropertyName == "PRF_VIS") cell.Images.ImageIndex = Row.PRF_VIS.ToInt32(0);
            }

            /// <summary>
            /// Returns the cell at the same position as the first column whose name matches d. For
            /// example, a column named "PRF_C" at index 2 gives Cells[2]. The result is right only
            /// while cells are added in the same order as the columns.
            /// </summary>
            private DevComponents.AdvTree.Cell GetCellByColumnName(string d)
            {
                if (DimList == null)
                {
                    // When the node has no dimension list, it relies on its parent node's column
                    // set, so it needs a parent at this point.
                    for (int e = 0; e < Parent.NodesColumns.Count; e++)
                    {
                        if (Parent.NodesColumns[e].Name == d)
                            return Cells[e];
                    }
                }
                else
                {
                    // TvEditProfile must be set whenever DimList is set, or this access fails.
                    for (int g = 0; g < TvEditProfile.Columns.Count; g++)
                    {
                        if (TvEditProfile.Columns[g].Name == d)
                            return Cells[g];
                    }
                }
                return null;
            }

            private void RejectIfDetached()
            {
                // Only a row that is not attached to a table has its changes rejected. Any other
                // state is left untouched.
                if (Row.State == System.Data.DataRowState.Detached)
                {
                    Row.RejectChanges();
                }
            }

            /// <summary>
            /// The name given to the used cell in InitColumnDimAndHeaderTag, shared by every node.
            /// </summary>
            public static string UsedCellName = "used_cellnamee2d8c";
        }

        /// <summary>
        /// The debugger shows the group's Index and the number of dimensions it holds.
        /// </summary>
        [DebuggerDisplay("ProfileAutoDimensionGroup={this.Index}, {this.Dimensions.Count}")]
        private class ProfileAutoDimensionGroup
        {
            public double Index;
            /// <summary>
            /// Starts empty, so dimensions can be added without a null check.
            /// </summary>
            public List<ProfileDim> Dimensions = new List<ProfileDim>();
        }
    }
}
