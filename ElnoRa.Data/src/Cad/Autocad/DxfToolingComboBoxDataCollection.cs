/*
 * Lists the tooling types offered in a combo box, with the set chosen by ExportMode. Populate
 * rebuilds the list from every DxfToolingType value, skipping a few that depend on the mode. Both
 * constructors end by calling it, so a collection is filled as soon as it is made.
 */
using System;
using ValvoNia.Cad.Autocad;
using ElnoRa.Data.Properties;

namespace ElnoRa.Data.Cad.Autocad
{
    public sealed class DxfToolingComboBoxDataCollection : SpComboBoxDataCollection<DxfToolingComboBoxDataItem>
    {
        private bool exportMode;
        public bool ExportMode
        {
            get
            {
                return exportMode;
            }
            // Setting the mode does not rebuild the list; call Populate afterwards for the change
            // to take effect.
            set
            {
                exportMode = value;
            }
        }
        public DxfToolingComboBoxDataCollection(bool exportMode)
        {
            this.exportMode = exportMode;
            Populate();
        }
        public DxfToolingComboBoxDataCollection(DxfToolingComboBoxDataCollection collection)
            : base(collection)
        {
            // The source is read before the null check below, so it must not be null.
            exportMode = collection.ExportMode;
            if (collection != null && collection.Count > 0)
            {
                foreach (DxfToolingComboBoxDataItem item in collection)
                    Add((DxfToolingComboBoxDataItem)item.Clone());
            }
            Populate();
        }
        public override void Populate()
        {
            Clear();
            foreach (DxfToolingType e in Enum.GetValues(typeof(DxfToolingType)))
            {
                // Undefined is never offered; Tangent and Perpendicular appear only in export
                // mode, and ExtrudedLine appears only outside it.
                if(!ExportMode)
                {
                    if(e==DxfToolingType.Undefined || e==DxfToolingType.Tangent || e==DxfToolingType.Perpendicular)
                        continue;
                }else
                    if(e==DxfToolingType.Undefined || e==DxfToolingType.ExtrudedLine)
                        continue;
                Add(new DxfToolingComboBoxDataItem(e));
            }
        }
        public override object Clone()
        {
            return new DxfToolingComboBoxDataCollection(this);
        }
    }
}
