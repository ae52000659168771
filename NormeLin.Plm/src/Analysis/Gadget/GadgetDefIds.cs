namespace NormeLin.Plm.Analysis.Gadget
{
    // The value and filter definitions (GVL_ID, GFL_ID) that Gadget_Factory (another version) gives the default
    // gadgets it creates. No part holds these definitions or their ids (values chosen).
    internal enum ColumnReturnValue
    {
        Total = 1,
        Average = 2,
        NEXT_WPS_DATE = 3
    }

    internal enum ItemFilterType
    {
        ExcludeChantier = 1,
        CompletedStatus = 2,
        IncludeNamedBar = 3
    }
}
