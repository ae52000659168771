/*
 * Wraps a non-null workstation in a read-only, selectable SuperGrid cell whose painting is done by
 * GridWorkstationEditControl.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.WA.Handling.PathSelector {
    public class WorkstationGridCell : GridCell {
        private Workstation workstation;

        public Workstation Workstation {
            get {
                return this.workstation;
            }
            private set {
                this.workstation = value;
            }
        }

        public WorkstationGridCell(Workstation workstation) {
            if (workstation == null) {
                throw new ArgumentNullException("The path has to be valid!");
            }
            this.Workstation = workstation;
            this.RenderType = typeof(GridWorkstationEditControl);
            this.AllowSelection = true;
            // The workstation is also stored as the cell Value, which
            // GridWorkstationEditControl.SetValue keeps only when it is a Workstation.
            this.Value = workstation;
            this.ReadOnly = true;
        }
    }
}
