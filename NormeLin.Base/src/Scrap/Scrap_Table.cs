/*
 * Typed table of Scrap_Row with lookups over the loaded rows: FindByCatAndPre filters by category
 * and prefix, and GetMaxScrapValue returns the length of the first row matching a profile. Saving
 * goes through Scrap_Factory.Save.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;

namespace NormeLin.Base.Scrap
{
    public class Scrap_Table : Table<Scrap_Row>
    {
        /// <summary>
        /// Contient des informations d'un tableau Scrap
        /// </summary>
        public Scrap_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Scrap_Table()
        {
        }

        protected override void SetDescription()
        {
            base.nomTable = ed.azm(90099);
            base.sChampId = ed.azm(90101);
            base.CreateColumn(new[] { ed.azm(90108), ed.azm(90055), ed.azm(90063), ed.azm(90071), ed.azm(90078), ed.azm(90017), ed.azm(90024), ed.azm(90035), ed.azm(90042), ed.azm(90045), ed.azm(89988), ed.azm(89999) });
            base.CreateKey(new[] { ed.azm(90101) });
            base.CreateStandardColumn(new[] { ed.azm(90007), ed.azm(90015), ed.azm(89959), ed.azm(89960) });
        }

        protected override void GoFactorySave()
        {
            Scrap_Factory.Save(this);
        }

        public Scrap_Row FindByCatAndPre(string categorie, object prefix)
        {
            // A DBNull prefix is replaced by a fixed value before the filter text is built.
            if (prefix == DBNull.Value)
                prefix = ed.azm(89965);

            DataRow[] dataRows = base.SelectDataRows(ed.azm(89896) + categorie + ed.azm(89910) + prefix + ed.azm(89876));
            // Only the first matching row is returned, converted through ToSpRow; no match gives
            // null.
            return (dataRows.Length != 0 ? dataRows[0].ToSpRow() as Scrap_Row : null);
        }

        /// <summary>
        /// Collecte les données ce dans la scrap table nécessaire à la configuration du profile
        /// </summary>
        public double GetMaxScrapValue(Profile.Profile_Row profileRow)
        {
            IDimProfile scrapRow;
            bool match;
            // Rows are tested in table order and the first full match wins: a profile whose
            // category starts with 'A' skips a row starting with 'B', and a row starting with 'A'
            // must still pass the prefix and dimension checks.
            for (int i = 0; i < Count; i++)
            {
                // Held as IDimProfile so PRF_CAT and PRF_PRE read the SCP_ values through
                // Scrap_Row's explicit mapping.
                scrapRow = this[i];

                // Match PRF_TYPE
                match = profileRow.PRF_CAT.ToString()[0] == scrapRow.PRF_CAT.ToString()[0];

                // Match PRF_NAME
                if (match)
                    match = Profile.Profile_Row.CheckPrefixe(profileRow.PRF_NAM.ToString(), scrapRow.PRF_PRE.ToString());

                // Match Dimensions
                if (match)
                    match = Profile.Profile_Row.CheckDimension(scrapRow, profileRow);

                // On retourne la premiere longueur disponible dans le scrap
                if (match)
                    return this[i].SCP_LEN.ToDouble();
            }
            // Reached when no row matches, including an empty table.
            return 0;
        }
    }
}
