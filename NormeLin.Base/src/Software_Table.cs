/*
 * Maps the SOFTWARE table and its data access. Software_Table declares the table name, the id
 * column, the data columns, the standard modification columns and the key, and passes saving on to
 * Software_Factory. The factory loads either every row or the rows that match a list of software
 * names, then writes them back. Both loaders keep the data adapter they used in one static field,
 * and Save reuses it, so a save depends on the adapter of whichever load ran last for any table
 * this factory returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base {
    public class Software_Table: Table<Software_Row> {
        public Software_Table(SP_DataTable dt): base(dt) { }
        public Software_Table() { }

        /// <summary>
        /// SFT_ID is set as the id and the key but is not in the CreateColumn list. The data
        /// columns are written as literal strings, so renaming a Fields constant does not rename
        /// them here.
        /// </summary>
        protected override void SetDescription() {
            nomTable = "SOFTWARE";
            sChampId = Description.Fields.SFT_ID;
            CreateColumn(new[] {"SFT_LICENCE_COD", "SFT_SOFT_NAM", "SFT_EXE_VERSION", "SFT_COMPUTER_NAM", "SFT_END_DATE", "SFT_NB_SEATS", "SFT_INFOS"});
            CreateStandardColumn(new[] { Enumerable.ROW_CAD_MODIF, Enumerable.ROW_WIN_MODIF});
            CreateKey(new[] {Description.Fields.SFT_ID});
        }

        protected override void GoFactorySave() {
            Software_Factory.Save(this);
        }

        public static class Description {
            public const string Name = "SOFTWARE";

            public static class Fields {
                public const string SFT_ID = "SFT_ID";
                public const string SFT_LICENCE_COD = "SFT_LICENCE_COD";
                public const string SFT_SOFT_NAM = "SFT_SOFT_NAM";
                public const string SFT_EXE_VERSION = "SFT_EXE_VERSION";
                public const string SFT_COMPUTER_NAM = "SFT_COMPUTER_NAM";
                public const string SFT_END_DATE = "SFT_END_DATE";
                public const string SFT_NB_SEATS = "SFT_NB_SEATS";
                public const string SFT_INFOS = "SFT_INFOS";
            }
        }
    }

    public static class Software_Factory {
        private static DbDataAdapter adapter;

        /// <summary>
        /// With no connection given this uses ConnexionManager.PlmMain, while GetBySoftwareNames
        /// falls back to ConnexionManager.Default.
        /// </summary>
        public static Software_Table GetAll(ConnectionFlavorBase cnxObject = null) {
            if (null == cnxObject)
                cnxObject = ConnexionManager.PlmMain;
            return new Software_Table(cnxObject.GetSPAll(Software_Table.Description.Name, ref adapter));
        }

        public static Software_Table GetBySoftwareNames(List<string> softwareNames, ConnectionFlavorBase cnxObject = null) {
            if (null == cnxObject)
                cnxObject = ConnexionManager.Default;
            Software_Table value = null;
            // A null or empty list runs no query and returns null, not an empty table.
            if ((null != softwareNames) && (softwareNames.Count > 0)) {
                var parameterNames = new List<string>();
                // For ["A","B"] this builds @SOFT_NAME_0 and @SOFT_NAME_1, and the query ends "IN
                // ( @SOFT_NAME_0,@SOFT_NAME_1 )". The names themselves are bound as parameters,
                // and a null entry is bound as an empty string.
                for (var index = 0; index < softwareNames.Count; index++)
                    parameterNames.Add($"@SOFT_NAME_{index}");
                var sqlCmd= $"SELECT * FROM {Software_Table.Description.Name} WHERE {Software_Table.Description.Fields.SFT_SOFT_NAM} IN ( "+
                                  string.Join(",", parameterNames) +" )";
                var command = cnxObject.GetCommand(sqlCmd);
                for (var index = 0; index < softwareNames.Count; index++)
                    cnxObject.AddParameter(command, parameterNames[index], DbType.String, softwareNames[index] ?? string.Empty);
                // Any exception while filling is caught and dropped, so the caller gets null. The
                // shared adapter is replaced only when the fill succeeds.
                try {
                    SP_DataTable dataTable = null;
                    adapter = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);
                    value = new Software_Table(dataTable);
                } catch(Exception exception) {}
            }
            return value;
        }

        /// <summary>
        /// Throws NotImplementedException when the table has no ConnectionObject. Otherwise it
        /// saves through the static adapter from the last load.
        /// </summary>
        public static void Save(Software_Table table) {
            if (null != table.ConnectionObject)
                table.ConnectionObject.SaveTable(adapter, table);
            else
                throw new NotImplementedException("Software_Factory.Save no ConnectionObject");
        }
    }
}
