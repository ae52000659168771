using System.Collections.Generic;

namespace NormeLin
{
	/// <summary>
	/// interface SOLVEVAN_LateLoading
	/// </summary>
	public interface SOLVEVAN_LateLoading
	{
		/// <summary>
		/// Informations de late loading
		/// </summary>
		List<LateLoadingInfo> LateLoadingInfos { get; }

        /// <summary>
        /// Met à jour le late loading du contexte de mise à jour
        /// </summary>
        void UpdateLateLoading() ;

        /// <summary>
        /// Obtient l'expression de jointure pour le late loading.
        /// </summary>
        string LateLoadingJoinExpression { get; }

    }
}
