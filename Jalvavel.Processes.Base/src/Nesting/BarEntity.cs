/*
 * Describes one stock bar in linear nesting by extending StockBarEntity with cut settings held as
 * nullable values, the workstation it goes to, the project entities placed on it, its scrap
 * pieces, bundle data and a nesting result. The constructor creates both lists and the bundle
 * object and sets several strings to empty. Code reading a new bar can therefore iterate Entities
 * and BarsScap without null checks, as long as no caller assigns null through the setters.
 * Priority reads the inherited DorrevikPriority first and otherwise falls back to the entities.
 * ToString appends this class's identifying fields to the base text.
 */
namespace Jalvavel.Processes.Base.Nesting
{
    using System;
    using System.Collections.Generic;

    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base.Nesting;
    using NormeLin.Base.Profile;

    public class BarEntity : StockBarEntity
    {
        private int _barNumber;
        /// <summary>
        /// The constructor does not set the nullable settings from here through _endScrap, nor
        /// _optimizeFlangeCut and _addSawThickness. They stay null, which remains distinguishable
        /// from an explicit 0 or false.
        /// </summary>
        private double? _remnant;
        private double? _firstCut;
        private double? _sawThickness;
        private double? _notParallelGap;
        private LinearNestingTec? _remnantPosition;
        private double? _endScrap;
        private bool? _optimizeFlangeCut;
        private ForcedParam _forcedParameters;
        private string _workstation;
        private string _workstationId;
        private int _needRecalc;
        /// <summary>
        /// Priority iterates this list, so it must be non-null whenever Priority is read.
        /// </summary>
        private List<ProjectEntity> _entities;
        private string _remark;
        private string _plateGuid;
        private string _poNumber;
        private string _externalId;
        private INestingResult _result;
        private bool? _addSawThickness;
        private Profile_Row _resolvedProfileRow;
        private List<BarScrap> _barsScap;
        private BarBundleData _barBundle;
        public int BarNumber
        {
            get
            {
                return _barNumber;
            }
            set
            {
                _barNumber = value;
            }
        }
        public double? Remnant
        {
            get
            {
                return _remnant;
            }
            set
            {
                _remnant = value;
            }
        }
        public double? FirstCut
        {
            get
            {
                return _firstCut;
            }
            set
            {
                _firstCut = value;
            }
        }
        public double? SawThickness
        {
            get
            {
                return _sawThickness;
            }
            set
            {
                _sawThickness = value;
            }
        }
        public double? NotParallelGap
        {
            get
            {
                return _notParallelGap;
            }
            set
            {
                _notParallelGap = value;
            }
        }

        public LinearNestingTec? RemnantPosition
        {
            get
            {
                return _remnantPosition;
            }
            set
            {
                _remnantPosition = value;
            }
        }
        public double? EndScrap
        {
            get
            {
                return _endScrap;
            }
            set
            {
                _endScrap = value;
            }
        }
        public bool? OptimizeFlangeCut
        {
            get
            {
                return _optimizeFlangeCut;
            }
            set
            {
                _optimizeFlangeCut = value;
            }
        }
        public ForcedParam ForcedParameters
        {
            get
            {
                return _forcedParameters;
            }
            set
            {
                _forcedParameters = value;
            }
        }

        public string Workstation
        {
            get
            {
                return _workstation;
            }
            set
            {
                _workstation = value;
            }
        }

        public string WorkstationId
        {
            get
            {
                return _workstationId;
            }
            set
            {
                _workstationId = value;
            }
        }

        public int NeedRecalc
        {
            get
            {
                return _needRecalc;
            }
            set
            {
                _needRecalc = value;
            }
        }

        public List<ProjectEntity> Entities
        {
            get
            {
                return _entities;
            }
            set
            {
                _entities = value;
            }
        }

        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }

        public string PlateGuid
        {
            get
            {
                return _plateGuid;
            }

            set
            {
                _plateGuid = value;
            }
        }

        public string PONumber
        {
            get
            {
                return _poNumber;
            }

            set
            {
                _poNumber = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return _externalId;
            }

            set
            {
                _externalId = value;
            }
        }

        public INestingResult Result
        {
            get
            {
                return _result;
            }

            set
            {
                _result = value;
            }
        }

        public bool? AddSawThickness
        {
            get
            {
                return this._addSawThickness;
            }

            set
            {
                this._addSawThickness = value;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can read or replace it. The constructor does not
        /// set it, so it starts null.
        /// </summary>
        internal Profile_Row ResolvedProfileRow
        {
            get
            {
                return _resolvedProfileRow;
            }

            set
            {
                _resolvedProfileRow = value;
            }
        }

        public List<BarScrap> BarsScap
        {
            get
            {
                return _barsScap;
            }

            set
            {
                _barsScap = value;
            }
        }

        /// <summary>
        /// Computed on each read and never stored. When DorrevikPriority is not null it wins
        /// outright and is converted with the ToInt32 extension given 0; otherwise the lowest
        /// non-null Priority among Entities is returned.
        /// </summary>
        public int Priority
        {
            get
            {
                if (DorrevikPriority != null)
                {
                    return DorrevikPriority.ToInt32(0);
                }

                // Start value for the running minimum. With no entities, or only entities whose
                // Priority is null, it is returned unchanged as 99999999. For example, entity
                // priorities 5, null, 3 lower it to 5 and then to 3, so the result is 3.
                int nbrPriority = 99999999;
                // Entities must be non-null here. The constructor guarantees this unless a caller
                // later assigns null.
                foreach (var item in Entities)
                {
                    if (item.Priority != null)
                    {
                        if (item.Priority < nbrPriority)
                        {
                            nbrPriority = Convert.ToInt32(item.Priority);
                        }
                    }
                }
                return nbrPriority;
            }
        }

        public BarBundleData BarBundle
        {
            get
            {
                return _barBundle;
            }

            set
            {
                _barBundle = value;
            }
        }

        public BarEntity()
        {
            Entities = new List<ProjectEntity>();

            MaterialName = string.Empty;
            TreatmentName = string.Empty;
            // A fresh BarBundleData has zero sizes, so HasBundle starts false for each new bar.
            BarBundle = new BarBundleData();
            Workstation = string.Empty;
            WorkstationId = string.Empty;
            BarsScap = new List<BarScrap>();
            NeedRecalc = 0;
            Remark = string.Empty;
            // StockType is inherited from StockBarEntity; setting it here types each new bar as
            // beams.
            StockType = StockType.Beams;
        }

        /// <summary>
        /// True only for a strictly positive NestingNumber; 0 and negative values give false.
        /// </summary>
        public bool IsCuttingSheetProvided()
        {
            return this.NestingNumber > 0;
        }
        /// <summary>
        /// Starts from the base text and appends only the fields that carry a value, joined with
        /// comma and space. For example, Id 0, BarNumber 0 and Workstation "W1" give the base text
        /// followed by ", Id=0, Workstation=W1". BarNumber is skipped there because it is not above
        /// 0.
        /// </summary>
        public override string ToString()
        {
            var elems = new List<string>();
            var baseString = base.ToString();
            // An Id of 0 is included, unlike BarNumber, which must be above 0. Whitespace-only
            // workstation strings below are treated as empty and skipped.
            if (Id >= 0)
            {
                elems.Add($"Id={Id }");
            }

            if (BarNumber > 0)
            {
                elems.Add($"BarNumber={BarNumber}");
            }
            if (!string.IsNullOrWhiteSpace(Workstation))
            {
                elems.Add($"Workstation={Workstation}");
            }
            if (!string.IsNullOrWhiteSpace(WorkstationId))
            {
                elems.Add($"WorkstationId={WorkstationId}");
            }
            // With nothing to add, the base text is returned unchanged, with no trailing
            // separator.
            if (elems.Count > 0)
            {
                baseString = baseString + ", " + string.Join(", ", elems);
            }
            return baseString;
        }
    }
}
