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
        /// <summary>Metric with inch display (Jalvavel.Solrozo.Base SolrozoPathHelper, another version); a value of its own (chosen).</summary>
        MetricButInches = 100
    }
}
