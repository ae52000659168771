/*
 * Builds a warning-level exception whose message names the invalid regroup and the table it sits
 * on.
 */
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class GadgetInvalidRegroupException : BaseException
    {
        public GadgetInvalidRegroupException(string tableName, string regroupName) :
            base(string.Format(Traduction.TradWord("Le nom de regroupement {0} sur la table {1} est invalide."), regroupName, tableName), ExceptionType.Warning)
        {
            TradMessageTitle = false;
            TradMessage = false;
        }
    }
}
