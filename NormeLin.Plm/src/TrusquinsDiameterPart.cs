/*
 * Holds a notch-tool grouping and four face lists of hole tools (web, back web, top flange, bottom
 * flange). It presents them through ITrusquinsDiameterPart, the type GetDiametersAfterPartSymmetry
 * reads from. The constructor stores the five references it receives, and the public properties
 * only read them back.
 */
using NormeLin.Plm.Nestdet;

namespace NormeLin.Plm {
    public class TrusquinsDiameterPart : ITrusquinsDiameterPart {
        #region Fields

        private NotchToolList _bradavanNotchTool;
        private HoleToolList _bradavanWebDiameters;
        private HoleToolList _bradavanBackWebDiameters;
        private HoleToolList _bradavanTopFlangeDiameters;
        private HoleToolList _bradavanBottomFlangeDiameters;

        #endregion Fields

        #region Properties

        public NotchToolList BradavanNotchTool {
            get {
                return _bradavanNotchTool;
            }
            // Private setters leave the constructor as the only place the references are assigned,
            // though the lists they point to can still be changed through the getters.
            private set {
                _bradavanNotchTool = value;
            }
        }

        public HoleToolList BradavanWebDiameters {
            get {
                return _bradavanWebDiameters;
            }
            private set {
                _bradavanWebDiameters = value;
            }
        }

        public HoleToolList BradavanBackWebDiameters {
            get {
                return _bradavanBackWebDiameters;
            }
            private set {
                _bradavanBackWebDiameters = value;
            }
        }

        public HoleToolList BradavanTopFlangeDiameters {
            get {
                return _bradavanTopFlangeDiameters;
            }
            private set {
                _bradavanTopFlangeDiameters = value;
            }
        }

        public HoleToolList BradavanBottomFlangeDiameters {
            get {
                return _bradavanBottomFlangeDiameters;
            }
            private set {
                _bradavanBottomFlangeDiameters = value;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// References are stored as given, with no copy and no null check, so a null argument comes
        /// back as null from its property, and later edits to a list passed in are visible through
        /// this object.
        /// </summary>
        public TrusquinsDiameterPart(NotchToolList bradavanNotchTool, HoleToolList bradavanWebDiameters, HoleToolList bradavanBackWebDiameters, HoleToolList bradavanTopFlangeDiameters, HoleToolList bradavanBottomFlangeDiameters) {
            BradavanNotchTool = bradavanNotchTool;
            BradavanWebDiameters = bradavanWebDiameters;
            BradavanTopFlangeDiameters = bradavanTopFlangeDiameters;
            BradavanBackWebDiameters = bradavanBackWebDiameters;
            BradavanBottomFlangeDiameters = bradavanBottomFlangeDiameters;
        }

        #endregion Constructors
    }
}
