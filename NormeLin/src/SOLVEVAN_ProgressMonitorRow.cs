using ValvoNia.Base.ProgressMonitor;
using System.Collections.Generic;

namespace NormeLin
{
    /// <summary>
    /// 
    /// </summary>
    public interface SOLVEVAN_ProgressMonitorRow
    {
        /// <summary>
        /// 
        /// </summary>
        int MaxQty { get; }
        /// <summary>
        /// 
        /// retourne l'expression de jointure de la table respective.
        /// </summary>
        string JoinExpression { get; }

        /// <summary>
        /// Node name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Prog monitor
        /// </summary>
        Dictionary<string, ProgressMonitorData> ProgressMonitor { get; set; }

        /// <summary>
        /// Appeler le monitor corespondant à cete ligne
        /// </summary>
        /// <returns></returns>
        void UpdateProgressMonitor();

        /// <summary>
        /// Keyed by the same strings as ProgressMonitor, as far as the matching dictionary type
        /// suggests; implementers expose both as settable.
        /// </summary>
        Dictionary<string, bool> Loaded { get; set; } 

    }
}
