/*
 * Builds a translated combo-box list that holds one entry per value of the ExportType enumeration.
 */
using System;

namespace QuavoRio.ExportCAM3D
{
    using ValvoNia.Base;

    internal class ExportTypeCollection : TradComboList<ExportTypeItem>
    {
        internal static ExportTypeCollection GetAll()
        {
            ExportTypeCollection exportTypeCollection = new ExportTypeCollection();
            Array values = Enum.GetValues(typeof(ExportType));
            Array array = values;
            foreach (ExportType exportType in array)
            {
                ExportTypeItem item = new ExportTypeItem(exportType);
                // AddNewItem takes only a value and a text, so Type is set afterwards on the item
                // it returns.
                item = exportTypeCollection.AddNewItem(item.Value, item.Text);
                item.Type = exportType;
            }
            return exportTypeCollection;
        }
    }
}
