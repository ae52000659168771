/*
 * Describes one path down the contract hierarchy as up to six ContractElement slots plus a
 * selected level and a selected top level. GetSelectedElement maps the selected level to a slot,
 * reusing slots 3 to 5 for the Phase, Job and JobDet levels. Copies share the slot elements rather
 * than duplicating them. Equals compares every slot through ContractElement's ID, Name and Level
 * test, while SameOrigin compares only the slots above the selected level, so two paths that
 * differ only at the selected slot count as siblings.
 */
using System;
using System.Diagnostics;

namespace ValvoNia.Base
{
    /// <summary>
    /// This class descibes a path in the hirachy of contract, top level = ..., etc
    /// from top to bottom.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("SelectedLevel={this.SelectedLevel}, SelectedTopLevel={this.SelectedTopLevel}")]
    public partial class ContractElementDef
    {
        #region Fields

        /// <summary>
        /// Slots run from the top of the path (level1) to the bottom; which slot a given
        /// Enums.Level uses is fixed by the switch in GetSelectedElement.
        /// </summary>
        private ContractElement level1;
        private ContractElement level2;
        private ContractElement level3;
        private ContractElement level4;
        private ContractElement level5;
        private ContractElement level6;
        /// <summary>
        /// Takes part in Equals, SameOrigin and the hash, but not in choosing a slot.
        /// </summary>
        private Enums.TopLevel selectedTopLevel;
        /// <summary>
        /// Decides which slot GetSelectedElement returns and how many slots SameOrigin compares.
        /// </summary>
        private Enums.Level    selectedLevel;


        #endregion

        #region Properties

        /// <summary>
        /// Get Level1
        /// </summary>
        public ContractElement Level1
        {
            get { return level1; }
        }

        /// <summary>
        /// Get Level2
        /// </summary>
        public ContractElement Level2
        {
            get { return level2; }
        }

        /// <summary>
        /// Get Level3
        /// </summary>
        public ContractElement Level3
        {
            get { return level3; }
        }

        /// <summary>
        /// Get Level4
        /// </summary>
        public ContractElement Level4
        {
            get { return level4; }
        }

        /// <summary>
        /// Get Level5
        /// </summary>
        public ContractElement Level5
        {
            get { return level5; }
        }

        /// <summary>
        /// Get Level6
        /// </summary>
        public ContractElement Level6
        {
            get { return level6; }
        }

        /// <summary>
        /// Gets the Selected Level.
        /// </summary>
        /// <value>
        /// The Seleced Level
        /// </value>
        public Enums.Level SelectedLevel
        {
            get { return selectedLevel; }
        }

        /// <summary>
        /// Gets the Selected Toplevel.
        /// </summary>
        /// <value>
        /// The Seleced TopLevel.
        /// </value>
        public Enums.TopLevel SelectedTopLevel
        {
            get { return selectedTopLevel; }
        }

        /// <summary>
        /// Free-form caller data; Equals ignores it and the copy constructor does not carry it
        /// over, so a clone starts with a null Tag.
        /// </summary>
        private object tag;
        /// <summary>
        /// Gets or sets the Tag Property
        /// </summary>
        /// <value>
        /// The value as a System.Object
        /// </value>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }



        #endregion

        #region ctor

        /// <summary>
        /// Fills slots 1 to 5 with fresh empty elements and selects Contract; level6 stays null.
        /// </summary>
        public ContractElementDef()
        {
            //Level1
            level1 = new ContractElement();
            level2 = new ContractElement();
            level3 = new ContractElement();
            level4 = new ContractElement();
            level5 = new ContractElement();
            selectedTopLevel = Enums.TopLevel.Contract;
            selectedLevel = Enums.Level.Contract;

        }

        /// <summary>
        /// Stores the given elements as they are, nulls included; level6 stays null, and
        /// SubAssembly selects level6, so the eight-argument overload is needed when the path
        /// reaches that level.
        /// </summary>
        public ContractElementDef(ContractElement Level1, ContractElement Level2, ContractElement Level3, ContractElement Level4, ContractElement Level5,
           Enums.Level SelectedLevel, Enums.TopLevel SelectedTopLevel)
        {
            this.level1 = Level1;
            this.level2 = Level2;
            this.level3 = Level3;
            this.level4 = Level4;
            this.level5 = Level5;
            this.selectedTopLevel = SelectedTopLevel;
            this.selectedLevel = SelectedLevel;

        }

        /// <summary>
        /// Chains to the seven-argument constructor for slots 1 to 5 and the selections, then fills
        /// slot 6.
        /// </summary>
        public ContractElementDef(ContractElement Level1, ContractElement Level2, ContractElement Level3, ContractElement Level4, ContractElement Level5, ContractElement Level6, 
            Enums.Level SelectedLevel, Enums.TopLevel SelectedTopLevel)
        : this(Level1, Level2, Level3, Level4, Level5, SelectedLevel, SelectedTopLevel)
        {
           this.level6 = Level6;
        }

        /// <summary>
        /// Copies references only: the copy and the source share the same ContractElement
        /// instances, so renaming an element through one is visible through the other.
        /// </summary>
        public ContractElementDef(ContractElementDef contractElementDef)
        {
            this.level1 = contractElementDef.Level1;
            this.level2 = contractElementDef.Level2;
            this.level3 = contractElementDef.Level3;
            this.level4 = contractElementDef.Level4;
            this.level5 = contractElementDef.Level5;
            this.level6 = contractElementDef.Level6;
            this.selectedTopLevel = contractElementDef.SelectedTopLevel;
            this.selectedLevel = contractElementDef.SelectedLevel;
        }

        #endregion 

        #region Methods


        /// <summary>
        /// Get the selected element
        /// </summary>
        /// <returns></returns>
        public ContractElement GetSelectedElement()
        {
            // Slots hold different levels depending on the branch: Drawing and Phase both map to
            // level3, Assembly and Job to level4, and Part and JobDet to level5. For example, a
            // selected level of Job returns level4. Null yields a new placeholder element with ID
            // -1 and an empty name rather than a stored slot, and any other value returns null.
            switch (this.selectedLevel)
            {
                case Enums.Level.Contract:
                    return this.level1;
                case Enums.Level.Project:
                    return this.level2;
                case Enums.Level.Drawing:
                    return this.level3;
                case Enums.Level.Assembly:
                    return this.level4;
                case Enums.Level.Part:
                    return this.level5;
                case Enums.Level.SubAssembly:
                    return this.level6;
                case ValvoNia.Base.Enums.Level.Phase:
                    return this.level3;
                case ValvoNia.Base.Enums.Level.Job:
                    return this.level4;
                case ValvoNia.Base.Enums.Level.JobDet:
                    return this.level5;
                case Enums.Level.Null:
                    return new ContractElement(Enums.Level.Null, -1, ProjectGuid.Null, "");
                default:
                    return null;
            }
        }

        /// <summary>
        /// Clone this class.
        /// </summary>
        /// <returns></returns>
        public ContractElementDef Clone()
        {
            // Shallow copy; the returned definition shares its elements with this one.
            return new ContractElementDef(this);
        }

        /// <summary>
        /// Return the hashcode.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Built from the selected level and top level only, which Equals also compares, so
            // equal definitions always give the same hash.
            return (selectedLevel.GetHashCode() * 397) ^ selectedTopLevel.GetHashCode();
        }

        /// <summary>
        /// Comparrison operator.
        /// Compares all levels, the selected level and the selected top level.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var tmp = obj as ContractElementDef;
            if (tmp == null)
                return false;

            // Each slot is compared with ContractElement's ==, which counts two null slots as
            // equal and otherwise compares ID, Name and Level.
            if (tmp.Level4 == this.Level4 &&
                   tmp.Level1 == this.Level1 &&
                   tmp.Level3 == this.Level3 &&
                   tmp.Level5 == this.Level5 &&
                   tmp.Level2 == this.Level2 &&
                   tmp.Level6 == this.Level6 &&
                   tmp.SelectedTopLevel == this.SelectedTopLevel &&
                   tmp.SelectedLevel == this.SelectedLevel)
                    return true;
            return false;
        }

        /// <summary>
        /// Compare the levels above the selected level
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool SameOrigin(object obj)
        {
            //null
            var other = obj as ContractElementDef;
            // A null or non-definition argument, or a different selected level, ends the test
            // early; the switch below relies on both sides sharing the selected level.
            if (other == default(ContractElementDef) || other.SelectedLevel != this.SelectedLevel)
                return false;
            
            // Paths under different top levels never share an origin, even when their slots match.
            if (other == default(ContractElementDef) || other.SelectedTopLevel != this.SelectedTopLevel)
                return false;

            // Only the slots above the selected one are compared. For example, two paths selected
            // at Assembly with equal level1 to level3 but different level4 give true. Phase, Job
            // and JobDet are not listed, so they fall to default and give false.
            switch (this.SelectedLevel)
            {
                // Contract has no parent slot, so matching selections are enough.
                case Enums.Level.Contract:
                    return true;
                case Enums.Level.Project:
                    return other.Level1 == Level1;
                case Enums.Level.Drawing:
                    return other.Level1 == Level1 && other.Level2 == Level2;
                case Enums.Level.Assembly:
                    return other.Level1 == Level1 && other.Level2 == Level2 && other.Level3 == Level3;
                case Enums.Level.Part:
                    return other.Level1 == Level1 && other.Level2 == Level2 && other.Level3 == Level3 && other.Level4 == Level4;
                case Enums.Level.SubAssembly:
                    return other.Level1 == Level1 && other.Level2 == Level2 && other.Level3 == Level3 && other.Level4 == Level4 && other.Level5 == Level5;
                case Enums.Level.Null:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Casting to object makes the null checks compare references instead of calling this
        /// operator again, which would recurse without end.
        /// </summary>
        public static bool operator ==(ContractElementDef cmp1, ContractElementDef cmp2)
        {
            //Make a reference Comparison
            var left = cmp1 as object;
            var right = cmp2 as object;

            //Deal with null Comparison
            if (left == null && right == null)
                return true;
            if (left == null && right != null)
                return false;
            if (left != null && right == null)
                return false;

            // Both sides are non-null here, so calling Equals on cmp1 cannot hit a null reference.
            return cmp1.Equals(cmp2);
        }

        public static bool operator !=(ContractElementDef cmp1, ContractElementDef cmp2)
        {
            // Defined through == so the two operators always give opposite answers.
            return !(cmp1 == cmp2);
        }

        #endregion
    }
}
