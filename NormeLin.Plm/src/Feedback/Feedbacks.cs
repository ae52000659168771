/*
 * Defines the column layout and row handling of a typed table inside the Feedbacks data set, whose
 * rows are PointRow objects. InitClass creates 123 columns in a fixed order. It then makes the ID
 * column the primary key, numbered automatically, and sets required columns, default values and
 * string length limits that apply to every row. Rows are created through NewPointRow, which goes
 * through NewRow and NewRowFromBuilder, so each row the table builds is a PointRow. The four
 * row-event overrides let the base DataTable raise its own events first. They then pass the same
 * row and action on to the typed Point events.
 */
namespace NormeLin.Plm.Feedback {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Feedbacks : global::System.Data.DataSet {
        public partial class PointDataTable : global::System.Data.TypedTableBase<PointRow> {
            /// <summary>
            /// Builds the whole schema in one pass. Each column gets a name from lm.iwe, a CLR
            /// type, a null expression and MappingType.Element. The null expression means values
            /// are stored rather than computed. MappingType.Element means that, when the data set
            /// is written as XML, each value becomes a child element of the row. Each column is
            /// added to Columns right after it is created, so the order of these statements sets
            /// every column's ordinal position.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                // columnID is the first column added, so it has ordinal 0. Its key, auto-increment
                // and read-only settings are applied at the end of this method, once every column
                // exists.
                this.columnID = new global::System.Data.DataColumn(global::lm.iwe(1577456), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                // Int1 through Int5 are plain int columns with no default and no AllowDBNull
                // change, so a new row leaves them as DBNull until they are assigned.
                this.columnInt1 = new global::System.Data.DataColumn(global::lm.iwe(1582314), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInt1);
                this.columnInt2 = new global::System.Data.DataColumn(global::lm.iwe(1582329), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInt2);
                this.columnInt3 = new global::System.Data.DataColumn(global::lm.iwe(1582301), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInt3);
                this.columnInt4 = new global::System.Data.DataColumn(global::lm.iwe(1582292), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInt4);
                this.columnInt5 = new global::System.Data.DataColumn(global::lm.iwe(1582244), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInt5);
                // InvoiceID is the seventh column added, so it sits at ordinal 6 and at index 6 of
                // a row's ItemArray. Inserting or moving any statement above this one shifts the
                // ordinal of every column that follows.
                this.columnInvoiceID = new global::System.Data.DataColumn(global::lm.iwe(1577940), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvoiceID);
                // PartID is an int column that is later made required without a default, so every
                // row must be given a value before it is added.
                this.columnPartID = new global::System.Data.DataColumn(global::lm.iwe(1577888), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartID);
                // OutReady, OutLoss, In and InvokeDA are int columns. Further down they are made
                // required and given a default of 1, so a row added without assigning them holds 1
                // in each.
                this.columnOutReady = new global::System.Data.DataColumn(global::lm.iwe(1579327), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutReady);
                this.columnOutLoss = new global::System.Data.DataColumn(global::lm.iwe(1579274), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutLoss);
                this.columnIn = new global::System.Data.DataColumn(global::lm.iwe(1579286), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIn);
                this.columnInvokeDA = new global::System.Data.DataColumn(global::lm.iwe(1579233), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvokeDA);
                // Int6 is the one column among Int6, Int7 and Int8 that is later made required.
                // Int7 and Int8 can stay DBNull.
                this.columnInt6 = new global::System.Data.DataColumn(global::lm.iwe(1584441), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInt6);
                this.columnInt7 = new global::System.Data.DataColumn(global::lm.iwe(1584394), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInt7);
                this.columnInt8 = new global::System.Data.DataColumn(global::lm.iwe(1586321), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInt8);
                // Text1 to Text5 are the string columns that get a MaxLength further down: 16 for
                // Text1 and 31 for the other four.
                this.columnText1 = new global::System.Data.DataColumn(global::lm.iwe(1586325), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText1);
                this.columnText2 = new global::System.Data.DataColumn(global::lm.iwe(1586281), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText2);
                this.columnText3 = new global::System.Data.DataColumn(global::lm.iwe(1582261), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText3);
                this.columnText4 = new global::System.Data.DataColumn(global::lm.iwe(1583502), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText4);
                this.columnText5 = new global::System.Data.DataColumn(global::lm.iwe(1583517), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText5);
                // From Value1 on, most columns are typed double, including many whose names end in
                // ID or DA. An int assigned to one of them is stored as a double, so 42 reads back
                // as 42.0.
                this.columnValue1 = new global::System.Data.DataColumn(global::lm.iwe(1583467), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue1);
                this.columnValue2 = new global::System.Data.DataColumn(global::lm.iwe(1583480), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue2);
                this.columnValue3 = new global::System.Data.DataColumn(global::lm.iwe(1583478), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue3);
                // TaskDA, UnitDA, CustomerDA, DrillsDA and OperationDA are double columns, unlike
                // InvokeDA, which was created as int. A cast to the wrong CLR type when reading
                // them raises InvalidCastException.
                this.columnTaskDA = new global::System.Data.DataColumn(global::lm.iwe(1579260), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaskDA);
                this.columnUnitDA = new global::System.Data.DataColumn(global::lm.iwe(1579248), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnitDA);
                this.columnCustomerDA = new global::System.Data.DataColumn(global::lm.iwe(1579163), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomerDA);
                this.columnDrillsDA = new global::System.Data.DataColumn(global::lm.iwe(1579167), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDrillsDA);
                this.columnOperationDA = new global::System.Data.DataColumn(global::lm.iwe(1579155), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOperationDA);
                // Type, Phase, StockType, InvokeNr, Unit and TaskNr are double columns with no
                // constraints, so each accepts DBNull or any value convertible to double.
                this.columnType = new global::System.Data.DataColumn(global::lm.iwe(1577009), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnType);
                this.columnPhase = new global::System.Data.DataColumn(global::lm.iwe(1576971), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhase);
                this.columnStockType = new global::System.Data.DataColumn(global::lm.iwe(1576965), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStockType);
                this.columnInvokeNr = new global::System.Data.DataColumn(global::lm.iwe(1577014), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvokeNr);
                this.columnUnit = new global::System.Data.DataColumn(global::lm.iwe(1576960), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnit);
                this.columnTaskNr = new global::System.Data.DataColumn(global::lm.iwe(1576986), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaskNr);
                // These ID-named columns are all double and none is required or unique. Only
                // columnID carries a key, so duplicate values here are accepted.
                this.columnPlanID = new global::System.Data.DataColumn(global::lm.iwe(1577098), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlanID);
                this.columnDrillsID = new global::System.Data.DataColumn(global::lm.iwe(1577103), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDrillsID);
                this.columnOperationID = new global::System.Data.DataColumn(global::lm.iwe(1577092), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOperationID);
                this.columnPltID = new global::System.Data.DataColumn(global::lm.iwe(1577113), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPltID);
                this.columnSpecID = new global::System.Data.DataColumn(global::lm.iwe(1577065), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpecID);
                this.columnValue4 = new global::System.Data.DataColumn(global::lm.iwe(1587988), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue4);
                this.columnValue5 = new global::System.Data.DataColumn(global::lm.iwe(1588539), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue5);
                this.columnValue6 = new global::System.Data.DataColumn(global::lm.iwe(1588531), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue6);
                this.columnValue7 = new global::System.Data.DataColumn(global::lm.iwe(1588507), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue7);
                this.columnValue8 = new global::System.Data.DataColumn(global::lm.iwe(1588449), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue8);
                this.columnValue9 = new global::System.Data.DataColumn(global::lm.iwe(1588425), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue9);
                this.columnGroupID = new global::System.Data.DataColumn(global::lm.iwe(1577352), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupID);
                this.columnInvokeID = new global::System.Data.DataColumn(global::lm.iwe(1577357), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvokeID);
                this.columnTaskID = new global::System.Data.DataColumn(global::lm.iwe(1577374), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaskID);
                this.columnDrawID = new global::System.Data.DataColumn(global::lm.iwe(1577136), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDrawID);
                this.columnTypeStdID = new global::System.Data.DataColumn(global::lm.iwe(1577141), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypeStdID);
                this.columnCustomerID = new global::System.Data.DataColumn(global::lm.iwe(1577043), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomerID);
                this.columnSpec = new global::System.Data.DataColumn(global::lm.iwe(1577020), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpec);
                this.columnPartAmountID = new global::System.Data.DataColumn(global::lm.iwe(1576999), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartAmountID);
                this.columnTypeID = new global::System.Data.DataColumn(global::lm.iwe(1577005), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypeID);
                this.columnSaleID = new global::System.Data.DataColumn(global::lm.iwe(1577000), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSaleID);
                this.columnValue10 = new global::System.Data.DataColumn(global::lm.iwe(1576994), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue10);
                this.columnValue11 = new global::System.Data.DataColumn(global::lm.iwe(1584593), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue11);
                this.columnValue12 = new global::System.Data.DataColumn(global::lm.iwe(1584598), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue12);
                this.columnValue13 = new global::System.Data.DataColumn(global::lm.iwe(1584547), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue13);
                this.columnValue14 = new global::System.Data.DataColumn(global::lm.iwe(1584520), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue14);
                this.columnValue15 = new global::System.Data.DataColumn(global::lm.iwe(1584531), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue15);
                this.columnValue16 = new global::System.Data.DataColumn(global::lm.iwe(1583364), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue16);
                this.columnValue17 = new global::System.Data.DataColumn(global::lm.iwe(1583389), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue17);
                this.columnValue18 = new global::System.Data.DataColumn(global::lm.iwe(1583382), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue18);
                this.columnValue19 = new global::System.Data.DataColumn(global::lm.iwe(1583618), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue19);
                this.columnValue20 = new global::System.Data.DataColumn(global::lm.iwe(1583623), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue20);
                this.columnValue21 = new global::System.Data.DataColumn(global::lm.iwe(1583644), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue21);
                // PlanDA, PltDA, SpecDA, PhDA and KVeDA continue the double DA columns, while
                // KDusDA and KDuVoteDA further down are created as string.
                this.columnPlanDA = new global::System.Data.DataColumn(global::lm.iwe(1579159), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlanDA);
                this.columnPltDA = new global::System.Data.DataColumn(global::lm.iwe(1579049), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPltDA);
                this.columnSpecDA = new global::System.Data.DataColumn(global::lm.iwe(1579054), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpecDA);
                this.columnPhDA = new global::System.Data.DataColumn(global::lm.iwe(1579043), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhDA);
                this.columnKVeDA = new global::System.Data.DataColumn(global::lm.iwe(1579064), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKVeDA);
                this.columnValue22 = new global::System.Data.DataColumn(global::lm.iwe(1583427), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue22);
                this.columnValue23 = new global::System.Data.DataColumn(global::lm.iwe(1583442), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue23);
                this.columnValue24 = new global::System.Data.DataColumn(global::lm.iwe(1583392), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue24);
                this.columnValue25 = new global::System.Data.DataColumn(global::lm.iwe(1583417), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue25);
                this.columnValue26 = new global::System.Data.DataColumn(global::lm.iwe(1583410), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue26);
                this.columnValue27 = new global::System.Data.DataColumn(global::lm.iwe(1583371), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue27);
                this.columnValue28 = new global::System.Data.DataColumn(global::lm.iwe(1586285), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue28);
                this.columnValue29 = new global::System.Data.DataColumn(global::lm.iwe(1586274), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue29);
                this.columnValue30 = new global::System.Data.DataColumn(global::lm.iwe(1586279), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue30);
                this.columnValue31 = new global::System.Data.DataColumn(global::lm.iwe(1586300), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue31);
                this.columnValue32 = new global::System.Data.DataColumn(global::lm.iwe(1586289), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue32);
                this.columnValue33 = new global::System.Data.DataColumn(global::lm.iwe(1587684), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue33);
                this.columnValue34 = new global::System.Data.DataColumn(global::lm.iwe(1587705), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue34);
                this.columnValue35 = new global::System.Data.DataColumn(global::lm.iwe(1587710), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue35);
                this.columnValue36 = new global::System.Data.DataColumn(global::lm.iwe(1587699), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue36);
                this.columnValue37 = new global::System.Data.DataColumn(global::lm.iwe(1587598), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue37);
                this.columnValue38 = new global::System.Data.DataColumn(global::lm.iwe(1587587), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue38);
                this.columnValue39 = new global::System.Data.DataColumn(global::lm.iwe(1576991), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue39);
                this.columnValue40 = new global::System.Data.DataColumn(global::lm.iwe(1576980), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue40);
                this.columnValue41 = new global::System.Data.DataColumn(global::lm.iwe(1577961), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue41);
                this.columnValue42 = new global::System.Data.DataColumn(global::lm.iwe(1577981), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue42);
                // OutLossDensity is a double column, while OutLoss near the top is an int column
                // with default 1. The two are separate columns with no link between them in the
                // table.
                this.columnOutLossDensity = new global::System.Data.DataColumn(global::lm.iwe(1577925), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutLossDensity);
                this.columnValue43 = new global::System.Data.DataColumn(global::lm.iwe(1588384), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue43);
                this.columnValue44 = new global::System.Data.DataColumn(global::lm.iwe(1588348), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue44);
                this.columnValue45 = new global::System.Data.DataColumn(global::lm.iwe(1588351), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue45);
                this.columnValue46 = new global::System.Data.DataColumn(global::lm.iwe(1588298), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue46);
                this.columnValue47 = new global::System.Data.DataColumn(global::lm.iwe(1588301), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue47);
                this.columnValue48 = new global::System.Data.DataColumn(global::lm.iwe(1588291), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue48);
                // UnitID, PhID, KDuVoteID, KVeID and KDusID are double, unconstrained columns.
                this.columnUnitID = new global::System.Data.DataColumn(global::lm.iwe(1577082), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnitID);
                this.columnPhID = new global::System.Data.DataColumn(global::lm.iwe(1577035), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhID);
                this.columnKDuVoteID = new global::System.Data.DataColumn(global::lm.iwe(1577025), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKDuVoteID);
                this.columnKVeID = new global::System.Data.DataColumn(global::lm.iwe(1577031), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKVeID);
                this.columnKDusID = new global::System.Data.DataColumn(global::lm.iwe(1577053), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKDusID);
                this.columnValue49 = new global::System.Data.DataColumn(global::lm.iwe(1583637), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue49);
                this.columnValue50 = new global::System.Data.DataColumn(global::lm.iwe(1584633), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue50);
                // Date1 and Date2 are the only DateTime columns in the table. Both are made
                // required later without a default, so each row needs them set explicitly.
                this.columnDate1 = new global::System.Data.DataColumn(global::lm.iwe(1584585), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate1);
                this.columnDate2 = new global::System.Data.DataColumn(global::lm.iwe(1584590), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDate2);
                // Int9 is added after the DateTime columns, at ordinal 109. It is a nullable int
                // like Int7 and Int8.
                this.columnInt9 = new global::System.Data.DataColumn(global::lm.iwe(1584579), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInt9);
                // Text6 through Text11 get no MaxLength, so they keep the DataColumn default of -1
                // and accept strings of any length.
                this.columnText6 = new global::System.Data.DataColumn(global::lm.iwe(1584603), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText6);
                this.columnText7 = new global::System.Data.DataColumn(global::lm.iwe(1579995), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText7);
                this.columnText8 = new global::System.Data.DataColumn(global::lm.iwe(1579946), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText8);
                this.columnText9 = new global::System.Data.DataColumn(global::lm.iwe(1579960), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText9);
                this.columnText10 = new global::System.Data.DataColumn(global::lm.iwe(1579957), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText10);
                this.columnText11 = new global::System.Data.DataColumn(global::lm.iwe(1579889), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnText11);
                // KDusDA and KDuVoteDA are created as string, so code reading them must cast to
                // string. The other DA columns are int or double.
                this.columnKDusDA = new global::System.Data.DataColumn(global::lm.iwe(1579069), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKDusDA);
                this.columnKDuVoteDA = new global::System.Data.DataColumn(global::lm.iwe(1579059), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKDuVoteDA);
                // Status, Datum, Bedienr, EigeZeit and AenderungsZeit are string columns. Sorting
                // or filtering on them through DataView or Select compares text, not numbers or
                // DateTime values.
                this.columnStatus = new global::System.Data.DataColumn(global::lm.iwe(1580015), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatus);
                this.columnDatum = new global::System.Data.DataColumn(global::lm.iwe(1580005), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatum);
                this.columnBedienr = new global::System.Data.DataColumn(global::lm.iwe(1580025), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBedienr);
                this.columnEigeZeit = new global::System.Data.DataColumn(global::lm.iwe(1580029), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEigeZeit);
                // AenderungsZeit is the last column added, at ordinal 122, which makes 123 columns
                // in total, numbered 0 through 122.
                this.columnAenderungsZeit = new global::System.Data.DataColumn(global::lm.iwe(1580017), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAenderungsZeit);
                // The true argument makes this constraint the table's primary key on columnID.
                // That enables Rows.Find by ID, and adding a second row with an ID already present
                // throws ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint(global::lm.iwe(1580021), new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                // Seed -1 and step -1 number new rows -1, -2, -3 and so on. IDs created locally
                // therefore stay negative and cannot clash with the positive IDs of rows loaded
                // into the table.
                this.columnID.AutoIncrement = true;
                this.columnID.AutoIncrementSeed = -1;
                this.columnID.AutoIncrementStep = -1;
                this.columnID.AllowDBNull = false;
                // ReadOnly means that once a row belongs to the table, assigning a new ID to it
                // throws ReadOnlyException. The negative value given at creation stays unless the
                // table itself replaces it.
                this.columnID.ReadOnly = true;
                this.columnID.Unique = true;
                // InvoiceID is required but defaults to 0, so a row that never sets it still
                // passes the null check on Rows.Add. The default is boxed as int to match the
                // column type.
                this.columnInvoiceID.AllowDBNull = false;
                this.columnInvoiceID.DefaultValue = ((object)(0));
                // PartID is required with no DefaultValue, so its default is DBNull. Adding a row
                // without assigning it throws NoNullAllowedException; Int6, Date1 and Date2 behave
                // the same way.
                this.columnPartID.AllowDBNull = false;
                this.columnOutReady.AllowDBNull = false;
                // Each of OutReady, OutLoss, In and InvokeDA is required with a default of 1. For
                // example, a NewPointRow that only sets PartID, Int6, Date1 and Date2 is added
                // with 1 in all four.
                this.columnOutReady.DefaultValue = ((object)(1));
                this.columnOutLoss.AllowDBNull = false;
                this.columnOutLoss.DefaultValue = ((object)(1));
                this.columnIn.AllowDBNull = false;
                this.columnIn.DefaultValue = ((object)(1));
                this.columnInvokeDA.AllowDBNull = false;
                this.columnInvokeDA.DefaultValue = ((object)(1));
                this.columnInt6.AllowDBNull = false;
                // Assigning a string longer than the limit throws ArgumentException at assignment.
                // For example, a 20-character value fails in Text1, whose limit is 16, but fits in
                // Text2 through Text5, whose limit is 31.
                this.columnText1.MaxLength = 16;
                this.columnText2.MaxLength = 31;
                this.columnText3.MaxLength = 31;
                this.columnText4.MaxLength = 31;
                this.columnText5.MaxLength = 31;
                // These are the last two required columns. Together with PartID and Int6, they are
                // the required columns with no default, so callers must fill them before Rows.Add.
                this.columnDate1.AllowDBNull = false;
                this.columnDate2.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a new detached row that already carries the column defaults. The caller
            /// fills it and then adds it to Rows. The cast cannot fail, because NewRow builds its
            /// rows through the NewRowFromBuilder override below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PointRow NewPointRow() {
                return ((PointRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base DataTable creates its rows through this override. Returning a PointRow here
            /// is what makes every row in the table a PointRow, and what keeps the casts in
            /// NewPointRow and in the event overrides valid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PointRow(builder);
            }
            
            /// <summary>
            /// Reports PointRow as the row type to the base DataTable, which uses it when it needs
            /// the element type, for example to build row arrays such as those returned by Select.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PointRow);
            }
            
            /// <summary>
            /// The base call runs first and raises the untyped RowChanged event, so those
            /// subscribers are notified before the typed handlers. The null check skips building
            /// the PointRowChangeEvent when no typed handler is attached. e.Action passes along
            /// what happened to the row, such as Add, Change or Commit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PointRowChanged != null)) {
                    this.PointRowChanged(this, new PointRowChangeEvent(((PointRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a change is applied. The base RowChanging subscribers are notified
            /// first, then the typed handlers, with the same row and action. An exception thrown by
            /// any handler propagates out of the call that made the change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PointRowChanging != null)) {
                    this.PointRowChanging(this, new PointRowChangeEvent(((PointRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// When this runs, the row is in the Deleted state. Handlers that read its column
            /// values without asking for DataRowVersion.Original get a
            /// DeletedRowInaccessibleException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PointRowDeleted != null)) {
                    this.PointRowDeleted(this, new PointRowChangeEvent(((PointRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the row is marked deleted, so handlers can still read its current
            /// values. The base event fires first, then the typed one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PointRowDeleting != null)) {
                    this.PointRowDeleting(this, new PointRowChangeEvent(((PointRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove takes the row out of the collection entirely and leaves it Detached.
            /// Unlike calling Delete on the row, it records no pending deletion, so nothing about
            /// the removal remains for later change processing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemovePointRow(PointRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
#pragma warning restore 1591
