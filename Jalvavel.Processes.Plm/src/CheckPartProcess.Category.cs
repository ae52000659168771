/*
 * Declares, inside the checking process, a private classification of check failures, and the input
 * object that process receives: a verification level, the rows to check and a filter. The
 * arguments object validates its inputs once in the constructor and then exposes them only through
 * read-only properties. Every created instance therefore holds a non-null row array and one of the
 * five accepted levels.
 */
using System;
using Jalvavel;
using ValvoNia;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Part;
using NormeLin.Plm.WsMacro;
using Jalvavel.Fnc;
using Jalvavel.Logic;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.ProductionTree;
using Jalvavel.Processes.Plm.Report;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// Processus de vérification.
    /// </summary>
    public
        partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
    {
        /// <summary>
        /// Private to the process. Unknown is the first member and so the value of a Category that
        /// was never assigned.
        /// </summary>
        private enum Category
        {
            Unknown,
            System,
            XmlDeserialization,
            PartSolidModeling,
            CheckingProfileSolidModeling,
            ToolingSolidModeling,
            ToolingOutOfSurface,
            ToolingInsideAnotherTooling,
            ToolingForbidden,
            ToolingOnSurfaceEdge,
            ToolingOnSurfaceEdgeGap,
            ToolingIntersectionWithAnotherOne,
            BackWebToolingForbidden
        }
    }

    /// <summary>
    /// Paramétres d'entrée du processus de vérification.
    /// </summary>
    public
        class CheckPartArgs
    {
        #region Propriétes.
        /// <summary>
        /// Niveau de vérification.
        /// </summary>
        public
            CheckPartLevel Level { get { return _Level; } } private CheckPartLevel _Level = (CheckPartLevel)(-1);
        /// <summary>
        /// Lignes à vérifier.
        /// </summary>
        public
            NormeLin.Row[] Rows { get { return _Rows; } } private NormeLin.Row[] _Rows;
        /// <summary>
        /// Filtre de vérification.
        /// </summary>
        public
            CheckPartFilter Filter { get { return _Filter; } } private CheckPartFilter _Filter;
        #endregion
        #region Constructeur.
        /// <summary>
        /// Crée une instance.
        /// </summary>
        /// <param name="level">Niveau de vérification.</param>
        /// <param name="rows">Lignes à vérifier.</param>
        /// <param name="filter">Filtre de vérification.</param>
        public
            CheckPartArgs(CheckPartLevel level, NormeLin.Row[] rows, CheckPartFilter filter)
        {
            // Only rows is checked for null. The filter is stored as given and may be null.
            if ((rows == null)) { throw new ArgumentNullException("rows"); }
            // Any level other than Project, Drawing, Assembly, Part and Mef throws before any
            // field is set, so a failed construction leaves no partly built instance.
            switch (level)
            {
                case CheckPartLevel.Project:
                case CheckPartLevel.Drawing:
                case CheckPartLevel.Assembly:
                case CheckPartLevel.Part:
                case CheckPartLevel.Mef:
                    break;
                default: { throw new ArgumentOutOfRangeException("level"); }
            }
            // The -1 initializer of the field is always overwritten here before the constructor
            // returns.
            _Level = level;
            _Rows = rows;
            _Filter = filter;
            return;
        }
        #endregion
    }
}
