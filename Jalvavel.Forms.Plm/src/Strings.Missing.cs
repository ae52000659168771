namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// The texts of this part read by their names from its Strings resource (whose .resx did not come with the commit: a
    /// read fails until it is there), as 051's and 130's Strings do. FormFoldingManager names its lock with one. The list
    /// texts and messages below each their own name in words (chosen).
    /// </summary>
    internal static class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Forms.Plm.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Folding_Parameters => ResourceManager.GetString("Folding_Parameters", Culture);

        // The column and member names the project analysis column builder (Analysis/BuildProjectAnalysisColumns) reads by name;
        // its column headers (SpHeader...) each their own name in words (chosen).
        internal static string SpColumnAssembly => ResourceManager.GetString("SpColumnAssembly", Culture);
        internal static string SpColumnAssemblyCheck => ResourceManager.GetString("SpColumnAssemblyCheck", Culture);
        internal static string SpColumnBesoin => ResourceManager.GetString("SpColumnBesoin", Culture);
        internal static string SpColumnCode => ResourceManager.GetString("SpColumnCode", Culture);
        internal static string SpColumnComment => ResourceManager.GetString("SpColumnComment", Culture);
        internal static string SpColumnCommentHeader => ResourceManager.GetString("SpColumnCommentHeader", Culture);
        internal static string SpColumnCustomer => ResourceManager.GetString("SpColumnCustomer", Culture);
        internal static string SpColumnData => ResourceManager.GetString("SpColumnData", Culture);
        internal static string SpColumnDate => ResourceManager.GetString("SpColumnDate", Culture);
        internal static string SpColumnDrawingValue => ResourceManager.GetString("SpColumnDrawingValue", Culture);
        internal static string SpColumnDrawingValueGm => ResourceManager.GetString("SpColumnDrawingValueGm", Culture);
        internal static string SpColumnDrawingValueSurface => ResourceManager.GetString("SpColumnDrawingValueSurface", Culture);
        internal static string SpColumnDrawingValueUnit => ResourceManager.GetString("SpColumnDrawingValueUnit", Culture);
        internal static string SpColumnEndPlanning => ResourceManager.GetString("SpColumnEndPlanning", Culture);
        internal static string SpColumnEstimatedTimeTotal => ResourceManager.GetString("SpColumnEstimatedTimeTotal", Culture);
        internal static string SpColumnEtat => ResourceManager.GetString("SpColumnEtat", Culture);
        internal static string SpColumnFilterReferenceHeader => ResourceManager.GetString("SpColumnFilterReferenceHeader", Culture);
        internal static string SpColumnFilterReterence => ResourceManager.GetString("SpColumnFilterReterence", Culture);
        internal static string SpColumnGrade => ResourceManager.GetString("SpColumnGrade", Culture);
        internal static string SpColumnGradeName => ResourceManager.GetString("SpColumnGradeName", Culture);
        internal static string SpColumnIDPropertyName => ResourceManager.GetString("SpColumnIDPropertyName", Culture);
        internal static string SpColumnImage => ResourceManager.GetString("SpColumnImage", Culture);
        internal static string SpColumnInformation => ResourceManager.GetString("SpColumnInformation", Culture);
        internal static string SpColumnIsolation => ResourceManager.GetString("SpColumnIsolation", Culture);
        internal static string SpColumnItem => ResourceManager.GetString("SpColumnItem", Culture);
        internal static string SpColumnJob => ResourceManager.GetString("SpColumnJob", Culture);
        internal static string SpColumnJobCode => ResourceManager.GetString("SpColumnJobCode", Culture);
        internal static string SpColumnJobName => ResourceManager.GetString("SpColumnJobName", Culture);
        internal static string SpColumnJobReference => ResourceManager.GetString("SpColumnJobReference", Culture);
        internal static string SpColumnKgm => ResourceManager.GetString("SpColumnKgm", Culture);
        internal static string SpColumnLength => ResourceManager.GetString("SpColumnLength", Culture);
        internal static string SpColumnLengthValue => ResourceManager.GetString("SpColumnLengthValue", Culture);
        internal static string SpColumnM => ResourceManager.GetString("SpColumnM", Culture);
        internal static string SpColumnMachine => ResourceManager.GetString("SpColumnMachine", Culture);
        internal static string SpColumnMass => ResourceManager.GetString("SpColumnMass", Culture);
        internal static string SpColumnMessage => ResourceManager.GetString("SpColumnMessage", Culture);
        internal static string SpColumnName => ResourceManager.GetString("SpColumnName", Culture);
        internal static string SpColumnNumber => ResourceManager.GetString("SpColumnNumber", Culture);
        internal static string SpColumnOrigin => ResourceManager.GetString("SpColumnOrigin", Culture);
        internal static string SpColumnOriginColor => ResourceManager.GetString("SpColumnOriginColor", Culture);
        internal static string SpColumnOriginName => ResourceManager.GetString("SpColumnOriginName", Culture);
        internal static string SpColumnOriginNumber => ResourceManager.GetString("SpColumnOriginNumber", Culture);
        internal static string SpColumnOutput => ResourceManager.GetString("SpColumnOutput", Culture);
        internal static string SpColumnOutputProgress => ResourceManager.GetString("SpColumnOutputProgress", Culture);
        internal static string SpColumnPart => ResourceManager.GetString("SpColumnPart", Culture);
        internal static string SpColumnPhase => ResourceManager.GetString("SpColumnPhase", Culture);
        internal static string SpColumnPositionAssembly => ResourceManager.GetString("SpColumnPositionAssembly", Culture);
        internal static string SpColumnPositionAssemblyCheck => ResourceManager.GetString("SpColumnPositionAssemblyCheck", Culture);
        internal static string SpColumnPositionCode => ResourceManager.GetString("SpColumnPositionCode", Culture);
        internal static string SpColumnPositionPar => ResourceManager.GetString("SpColumnPositionPar", Culture);
        internal static string SpColumnProfilSpecification => ResourceManager.GetString("SpColumnProfilSpecification", Culture);
        internal static string SpColumnProgression => ResourceManager.GetString("SpColumnProgression", Culture);
        internal static string SpColumnProgressionName => ResourceManager.GetString("SpColumnProgressionName", Culture);
        internal static string SpColumnQty => ResourceManager.GetString("SpColumnQty", Culture);
        internal static string SpColumnQuantity => ResourceManager.GetString("SpColumnQuantity", Culture);
        internal static string SpColumnQuantityValue => ResourceManager.GetString("SpColumnQuantityValue", Culture);
        internal static string SpColumnReference => ResourceManager.GetString("SpColumnReference", Culture);
        internal static string SpColumnRelease => ResourceManager.GetString("SpColumnRelease", Culture);
        internal static string SpColumnReleaseDT => ResourceManager.GetString("SpColumnReleaseDT", Culture);
        internal static string SpColumnResource => ResourceManager.GetString("SpColumnResource", Culture);
        internal static string SpColumnResourceName => ResourceManager.GetString("SpColumnResourceName", Culture);
        internal static string SpColumnSrt => ResourceManager.GetString("SpColumnSrt", Culture);
        internal static string SpColumnStartPlanning => ResourceManager.GetString("SpColumnStartPlanning", Culture);
        internal static string SpColumnStateLight => ResourceManager.GetString("SpColumnStateLight", Culture);
        internal static string SpColumnStatus => ResourceManager.GetString("SpColumnStatus", Culture);
        internal static string SpColumnStatusHeader => ResourceManager.GetString("SpColumnStatusHeader", Culture);
        internal static string SpColumnStatusImage => ResourceManager.GetString("SpColumnStatusImage", Culture);
        internal static string SpColumnStatusOutput => ResourceManager.GetString("SpColumnStatusOutput", Culture);
        internal static string SpColumnSurface => ResourceManager.GetString("SpColumnSurface", Culture);
        internal static string SpColumnSurfaceValue => ResourceManager.GetString("SpColumnSurfaceValue", Culture);
        internal static string SpColumnTask => ResourceManager.GetString("SpColumnTask", Culture);
        internal static string SpColumnTempsTravail => ResourceManager.GetString("SpColumnTempsTravail", Culture);
        internal static string SpColumnTempsTravailName => ResourceManager.GetString("SpColumnTempsTravailName", Culture);
        internal static string SpColumnTheoreticalSurface => ResourceManager.GetString("SpColumnTheoreticalSurface", Culture);
        internal static string SpColumnThickness => ResourceManager.GetString("SpColumnThickness", Culture);
        internal static string SpColumnTimeEstimatedDraw => ResourceManager.GetString("SpColumnTimeEstimatedDraw", Culture);
        internal static string SpColumnTimeEstimatedProduction => ResourceManager.GetString("SpColumnTimeEstimatedProduction", Culture);
        internal static string SpColumnTotal => ResourceManager.GetString("SpColumnTotal", Culture);
        internal static string SpColumnTotalEnduction => ResourceManager.GetString("SpColumnTotalEnduction", Culture);
        internal static string SpColumnTotalHeader => ResourceManager.GetString("SpColumnTotalHeader", Culture);
        internal static string SpColumnTotalLaborTime => ResourceManager.GetString("SpColumnTotalLaborTime", Culture);
        internal static string SpColumnTotalRealTime => ResourceManager.GetString("SpColumnTotalRealTime", Culture);
        internal static string SpColumnTwo => ResourceManager.GetString("SpColumnTwo", Culture);
        internal static string SpColumnType => ResourceManager.GetString("SpColumnType", Culture);
        internal static string SpColumnUnitValue => ResourceManager.GetString("SpColumnUnitValue", Culture);
        internal static string SpColumnValueUnit => ResourceManager.GetString("SpColumnValueUnit", Culture);
        internal static string SpColumnWeight => ResourceManager.GetString("SpColumnWeight", Culture);
        internal static string SpColumnWeightTotal => ResourceManager.GetString("SpColumnWeightTotal", Culture);
        internal static string SpColumnWeightUnit => ResourceManager.GetString("SpColumnWeightUnit", Culture);
        internal static string SpColumnWeldUnitValue => ResourceManager.GetString("SpColumnWeldUnitValue", Culture);
        internal static string SpDateFormat => ResourceManager.GetString("SpDateFormat", Culture);
        internal static string SpDisplayMember => ResourceManager.GetString("SpDisplayMember", Culture);
        internal static string SpFieldAssembliesCount => ResourceManager.GetString("SpFieldAssembliesCount", Culture);
        internal static string SpFieldDrawingValueGm => ResourceManager.GetString("SpFieldDrawingValueGm", Culture);
        internal static string SpFieldEtatProgress => ResourceManager.GetString("SpFieldEtatProgress", Culture);
        internal static string SpFieldOutputProgress => ResourceManager.GetString("SpFieldOutputProgress", Culture);
        internal static string SpFieldProduction => ResourceManager.GetString("SpFieldProduction", Culture);
        internal static string SpFieldProgression => ResourceManager.GetString("SpFieldProgression", Culture);
        internal static string SpHeaderEndPlanning => "End of planning";
        internal static string SpHeaderIsolation => "Isolation";
        internal static string SpHeaderMachine => "Machine";
        internal static string SpHeaderName => "Name";
        internal static string SpHeaderReference => "Reference";
        internal static string SpHeaderRelease => "Release";
        internal static string SpHeaderReleaseDT => "Release date";
        internal static string SpHeaderStartPlanning => "Start of planning";
        internal static string SpHeaderSurface => "Surface";
        internal static string SpHeaderTask => "Task";
        internal static string SpHeaderTimeEstimatedDraw => "Estimated drawing time";
        internal static string SpHeaderTimeEstimatedProduction => "Estimated production time";
        internal static string SpHeaderTotal => "Total";
        internal static string SpHeaderTotalRealTime => "Total real time";
        internal static string SpOrderInStock => ResourceManager.GetString("SpOrderInStock", Culture);
        internal static string SpOrderJob => ResourceManager.GetString("SpOrderJob", Culture);
        internal static string SpOrderStockInput => ResourceManager.GetString("SpOrderStockInput", Culture);
        internal static string SpOutputItem => ResourceManager.GetString("SpOutputItem", Culture);
        internal static string SpTagDate => ResourceManager.GetString("SpTagDate", Culture);
        internal static string columnNoteCalendarReference => ResourceManager.GetString("columnNoteCalendarReference", Culture);
        internal static string columnNoteCalendarReferenceHeader => ResourceManager.GetString("columnNoteCalendarReferenceHeader", Culture);
        internal static string columnNoteCalendarEvenementCreateDate => ResourceManager.GetString("columnNoteCalendarEvenementCreateDate", Culture);
        internal static string columnNoteCalendarUser => ResourceManager.GetString("columnNoteCalendarUser", Culture);
        internal static string NormeLinInStock => ResourceManager.GetString("NormeLinInStock", Culture);
        internal static string GmOutputSurfaceUnitPropertyName => ResourceManager.GetString("GmOutputSurfaceUnitPropertyName", Culture);
        internal static string GmOutputWeldSurfaceUnitPropertyName => ResourceManager.GetString("GmOutputWeldSurfaceUnitPropertyName", Culture);

        // The resource-type list texts of the task editor (Plan/TaskEditor/Event.cs's ResourceTypeCollection): in words (chosen).
        internal static string ResourcesAll => "All resources";
        internal static string Departments => "Departments";
        internal static string UndefinedResources => "Undefined resources";
        internal static string ResourcesSelection => "Resource selection";

        // The refused-drop messages of the nesting preview (Nesting/CurrentNestingPreview.tvChildRows_PartDragDrop: a part that cannot turn 90 degrees,
        // parts of different workstations): in words (chosen).
        internal static string HMI_0000 => "This part cannot be turned by 90 degrees";
        internal static string HMI_0001 => "The parts belong to different workstations";

        // The name .checkTitleBestPart reads its preview-configuration log line's kind by (another version's key; its own name, chosen).
        internal const string Variabletype = nameof(Variabletype);

        // The search clauses (string.Format patterns) the main shipping manager's quantity check finds its component rows with.
        internal static class FormManagerShippingValidateQtyPackage
        {
            internal static string DWG_IDASS_IDFAS_IDJOB_ID => Get(nameof(DWG_IDASS_IDFAS_IDJOB_ID));
            internal static string DWG_IDASS_IDPCE_IDFAS_IDJOB_ID => Get(nameof(DWG_IDASS_IDPCE_IDFAS_IDJOB_ID));
            internal static string DWG_IDASS_IDPCE_IDLMF_IDMEF_ID => Get(nameof(DWG_IDASS_IDPCE_IDLMF_IDMEF_ID));
            internal static string DWG_IDASS_IDPCE_IDLMF_IDWS_ID => Get(nameof(DWG_IDASS_IDPCE_IDLMF_IDWS_ID));
            internal static string PCS_ID => Get(nameof(PCS_ID));
            internal static string PCS_IDBAR_ID => Get(nameof(PCS_IDBAR_ID));
            internal static string PCS_IDLMF_ID => Get(nameof(PCS_IDLMF_ID));

            private static string Get(string name) => ResourceManager.GetString(nameof(FormManagerShippingValidateQtyPackage) + "_" + name, Culture);
        }
    }
}
