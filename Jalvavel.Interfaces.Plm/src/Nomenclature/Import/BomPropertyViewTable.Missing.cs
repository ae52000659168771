using System.ComponentModel;
using ValvoNia.Cad.Import.Nomenclature.Excel;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    /// <summary>
    /// The rows that the Excel BOM options screen's field grid shows, one for each BOM field of the properties it is
    /// given (in no part; written from that grid's columns): the field's name, its column (Offset) and its line
    /// (RowOffset), an empty cell meaning the field is not read (-1 in the properties). The grid's sheet and formula
    /// columns have no counterpart in this version's properties: they stay empty.
    /// </summary>
    public class BomPropertyViewTable : BindingList<BomPropertyViewTable.Row>
    {
        public BomPropertyViewTable(BomProperties properties)
        {
            foreach (BomProperty property in properties)
                Add(new Row(property));
        }

        public class Row
        {
            private readonly BomProperty property;

            public Row(BomProperty property)
            {
                this.property = property;
            }

            public string Name => property.Label;

            public int? Offset
            {
                get { return property.Column < 0 ? (int?)null : property.Column; }
                set { property.Column = value ?? -1; }
            }

            public int? RowOffset
            {
                get { return property.Line < 0 ? (int?)null : property.Line; }
                set { property.Line = value ?? -1; }
            }

            public int? Sheet => null;

            public string Expression => null;
        }
    }
}
