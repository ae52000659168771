namespace Jalvavel.Interfaces.Data.Employee.Excel.Import
{
    // Missing pieces of the employee import (another version's names, which did not come with the commit).
    public partial class Import
    {
        // Put between a log text and its count (chosen: as the customer import writes its counts).
        private const string Delim = " : ";
    }

    // The import's log and error texts (another version's Globals): each its own name in words (chosen).
    internal static class Globals
    {
        public const string ErrorColumnsWithEmptyValuesInTheId = "Error: columns with empty values in the id";
        public const string ErrorColumnsWithEmptyValuesInTheName = "Error: columns with empty values in the name";
        public const string UnknownFileFormat = "Unknown file format";
        public const string ProcedureTraitee = "Procédure traitée";
        public const string Ajouter = "Ajouter";
        public const string Update = "Update";
        public const string Sauvegarde = "Sauvegarde";
        public const string ImportFichierTermine = "Import fichier terminé";
    }

    // The employee table's columns that Employee_Row has no property for (another version's Employee_Table.KTABLE_NAME,
    // KCOMPANY_NAME, KWS_LIST_NAME, KEMP_LOGIN): pinned to the names 137's Employee_Factory reads them under when it loads the
    // table with its company and workstation lists (its table, its id-list and name-list columns and the look-up tables'
    // name columns it fills them from), and the login to Employee_Table's LOGIN column.
    internal static class EmployeeColumns
    {
        public const string TABLE_NAME = "EMPLOYE";
        public const string COMPANY_ID_LIST = "EMP_COMPANY";
        public const string COMPANY_NAME_LIST = "EMP_COMPLIST";
        public const string COMPANY_NAME = "COM_NAM";
        public const string WS_ID_LIST = "EMP_WORKSTATIONS";
        public const string WS_NAME_LIST = "EMP_WSLIST";
        public const string WS_NAME = "WS_NAM";
        public const string LOGIN = "LOGIN";
    }
}
