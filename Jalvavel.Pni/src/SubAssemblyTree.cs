namespace Jalvavel.Pni
{
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Class SubAssemblyTree.
    /// </summary>
    internal class SubAssemblyTree
    {
        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public DataRow Current { get; }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public SubAssemblyTree Parent { get; set; }

        /// <summary>
        /// Gets the current lmf identifier.
        /// </summary>
        /// <value>The current lmf identifier.</value>
        public int LmfId
        {
            get
            {
                // A missing or non-convertible value reads as 0, as in the other row-backed
                // properties here.
                return this.Current["LMF_ID"].ToInt32(0);
            }
        }

        /// <summary>
        /// Gets the current lmf identifier.
        /// </summary>
        /// <value>The current lmf identifier.</value>
        public int RatLmfId
        {
            get
            {
                return this.Current["RAT_LMF_ID"].ToInt32(0);
            }
        }

        public int Qty
        {
            get
            {
                return this.Current["RAT_QTY"].ToInt32(0);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is production part.
        /// </summary>
        /// <value><c>true</c> if this instance is production part; otherwise, <c>false</c>.</value>
        public bool IsProductionPart
        {
            get
            {
                // A part type of 0 counts as a production part; a missing type also reads as 0 and
                // so also counts as production.
                return this.Current["PARTTYPE_id"].ToInt32(0) == 0;
            }
        }

        /// <summary>
        /// Gets or sets the children.
        /// </summary>
        /// <value>The children.</value>
        public List<SubAssemblyTree> Children { get; set; }

        /// <summary>
        /// Gets or sets from identifier.
        /// </summary>
        /// <value>From identifier.</value>
        public int SubAssemblyPartIdChildren1 { get; set; } = 0;

        /// <summary>
        /// Gets or sets to identifier.
        /// </summary>
        /// <value>To identifier.</value>
        public int SubAssemblyPartIdChildren2 { get; set; } = 0;

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int SubAssemblyPartId { get; set; } = 0;

        /// <summary>
        /// Gets or sets the width of the cut.
        /// </summary>
        /// <value>The width of the cut.</value>
        public double CutWidth { get; set; } = 0;

        /// <summary>
        /// Gets or sets the length of the cut.
        /// </summary>
        /// <value>The length of the cut.</value>
        public double CutLength { get; set; } = 0;

        /// <summary>
        /// Gets all children for virtual part.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="level">The level.</param>
        /// <returns>List&lt;SubAssemblyTree&gt;.</returns>
        /// <exception cref="Exception">Parent or parent is not production.</exception>
        public List<SubAssemblyTree> GetAllChildrenForVirtualPart(int id = 0, int level = 0)
        {
            // Only the top call, with id 0, checks the parent; recursive calls pass a non-zero id
            // and skip this check.
            if (id == 0 && (this.Parent == null || !this.Parent.IsProductionPart))
            {
                throw new Exception("Parent or parent is not production.");
            }

            List<SubAssemblyTree> children = new List<SubAssemblyTree>();
            // Level counts the depth of this node within the walk, starting at 1 for the node the
            // walk begins on.
            level++;

            if (this.Children != null && this.Children.Count > 0)
            {
                // At odd levels a node with exactly two children is treated as a split; nodes with
                // any other child count end the walk there.
                if ((level + 1) % 2 == 0 && this.Children.Count == 2)
                {
                    this.SubAssemblyPartIdChildren1 = id;

                    var length = this.Current["NEST_DP_LENGTH"].ToDouble(0);
                    // The cut width is what the two pieces lack of the whole: a length of 1000
                    // with pieces of 600 and 390 leaves 10.
                    var width = length - this.Children[0].Current["NEST_DP_LENGTH"].ToDouble(0) - this.Children[1].Current["NEST_DP_LENGTH"].ToDouble(0);

                    this.Children[0].SubAssemblyPartId = this.SubAssemblyPartIdChildren1;
                    // The second child takes the next id and the walk continues with it, so ids
                    // rise by one along each chain of splits.
                    this.Children[1].SubAssemblyPartId = (this.SubAssemblyPartIdChildren2 = ++id);

                    this.CutWidth = ValvoNia.Base.Tools.Math.Round(width, 1, false);

                    // Deeper splits are added before this node, so the list runs from the
                    // innermost split outwards.
                    children.AddRange(this.Children[1].GetAllChildrenForVirtualPart(id, level));
                    children.Add(this);

                    // Half the cut is added to the first piece, so 600 with a cut of 10 gives a
                    // cut length of 605.
                    width /= 2;

                    this.CutLength = ValvoNia.Base.Tools.Math.Round(this.Children[0].Current["NEST_DP_LENGTH"].ToDouble(0) + width, 1, false);
                }
                else if (level % 2 == 0 && this.Children.Count == 1)
                {
                    // At even levels a single child is passed through so that the next level can
                    // hold the next split.
                    children.AddRange(this.Children[0].GetAllChildrenForVirtualPart(id, level));
                }
            }

            return children;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubAssemblyTree" /> class.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        public SubAssemblyTree(DataRow dataRow)
        {
            this.Current = dataRow;
            this.Children = new List<SubAssemblyTree>();
        }

        /// <summary>
        /// Determines whether [is same part] [the specified data table].
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <returns><c>true</c> if [is same part] [the specified data table]; otherwise, <c>false</c>.</returns>
        internal bool IsSamePart(DataRow dataRow)
        {
            // For IMPDEF_ID and CONT_ID each side falls back to the other side's value, so a
            // missing value on either row still counts as a match.
            if (this.Current["LMF_ID"].ToInt32(0) == dataRow["LMF_ID"].ToInt32(0)
                && this.Current["IMPDEF_ID"].ToInt32(dataRow["IMPDEF_ID"].ToInt32(0)) == dataRow["IMPDEF_ID"].ToInt32(this.Current["IMPDEF_ID"].ToInt32(0))
                && this.Current["CONT_ID"].ToInt32(dataRow["CONT_ID"].ToInt32(0)) == dataRow["CONT_ID"].ToInt32(this.Current["CONT_ID"].ToInt32(0)))
            {
                return true;
            }

            return false;
        }
    }
}
