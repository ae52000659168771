/*
 * Keeps the lengths A to D, the angles Alpha and Beta (in degrees), the web and flange heights and
 * the overall Length of one cutting macro consistent with each other, and turns the angles into a
 * 2×2 table of signed angles that callers read through Cut. Changing A, B, C, D, Alpha or Beta
 * raises PropertyChanged and then calls NotifyPropertyChanged. That method picks one of three
 * recalculation routines by the macro kind held in Name, rewrites the partner fields directly and
 * rebuilds Cut through Cal. Changing Length instead goes through NotifyCalWithAlphaAndBeta, where
 * a nonzero angle is held and the lengths absorb the difference. Name, WebH and FlangeH trigger no
 * recalculation, so they must hold their final values before the dependent parameters are edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Enums;


namespace NormeLin.Plm.Part
{
    /// <summary>
    /// All recalculation writes the backing fields rather than the properties. A derived value
    /// therefore never re-enters a setter, and one edit cannot start a chain of further
    /// recalculations. The other side of this is that only the property actually assigned raises
    /// PropertyChanged; fields changed as side effects are not announced, so a bound view must
    /// re-read them.
    /// </summary>
    public class PartCuttingMacro : INotifyPropertyChanged
    {
        /// <summary>
        /// Chooses both the formulas used by the recalculation routines and which row of Cut is
        /// filled. StandardCut, the constructor default, matches none of the routines' name lists,
        /// so with it every recalculation leaves the lengths alone and Cut comes out all zero.
        /// </summary>
        ValvoNia.Base.Enums.PartCuttingMacro _Name;

        /// <summary>
        /// Held only for callers: no calculation in this class reads either image, and neither
        /// image setter raises PropertyChanged.
        /// </summary>
        Bitmap _ImgIpn;

        Bitmap _ImgUpn;

        /// <summary>
        /// The lengths share the unit of WebH, FlangeH and Length, because they are added to and
        /// subtracted from Length and divided by the heights. Alpha and Beta are degrees: they are
        /// converted with PI/180 before every Math.Tan and back with 180/PI after every Math.Atan.
        /// A height of zero makes each Atan division produce positive or negative infinity, or NaN
        /// when the numerator is also zero.
        /// </summary>
        double _A,_B, _C, _D, _WebH, _FlangeH, _Alpha, _Beta, _Length;

        /// <summary>
        /// Two rows by two columns of signed angles. It is null until the first recalculation, and
        /// each Cal replaces it with a new array.
        /// </summary>
        double[,] _Cut;
      
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigning a new kind raises no event and recomputes nothing. The existing A to D and
        /// angles stay as they were computed for the old kind, and Cut keeps the old row and signs
        /// until a tracked parameter is next edited.
        /// </summary>
        public ValvoNia.Base.Enums.PartCuttingMacro Name
        {
            
            get { return this._Name; }
            set
            {
                this._Name = value;
            }
        }
        public Bitmap ImgIpn
        {
            get { return this._ImgIpn; }
            set
            {
                this._ImgIpn = value;
            }
        }
        public Bitmap ImgUpn
        {
            get { return this._ImgUpn; }
            set
            {
                this._ImgUpn = value;
            }
        }
        /// <summary>
        /// PropertyChanged is raised before NotifyPropertyChanged runs. A listener reacting to "A"
        /// therefore still reads the old B and Alpha; the recomputed values are in place only after
        /// its handler has returned.
        /// </summary>
        public double A
        {
            get { return this._A; }
            set
            {
                // Assigning the current value returns at once, with no event, no recalculation and
                // no fresh Cut array.
                if (this._A != value)
                {
                    this._A = value;
                    
                    OnPropertyChanged("A");

                    // Passes the current Length, so the rewrite of _Length inside
                    // NotifyPropertyChanged leaves it unchanged. The name string selects which
                    // branch of the recalculation treats A as the value just typed and holds it
                    // fixed.
                    NotifyPropertyChanged("A", Length);
                }
            }
        }
        /// <summary>
        /// In the single-end macros and in BothDown/BothUp, B is the partner of A, with A + B =
        /// Length. In DownUp/UpDown it is the middle segment, which takes up most length changes of
        /// the outer segments.
        /// </summary>
        public double B
        {
            get { return this._B; }
            set
            {
                if (this._B != value)
                {
                    this._B = value;
                    
                    OnPropertyChanged("B");

                    NotifyPropertyChanged("B", Length);
                }
            }
        }
        /// <summary>
        /// Only the two-sided macros handle C. For the eight single-end macros no branch reads "C",
        /// so setting it only stores the value and rebuilds Cut.
        /// </summary>
        public double C
        {
            get { return this._C; }
            set
            {
                if (this._C != value)
                {
                    this._C = value;

                    OnPropertyChanged("C");

                    NotifyPropertyChanged("C", Length);
                }
            }
        }
        /// <summary>
        /// NotifyCalSkewedCutAtD has no "D" branch, so for DownUp and UpDown kinds D is stored
        /// without affecting anything else. Only the BothDown and BothUp macros derive C and an
        /// angle from it.
        /// </summary>
        public double D
        {
            get { return this._D; }
            set
            {
                if (this._D != value)
                {
                    this._D = value;
                    
                    OnPropertyChanged("D");
                    
                    NotifyPropertyChanged("D", Length);
                }
            }
        }
        /// <summary>
        /// Unlike the length and angle setters, this one has no equality check, so every assignment
        /// raises PropertyChanged, and it does not call NotifyPropertyChanged. Angles already
        /// derived from the old height stay as they are until another parameter changes and the
        /// next formula reads the new height.
        /// </summary>
        public double WebH
        {
            get { return this._WebH; }
            set
            {
                this._WebH = value;

               OnPropertyChanged("WebH");
            }
        }
        /// <summary>
        /// Behaves like WebH but serves the Flange macro kinds, whose formulas divide by or
        /// multiply with this height instead.
        /// </summary>
        public double FlangeH
        {
            get { return this._FlangeH; }
            set
            {
                this._FlangeH = value;

                OnPropertyChanged("FlangeH");
            }
        }
        /// <summary>
        /// Degrees. With WebEndDown, WebH 20 and Length 100, setting 45 gives B = tan(45°)·20 ≈ 20
        /// and A ≈ 80.
        /// </summary>
        public double Alpha
        {
            get { return this._Alpha; }
            set
            {
                if (this._Alpha != value)
                {
                    this._Alpha = value;

                    OnPropertyChanged("Alpha");

                    NotifyPropertyChanged("Alpha", Length);
                }
            }
        }
        /// <summary>
        /// For the eight single-end macros neither the standard-cut routine nor Cal reads Beta, so
        /// setting it changes nothing but the stored value.
        /// </summary>
        public double Beta
        {
            get { return this._Beta; }
            set
            {
                if (this._Beta != value)
                {
                    this._Beta = value;

                    OnPropertyChanged("Beta");

                    NotifyPropertyChanged("Beta", Length);
                }
            }
        }
        /// <summary>
        /// The order here is the reverse of the other setters. The recalculation runs first and
        /// PropertyChanged("Length") is raised afterwards, so a listener already sees the adjusted
        /// lengths and angles.
        /// </summary>
        public double Length
        {
            get { return this._Length; }
            set
            {
                if (this._Length != value)
                {
                    this._Length = value;

                    // "Length" skips the three per-property routines in NotifyPropertyChanged. It
                    // goes to NotifyCalWithAlphaAndBeta, which keeps nonzero angles fixed and
                    // moves the length difference into the free segment.
                    NotifyPropertyChanged("Length", Length);

                    OnPropertyChanged("Length");
                }
            }
        }
        /// <summary>
        /// Read-only. Each recalculation allocates a new array, so a reference taken earlier keeps
        /// the old angles and must be fetched again after a change.
        /// </summary>
        public double[,] Cut
        {
            get { return this._Cut;}
            
        }
        /// <summary>
        /// Length, WebH and FlangeH keep their default of zero here. Until they are assigned, every
        /// derived length is computed against a Length of 0 and each derived angle divides by a
        /// height of zero.
        /// </summary>
        public PartCuttingMacro()
        {
            this._Name = ValvoNia.Base.Enums.PartCuttingMacro.StandardCut;
            this._B = 0;
            this._C = 0;
            this._Beta = 0;
            // Cut stays null until the first NotifyPropertyChanged, which any effective change to
            // A to D, Alpha, Beta or Length triggers.
            this._Cut = null;
            this._D = 0;
            this._ImgUpn = null;
            this._A = 0;
            this._Alpha = 0;
            this._ImgIpn = null;
        }
        /// <summary>
        /// Handles the eight single-end macros by keeping A + B = Length and tan(Alpha) = B / H. H
        /// is WebH for Web kinds and FlangeH for Flange kinds. Whichever of A, B or Alpha was just
        /// set stays fixed and the other two follow. Example: Length 100, WebH 20 and A set to 80
        /// give B = 20 and Alpha = atan(20/20) = 45°. Any other property name falls through with no
        /// change.
        /// </summary>
        void NotifyCalStandardCut(string sProp)
        {
            // The two name groups below use identical formulas; only the lists of names that
            // select them differ.
            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartUp)
            {
                if (sProp == "A")
                {
                    // A value at or below 0.0001 triggers no update, including zero and any
                    // negative number. It is still stored, but B and Alpha keep whatever they held
                    // before.
                    if (_A > 0.0001)
                    {
                        // There is no clamp. With A larger than Length, or with Length still 0
                        // from the constructor, B turns negative and Alpha with it: Length 0 and A
                        // 80 give B = −80.
                        _B = Length - _A;

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndDown
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartUp)
                        {
                            // Converts radians to degrees. With WebH still 0, B / WebH is positive
                            // or negative infinity and Alpha becomes ±90°, or NaN when B is also
                            // 0.
                            _Alpha = Math.Atan(_B / WebH) * 180 / Math.PI;
                        }

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndDown
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartUp)
                        {
                            _Alpha = Math.Atan(_B / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "B")
                {
                    // Mirror of the A branch: B is held, A takes the rest of the Length, and Alpha
                    // follows B. Length 100, FlangeH 10 and B 10 give A = 90 and Alpha = 45°.
                    if (_B > 0.0001)
                    {
                        _A = Length - _B;

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndDown
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartUp)
                        {
                            _Alpha = Math.Atan(_B / WebH) * 180 / Math.PI;
                        }

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndDown
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartUp)
                        {
                            _Alpha = Math.Atan(_B / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "Alpha")
                {
                    // The angle is held, B is the height times its tangent, and A takes the
                    // remainder. Alpha 30 with WebH 20 gives B ≈ 11.547 and, with Length 100, A ≈
                    // 88.453.
                    if (_Alpha > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndDown
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartUp)
                        {
                            _B = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                        }

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndDown
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartUp)
                        {
                            _B = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                        }
                        _A = Length - _B;
                    }
                }
            }
            else if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartDown)
            {
                // Same three branches and formulas as the first group, selected by the other four
                // names.
                if (sProp == "A")
                {
                    if (_A > 0.0001)
                    {
                        _B = Length - _A;

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndUp
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartDown)
                        {
                            _Alpha = Math.Atan(_B / WebH) * 180 / Math.PI;
                        }

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndUp
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartDown)
                        {
                            _Alpha = Math.Atan(_B / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "B")
                {
                    if (_B > 0.0001)
                    {
                        _A = Length - _B;

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndUp
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartDown)
                        {
                            _Alpha = Math.Atan(_B / WebH) * 180 / Math.PI;
                        }

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndUp
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartDown)
                        {
                            _Alpha = Math.Atan(_B / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "Alpha")
                {
                    if (_Alpha > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndUp
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartDown)
                        {
                            _B = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                        }

                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndUp
                            || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartDown)
                        {
                            _B = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                        }
                        _A = Length - _B;
                    }
                }
            }
        }
        /// <summary>
        /// Handles BothDown and BothUp, which carry two independent pairs, A/B and C/D, each
        /// summing to Length on its own. For BothDown, Alpha is tied to B and Beta to D. For BothUp
        /// the angles swap: Beta follows B and Alpha follows D. The value just set stays fixed, and
        /// only its own pair and angle are recomputed.
        /// </summary>
        void NotifyCalSkewedCut(string sProp)
        {
            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown)
            {
                if (sProp == "A")
                {
                    if (_A > 0.0001)
                    {
                        _B = Length - _A;
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown)
                        {
                            _Alpha = Math.Atan(_B / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown)
                        {
                            _Alpha = Math.Atan(_B / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "B")
                {
                    if (_B > 0.0001)
                    {
                        _A = Length - _B;
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown)
                        {
                            _Alpha = Math.Atan(_B / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown)
                        {
                            _Alpha = Math.Atan(_B / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "C")
                {
                    // Second pair: D = Length − C and Beta follows D. Length 100, WebH 20 and C 80
                    // give D 20 and Beta 45°.
                    if (_C > 0.0001)
                    {
                        _D = Length - _C;
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown)
                        {
                            _Beta = Math.Atan(_D / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown)
                        {
                            _Beta = Math.Atan(_D / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "D")
                {
                    if (_D > 0.0001)
                    {
                        _C = Length - _D;
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown)
                        {
                            _Beta = Math.Atan(_D / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown)
                        {
                            _Beta = Math.Atan(_D / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "Alpha")
                {
                    if (_Alpha > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown)
                        {
                            _B = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown)
                        {
                            _B = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                        }
                        _A = Length - _B;
                    }
                }
                else if (sProp == "Beta")
                {
                    // Beta is held, D is the height times its tangent, and C is the rest of
                    // Length.
                    if (_Beta > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown)
                        {
                            _D = Math.Tan(_Beta * Math.PI / 180) * WebH;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown)
                        {
                            _D = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                        }
                        _C = Length - _D;
                    }
                }
            }
            else if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
            {
                // Same arithmetic as BothDown, but the angle of B is stored in Beta and the angle
                // of D in Alpha.
                if (sProp == "A")
                {
                    if (_A > 0.0001)
                    {
                        _B = Length - _A;
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp)
                        {
                            _Beta = Math.Atan(_B / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                        {
                            _Beta = Math.Atan(_B / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "B")
                {
                    if (_B > 0.0001)
                    {
                        _A = Length - _B;
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp)
                        {
                            _Beta = Math.Atan(_B / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                        {
                            _Beta = Math.Atan(_B / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "C")
                {
                    if (_C > 0.0001)
                    {
                        _D = Length - _C;
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp)
                        {
                            // Here Alpha follows D. FlangeBothUp with FlangeH 10, C 90 and Length
                            // 100 gives D = 10 and Alpha = 45°.
                            _Alpha = Math.Atan(_D / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                        {
                            _Alpha = Math.Atan(_D / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "D")
                {
                    if (_D > 0.0001)
                    {
                        _C = Length - _D;
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp)
                        {
                            _Alpha = Math.Atan(_D / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                        {
                            _Alpha = Math.Atan(_D / FlangeH) * 180 / Math.PI;
                        }
                    }
                }
                else if (sProp == "Alpha")
                {
                    if (_Alpha > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp)
                        {
                            _D = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                        {
                            _D = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                        }
                        _C = Length - _D;
                    }
                }
                else if (sProp == "Beta")
                {
                    if (_Beta > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp)
                        {
                            // For the Up kinds Beta drives B, and A takes the rest of the Length.
                            _B = Math.Tan(_Beta * Math.PI / 180) * WebH;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                        {
                            _B = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                        }
                        _A = Length - _B;
                    }
                }
            }
        }
        /// <summary>
        /// Handles DownUp and UpDown, whose three segments satisfy A + B + C = Length, with
        /// tan(Alpha) = A / H and tan(Beta) = C / H. The segment or angle just set is held. The
        /// others are derived from whichever values are already above 0.0001, which this code
        /// treats as "set". The branches below decide which segment takes up the remainder. The Web
        /// and Flange kinds differ only in which height they use.
        /// </summary>
        void NotifyCalSkewedCutAtD(string sProp)
        {
            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
            {
                // Setting A fixes Alpha at once. What happens to B and C depends on which of them,
                // and Beta, are already set. If both B and C are at or below 0.0001, only Alpha
                // changes.
                if (sProp == "A")
                {
                    if (_A > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                        {
                            _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                        {
                            _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                        }

                        if (_B > 0.0001)
                        {
                            // With Beta set, Beta wins: C is rebuilt from it and B takes the
                            // remainder. Length 100, WebH 20, A 20 and Beta 45 give Alpha 45°, C ≈
                            // 20 and B ≈ 60.
                            if (_Beta > 0.0001)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                                }
                                // B is recomputed last, so the three segments add up to Length
                                // again.
                                _B = Length - _C - _A;
                            }
                            else
                            {
                                // With no Beta, B is kept, C takes the remainder and Beta follows
                                // it. Length 100, WebH 20, A 20 and B 60 give C 20 and Beta 45°.
                                _C = Length - _A - _B;
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                                }
                            }
                        }
                        else if (_C > 0.0001)
                        {
                            // B is unset but C is set. With Beta set the outcome matches the
                            // branch above; without Beta, C is kept, B takes the remainder and
                            // Beta follows C.
                            if (_Beta > 0.0001)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _C - _A;
                            }
                            else
                            {
                                _B = Length - _A - _C;
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                                }
                            }
                        }
                    }
                }
                else if (sProp == "B")
                {
                    // Setting B keeps B and fits A and C around it. The sub-cases are tried in
                    // order: A set, C set, only Alpha set, only Beta set. If none applies, only B
                    // changes.
                    if (_B > 0.0001)
                    {
                        if (_A > 0.0001)
                        {
                            // Any positive Alpha counts here, unlike the 0.0001 threshold
                            // elsewhere. A is rebuilt from the angle, so the angle wins over the
                            // typed A. Alpha is then re-derived from the resulting A: 45° with
                            // WebH 20 gives A ≈ 20 and back about 45°. With Alpha 0, Alpha comes
                            // from the existing A.
                            if (_Alpha > 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                            // C takes the remainder: Length 100, A 20 and B 60 give C 20.
                            _C = Length - _A - _B;
                            // An exact zero test. Only when A + B used the whole Length does a
                            // positive Beta supply C instead. For example, Length 100, A 20, B 80,
                            // Alpha 0, Beta 45 and WebH 20 give C ≈ 20. Beta is then re-derived
                            // from whichever C resulted.
                            if (_Beta > 0 && _C == 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                                }
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_C > 0.0001)
                        {
                            if (_Alpha > 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                            }
                            // C is kept, Beta follows it, and A is the remainder Length − C − B,
                            // with Alpha derived from that A. Length 100, WebH 20, B 60 and C 20
                            // give Beta 45°, A 20 and Alpha 45°.
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                            // The remainder replaces whatever A held before this line.
                            _A = Length - _C - _B;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_Alpha > 0.0001)
                        {
                            // Neither outer segment is set, only Alpha. A comes from the angle, C
                            // takes what A and B leave, and Beta follows C.
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                            }
                            _C = Length - _A - _B;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_Beta > 0.0001)
                        {
                            // Only Beta is set. C comes from the angle, A is the remainder and
                            // Alpha follows A.
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                            }
                            _A = Length - _B - _C;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                        }
                    }
                }
                else if (sProp == "C")
                {
                    // Mirror of the A branch for the other end: C fixes Beta, then B or A takes
                    // the rest depending on what is set. With neither B nor A above 0.0001, only
                    // Beta changes.
                    if (_C > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                        {
                            _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                        {
                            _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                        }

                        if (_B > 0.0001)
                        {
                            // With Alpha set, A is rebuilt from it and B takes the rest. Otherwise
                            // B is kept, A takes the rest and Alpha follows: Length 100, WebH 20,
                            // C 20, B 60 and Alpha 0 give A 20 and Alpha 45°.
                            if (_Alpha > 0.0001)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _C - _A;
                            }
                            else
                            {
                                _A = Length - _C - _B;
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                                }
                            }
                        }
                        else if (_A > 0.0001)
                        {
                            // B is unset but A is set. With Alpha set, A is rebuilt from Alpha;
                            // otherwise A is kept. In either case B becomes Length − A − C.
                            if (_Alpha > 0.0001)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _C - _A;
                            }
                            else
                            {
                                _B = Length - _A - _C;
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                                }
                            }
                        }
                    }
                }
                else if (sProp == "Alpha")
                {
                    // Alpha fixes A, then B and C are rebalanced. With neither B nor C above
                    // 0.0001, only A changes.
                    if (_Alpha > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                        {
                            _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                        {
                            _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                        }

                        if (_B > 0.0001)
                        {
                            // With C set, B absorbs the change and C stays.
                            if (_C > 0.0001)
                            {
                                _B = Length - _A - _C;
                            }
                            // Another exact zero test: a C of exactly 0 with a set Beta is rebuilt
                            // from Beta before B is recomputed.
                            if (_Beta > 0.0001 && _C == 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _A - _C;
                            }
                            // Recomputes C from the new A and B. After either assignment above
                            // this reproduces the current C, up to rounding. When neither ran, B
                            // is kept and C takes the remainder: Length 100, WebH 20, Alpha 45, B
                            // 50, C 0 and Beta 0 give A ≈ 20, C ≈ 30 and Beta ≈ atan(1.5) ≈
                            // 56.31°.
                            _C = Length - _A - _B;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_C > 0.0001)
                        {
                            // B is unset, so C is kept and B takes the remainder. Beta is
                            // re-derived from the unchanged C.
                            _B = Length - _A - _C;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                        }
                    }
                }
                else if (sProp == "Beta")
                {
                    // Mirror of the Alpha branch with the ends swapped: Beta fixes C, then A and B
                    // are rebalanced. With neither B nor A set, only C changes.
                    if (_Beta > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                        {
                            _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                        {
                            _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                        }

                        if (_B > 0.0001)
                        {
                            if (_A > 0.0001)
                            {
                                _B = Length - _A - _C;
                            }
                            // The same exact zero rule as for C in the Alpha branch: an A of
                            // exactly 0 with a set Alpha is rebuilt from Alpha first.
                            if (_Alpha > 0.0001 && _A == 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _A - _C;
                            }
                            // After the assignments above this reproduces A. When none of them
                            // ran, it keeps B and lets A take the remainder, and Alpha is then
                            // re-derived.
                            _A = Length - _C - _B;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_A > 0.0001)
                        {
                            // B is unset, so A is kept, B takes the remainder, and Alpha is
                            // re-derived from the unchanged A.
                            _B = Length - _A - _C;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                        }
                    }
                }
            }
            else if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
            {
                // The UpDown kinds run the same branches and formulas as DownUp; only the name
                // checks differ.
                if (sProp == "A")
                {
                    if (_A > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                        {
                            _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                        {
                            _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                        }

                        if (_B > 0.0001)
                        {
                            if (_Beta > 0.0001)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _C - _A;
                            }
                            else
                            {
                                _C = Length - _A - _B;
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                                }
                            }
                        }
                        else if (_C > 0.0001)
                        {
                            if (_Beta > 0.0001)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _C - _A;
                            }
                            else
                            {
                                _B = Length - _A - _C;
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                                }
                            }
                        }
                    }
                }
                else if (sProp == "B")
                {
                    if (_B > 0.0001)
                    {
                        if (_A > 0.0001)
                        {
                            if (_Alpha > 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                            _C = Length - _A - _B;
                            if (_Beta > 0 && _C == 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                                }
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_C > 0.0001)
                        {
                            if (_Alpha > 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                            _A = Length - _C - _B;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_Alpha > 0.0001)
                        {
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                            }
                            _C = Length - _A - _B;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_Beta > 0.0001)
                        {
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                            }
                            _A = Length - _B - _C;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                        }
                    }
                }
                else if (sProp == "C")
                {
                    if (_C > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                        {
                            _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                        {
                            _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                        }

                        if (_B > 0.0001)
                        {
                            if (_Alpha > 0.0001)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _C - _A;
                            }
                            else
                            {
                                _A = Length - _C - _B;
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                                }
                            }
                        }
                        else if (_A > 0.0001)
                        {
                            if (_Alpha > 0.0001)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _C - _A;
                            }
                            else
                            {
                                _B = Length - _A - _C;
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                                }
                            }
                        }
                    }
                }
                else if (sProp == "Alpha")
                {
                    if (_Alpha > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                        {
                            _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                        {
                            _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                        }

                        if (_B > 0.0001)
                        {
                            if (_C > 0.0001)
                            {
                                _B = Length - _A - _C;
                            }
                            if (_Beta > 0.0001 && _C == 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _A - _C;
                            }
                            _C = Length - _A - _B;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_C > 0.0001)
                        {
                            _B = Length - _A - _C;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                            }
                        }
                    }
                }
                else if (sProp == "Beta")
                {
                    if (_Beta > 0.0001)
                    {
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                        {
                            _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                        }
                        if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                        {
                            _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                        }

                        if (_B > 0.0001)
                        {
                            if (_A > 0.0001)
                            {
                                _B = Length - _A - _C;
                            }
                            if (_Alpha > 0.0001 && _A == 0)
                            {
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                                }
                                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                                {
                                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                                }
                                _B = Length - _A - _C;
                            }
                            _A = Length - _C - _B;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                        }
                        else if (_A > 0.0001)
                        {
                            _B = Length - _A - _C;
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                            {
                                _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                            }
                            if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                            {
                                _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs only when Length changes. A nonzero angle is held and its segment is rebuilt from
        /// the height, while the partner segment takes the new Length. The Alpha block runs first,
        /// then the Beta block, which for two-angle macros may recompute values the first block
        /// just wrote. With both angles at or below 0.0001 nothing moves, so the segments keep
        /// summing to the old Length.
        /// </summary>
        void NotifyCalWithAlphaAndBeta()
        {
            if (_Alpha > 0.0001)
            {
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndDown
                        || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartUp
                        || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown)
                {
                    // Single-end and BothDown kinds keep B = tan(Alpha)·H, and A absorbs the
                    // change. WebEndDown with WebH 20, Alpha 45 and a new Length of 150 gives B ≈
                    // 20 and A ≈ 130.
                    _B = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                    _A = Length - _B;
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndDown
                        || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartUp
                        || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown)
                {
                    _B = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                    _A = Length - _B;
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndUp
                        || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartDown)
                {
                    _B = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                    _A = Length - _B;
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartDown
                        || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndUp)
                {
                    _B = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                    _A = Length - _B;
                }
                // For BothUp, Alpha belongs to the C/D pair, as in NotifyCalSkewedCut.
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp)
                {
                    _D = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                    _C = Length - _D;
                }
                // Follows the same decisions as setting A in NotifyCalSkewedCutAtD, starting from
                // A rebuilt out of Alpha. With B set, a set Beta rebuilds C and B takes the
                // remainder; otherwise C takes it. With only C set, B takes the remainder.
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                {
                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                    if (_B > 0.0001)
                    {
                        if (_Beta > 0.0001)
                        {
                            _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                            // Both angles are fixed, so only the middle segment can take up the
                            // new Length.
                            _B = Length - _A - _C;
                        }
                        else
                        {
                            // With no Beta, C takes the remainder and Beta follows it.
                            _C = Length - _A - _B;
                            _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                        }
                    }
                    else if (_C > 0.0001)
                    {
                        _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                        // B becomes the remainder, so the three segments again add up to the new
                        // Length.
                        _B = Length - _A - _C;
                    }
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                {
                    _D = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                    _C = Length - _D;
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                {
                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                    if (_B > 0.0001)
                    {
                        if (_Beta > 0.0001)
                        {
                            _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                            _B = Length - _A - _C;
                        }
                        else
                        {
                            _C = Length - _A - _B;
                            _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                        }
                    }
                    else if (_C > 0.0001)
                    {
                        _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                        _B = Length - _A - _C;
                    }
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                {
                    _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                    if (_B > 0.0001)
                    {
                        if (_Beta > 0.0001)
                        {
                            _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                            _B = Length - _A - _C;
                        }
                        else
                        {
                            _C = Length - _A - _B;
                            _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                        }
                    }
                    else if (_C > 0.0001)
                    {
                        _Beta = Math.Atan(_C / WebH) * 180 / Math.PI;
                        _B = Length - _A - _C;
                    }
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                {
                    _A = Math.Tan(_Alpha * Math.PI / 180) * FlangeH;
                    if (_B > 0.0001)
                    {
                        if (_Beta > 0.0001)
                        {
                            _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                            _B = Length - _A - _C;
                        }
                        else
                        {
                            _C = Length - _A - _B;
                            _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                        }
                    }
                    else if (_C > 0.0001)
                    {
                        _Beta = Math.Atan(_C / FlangeH) * 180 / Math.PI;
                        _B = Length - _A - _C;
                    }
                }
            }
            // None of the names below is a single-end kind, so this block does nothing for those.
            if (_Beta > 0.0001)
            {
                // BothDown: Beta fixes D and C absorbs the length change.
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown)
                {
                    _D = Math.Tan(_Beta * Math.PI / 180) * WebH;
                    _C = Length - _D;
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown)
                {
                    _D = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                    _C = Length - _D;
                }
                // BothUp: Beta belongs to the A/B pair.
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp)
                {
                    _B = Math.Tan(_Beta * Math.PI / 180) * WebH;
                    _A = Length - _B;
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                {
                    _B = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                    _A = Length - _B;
                }
                // WebDownUp: C comes from Beta. With B set, a set Alpha rebuilds A and B takes the
                // remainder; otherwise A takes it. With only A set, B takes the remainder.
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp)
                {
                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                    if (_B > 0.0001)
                    {
                        if (_Alpha > 0.0001)
                        {
                            _A = Math.Tan(_Alpha * Math.PI / 180) * WebH;
                            // Both angles are held, and B alone absorbs the new Length.
                            _B = Length - _A - _C;
                        }
                        else
                        {
                            // With no Alpha, A takes the remainder and Alpha follows it.
                            _A = Length - _C - _B;
                            _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                        }
                    }
                    else if (_A > 0.0001)
                    {
                        _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                        _B = Length - _A - _C;
                    }
                }
                // Unlike WebDownUp, the FlangeDownUp, WebUpDown and FlangeUpDown kinds keep a set
                // B and put the remainder into A without checking Alpha. When the Alpha block has
                // already run, A comes out unchanged. When Alpha is 0, A absorbs the change:
                // FlangeH 10, Beta 45, B 50 and Length 120 give C ≈ 10, A ≈ 60 and Alpha ≈ atan(6)
                // ≈ 80.54°.
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp)
                {
                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                    if (_B > 0.0001)
                    {
                        _A = Length - _C - _B;
                        _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                    }
                    else if (_A > 0.0001)
                    {
                        _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                        _B = Length - _A - _C;
                    }
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown)
                {
                    _C = Math.Tan(_Beta * Math.PI / 180) * WebH;
                    if (_B > 0.0001)
                    {
                        _A = Length - _C - _B;
                        _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                    }
                    else if (_A > 0.0001)
                    {
                        _Alpha = Math.Atan(_A / WebH) * 180 / Math.PI;
                        _B = Length - _A - _C;
                    }
                }
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                {
                    _C = Math.Tan(_Beta * Math.PI / 180) * FlangeH;
                    if (_B > 0.0001)
                    {
                        _A = Length - _C - _B;
                        _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                    }
                    else if (_A > 0.0001)
                    {
                        _Alpha = Math.Atan(_A / FlangeH) * 180 / Math.PI;
                        _B = Length - _A - _C;
                    }
                }
            }
        }
        /// <summary>
        /// Seeds a freshly chosen macro from Length when nothing else has been entered. It writes
        /// fields only, raises no event and does not call Cal, so Cut is not refreshed by it.
        /// </summary>
        public void InitializationParametersValueLength()
        {
            // A itself is not part of this test, so any A already present is replaced by Length.
            if ((_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartUp)
                && _B == 0 && _C == 0 && _D == 0 && _Alpha == 0 && _Beta == 0)
            {
                // For example, Length 100 gives A 100, which matches A + B = Length with B at 0.
                _A = _Length;
            }
            // For three-segment kinds the whole Length goes to the middle segment B.
            if ((_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                && _A == 0 && _C == 0 && _D == 0 && _Alpha == 0 && _Beta == 0)
            {
                _B = _Length;
            }
            // For two-pair kinds both pairs start full, because each pair sums to Length on its
            // own. Neither A nor C is part of this test.
            if ((_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                && _B == 0 && _D == 0 && _Alpha == 0 && _Beta == 0)
            {
                _C = _Length;
                _A = _Length;
            }
        }
        /// <summary>
        /// Central entry point for recalculation. The setters call it, and it is public so other
        /// code can pass a property name and a length too. sProp names the value that was just
        /// changed, which the chosen routine holds fixed.
        /// </summary>
        public void NotifyPropertyChanged(string sProp, double length)
        {
            // An unconditional write with no event. Passing a length different from Length changes
            // it silently; the setters always pass the current Length.
            _Length = length;

            // "WebH" and "FlangeH" pass this test, but none of the three routines has a branch for
            // them, so they lead only to Cal.
            if(sProp == "A"
               || sProp == "B"
               || sProp == "C"
               || sProp == "D"
               || sProp == "WebH"
               || sProp == "FlangeH"
               || sProp == "Alpha"
               || sProp == "Beta"
            )
            {
                // The three name lists are disjoint, so at most one routine runs; StandardCut
                // matches none of them.
                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebEndUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebStartUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartUp
                    )
                {

                    NotifyCalStandardCut(sProp);
                }

                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp)
                {
                    NotifyCalSkewedCut(sProp);
                }

                if (_Name == ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown
                    || _Name == ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown)
                {
                    NotifyCalSkewedCutAtD(sProp);
                }
            }


            // "Length" is not in the list above, so a Length change runs only this routine.
            if (sProp == "Length")
            {
                NotifyCalWithAlphaAndBeta();
            }
            

            // Runs on every call, whatever sProp is. The returned array is ignored here and
            // reaches callers through Cut.
            Cal();
        }


        /// <summary>
        /// Builds the table of signed angles from Alpha and Beta: row 0 for Web kinds and row 1 for
        /// Flange kinds, with the other row left at zero. A Down angle gets a minus sign. Column 0
        /// is filled for Start kinds and column 1 for End kinds, and two-angle kinds put Alpha in
        /// column 0 and Beta in column 1.
        /// </summary>
        double[,] Cal()
        {
           
            // A fresh, zeroed array each time, so only the one row chosen below holds nonzero
            // values.
            _Cut = new double[2, 2];

            // There is no default case, so StandardCut or any other unlisted kind returns all
            // zeros.
            switch (_Name)
            {
                case ValvoNia.Base.Enums.PartCuttingMacro.WebEndDown:
                    _Cut[0, 0] = 0;
                    // End kinds fill column 1; WebEndDown with Alpha 45 stores −45 here.
                    _Cut[0, 1] = -Alpha;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.WebEndUp:
                    _Cut[0, 0] = 0;
                    _Cut[0, 1] = Alpha;
                    break;

                // Start kinds fill column 0 instead, leaving column 1 at zero.
                case ValvoNia.Base.Enums.PartCuttingMacro.WebStartDown:
                    _Cut[0, 0] = -Alpha;
                    _Cut[0, 1] = 0;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.WebStartUp:
                    _Cut[0, 0] = Alpha;
                    _Cut[0, 1] = 0;
                    break;

                // BothDown negates both angles; BothUp in the next case keeps both signs.
                case ValvoNia.Base.Enums.PartCuttingMacro.WebBothDown:
                    _Cut[0, 0] = -Alpha;
                    _Cut[0, 1] = -Beta;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.WebBothUp:
                    _Cut[0, 0] = Alpha;
                    _Cut[0, 1] = Beta;
                    break;

                // Example: Alpha 30 and Beta 15 give row 0 = {−30, 15} and row 1 = {0, 0}.
                case ValvoNia.Base.Enums.PartCuttingMacro.WebDownUp:
                    _Cut[0, 0] = -Alpha;
                    _Cut[0, 1] = Beta;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.WebUpDown:
                    _Cut[0, 0] = Alpha;
                    _Cut[0, 1] = -Beta;
                    break;

                // The Flange kinds mirror the Web cases above, writing row 1.
                case ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndDown:
                    _Cut[1, 0] = 0;
                    _Cut[1, 1] = -Alpha;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.FlangeEndUp:
                    _Cut[1, 0] = 0;
                    _Cut[1, 1] = Alpha;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartDown:
                    _Cut[1, 0] = -Alpha;
                    _Cut[1, 1] = 0;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.FlangeStartUp:
                    _Cut[1, 0] = Alpha;
                    _Cut[1, 1] = 0;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothDown:
                    _Cut[1, 0] = -Alpha;
                    _Cut[1, 1] = -Beta;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.FlangeBothUp:
                    _Cut[1, 0] = Alpha;
                    _Cut[1, 1] = Beta;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.FlangeDownUp:
                    _Cut[1, 0] = -Alpha;
                    _Cut[1, 1] = Beta;
                    break;

                case ValvoNia.Base.Enums.PartCuttingMacro.FlangeUpDown:
                    _Cut[1, 0] = Alpha;
                    _Cut[1, 1] = -Beta;
                    break;
            }

            // The same array that Cut now exposes.
            return _Cut;
        }

        /// <summary>
        /// The CallerMemberName default supplies the calling member's name when none is passed;
        /// every call in this class passes the name explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The delegate is copied to a local before the null check. A handler removed on
            // another thread between the check and the call therefore cannot cause a null
            // invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
