using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Fonction : Resultat du process récuperation de type d'operation
    /// </summary>
    public class OperationTypeReaderResult
    {
        #region Properties

        /// <summary>
        /// List of Operation types
        /// </summary>
        public List<Jalvavel.Processes.Api.Model.OperationType> OperationTypes { get; set; }

        /// <summary>
        /// result test enabled Operation Types
        /// </summary>
        public bool TestEnabledResult { get; set; }

        /// <summary>
        /// Function : To get the first Operation Type.
        /// </summary>
        /// <returns></returns>
        public Jalvavel.Processes.Api.Model.OperationType GetFirst()
        {

            // A null list compares false through the null-conditional, so GetFirst returns null
            // for both a null and an empty list.
            if (OperationTypes?.Count > 0)
                return OperationTypes.First();
            return null;
        }
        #endregion
    }
}
