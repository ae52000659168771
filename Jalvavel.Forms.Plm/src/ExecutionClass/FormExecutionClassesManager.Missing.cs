// Members of FormExecutionClassesManager that no piece holds: the label of the screen's lock, which this
// version of the manager translates through SpTranslate from the key class S.
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ExecutionClass
{
    public partial class FormExecutionClassesManager
    {
        /// <summary>Keys of the texts that the screen translates.</summary>
        private static class S
        {
            public const string ClasseExecution_Verrou = "ClasseExecution_Verrou";
        }

        /// <summary>The key's text in the user's language, from the translation table.</summary>
        private static string SpTranslate(string key)
        {
            return Traduction.TradWord(key);
        }
    }
}
