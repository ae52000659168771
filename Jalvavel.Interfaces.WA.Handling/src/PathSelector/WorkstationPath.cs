/*
 * An ordered list of workstations forming one path, plus Selected and IsDefault flags and an
 * untyped Tag. The class has no logic of its own, so callers set and interpret the flags.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.WA.Handling.PathSelector {
    public class WorkstationPath : List<Workstation> {

        #region Properties

        public bool Selected {
            get {
                return this.selected;
            }
            set {
                this.selected = value;
            }
        }

        public bool IsDefault {
            get {
                return this.isDefault;
            }
            set {
                this.isDefault = value;
            }
        }

        /// <summary>
        /// Holds any object the caller supplies; nothing in this class reads it.
        /// </summary>
        public object Tag {
            get {
                return this.tag;
            }
            set {
                this.tag = value;
            }
        }

        #endregion

        #region Attributes

        private bool selected;
        private bool isDefault;
        private object tag;

        #endregion
    }
}
