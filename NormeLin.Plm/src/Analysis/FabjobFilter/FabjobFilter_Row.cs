namespace NormeLin.Plm.Analysis.FabjobFilter
{
    #region NameSpace
    using System.Data;
    using NormeLin.Plm.Fabjob;
    using System.Diagnostics;
    using NormeLin.Plm.Enums;
    using ValvoNia.Base.Extensions;
    #endregion

    /// <summary>
    /// The debugger shows each row by its display name.
    /// </summary>
    [DebuggerDisplay("{this.DisplayName}")]
    public class FabjobFilter_Row : Fabjob_Row, IFilterRow
    {
        #region Property
        ///<summary>Retourne la colonne MEF_ID</summary>
        public int FilterId
        {
            // Gives -1 when MEF_ID is null.
            get { return MEF_ID.ToInt32(-1); }
        }

        ///<summary>Retourne la colonne MEF_NAM</summary>
        public string DisplayName
        {
            // Gives the fabjob name, or an empty string when it is null.
            get { return MEF_NAM.ToStringValue(string.Empty); }
        }

        /// <summary>
        /// Retourne le niveau du filtre
        /// </summary>
        public ProjectAnalysisFilter Level
        {
            // Always reports the Fabjob level, matching this table.
            get {return ProjectAnalysisFilter.Fabjob;}
        }
        #endregion//Propriétés Colonne

        #region Constructeur
        /// <summary>
        /// Constructeur de la ligne à partir d'une ligne
        /// </summary>
        /// <param name="dtRow"></param>
        public FabjobFilter_Row(DataRow dtRow) : base(dtRow) { }
        /// <summary>
        /// Constructeur de la ligne à partir d'une table
        /// </summary>
        /// <param name="dt"></param>
        public FabjobFilter_Row(DataTable dt) : base(dt) { }
        #endregion
    }
}
