/*
 * Describes the LOCK table as a Table of Lock_Row. SetDescription declares the table name, the
 * LOCK_ID key, the data columns and the PROGRAMME and UTILISATEUR standard columns, and
 * GoFactorySave delegates saving to Lock_Factory.Save.
 */
using ValvoNia.Base;

using NormeLin.Base;

namespace NormeLin.Base.Lock
{
    public class Lock_Table : Table<Lock_Row>
    {
        public Lock_Table(SP_DataTable dt) : base(dt)
        {
            // SetDescription assigns sChampId again as "LOCK_ID" whenever it runs.
            sChampId = "Lock_ID";
        }

        protected override void SetDescription()
        {
            nomTable = "LOCK";
            sChampId = "LOCK_ID";
            base.CreateColumn(new string[]
            {
                "OrdinateurAdresseMac",
                "OrdinateurNom",
                "Rowversion",
                "TableNom",
                "LockPartagee",
                "LockRequete",
                "Date",
                "RequeteID",
                "ProgramVersion",
                "NombreID",
                "NombreUnique",
                "TPE_LockType"
            });
            base.CreateKey(new string[]
            {
                "LOCK_ID"
            });
            base.CreateStandardColumn(new string[]
            {
                "PROGRAMME",
                "UTILISATEUR"
            });
        }

        protected override void GoFactorySave()
        {
            // Passes this table and null as the second argument.
            Lock_Factory.Save(this, null);
        }
    }
}
