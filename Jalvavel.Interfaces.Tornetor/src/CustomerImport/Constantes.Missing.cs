using System;

// Written from its one caller (CustomerImportObject, which reads the rows of the ODBC query with these column names) and
// the default query of CustomerImportOptions; no piece holds it.
namespace Jalvavel.Interfaces.Tornetor.CustomerImport
{
    internal static class Constantes
    {
        /// <summary>The customer code column, as the default query names it.</summary>
        public const string ANACLI = "ANACLI";

        /// <summary>The customer name column, as the default query names it.</summary>
        public const string NOM = "NOM";

        /// <summary>
        /// The fixed-width archive location whose length decides whether a row carries a second address;
        /// SaveRowDataAddress2 parses the column "AddressLocation" it guards.
        /// </summary>
        public const string ADRESSLOCATION = "AddressLocation";

        /// <summary>The country column: the default query's only one (delivery country).</summary>
        public const string PAYS = "LIVPAY01";

        /// <summary>The first address line: the default query's only address-line column.</summary>
        public const string ADRESSEAD1 = "LIVTA01";

        /// <summary>The city column: the default query's only one.</summary>
        public const string ADRESSECIT = "LIVVI01";

        /// <summary>The zip code column: the default query's only one.</summary>
        public const string ADRESSEZIP = "LIVCP01";

        /// <summary>The station column: the default query's only one.</summary>
        public const string ADRESSESTA = "AureSTATION";

        // The default query holds no second address line, and two columns each for the telephone, fax and e-mail
        // (AURETELE/LIVTEL, AUREFAX/LIVFAX, AUREEMAIL/LIVMAIL): nothing shows which one these names read.
        public static string ADRESSEAD2 => throw new NotSupportedException("Constantes.ADRESSEAD2: its column name did not come with the commit");

        public static string ADRESSETEL1 => throw new NotSupportedException("Constantes.ADRESSETEL1: its column name did not come with the commit");

        public static string ADRESSEFAX => throw new NotSupportedException("Constantes.ADRESSEFAX: its column name did not come with the commit");

        public static string ADRESSEMAIL => throw new NotSupportedException("Constantes.ADRESSEMAIL: its column name did not come with the commit");
    }
}
