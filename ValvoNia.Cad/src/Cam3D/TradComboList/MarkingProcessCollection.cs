/*
 * Turns every PartMarkingProcess value into a translated combo list item holding the enum, its
 * integer Value and its Text. The internal constructor derives both Value and Text from the
 * process. GetAll uses a temporary item to get them, adds them to the list and sets Process on the
 * item that comes back.
 */
using ValvoNia.Base;
using System;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class MarkingProcessItem : TradComboListItem
    {
        private PartMarkingProcess _process;
        public PartMarkingProcess Process
        {
            get
            {
                return this._process;
            }
            set
            {
                this._process = value;
            }
        }

        public MarkingProcessItem()
        {
        }

        internal MarkingProcessItem(PartMarkingProcess process) :
            this()
        {
            this._process = process;
            this.Value = (int)process;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(PartMarkingProcess), process);
        }
    }

    public class MarkingProcessCollection : ValvoNia.Base.TradComboList<MarkingProcessItem>
    {
        public static MarkingProcessCollection GetAll()
        {
            MarkingProcessCollection la = new MarkingProcessCollection();
            MarkingProcessItem item = null;

            foreach (PartMarkingProcess process in Enum.GetValues(typeof(PartMarkingProcess)))
            {
                item = new MarkingProcessItem(process);
                // Process is assigned here because AddNewItem is given only Value and Text.
                item = la.AddNewItem(item.Value, item.Text);
                item.Process = process;
            }
            return la;
        }
    }

}
