using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Fonction : Resultat du process récuperation d'operations
    /// </summary>
    public class OperationReaderResult
    {
        #region Properties

        /// <summary>
        /// List of Operation
        /// </summary>
        public List<Jalvavel.Processes.Api.Model.Operation> Operations { get; set; }

        /// <summary>
        /// Function : To get the first Operation.
        /// </summary>
        /// <returns></returns>
        public Jalvavel.Processes.Api.Model.Operation GetFirst()
        {

            // The null-conditional makes a null list compare false, so GetFirst returns null for
            // both a null and an empty list.
            if (Operations?.Count > 0)
                return Operations.First();
            return null;
        }
        #endregion
    }
}
