/*
 * Builds a combo list with one entry per DstvBarMachineName value, in the order that
 * Enum.GetValues returns them.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    using System;
    using ValvoNia.Base;

    public class MachineNameOptionCollection : TradComboList<MachineNameOptionItem>
    {
        public static MachineNameOptionCollection GetAll()
        {
            MachineNameOptionCollection coll = new MachineNameOptionCollection();
            foreach (DstvBarMachineName enumValue in Enum.GetValues(typeof(DstvBarMachineName)))
            {
                MachineNameOptionItem item = new MachineNameOptionItem(enumValue);
                // The temporary item only supplies the integer value and the translated text. The
                // item returned by AddNewItem then receives the enum value.
                MachineNameOptionItem item2 = coll.AddNewItem(item.Value, item.Text);
                item2.Entity = enumValue;
            }
            return coll;
        }
    }
}
