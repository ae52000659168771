/*
 * Defines four pairs of combo-list types. Each item class derives from TradComboListItem and adds
 * nothing of its own. Each collection class derives from TradComboList of that item and offers a
 * static GetAll factory. GetAll builds a new collection on every call and fills it through
 * AddNewItem with consecutive integer codes starting at 0, each paired with the result of a cd.caa
 * call. Callers therefore get a fresh list they can change without affecting other callers. The
 * codes run from 0 to 3 for compare modes and from 0 to 1 for the other three lists.
 */
namespace ValvoNia.Base.TradCombos {
    public class ProjectCompareMode : TradComboListItem {
        // Constructors
        public ProjectCompareMode() { }
    }

    public class ProjectCompareModeCollection : TradComboList<ProjectCompareMode> {
        // Collection methods
        public static ProjectCompareModeCollection GetAll() {
            ProjectCompareModeCollection myList = new ProjectCompareModeCollection();
            // Only this call ties each code to its label, so changing a code changes what any
            // value stored with that code maps to.
            myList.AddNewItem(0, cd.caa(31556));
            myList.AddNewItem(1, cd.caa(31582));
            myList.AddNewItem(2, cd.caa(31574));
            myList.AddNewItem(3, cd.caa(31571));
            return myList;
        }

        // Constructors
        public ProjectCompareModeCollection() { }
    }

    public class ProjectTypeStd : TradComboListItem {
        // Constructors
        public ProjectTypeStd() { }
    }

    public class ProjectTypeStdCollection : TradComboList<ProjectTypeStd> {
        // Collection methods
        public static ProjectTypeStdCollection GetAll() {
            ProjectTypeStdCollection myList = new ProjectTypeStdCollection();
            myList.AddNewItem(0, cd.caa(31654));
            myList.AddNewItem(1, cd.caa(31674));
            return myList;
        }

        // Constructors
        public ProjectTypeStdCollection() { }
    }

    public class RemnantPosition : TradComboListItem {
        // Constructors
        public RemnantPosition() { }
    }

    public class RemnantPositionCollection : TradComboList<RemnantPosition> {
        // Collection methods
        public static RemnantPositionCollection GetAll() {
            RemnantPositionCollection myList = new RemnantPositionCollection();
            myList.AddNewItem(0, cd.caa(31645));
            myList.AddNewItem(1, cd.caa(31724));
            return myList;
        }

        // Constructors
        public RemnantPositionCollection() { }
    }

    public class RemnantType : TradComboListItem {
        // Constructors
        public RemnantType() { }
    }

    public class RemnantTypeCollection : TradComboList<RemnantType> {
        // Collection methods
        public static RemnantTypeCollection GetAll() {
            RemnantTypeCollection myList = new RemnantTypeCollection();
            myList.AddNewItem(0, cd.caa(31714));
            myList.AddNewItem(1, cd.caa(31232));
            return myList;
        }

        // Constructors
        public RemnantTypeCollection() { }
    }
}
