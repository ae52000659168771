/*
 * Holds the settings for a project import as plain read-write properties. There is no validation
 * and no link between them, so any mix of values can be set. CodePage starts as CodePage.Unknown
 * and Restitution starts as true. The other flags start false, the drill-checking gap starts at 0
 * and the compare mode starts at its zero-valued member.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public class ProjectImportOptions
    {
        private CodePage _codePage = CodePage.Unknown;

        private bool _autoSetProfileGroup;

        private ProjectCompareMode _datacompare;

        private bool _compareAuto;

        private bool _drillChecking;

        /// <summary>
        /// Backs DrillCheckingGap and is stored as given, so the setter accepts negative values and
        /// NaN.
        /// </summary>
        private double _checkingGap;

        private bool _drawingDispatching; 

        /// <summary>
        /// The only flag that starts true, so callers must set Restitution to false to turn it off.
        /// </summary>
        private bool _restitution = true;

        public CodePage CodePage
        {
            get
            {
                return this._codePage;
            }
            set
            {
                this._codePage = value;
            }
        }

        public bool AutoSetProfileGroup
        {
            get
            {
                return this._autoSetProfileGroup;
            }
            set
            {
                this._autoSetProfileGroup = value;
            }
        }

        public ProjectCompareMode DataCompare
        {
            get
            {
                return this._datacompare;
            }
            set
            {
                this._datacompare = value;
            }
        }

        public bool CompareAuto
        {
            get
            {
                return this._compareAuto;
            }
            set
            {
                this._compareAuto = value;
            }
        }

        public bool DrillChecking
        {
            get
            {
                return this._drillChecking;
            }
            set
            {
                this._drillChecking = value;
            }
        }

        public double DrillCheckingGap
        {
            get
            {
                return this._checkingGap;
            }
            set
            {
                this._checkingGap = value;
            }
        }

        public bool DrawingDispatching
        {
            get
            {
                return this._drawingDispatching;
            }
            set
            {
                this._drawingDispatching = value;
            }
        }

        public bool Restitution
        {
            get
            {
                return this._restitution;
            }
            set
            {
                this._restitution = value;
            }
        }
    }
}
