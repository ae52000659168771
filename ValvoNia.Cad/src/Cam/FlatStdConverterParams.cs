using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Text shown for the object in the debugger.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Base={this.Base},Larg={this.Larg},Notch={this.Notch},Angle={this.Angle},Bad={this.Bad}")]
    public class RecPos
    {

        #region Properties

        /// <summary>
        /// Epaisseur de la plaque éventuelle
        /// <para>Sera modifiée en cas de plaque multiple</para>
        /// </summary>
        public int Base { get { return _base; } }
        /// <summary>
        /// Largeur de la plaque
        /// </summary>
        public double Larg { get { return _larg; } }
        /// <summary>
        /// Epaisseur de la plaque rectangulaire crée
        /// </summary>
        public double Thickness { get { return _thickness; } }
        /// <summary>
        /// Position relative du notch
        /// <para>Par rapport à l'épaisseur de la platine percée</para>
        /// </summary>
        public int Notch { get { return _notch; } }
        /// <summary>
        /// Position relative de la mauvaise matiere
        /// <para>Par rapport à l'épaisseur de la platine percée</para>
        /// </summary>
        public int Bad { get { return _bad; } }
        /// <summary>
        /// Angle appliqué aux faces externes
        /// </summary>
        public double Angle { get { return _angle; } }

        /// <summary>
        /// Set only through the constructor, like the other geometry values; only Width and Length
        /// can change afterwards.
        /// </summary>
        public double AngleDelta { get { return _angleDelta; } }
        /// <summary>
        /// Debordement sur la largeur
        /// </summary>
        public double Width { get { return _width; } set { _width = value; } }
        /// <summary>
        /// Debordement sur la longueur
        /// </summary>
        public double Length { get { return _length; } set { _length = value; } }
        
        #endregion

        #region Construction

        /// <summary>
        /// Constructeur
        /// </summary>
        public RecPos(int iBase, double dLarg, double thickness, int iNotch, int iBad, double angle, double angleDelta)
        {
            // Base, Notch and Bad are whole-number positions relative to the thickness of the
            // drilled plate, while the dimensions are doubles.
            _base = iBase;
            _larg = dLarg;
            _thickness = thickness;
            _notch = iNotch;
            _bad = iBad;
            _angle = angle;
            _angleDelta = angleDelta;
            // The overflows start at zero and are set after construction through their setters.
            _width = 0;
            _length = 0;
        }

        #endregion

        #region Champs

        int _base, _notch, _bad;
        double _larg, _thickness, _angle, _angleDelta, _width, _length;

        #endregion
    }

    /// <summary>
    /// Options for converting drilled plates to flat bar stock, filled by hand or from the stored
    /// settings through FromParams.
    /// </summary>
    public class FlatStdConverterParams
    {
        #region Properties

        public bool RectangularOutline

        {
            get { return _rectangularOutline; }
            set { _rectangularOutline = value; }
        }
        
        
        public bool DimCheck

        {
            get { return _dimCheck; }
            set { _dimCheck = value; }
        }
        
        
        public double MaxWidth

        {
            get { return _maxWidth; }
            set { _maxWidth = value; }
        }
        
        
        public double MaxThickness

        {
            get { return _maxThickness; }
            set { _maxThickness = value; }
        }
        
        
        public bool AnyRotation

        {
            get { return _anyRotation; }
            set { _anyRotation = value; }
        }
        
        
        public double Tolerance

        {
            get { return _tolerance; }
            set { _tolerance = value; }
        }
        
        /// <summary>
        /// Préférence à privilégier
        /// </summary>
        public FlatStdWidthPreference Width

        {
            get { return _width; }
            set { _width = value; }
        }
        /// <summary>
        /// Version bindable de WidthPreference
        /// <para>Ne plus utiliser directement</para>
        /// </summary>
        public int WidthBindable

        {
            // Exposes the width preference as an int for binding; the setter casts without a range
            // check, so an int matching no defined FlatStdWidthPreference value is stored as it
            // is.
            get { return (int)Width; }
            set { Width = (FlatStdWidthPreference)value; }
        }
        
        
        public bool Total

        {
            get { return _total; }
            set { _total = value; }
        }
        
        
        public bool Table

        {
            get { return _table; }
            set { _table = value; }
        }
        
        
        /// <summary>
        /// May stay null when the params come from FromParams.
        /// </summary>
        public IEnumerable<IFlatStd> FlatStdTable

        {
            get { return _flatStdTable; }
            set { _flatStdTable = value; }
        }
        
        
        public bool SelectSolution

        {
            get { return _selectSolution; }
            set { _selectSolution = value; }
        }
        
        
        public bool CheckCuts

        {
            get { return _checkCuts; }
            set { _checkCuts = value; }
        }
        
        /// <summary>
        /// Idem pour l'épaisseur, en tolérance
        /// <para>Si false, on filtre sur les dimensions uniquement et l'épaisseur du profile est prise comme épaisseur de la platine</para>
        /// <para>et le prix de la platine est nul</para>
        /// </summary>
        public bool IgnoreProfileName

        {
            get { return _ignoreProfileName; }
            set { _ignoreProfileName = value; }
        }
        
        /// <summary>
        /// Interdit totalement la rotation des platines vis à vis des fiches de découpes
        /// </summary>
        public bool NoRotation

        {
            get { return _noRotation; }
            set { _noRotation = value; }
        }

        #endregion

        #region Champs

        /// <summary>
        /// Only _checkCuts starts true; every other flag starts false and the doubles start at 0
        /// unless set by the caller or FromParams.
        /// </summary>
        bool _rectangularOutline, _dimCheck, _anyRotation, _selectSolution, _checkCuts = true, _ignoreProfileName, _noRotation, _total, _table;
        double _maxWidth, _maxThickness, _tolerance;
        FlatStdWidthPreference _width;
        IEnumerable<IFlatStd> _flatStdTable;

        #endregion

        #region Construction

        public FlatStdConverterParams()
        {
        }

        #endregion

        public static FlatStdConverterParams FromParams()
        {
            // Takes the stored settings but always sets Table and SelectSolution to false;
            // CheckCuts keeps its field default of true, while IgnoreProfileName, NoRotation and
            // FlatStdTable keep their defaults.
            return new FlatStdConverterParams
            {
                RectangularOutline = Param.LargePlatRectangle,
                DimCheck = Param.LargePlatAllRectangle,
                MaxWidth = Param.LargePlatLargeurMax,
                MaxThickness = Param.LargePlatEpaisseurMax,
                AnyRotation = Param.LargePlatRotation,
                Tolerance = Param.LargePlatTolerance,
                Width = Param.LargePlatPreference,
                Total = Param.LargePlatTotal,
                Table = false,
                SelectSolution = false
            };
        }

    }

    /// <summary>
    /// Carries the profile dimensions to be supplied by a handler; the property starts null and has
    /// no validation.
    /// </summary>
    public class ProfileFlatStdPlatRequiredEventArgs:EventArgs
    {
        #region Properties
        public ValvoNia.Base.Profile.IProfileDim ProfileRowFlatStd { get { return _profileRowFlatStd; } set { _profileRowFlatStd = value; } }
        #endregion

        #region Champs
        ValvoNia.Base.Profile.IProfileDim _profileRowFlatStd;
        #endregion
    }

    /// <summary>
    /// Parametres de l'evenement de selection de solution d'usinage
    /// <para>Permet d'interdire de renvoyer une usinage qui ne fait pas parti du socle</para>
    /// <para>(Ligne invalide)</para>
    /// </summary>
    public class FlatStdSelectSolutionEventArgs:CancelEventArgs
    {
        #region Evenements

        public event FlatStdCamEventHandler CamRequired;

        #endregion

        #region Properties
        /// <summary>
        /// Les solutions existantes
        /// </summary>
        public RecPos[] RecPosList { get { return _recPosList; } }
        /// <summary>
        /// La position associée a la solution selectionnée
        /// </summary>
        public RecPos SelectedRecPos { get { return _selectedRecPos; } set { if (value == null) throw new ArgumentNullException(nameof(SelectedRecPos)); if (!_recPosList.Contains(value)) throw new ArgumentException(nameof(SelectedRecPos)); this._selectedRecPos = value; } }

        #endregion

        #region Construction

        public FlatStdSelectSolutionEventArgs(RecPos[] recPosList, RecPos selectedRecPos)
        {
            if (recPosList == null) throw new ArgumentNullException(nameof(recPosList));
            // An empty list is refused because SelectedRecPos must be one of its entries, so no
            // selection could ever be valid.
            if (recPosList.Length == 0) throw new ArgumentException(nameof(recPosList));
            this._recPosList = recPosList;
            // Goes through the validating setter, so a null or foreign selectedRecPos throws here
            // and the args never exist without a selection taken from the list.
            this.SelectedRecPos = selectedRecPos;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Retourne la platine associé au recPos selectionné
        /// </summary>
        /// <param name="recPos"></param>
        /// <returns></returns>
        public CCam GetCam(RecPos recPos)
        {
            // The Cam is obtained from CamRequired subscribers, who fill args.Cam; with no
            // subscriber, or one that leaves it unset, GetCam returns null.
            var args = new FlatStdCamEventArgs(recPos);
            OnCamRequired(args);
            return args.Cam;
        }

        protected virtual void OnCamRequired(FlatStdCamEventArgs args)
        {
            // Raising an event with no subscribers would throw on the null delegate, so it is only
            // invoked when someone is listening.
            if (CamRequired != null)
                CamRequired(this, args);
        }
        #endregion

        #region Champs
        RecPos[] _recPosList;
        RecPos _selectedRecPos;
        #endregion

    }

    /// <summary>
    /// Holds one position being asked about and the Cam a handler puts back for it.
    /// </summary>
    public class FlatStdCamEventArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// La position dont le Cam est demandé
        /// </summary>
        public RecPos RecPos { get { return _recPos; } }
        /// <summary>
        /// Le Cam associé a la position
        /// </summary>
        public CCam Cam { get { return _cam; } set { _cam = value; } }

        #endregion

        #region Construction

        public FlatStdCamEventArgs(RecPos recPos)
        {
            // A position is required; the Cam may stay null.
            if (recPos == null) throw new ArgumentNullException(nameof(recPos));
            this._recPos = recPos;
        }

        #endregion

        #region Champs

        RecPos _recPos;
        CCam _cam;

        #endregion
    }
}
