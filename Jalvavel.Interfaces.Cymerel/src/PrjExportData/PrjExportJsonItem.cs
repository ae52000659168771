/*
 * Describes one exported row: a Row number, five text fields, an integer Qty, the Len and Wgt
 * doubles, and a nested PrjExportJsonTooling and PrjExportJsonCost. The constructor sets every
 * string to empty and creates both nested objects, so a new item has no null members. The setters
 * still accept null, so code that assigns Tooling, Cost or a string afterwards must keep that
 * guarantee itself.
 */
using System;

namespace Jalvavel.Interfaces.Cymerel.PrjExportData
{

    [Serializable]
    public class PrjExportJsonItem
    {
            private int _Row;
            public int Row { get { return _Row; } set { _Row = value; } }

            private string _Code;
            public string Code { get { return _Code; } set { _Code = value; } }

            private string _Profile;
            public string Profile { get { return _Profile; } set { _Profile = value; } }

            private string _Quality;
            public string Quality { get { return _Quality; } set { _Quality = value; } }

            private string _Part;
            public string Part { get { return _Part; } set { _Part = value; } }

            private string _Note;
            public string Note { get { return _Note; } set { _Note = value; } }

            private int _Qty;
            public int Qty { get { return _Qty; } set { _Qty = value; } }

            private double _Len;
            public double Len { get { return _Len; } set { _Len = value; } }

            private double _Wgt;
            public double Wgt { get { return _Wgt; } set { _Wgt = value; } }

            /// <summary>
            /// Tooling uses the same four names as Cost, but as whole-number ints rather than
            /// doubles.
            /// </summary>
            private PrjExportJsonTooling _Tooling;
            public PrjExportJsonTooling Tooling { get { return _Tooling; } set { _Tooling = value; } }

            private PrjExportJsonCost _Cost;
            public PrjExportJsonCost Cost { get { return _Cost; } set { _Cost = value; } }

            public PrjExportJsonItem() { Row = 0; Code = string.Empty; Profile = string.Empty; Quality = string.Empty; Part = string.Empty; Note = string.Empty; Qty = 0; Len = 0; Wgt = 0; Tooling = new PrjExportJsonTooling(); Cost = new PrjExportJsonCost(); }


    }
}
