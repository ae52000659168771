namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Null is -1, so the zero default is Metrique.
    /// </summary>
    public enum Unite
    {
        Null =-1,
        Metrique = 0,
        Imperial = 1,
        /// <summary>Unit read from a row that holds none (NormeLin.Base ProfileMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
        Unknow = 2,
        /// <summary>Same as Unknow (NormeLin.Base StockArticleMapper spells it so).</summary>
        Unkown = Unknow,
        // The names NormeLin.Base's profile code gives the same units (millimetre, SI and metric; inch).
        Mm = Metrique,
        SI = Metrique,
        Unite_METRIQUE = Metrique,
        Unite_POUCE = Imperial,
        /// <summary>US customary units (NormeLin.Base Param_Factory parses the imperial prefixes with it); same as Imperial.</summary>
        uS = Imperial,
        /// <summary>Inch (Jalvavel.Fnc FncHelper.ToUnit spells it so); same as Imperial, which Unite_POUCE names too.</summary>
        Inch = Imperial,
        /// <summary>Metric (Jalvavel.Processes.Base SpAzClientHelper spells it so); same as Metrique.</summary>
        Metric = Metrique,
        /// <summary>The unit Jalvavel.Forms' FormUpdateManager (120) sets TEN_USE_METRIC for (1 when Standard); same as Metrique.</summary>
        Standard = Metrique,
        /// <summary>Metric with inch display (Jalvavel.Solrozo.Base SolrozoPathHelper, another version); a value of its own (chosen).</summary>
        MetricButInches = 100,
        // Other-version names that NormeLin.Plm (030: AssemblyView_DefaultValues.cs, Part_Row.DeleteScribings.cs) reads; no part gives their values: chosen.
        MILLIMETRE = 101,
        mm = 102,
        // Other-version members that NormeLin.Plm (Nestdet_Row, Nestdet_Table, PartError) names; own values (chosen).
        None = 103,
        Unknown = 104,
        inch = 105,
        millimeter = 106,
        // Units that NormeLin.Plm's PartView (another version) names for gusset prefixes; own values (chosen).
        Ca,
        V,
        // Weight unit that NormeLin.Plm's feedback KPI (another version) names; own value (chosen).
        Kilo = 109,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        UNDEFINED = 110,
        Undefined = 111,
        not_spc = 112,
        // Feet-and-inches names that ElnoRa.Graphics (169: ViewportEyeshot pieces) tests where BenchDrafterViewport3D tests Imperial; same as Imperial.
        PiedPouce = Imperial,
        Pied_Pouce = Imperial,
        FootInch = Imperial,
        // The unit that the feedback export options' designer (143, FormBaseFeedbackExportOptions) and 116's Excel import options set on their unit pickers; own value (chosen).
        Centimeter = 113,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        kg = 114,
        // The unit 141's MacroEditor refuses as a default unit ("f", another version); own value (chosen).
        f = 115,
        // The unit 082's TNestingProfileChecker (DataChecker) names its rounded dimensions in (another version); own value (chosen).
        m_inch = 116,
        // The unit 107's stock import options designer sets on its unit picker (another version); own value (chosen).
        NA = 117,
        // The metre that 116's StruCAD import options screen offers on its unit picker (another version); own value (chosen).
        METRE = 118,
        // The millimetre that 116's KISS export tests a CAM's unit against (MM, else INCH; another version); own value (chosen).
        Millimeter = 119, // chosen
        // The millimetre that 116's SDS2 import options screen sets on its unit picker (another version); own value.
        Millimetre = 120, // chosen
        // The millimetre that 103's Lorsaza import options screen sets on its unit picker (another version); own value.
        LENGTH_MILLIMETER = 121, // chosen
        // The display units that 053's stock view models hand to their tracking (StockLevelViewModel, StockInputViewModel; another version); own values.
        Unit = 122, // chosen
        Number = 123, // chosen
        // The display units of the registered and remaining quantity columns of 085's current-jobs list (FormListCurrentProductionJobsManager: time when the feedback unit setting is not 0, else quantity; another version); own values.
        TimeUnit = 124, // chosen
        QuantityUnit = 125, // chosen
        // The best-units display mode that 053's workstation feedback column builder (BuildWorkstationsFbkColumns) tests Param.Unite against to mark its time headers "(Bonnes unités)" (another version); own value.
        Best = 126, // chosen
        // The time units of the time columns of 085's feedback screen's bar grid (FormFeedbackManager.GridInit: minutes when the feedback unit setting says minutes, else hours; another version); own values.
        Minute = 127, // chosen
        Hour = 128, // chosen
    }
}
