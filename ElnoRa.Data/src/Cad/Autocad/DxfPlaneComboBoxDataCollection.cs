/*
 * Builds a fixed list of combo box choices that pair a tooling type with a DXF plane, and copies
 * such lists item by item. A new collection starts empty until Populate fills it, and Clone goes
 * through the copy constructor.
 */
using ValvoNia.Cad.Autocad;
using ElnoRa.Data.Properties;

namespace ElnoRa.Data.Cad.Autocad
{
    public sealed class DxfPlaneComboBoxDataCollection : SpComboBoxDataCollection<DxfPlaneComboBoxDataItem>
    {
        /// <summary>
        /// Does not call Populate, so the list stays empty until Populate is called.
        /// </summary>
        public DxfPlaneComboBoxDataCollection() 
        { 
        }
        public DxfPlaneComboBoxDataCollection(DxfPlaneComboBoxDataCollection collection)
            : base(collection)
        {
            // A null or empty source adds no items here; otherwise each added item is a fresh
            // clone of a source item.
            if (collection != null && collection.Count > 0)
            {
                foreach (DxfPlaneComboBoxDataItem item in collection)
                    Add((DxfPlaneComboBoxDataItem)item.Clone());
            }
        }    
        public override void Populate()
        {
            // Clearing first lets Populate run again without duplicating the eleven entries.
            Clear();

            // Each entry has the tooling type as its filter and the plane as its value: Spindle
            // gets four planes, the next five types share Face, and only ExtrudedLine gets
            // Extrusion.
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.Undefined,               DxfPlane.Undefined));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.Spindle,                 DxfPlane.X));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.Spindle,                 DxfPlane.ZW));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.Spindle,                 DxfPlane.Y));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.Spindle,                 DxfPlane.Z));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.EndMill,                 DxfPlane.Face));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.Engraving,               DxfPlane.Face));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.RelievedCornerAdvanced,  DxfPlane.Face));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.RelievedCorner,          DxfPlane.Face));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.Boring,                  DxfPlane.Face));
            Add(new DxfPlaneComboBoxDataItem(DxfToolingType.ExtrudedLine,            DxfPlane.Extrusion));
        }
        public override object Clone()
        {
            return new DxfPlaneComboBoxDataCollection(this);
        }
    }
}
