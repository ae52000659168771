namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    using ProjectStructure;

    /// <summary>
    /// Analizador para un perfil y sus elementos.
    /// </summary>
    internal abstract class ProfileBeamAnalyzer : IfcBaseProfileAnalyzer
    {
        /// <summary>
        /// Adds nothing over the base; the profile check and analysis come from subclasses.
        /// </summary>
        public ProfileBeamAnalyzer(Part part) : base(part)
        {
        }
    }
}
