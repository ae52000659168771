/*
 * Holds the modeling display settings: a solids mode, flags for which real, deformed and machined
 * solids are shown, per-tooling "activate" and "show" flags, and a custom colour table. Two
 * aggregate properties act on the tooling flags as groups. Reading an aggregate ORs its group, and
 * writing it sets every flag in the group to the same value. The constructor sets all defaults.
 * Clone makes a shallow copy, so every flag is copied but the colour dictionary is shared between
 * the copies.
 */
namespace ElnoRa.Graphics.Options
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Cad.Graphics;

    public class ModelingOptions : ICloneable
    {
        /// <summary>
        /// Defaults to ProfileSolids in the constructor. The enum's other values are defined by the
        /// imported graphics library.
        /// </summary>
        private ValvoNia.Cad.Graphics.SolidsMode solidsMode;
        /// <summary>
        /// The five "real solids" flags and the deformed and machined flags below are independent.
        /// Each defaults to false and only its own property changes it.
        /// </summary>
        private bool showRealProfileSolids;
        private bool showRealHolesSolids;
        private bool showRealScribingsSolids;
        private bool showRealMarkingsSolids;
        private bool showRealPocketingsSolids;
        private bool showDeformedSolids;
        private bool showMachinedSolids;
        // Toolings
        private bool activateToolings { get { return (ActivateOutlines || ActivateInlines || ActivateBreaks || ActivateHoles || ActivateHoleOptions || ActivateScribings || ActivateMarkings || ActivateLeadcuts || ActivateToolpaths || ActivateMacros || ActivateChamfers || ActivateFolds || ActivatePocketings); } }
        /// <summary>
        /// First of thirteen per-tooling activation flags. The private aggregate just above ORs all
        /// thirteen, including the hole-options flag, through their public properties. It therefore
        /// reads true while at least one of them is true.
        /// </summary>
        private bool activateOutlines;
        private bool activateInlines;
        private bool activateBreaks;
        private bool activateHoles;
        private bool activateHoleOptions;
        private bool activateScribings;
        private bool activateMarkings;
        private bool activateLeadcuts;
        private bool activateToolpaths;
        private bool activateMacros;
        private bool activateChamfers;
        private bool activateFolds;
        private bool activatePocketings;
        /// <summary>
        /// Unlike the activation aggregate, this ORs twelve show fields directly. There is no show
        /// flag for hole options, so the two groups do not line up one to one.
        /// </summary>
        private bool showToolings { get { return (showOutlines || showInlines || showBreaks || showHoles || showScribings || showMarkings || showLeadcuts || showToolpaths || showMacros || showChamfers || showFolds || showPocketings); } }
        private bool showOutlines;
        private bool showInlines;
        private bool showBreaks;
        private bool showHoles;
        private bool showScribings;
        private bool showMarkings;
        private bool showLeadcuts;
        private bool showToolpaths;
        private bool showMacros;
        private bool showChamfers;
        private bool showFolds;
        private bool showPocketings;
        /// <summary>
        /// Defaults to false. Nothing in this class checks it before the dictionary is read or
        /// changed.
        /// </summary>
        private bool activateCustomColors;
        /// <summary>
        /// Keyed by string, with a three-part tuple per entry. A memberwise clone copies only the
        /// reference, so the clone and the source share one dictionary instance.
        /// </summary>
        private Dictionary<string, Tuple<bool, string, int>> customColors;

        public SolidsMode SolidsMode
        {
            get { return this.solidsMode; }
            set { this.solidsMode = value; }
        }
        public bool ShowRealProfileSolids
        {
            get { return this.showRealProfileSolids; }
            set { this.showRealProfileSolids = value; }
        }
        public bool ShowRealHolesSolids
        {
            get { return this.showRealHolesSolids; }
            set { this.showRealHolesSolids = value; }
        }
        public bool ShowRealScribingsSolids
        {
            get { return this.showRealScribingsSolids; }
            set { this.showRealScribingsSolids = value; }
        }
        public bool ShowRealMarkingsSolids
        {
            get { return this.showRealMarkingsSolids; }
            set { this.showRealMarkingsSolids = value; }
        }
        public bool ShowRealPocketingsSolids
        {
            get { return this.showRealPocketingsSolids; }
            set { this.showRealPocketingsSolids = value; }
        }
        public bool ShowDeformedSolids
        {
            get { return this.showDeformedSolids; }
            set { this.showDeformedSolids = value; }
        }
        public bool ShowMachinedSolids
        {
            get { return this.showMachinedSolids; }
            set { this.showMachinedSolids = value; }
        }
        /// <summary>
        /// The getter returns true if any of the thirteen activation flags is true. The setter
        /// overwrites all thirteen. For example, setting true and then ActivateFolds to false still
        /// reads true, while setting false reads false until any single flag is switched back on.
        /// </summary>
        public bool ActivateToolings
        {
            get { return this.activateToolings; }
            set
            {
                this.activateOutlines = value;
                this.activateInlines = value;
                this.activateBreaks = value;
                this.activateHoles = value;
                this.activateHoleOptions = value;
                this.activateScribings = value;
                this.activateMarkings = value;
                this.activateLeadcuts = value;
                this.activateToolpaths = value;
                this.activateMacros = value;
                this.activateChamfers = value;
                this.activateFolds = value;
                this.activatePocketings = value;
            }
        }
        public bool ActivateOutlines
        {
            get { return this.activateOutlines; }
            set { this.activateOutlines = value; }
        }
        public bool ActivateInlines
        {
            get { return this.activateInlines; }
            set { this.activateInlines = value; }
        }
        public bool ActivateBreaks
        {
            get { return this.activateBreaks; }
            set { this.activateBreaks = value; }
        }
        /// <summary>
        /// Setting holes also sets hole options to the same value, so the order of assignments
        /// matters. If ActivateHoleOptions is set to false and ActivateHoles to true afterwards,
        /// hole options end up true again.
        /// </summary>
        public bool ActivateHoles
        {
            get { return this.activateHoles; }
            set { this.activateHoles = value; this.activateHoleOptions = value; }
        }
        /// <summary>
        /// Writes only its own field. To end up with holes on and hole options off, set this after
        /// ActivateHoles.
        /// </summary>
        public bool ActivateHoleOptions
        {
            get { return this.activateHoleOptions; }
            set { this.activateHoleOptions = value; }
        }
        public bool ActivateScribings
        {
            get { return this.activateScribings; }
            set { this.activateScribings = value; }
        }
        public bool ActivateMarkings
        {
            get { return this.activateMarkings; }
            set { this.activateMarkings = value; }
        }
        public bool ActivateLeadcuts
        {
            get { return this.activateLeadcuts; }
            set { this.activateLeadcuts = value; }
        }
        public bool ActivateToolpaths
        {
            get { return this.activateToolpaths; }
            set { this.activateToolpaths = value; }
        }
        public bool ActivateMacros
        {
            get { return this.activateMacros; }
            set { this.activateMacros = value; }
        }
        public bool ActivateChamfers
        {
            get { return this.activateChamfers; }
            set { this.activateChamfers = value; }
        }
        public bool ActivateFolds
        {
            get { return this.activateFolds; }
            set { this.activateFolds = value; }
        }
        public bool ActivatePocketings
        {
            get { return this.activatePocketings; }
            set { this.activatePocketings = value; }
        }
        /// <summary>
        /// The getter is true if any of the twelve show flags is true, and the setter writes all
        /// twelve. Unlike ActivateToolings, no hole-options flag is involved.
        /// </summary>
        public bool ShowToolings
        {
            get { return this.showToolings; }
            set
            {
                this.showOutlines = value;
                this.showInlines = value;
                this.showBreaks = value;
                this.showHoles = value;
                this.showScribings = value;
                this.showMarkings = value;
                this.showLeadcuts = value;
                this.showToolpaths = value;
                this.showMacros = value;
                this.showChamfers = value;
                this.showFolds = value;
                this.showPocketings = value;
            }
        }
        public bool ShowOutlines
        {
            get { return this.showOutlines; }
            set { this.showOutlines = value; }
        }
        public bool ShowInlines
        {
            get { return this.showInlines; }
            set { this.showInlines = value; }
        }
        public bool ShowBreaks
        {
            get { return this.showBreaks; }
            set { this.showBreaks = value; }
        }
        /// <summary>
        /// Changes only the show-holes flag. Unlike ActivateHoles, it has no linked second flag.
        /// </summary>
        public bool ShowHoles
        {
            get { return this.showHoles; }
            set { this.showHoles = value; }
        }
        public bool ShowScribings
        {
            get { return this.showScribings; }
            set { this.showScribings = value; }
        }
        public bool ShowMarkings
        {
            get { return this.showMarkings; }
            set { this.showMarkings = value; }
        }
        public bool ShowLeadcuts
        {
            get { return this.showLeadcuts; }
            set { this.showLeadcuts = value; }
        }
        public bool ShowToolpaths
        {
            get { return this.showToolpaths; }
            set { this.showToolpaths = value; }
        }
        public bool ShowMacros
        {
            get { return this.showMacros; }
            set { this.showMacros = value; }
        }
        public bool ShowChamfers
        {
            get { return this.showChamfers; }
            set { this.showChamfers = value; }
        }
        public bool ShowFolds
        {
            get { return this.showFolds; }
            set { this.showFolds = value; }
        }
        public bool ShowPocketings
        {
            get { return this.showPocketings; }
            set { this.showPocketings = value; }
        }
        public bool ActivateCustomColors
        {
            get { return this.activateCustomColors; }
            set { this.activateCustomColors = value; }
        }
        /// <summary>
        /// The setter stores whatever reference it is given, null included, and replaces the
        /// dictionary the constructor created. Clones made earlier keep the old instance.
        /// </summary>
        public Dictionary<string, Tuple<bool, string, int>> CustomColors
        {
            get { return this.customColors; }
            set { this.customColors = value; }
        }

        /// <summary>
        /// Every activation flag starts true and every show flag starts false. A new instance
        /// therefore reads ActivateToolings as true and ShowToolings as false. Custom colours start
        /// off, with an empty dictionary.
        /// </summary>
        public ModelingOptions()
        {
            this.solidsMode = SolidsMode.ProfileSolids;
            this.showRealProfileSolids = false;
            this.showRealHolesSolids = false;
            this.showRealScribingsSolids = false;
            this.showRealMarkingsSolids = false;
            this.showRealPocketingsSolids = false;
            this.showDeformedSolids = false;
            this.showMachinedSolids = false;
            this.activateOutlines = true;
            this.activateInlines = true;
            this.activateBreaks = true;
            this.activateHoles = true;
            this.activateHoleOptions = true;
            this.activateScribings = true;
            this.activateMarkings = true;
            this.activateLeadcuts = true;
            this.activateToolpaths = true;
            this.activateMacros = true;
            this.activateChamfers = true;
            this.activateFolds = true;
            this.activatePocketings = true;
            this.showOutlines = false;
            this.showInlines = false;
            this.showBreaks = false;
            this.showHoles = false;
            this.showScribings = false;
            this.showMarkings = false;
            this.showLeadcuts = false;
            this.showToolpaths = false;
            this.showMacros = false;
            this.showChamfers = false;
            this.showFolds = false;
            this.showPocketings = false;
            this.activateCustomColors = false;
            this.customColors = new Dictionary<string, Tuple<bool, string, int>>();
        }
        /// <summary>
        /// The bool and enum fields are copied by value, but CustomColors still refers to the same
        /// dictionary. Adding or removing entries through either object is seen by both.
        /// </summary>
        public Object Clone()
        {
            return (ModelingOptions)this.MemberwiseClone();
        }
    }
}
