namespace NormeLin.Plm.Feedback {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("Feedbacks")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class Feedbacks : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FeedbackDataTable : global::System.Data.TypedTableBase<FeedbackRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() 
			{
				this.FeedbackId1Column = new global::System.Data.DataColumn(global::lm.iwe(1612335), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FeedbackId1Column);
				this.LayerIndexColumn = new global::System.Data.DataColumn(global::lm.iwe(1615189), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerIndexColumn);
				this.LayerCountColumn = new global::System.Data.DataColumn(global::lm.iwe(1615148), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerCountColumn);
				this.LayerWidthIndexColumn = new global::System.Data.DataColumn(global::lm.iwe(1615139), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerWidthIndexColumn);
				this.LayerWidthCountColumn = new global::System.Data.DataColumn(global::lm.iwe(1615112), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerWidthCountColumn);
				this.AddConstant1Column = new global::System.Data.DataColumn(global::lm.iwe(1615119), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.AddConstant1Column);
				this.AddConstant2Column = new global::System.Data.DataColumn(global::lm.iwe(1615110), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.AddConstant2Column);
				this.IKColumn = new global::System.Data.DataColumn(global::lm.iwe(1654860), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.IKColumn);
				this.FabModNumberColumn = new global::System.Data.DataColumn(global::lm.iwe(1657060), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FabModNumberColumn);
				this.CutModNumberColumn = new global::System.Data.DataColumn(global::lm.iwe(1658416), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CutModNumberColumn);
				this.PaintModNumberColumn = new global::System.Data.DataColumn(global::lm.iwe(1659335), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.PaintModNumberColumn);
				this.StoreModNumberColumn = new global::System.Data.DataColumn(global::lm.iwe(1659104), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.StoreModNumberColumn);
				this.retourModNumberColumn = new global::System.Data.DataColumn(global::lm.iwe(1659080), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.retourModNumberColumn);
				this.DocumentIdColumn = new global::System.Data.DataColumn(global::lm.iwe(1612290), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.DocumentIdColumn);
				this.XbmcIdColumn = new global::System.Data.DataColumn(global::lm.iwe(1615237), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcIdColumn);
				this.DbEntryIdColumn = new global::System.Data.DataColumn(global::lm.iwe(1615278), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.DbEntryIdColumn);
				this.SourceEntryIdColumn = new global::System.Data.DataColumn(global::lm.iwe(1615295), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SourceEntryIdColumn);
				this.FeedbackModificationTypeIdColumn = new global::System.Data.DataColumn(global::lm.iwe(1615242), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FeedbackModificationTypeIdColumn);
				this.TranslatedFbDataDocRelationIdColumn = new global::System.Data.DataColumn(global::lm.iwe(1613192), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TranslatedFbDataDocRelationIdColumn);
				this.LayerResBarOptGrinding2Column = new global::System.Data.DataColumn(global::lm.iwe(1617413), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrinding2Column);
				this.LayerResBarOptProfile2Column = new global::System.Data.DataColumn(global::lm.iwe(1618408), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptProfile2Column);
				this.LayerResBarOptGrindingRow2Column = new global::System.Data.DataColumn(global::lm.iwe(1618419), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrindingRow2Column);
				this.LayerResBarOptGrindingGM2Column = new global::System.Data.DataColumn(global::lm.iwe(1618373), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrindingGM2Column);
				this.LayerResBarOptGrindingProfileRow2Column = new global::System.Data.DataColumn(global::lm.iwe(1618323), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrindingProfileRow2Column);
				this.LayerResBarOptGrindingProfileColumn2Column = new global::System.Data.DataColumn(global::lm.iwe(1619597), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrindingProfileColumn2Column);
				this.XbmcIsStatResColumn = new global::System.Data.DataColumn(global::lm.iwe(1620575), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcIsStatResColumn);
				this.XbmcProfileSideColumn = new global::System.Data.DataColumn(global::lm.iwe(1620537), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcProfileSideColumn);
				this.XbmcErrorTextColumn = new global::System.Data.DataColumn(global::lm.iwe(1620532), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcErrorTextColumn);
				this.XbmcSolidBundWColumn = new global::System.Data.DataColumn(global::lm.iwe(1620487), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcSolidBundWColumn);
				this.XbmcSolidBundGsColumn = new global::System.Data.DataColumn(global::lm.iwe(1620508), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcSolidBundGsColumn);
				this.XbmcBbwColumn = new global::System.Data.DataColumn(global::lm.iwe(1621481), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcBbwColumn);
				this.WireGMm2mColumn = new global::System.Data.DataColumn(global::lm.iwe(1615657), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.WireGMm2mColumn);
				this.WireMainGmsm2Column = new global::System.Data.DataColumn(global::lm.iwe(1615662), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.WireMainGmsm2Column);
				this.WireAddGmOMm2Column = new global::System.Data.DataColumn(global::lm.iwe(1615655), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.WireAddGmOMm2Column);
				this.WireAddGmIMm2Column = new global::System.Data.DataColumn(global::lm.iwe(1615630), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.WireAddGmIMm2Column);
				this.WireSeGmOMm2Column = new global::System.Data.DataColumn(global::lm.iwe(1615623), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.WireSeGmOMm2Column);
				this.WireSeGmIMm2Column = new global::System.Data.DataColumn(global::lm.iwe(1615644), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.WireSeGmIMm2Column);
				this.XbmcXMm100Column = new global::System.Data.DataColumn(global::lm.iwe(1620580), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcXMm100Column);
				this.XbmcYMm100Column = new global::System.Data.DataColumn(global::lm.iwe(1620602), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcYMm100Column);
				this.XbmcZMmColumn = new global::System.Data.DataColumn(global::lm.iwe(1620553), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcZMmColumn);
				this.XbmcBm90Column = new global::System.Data.DataColumn(global::lm.iwe(1620559), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcBm90Column);
				this.XbmcIsOrNotOnStockColumn = new global::System.Data.DataColumn(global::lm.iwe(1620547), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcIsOrNotOnStockColumn);
				this.XbmcNestbarColumn = new global::System.Data.DataColumn(global::lm.iwe(1620551), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcNestbarColumn);
				this.LayerResBarLengthCorrection2Column = new global::System.Data.DataColumn(global::lm.iwe(1619608), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarLengthCorrection2Column);
				this.LayerResBarNumberOfParts2Column = new global::System.Data.DataColumn(global::lm.iwe(1619611), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarNumberOfParts2Column);
				this.LayerResBarOptBunching1Column = new global::System.Data.DataColumn(global::lm.iwe(1619528), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptBunching1Column);
				this.LayerResBarOptCenteringColumn = new global::System.Data.DataColumn(global::lm.iwe(1619519), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptCenteringColumn);
				this.LayerResBarOptBending0Column = new global::System.Data.DataColumn(global::lm.iwe(1619507), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptBending0Column);
				this.StatResNumberColumn = new global::System.Data.DataColumn(global::lm.iwe(1619470), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.StatResNumberColumn);
				this.FPosYColumn = new global::System.Data.DataColumn(global::lm.iwe(1615248), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FPosYColumn);
				this.FPosXColumn = new global::System.Data.DataColumn(global::lm.iwe(1615208), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FPosXColumn);
				this.SPolTextColumn = new global::System.Data.DataColumn(global::lm.iwe(1615212), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SPolTextColumn);
				this.SPolDatetimeColumn = new global::System.Data.DataColumn(global::lm.iwe(1615200), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SPolDatetimeColumn);
				this.SUsIdColumn = new global::System.Data.DataColumn(global::lm.iwe(1615204), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SUsIdColumn);
				this.SPolNumberColumn = new global::System.Data.DataColumn(global::lm.iwe(1615228), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SPolNumberColumn);
				this.StatResZRadColumn = new global::System.Data.DataColumn(global::lm.iwe(1619458), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.StatResZRadColumn);
				this.CquXMMColumn = new global::System.Data.DataColumn(global::lm.iwe(1619486), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquXMMColumn);
				this.CquXMm65Column = new global::System.Data.DataColumn(global::lm.iwe(1619474), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquXMm65Column);
				this.CquYMmColumn = new global::System.Data.DataColumn(global::lm.iwe(1620881), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquYMmColumn);
				this.CquYPlus65Column = new global::System.Data.DataColumn(global::lm.iwe(1620885), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquYPlus65Column);
				this.CquZDegColumn = new global::System.Data.DataColumn(global::lm.iwe(1620841), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquZDegColumn);
				this.CquPos407_410ByteColumn = new global::System.Data.DataColumn(global::lm.iwe(1620823), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquPos407_410ByteColumn);
				this.CquPos408_411ByteColumn = new global::System.Data.DataColumn(global::lm.iwe(1620788), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquPos408_411ByteColumn);
				this.XbmcXMmColumn = new global::System.Data.DataColumn(global::lm.iwe(1620759), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcXMmColumn);
				this.XbmcYMmColumn = new global::System.Data.DataColumn(global::lm.iwe(1620681), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcYMmColumn);
				this.XbmcIdTextColumn = new global::System.Data.DataColumn(global::lm.iwe(1620703), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcIdTextColumn);
				this.XbmcModeTextColumn = new global::System.Data.DataColumn(global::lm.iwe(1620661), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XbmcModeTextColumn);
				this.LayerResBarOptGrindingRow1Column = new global::System.Data.DataColumn(global::lm.iwe(1617691), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrindingRow1Column);
				this.LayerResBarOptGrindingGMSolic1Column = new global::System.Data.DataColumn(global::lm.iwe(1617695), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrindingGMSolic1Column);
				this.LayerResBarOptGrindingProfileRow1Column = new global::System.Data.DataColumn(global::lm.iwe(1617683), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrindingProfileRow1Column);
				this.LayerResBarOptGrindingProfileColumn1Column = new global::System.Data.DataColumn(global::lm.iwe(1617640), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrindingProfileColumn1Column);
				this.LayerResBarLengthCorrection1Column = new global::System.Data.DataColumn(global::lm.iwe(1617615), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarLengthCorrection1Column);
				this.LayerResBarNumberOfParts1Column = new global::System.Data.DataColumn(global::lm.iwe(1617409), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarNumberOfParts1Column);
				this.CquIdColumn = new global::System.Data.DataColumn(global::lm.iwe(1661248), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquIdColumn);
				this.CquNumberColumn = new global::System.Data.DataColumn(global::lm.iwe(1663032), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquNumberColumn);
				this.CquTextColumn = new global::System.Data.DataColumn(global::lm.iwe(1663973), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.CquTextColumn);
				this.HubXPosColumn = new global::System.Data.DataColumn(global::lm.iwe(1665287), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HubXPosColumn);
				this.HubTextColumn = new global::System.Data.DataColumn(global::lm.iwe(1665308), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HubTextColumn);
				this.HubWeightColumn = new global::System.Data.DataColumn(global::lm.iwe(1665176), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HubWeightColumn);
				this.TestLaengeColumn = new global::System.Data.DataColumn(global::lm.iwe(1655096), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TestLaengeColumn);
				this.APlusColumn = new global::System.Data.DataColumn(global::lm.iwe(1655102), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.APlusColumn);
				this.EsColumn = new global::System.Data.DataColumn(global::lm.iwe(1655058), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.EsColumn);
				this.EsPlusColumn = new global::System.Data.DataColumn(global::lm.iwe(1655039), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.EsPlusColumn);
				this.Esnull2PosColumn = new global::System.Data.DataColumn(global::lm.iwe(1654959), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.Esnull2PosColumn);
				this.kOPosColumn = new global::System.Data.DataColumn(global::lm.iwe(1654921), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.kOPosColumn);
				this.SProdLengthColumn = new global::System.Data.DataColumn(global::lm.iwe(1615216), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdLengthColumn);
				this.SProdOtherColumn = new global::System.Data.DataColumn(global::lm.iwe(1615177), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdOtherColumn);
				this.SProdSubColumn = new global::System.Data.DataColumn(global::lm.iwe(1615180), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdSubColumn);
				this.SProdSPolNumColumn = new global::System.Data.DataColumn(global::lm.iwe(1615183), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdSPolNumColumn);
				this.SProdNumColumn = new global::System.Data.DataColumn(global::lm.iwe(1615174), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdNumColumn);
				this.SProdSubNumColumn = new global::System.Data.DataColumn(global::lm.iwe(1615185), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdSubNumColumn);
				this.GroundBeltFeedbackColumn = new global::System.Data.DataColumn(global::lm.iwe(1659076), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.GroundBeltFeedbackColumn);
				this.FeddbackDateColumn = new global::System.Data.DataColumn(global::lm.iwe(1659097), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.FeddbackDateColumn);
				this.SProdInternalRejectColumn = new global::System.Data.DataColumn(global::lm.iwe(1659102), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdInternalRejectColumn);
				this.SProdHasChangeColumn = new global::System.Data.DataColumn(global::lm.iwe(1659094), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdHasChangeColumn);
				this.SProdStateColumn = new global::System.Data.DataColumn(global::lm.iwe(1658987), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdStateColumn);
				this.HubCornerPointColumn = new global::System.Data.DataColumn(global::lm.iwe(1658917), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HubCornerPointColumn);
				this.LayerStatResPosColumn = new global::System.Data.DataColumn(global::lm.iwe(1615633), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerStatResPosColumn);
				this.LayerIsStatResColumn = new global::System.Data.DataColumn(global::lm.iwe(1615593), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerIsStatResColumn);
				this.LayerResBarChangeZDiffColumn = new global::System.Data.DataColumn(global::lm.iwe(1615589), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarChangeZDiffColumn);
				this.LayerResBarSolidBundWColumn = new global::System.Data.DataColumn(global::lm.iwe(1615611), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarSolidBundWColumn);
				this.LayerResBarOptGrinding1Column = new global::System.Data.DataColumn(global::lm.iwe(1617679), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptGrinding1Column);
				this.LayerResBarOptProfile1Column = new global::System.Data.DataColumn(global::lm.iwe(1617669), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LayerResBarOptProfile1Column);
				this.SProdPaintColourColumn = new global::System.Data.DataColumn(global::lm.iwe(1615133), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdPaintColourColumn);
				this.SProdPaintCoilerManufColumn = new global::System.Data.DataColumn(global::lm.iwe(1615127), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdPaintCoilerManufColumn);
				this.SProdWeightColumn = new global::System.Data.DataColumn(global::lm.iwe(1614899), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdWeightColumn);
				this.SProdCrossSectionColumn = new global::System.Data.DataColumn(global::lm.iwe(1615849), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdCrossSectionColumn);
				this.SProdSeQm2mColumn = new global::System.Data.DataColumn(global::lm.iwe(1615695), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdSeQm2mColumn);
				this.SProdSeGMm2mColumn = new global::System.Data.DataColumn(global::lm.iwe(1615699), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SProdSeGMm2mColumn);
				this.HubYPosColumn = new global::System.Data.DataColumn(global::lm.iwe(1659879), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HubYPosColumn);
				this.HubCornerDDistColumn = new global::System.Data.DataColumn(global::lm.iwe(1660638), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HubCornerDDistColumn);
				this.HubZDegColumn = new global::System.Data.DataColumn(global::lm.iwe(1659883), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HubZDegColumn);
				this.HubCornerLDistColumn = new global::System.Data.DataColumn(global::lm.iwe(1659847), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HubCornerLDistColumn);
				this.HubLengthColumn = new global::System.Data.DataColumn(global::lm.iwe(1658882), typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HubLengthColumn);
				this.Constraints.Add(new global::System.Data.UniqueConstraint(global::lm.iwe(1660604), new global::System.Data.DataColumn[] {
                                this.FeedbackId1Column}, true));
				this.FeedbackId1Column.AutoIncrement = true;
				this.FeedbackId1Column.AutoIncrementSeed = -1;
				this.FeedbackId1Column.AutoIncrementStep = -1;
				this.FeedbackId1Column.AllowDBNull = false;
				this.FeedbackId1Column.ReadOnly = true;
				this.FeedbackId1Column.Unique = true;
				this.retourModNumberColumn.AllowDBNull = false;
				this.retourModNumberColumn.DefaultValue = ((int)(0));
				this.DocumentIdColumn.AllowDBNull = false;
				this.DocumentIdColumn.DefaultValue = ((byte)(1));
				this.XbmcIdColumn.AllowDBNull = false;
				this.XbmcIdColumn.DefaultValue = ((byte)(1));
				this.DbEntryIdColumn.AllowDBNull = false;
				this.DbEntryIdColumn.DefaultValue = ((byte)(1));
				this.SourceEntryIdColumn.AllowDBNull = false;
				this.SourceEntryIdColumn.DefaultValue = ((byte)(1));
				this.FeedbackModificationTypeIdColumn.AllowDBNull = false;
				this.FeedbackModificationTypeIdColumn.DefaultValue = ((byte)(1));
				this.TranslatedFbDataDocRelationIdColumn.AllowDBNull = false;
				this.TranslatedFbDataDocRelationIdColumn.DefaultValue = ((byte)(1));
				this.LayerResBarOptGrinding2Column.AllowDBNull = false;
				this.LayerResBarOptGrinding2Column.DefaultValue = ((byte)(1));
				this.LayerResBarOptProfile2Column.AllowDBNull = false;
				this.LayerResBarOptProfile2Column.DefaultValue = ((byte)(1));
				this.LayerResBarOptGrindingRow2Column.AllowDBNull = false;
				this.LayerResBarOptGrindingRow2Column.DefaultValue = ((byte)(1));
				this.LayerResBarOptGrindingGM2Column.AllowDBNull = false;
				this.LayerResBarOptGrindingGM2Column.DefaultValue = ((byte)(1));
				this.LayerResBarOptGrindingProfileRow2Column.AllowDBNull = false;
				this.LayerResBarOptGrindingProfileColumn2Column.AllowDBNull = false;
				this.XbmcIsStatResColumn.AllowDBNull = false;
				this.XbmcProfileSideColumn.MaxLength = 21;
				this.XbmcErrorTextColumn.MaxLength = 1;
				this.XbmcBm90Column.MaxLength = 31;
				this.XbmcIsOrNotOnStockColumn.MaxLength = 31;
				this.XbmcNestbarColumn.MaxLength = 31;
				this.LayerResBarLengthCorrection2Column.MaxLength = 31;
				this.LayerResBarNumberOfParts2Column.MaxLength = 31;
				this.LayerResBarOptBunching1Column.MaxLength = 32;
				this.LayerResBarOptCenteringColumn.MaxLength = 32;
				this.LayerResBarOptBending0Column.MaxLength = 1;
				this.SPolTextColumn.MaxLength = 16;
				this.SPolDatetimeColumn.MaxLength = 31;
				this.XbmcIdTextColumn.MaxLength = 16;
				this.XbmcModeTextColumn.MaxLength = 32;
				this.LayerResBarOptGrindingRow1Column.MaxLength = 32;
				this.LayerResBarOptGrindingGMSolic1Column.MaxLength = 1;
				this.CquTextColumn.MaxLength = 30;
				this.HubTextColumn.MaxLength = 16;
				this.SProdOtherColumn.MaxLength = 16;
				this.SProdSubColumn.MaxLength = 16;
				this.GroundBeltFeedbackColumn.AllowDBNull = false;
				this.FeddbackDateColumn.AllowDBNull = false;
				this.SProdHasChangeColumn.AllowDBNull = false;
				this.SProdHasChangeColumn.DefaultValue = ((byte)(1));
				this.LayerStatResPosColumn.Caption = global::lm.iwe(1665069);
				this.LayerStatResPosColumn.DefaultValue = ((int)(0));
				this.LayerIsStatResColumn.Caption = global::lm.iwe(1666020);
				this.LayerIsStatResColumn.DefaultValue = ((byte)(0));
			}

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FeedbackRow NewFeedbackRow() {
                return ((FeedbackRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FeedbackRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FeedbackRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FeedbackRowChanged != null)) {
                    this.FeedbackRowChanged(this, new FeedbackRowChangeEvent(((FeedbackRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FeedbackRowChanging != null)) {
                    this.FeedbackRowChanging(this, new FeedbackRowChangeEvent(((FeedbackRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FeedbackRowDeleted != null)) {
                    this.FeedbackRowDeleted(this, new FeedbackRowChangeEvent(((FeedbackRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FeedbackRowDeleting != null)) {
                    this.FeedbackRowDeleting(this, new FeedbackRowChangeEvent(((FeedbackRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveFeedbackRow(FeedbackRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
