namespace Jalvavel.Logic
{
    /// <summary>
    /// The texts CheckProductionMef reads from Jalvavel.Logic's Loc resource (another version's; no part holds the class),
    /// whose .resx did not come with the commit: each its own name in words (chosen), the pieces that an id or a message
    /// follows ending so that it reads on. Public: its caller is in Jalvavel.Processes.Plm.
    /// </summary>
    public static class Loc
    {
        public static string ControleontheManufacturingyield => "Control of the manufacturing yield";

        public static string WrongInitializeProduction__SaveMode => "Wrong initialization of the production: save mode";

        public static string WrongInitializeProduction__BradavanMEF => "Wrong initialization of the production: no MEF";

        public static string WrongInitializeProduction__CalcMode => "Wrong initialization of the production: calculation mode";

        public static string FillingTheDataTable => "Filling the data table";

        public static string CheckProdModificationOnProduction___OptId____DataTable_Id___ => "Check of the production modifications, id ";

        // Between the MEF's name and the error's message
        public static string SeldomExit_from_the_treatment_of_the_MEF => ": exit from the treatment of the MEF: ";

        public static string ControlOfTheProductionMef_IdMef__0______ => "Control of the production MEF (id {0}): ";

        public static string CheckProductionCheckProdMefException___Opt__ => "Check of the production MEF failed, id ";
    }
}
