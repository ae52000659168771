namespace Jalvavel.Logic
{
    /// <summary>
    /// The texts CheckProductionMef reads from Jalvavel.Logic's Loc resource (another version's; no part holds the class).
    /// They are read by their names from the resource "Jalvavel.Logic.Loc", whose .resx did not come with the commit:
    /// a read fails until it is there, as LocalResource's do. Public: its caller is in Jalvavel.Processes.Plm.
    /// </summary>
    public static class Loc
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Logic.Loc", typeof(Loc).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string ControleontheManufacturingyield => ResourceManager.GetString("ControleontheManufacturingyield", Culture);

        public static string WrongInitializeProduction__SaveMode => ResourceManager.GetString("WrongInitializeProduction__SaveMode", Culture);

        public static string WrongInitializeProduction__BradavanMEF => ResourceManager.GetString("WrongInitializeProduction__BradavanMEF", Culture);

        public static string WrongInitializeProduction__CalcMode => ResourceManager.GetString("WrongInitializeProduction__CalcMode", Culture);

        public static string FillingTheDataTable => ResourceManager.GetString("FillingTheDataTable", Culture);

        public static string CheckProdModificationOnProduction___OptId____DataTable_Id___ => ResourceManager.GetString("CheckProdModificationOnProduction___OptId____DataTable_Id___", Culture);

        public static string SeldomExit_from_the_treatment_of_the_MEF => ResourceManager.GetString("SeldomExit_from_the_treatment_of_the_MEF", Culture);

        public static string ControlOfTheProductionMef_IdMef__0______ => ResourceManager.GetString("ControlOfTheProductionMef_IdMef__0______", Culture);

        public static string CheckProductionCheckProdMefException___Opt__ => ResourceManager.GetString("CheckProductionCheckProdMefException___Opt__", Culture);
    }
}
