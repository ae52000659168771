/*
 * Carries the target of a tooling assignment: a table name, the field that holds the ids, the ids
 * themselves and an optional table alias. The constructor checks the inputs, and the read-only
 * properties hand them unchanged to AffectToolingsProcess, which passes them to each of its
 * factory calls.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm
{
    public class AffectToolingsArgs
    {
        #region Fields

        string table;
        string fieldName;
        IEnumerable<int> selectedIds;
        string tableAlias;

        #endregion

        #region Constructor

        /// <summary>
        /// A table or field name that is null, empty or only whitespace throws
        /// ArgumentNullException; tableAlias is not checked and defaults to null.
        /// </summary>
        public AffectToolingsArgs(string table, string fieldName, IEnumerable<int> selectedIds, string tableAlias = null)
        {
            if (string.IsNullOrEmpty(table) || string.IsNullOrWhiteSpace(table))
            {
                throw new ArgumentNullException("table");
            }

            if (string.IsNullOrEmpty(fieldName) || string.IsNullOrWhiteSpace(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            // An empty id list also throws; Count() walks the sequence once here, and the same
            // sequence reference is stored for later use.
            if (selectedIds == null || selectedIds.Count() == 0)
            {
                throw new ArgumentNullException("selectedIds");
            }

            this.table = table;
            this.fieldName = fieldName;
            this.selectedIds = selectedIds;
            this.tableAlias = tableAlias;
        }

        #endregion

        #region Properties

        public string Table { 
            get { 
                return table; 
            } 
        }

        public string FieldName { 
            get { 
                return fieldName; 
            } 
        }

        public IEnumerable<int> SelectedIds {
            get {
                return selectedIds;
            }         
        }

        public string TableAlias {
            get {
                return tableAlias;
            }
        }

        #endregion
    }
}
