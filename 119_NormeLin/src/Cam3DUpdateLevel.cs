namespace NormeLin
{
	/// <summary>
	/// Type Cam3DUpdateComponent
	/// </summary>
	public enum Cam3DUpdateLevel
	{
        /// <summary>
        /// Indéfini
        /// </summary>
        Undefined,
        /// <summary>
        /// Element
        /// </summary>
        Item,
		/// <summary>
		/// CAM 
		/// </summary>
		CAM,
		/// <summary>
		/// Graphique
		/// </summary>
		Display,
		/// <summary>
		/// Profil
		/// </summary>
		Profile,
		/// <summary>
		/// Outillage
		/// </summary>
		Toolings,
		/// <summary>
		/// Visuel + outillages
		/// </summary>
		DisplayWithToolings,
        /// <summary>
        /// Outillages cnc
        /// </summary>
        CncToolings,
        /// <summary>
        /// Outillages cnc + feedback
        /// </summary>
        CncToolingsAndFeedback,
        /// <summary>
        /// Outillages cnc full
        /// </summary>
        FullCncToolings,
        /// <summary>
        /// Visuel + longueur de debit + rayon d'outillage
        /// </summary>
        Graphics,
        /// <summary>
        /// Visuel + longueur de debit + rayon d'outillage + rayon d'outillage CNC
        /// </summary>
        DisplayWithCncToolings,
        /// <summary>
        /// Calcul full
        /// </summary>
        Full,

	}
}
