/*
 * Wraps a PartChamfer tooling as an editable view whose properties read and write the underlying
 * chamfer and check each change. Each setter writes the new value to the chamfer, calls
 * CheckProperty, which picks the checks to run from the calling property's name, and then raises
 * OnPropertyChanged, so listeners see the new value after its check result has been reported. The
 * checks test the values against the chamfer type and, when a plane is known, against the
 * profile's web or flange thickness. Failures are reported as warnings through OnErrorDetected and
 * passes through OnPropertyChecked. CheckView runs the type, side, angle and heel checks in one
 * pass.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Translators;

using ValvoNia.Base;
using ValvoNia.Cad.Macro;

using System;
using System.Runtime.CompilerServices;

using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    public class PartChamferView : PartToolingView
    {
        #region Properties
        /// <summary>
        /// Typed access to Item, or null when Item is missing or is not a chamfer tooling. Every
        /// other property here reads through Chamfer without a null test, so using them needs Item
        /// to be a chamfer, or a NullReferenceException is thrown.
        /// </summary>
        public PartChamfer Chamfer
        {
            get
            {
                if (Item != null && Item.ToolingType == ToolingType.Chamfer)
                    return (PartChamfer)Item;
                return null;
            }
        }

        [DisplayName("Type")]
        public PartChamferType Type
        {
            get { return Chamfer.Type; }
            // The equality guard means writing the current value again does not run the checks or
            // raise a change notification.
            set
            {
                // Uses enum equality, so only a real change of type triggers the check and the
                // notification.
                if (Chamfer.Type != value)
                {
                    Chamfer.Type = value;
                    // Called with no argument, so CallerMemberName passes this property's name to
                    // CheckProperty.
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }
        [DisplayName("Technologie")]
        public PartContourProcess Process
        {
            get { return Chamfer.Process; }
            set
            {
                if (Chamfer.Process != value)
                {
                    Chamfer.Process = value;
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }
        [DisplayName("Technologie")]
        public PartChamferSide Side
        {
            get { return Chamfer.Side; }
            set
            {
                if (Chamfer.Side != value)
                {
                    Chamfer.Side = value;
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }
        [DisplayName("Angle Positif")]
        public double Angle
        {
            get { return Chamfer.Angle; }
            set
            {
                // Uses exact floating-point comparison, so any difference in the value, however
                // small, counts as a change.
                if (Chamfer.Angle != value)
                {
                    Chamfer.Angle = value;
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }
        [DisplayName("Angle Negatif")]
        public double Angle2
        {
            get { return Chamfer.Angle2; }
            set
            {
                if (Chamfer.Angle2 != value)
                {
                    Chamfer.Angle2 = value;
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }
        [DisplayName("Hauteur talon")]
        public double HeelHeight
        {
            get { return Chamfer.HeelHeight; }
            set
            {
                if (Chamfer.HeelHeight != value)
                {
                    Chamfer.HeelHeight = value;
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }
        [DisplayName("Position talon")]
        public double HeelPosition
        {
            get { return Chamfer.HeelPosition; }
            set
            {
                if (Chamfer.HeelPosition != value)
                {
                    Chamfer.HeelPosition = value;
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Unlike the properties above, this setter and the three after it have no equality guard,
        /// so every assignment runs the check and raises OnPropertyChanged, even when the value is
        /// unchanged.
        /// </summary>
        public double ReducAngle1
        {
            get { return Chamfer.ReducAngle1; }
            set
            {
                // Stored first so that CheckReducAngle, and the sums in CheckReducHeight, see the
                // new value.
                Chamfer.ReducAngle1 = value;
                CheckProperty();
                OnPropertyChanged();
            }
        }
        public double ReducHeight1
        {
            get { return Chamfer.ReducHeight1; }
            set
            {
                Chamfer.ReducHeight1 = value;
                CheckProperty();
                OnPropertyChanged();
            }
        }
        public double ReducAngle2
        {
            get { return Chamfer.ReducAngle2; }
            set
            {
                Chamfer.ReducAngle2 = value;
                CheckProperty();
                OnPropertyChanged();
            }
        }
        public double ReducHeight2
        {
            get { return Chamfer.ReducHeight2; }
            set
            {
                Chamfer.ReducHeight2 = value;
                CheckProperty();
                OnPropertyChanged();
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Hands the chamfer to the base view, which exposes it as Item for the Chamfer property.
        /// </summary>
        public PartChamferView(PartChamfer item) : base(item)
        {

        }
        /// <summary>
        /// Copy constructor used by Clone. How much state is taken over from the source view is up
        /// to the base constructor.
        /// </summary>
        public PartChamferView(PartChamferView clone) : base(clone)
        {

        }
        public override object Clone()
        {
            // Returns a new view built through the copy constructor, so the clone has the same
            // runtime type as this view.
            return new PartChamferView(this);
        }
        #endregion Constructors

        #region Methods	
        /// <summary>
        /// Runs every check in sequence and returns true only when all of them pass.
        /// </summary>
        public override bool CheckView()
        {
            // The &= operator on bool does not short-circuit, so a failed check does not stop the
            // later ones. Every property therefore gets its error or its checked notification in
            // the same pass.
            bool result = true;
            //
            result &= CheckType();
            result &= CheckSide();
            result &= CheckAngle();
            result &= CheckAngle2();
            result &= CheckHeelHeight();
            result &= CheckHeelPosition();
            //
            return result;
        }
        /// <summary>
        /// Routes a property change to its checks by comparing the property name, filled in by
        /// CallerMemberName from the setter, against keys from JContext.GetDef. A name that matches
        /// no key passes with true and reports nothing.
        /// </summary>
        protected override bool CheckProperty([CallerMemberName] string propertyName = null)
        {
            // This key triggers the full CheckView, because a change on it can make any of the
            // other values valid or invalid.
            if (propertyName == JContext.GetDef(44804))
                return CheckView();
            // This key rechecks both the side and the angle, both of which are tested against the
            // chamfer type. The &= runs both checks even if the first fails.
            if (propertyName == JContext.GetDef(44821))
            {
                bool result = true;
                result &= CheckSide();
                result &= CheckAngle();
                return result;
            }
            if (propertyName == JContext.GetDef(44842))
                return CheckAngle();
            if (propertyName == JContext.GetDef(44832))
                return CheckAngle2();
            if (propertyName == JContext.GetDef(44839))
                return CheckHeelHeight();
            if (propertyName == JContext.GetDef(44850))
                return CheckHeelPosition();
            // The two reduction angles share one check. The key passed in is the name under which
            // the result is reported, and the current value comes from the matching property.
            if (propertyName == JContext.GetDef(44879))
                return CheckReducAngle(JContext.GetDef(44879), ReducAngle1);
            if (propertyName == JContext.GetDef(44882))
                return CheckReducAngle(JContext.GetDef(44882), ReducAngle2);
            // The two reduction heights share one check the same way. The key also tells
            // CheckReducHeight which height is the other one in its sums.
            if (propertyName == JContext.GetDef(44910))
                return CheckReducHeight(JContext.GetDef(44910), ReducHeight1);
            if (propertyName == JContext.GetDef(44923))
                return CheckReducHeight(JContext.GetDef(44923), ReducHeight2);
            //
            return true;
        }
        /// <summary>
        /// Always passes. It only reports the property as checked.
        /// </summary>
        private bool CheckProcess()
        {
            //
            OnPropertyChecked(JContext.GetDef(44688));
            //                       
            return true;
        }
        /// <summary>
        /// Always passes, since any enum value is accepted for the type. It only reports the type
        /// as checked.
        /// </summary>
        private bool CheckType()
        {
            //
            OnPropertyChecked(JContext.GetDef(44699));
            //                       
            return true;
        }
        /// <summary>
        /// Types V and Y require a side other than None, and every other type requires None. Either
        /// mismatch raises the same warning, which carries the current side, and returns false.
        /// </summary>
        private bool CheckSide()
        {
            //
            if (Type == PartChamferType.V || Type == PartChamferType.Y)
            {
                if (Side == PartChamferSide.None)
                {
                    OnErrorDetected(JContext.GetDef(44712), Traduction.TradWord(JContext.GetDef(44717)) + JContext.GetDef(44735) + Side.ToString() + Environment.NewLine + Traduction.TradWord(JContext.GetDef(44723)), CheckingErrorType.Warning, Side);
                    return false;
                }
            }
            else
            {
                if (Side != PartChamferSide.None)
                {
                    OnErrorDetected(JContext.GetDef(44712), Traduction.TradWord(JContext.GetDef(44717)) + JContext.GetDef(44735) + Side.ToString() + Environment.NewLine + Traduction.TradWord(JContext.GetDef(44723)), CheckingErrorType.Warning, Side);
                    return false;
                }
            }
            //
            OnPropertyChecked(JContext.GetDef(44712));
            //                  
            return true;
        }
        /// <summary>
        /// Checks the positive angle in the range 0 up to, but not including, 90. For type X the
        /// angle must be at most 0.001, and for every other type it must be at least 0.1. For
        /// example, 0.05 fails for V under the 0.1 rule and fails for X under the 0.001 rule, so
        /// values between the two limits fail for every type.
        /// </summary>
        private bool CheckAngle()
        {
            //
            if (Angle < 0)
            {
                OnErrorDetected(JContext.GetDef(44774), Traduction.TradWord(JContext.GetDef(44786)) + JContext.GetDef(44560) + Angle.ToString() + Environment.NewLine +
                string.Format(Traduction.TradWord(JContext.GetDef(44564)), 0), CheckingErrorType.Warning, Angle);
                return false;
            }
            //
            if (Angle >= 90)
            {
                OnErrorDetected(JContext.GetDef(44774), Traduction.TradWord(JContext.GetDef(44786)) + JContext.GetDef(44560) + Angle.ToString() + Environment.NewLine +
                    string.Format(Traduction.TradWord(JContext.GetDef(44599)), 90), CheckingErrorType.Warning, Angle);
                return false;
            }
            //
            if (Angle < 0.1)
            {
                if (Type != PartChamferType.X)
                {
                    OnErrorDetected(JContext.GetDef(44774), Traduction.TradWord(JContext.GetDef(44786)) + JContext.GetDef(44560) + Angle.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44628)), 0), CheckingErrorType.Warning, Angle);
                    return false;
                }
            }
            //
            if (Angle > 0.001)
            {
                if (Type == PartChamferType.X)
                {
                    OnErrorDetected(JContext.GetDef(44774), Traduction.TradWord(JContext.GetDef(44786)) + JContext.GetDef(44560) + Angle.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44628)), 0), CheckingErrorType.Warning, Angle);
                    return false;
                }
            }
            //
            OnPropertyChecked(JContext.GetDef(44774));
            //         
            return true;
        }
        /// <summary>
        /// Same range rules as CheckAngle, applied to the negative angle with its own message keys.
        /// Values below 0.1 fail for types X, K and KR, and values above 0.001 fail for every type
        /// other than X and K.
        /// </summary>
        private bool CheckAngle2()
        {
            //
            if (Angle2 < 0)
            {
                OnErrorDetected(JContext.GetDef(44657), Traduction.TradWord(JContext.GetDef(44424)) + JContext.GetDef(44442) + Angle2.ToString() + Environment.NewLine +
               string.Format(Traduction.TradWord(JContext.GetDef(44446)), 0), CheckingErrorType.Warning, Angle2);
                return false;
            }
            //
            if (Angle2 >= 90)
            {
                OnErrorDetected(JContext.GetDef(44657), Traduction.TradWord(JContext.GetDef(44424)) + JContext.GetDef(44442) + Angle2.ToString() + Environment.NewLine +
               string.Format(Traduction.TradWord(JContext.GetDef(44468)), 90), CheckingErrorType.Warning, Angle2);
                return false;
            }
            //
            if (Angle2 < 0.1)
            {
                // The X, K and KR cases give the same message, as separate tests one after
                // another, and each returns at once.
                if (Type == PartChamferType.X)
                {
                    OnErrorDetected(JContext.GetDef(44657), Traduction.TradWord(JContext.GetDef(44424)) + JContext.GetDef(44442) + Angle2.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44446)), 0), CheckingErrorType.Warning, Angle2);
                    return false;
                }
                //
                if (Type == PartChamferType.K)
                {
                    OnErrorDetected(JContext.GetDef(44657), Traduction.TradWord(JContext.GetDef(44424)) + JContext.GetDef(44442) + Angle2.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44446)), 0), CheckingErrorType.Warning, Angle2);
                    return false;
                }
                //
                if (Type == PartChamferType.KR)
                {
                    OnErrorDetected(JContext.GetDef(44657), Traduction.TradWord(JContext.GetDef(44424)) + JContext.GetDef(44442) + Angle2.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44446)), 0), CheckingErrorType.Warning, Angle2);
                    return false;
                }
            }
            //
            if (Angle2 > 0.001)
            {
                // A non-zero negative angle is accepted only for types X and K.
                if (Type != PartChamferType.X && Type != PartChamferType.K)
                {
                    OnErrorDetected(JContext.GetDef(44657), Traduction.TradWord(JContext.GetDef(44424)) + JContext.GetDef(44442) + Angle2.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44497)), 0), CheckingErrorType.Warning, Angle2);
                    return false;
                }
            }
            //
            OnPropertyChecked(JContext.GetDef(44657));
            //
            return true;
        }
        /// <summary>
        /// Checks the heel height against the type and then against the plate thickness. Negative
        /// values always fail. A positive height fails for V and X, and zero fails for Y, K and KR.
        /// Then, when the base view's Plane is known, the height and the height plus HeelPosition
        /// must fit within the thickness.
        /// </summary>
        private bool CheckHeelHeight()
        {
            //
            if (HeelHeight < 0)
            {
                OnErrorDetected(JContext.GetDef(44530), Traduction.TradWord(JContext.GetDef(44294)) + JContext.GetDef(44328) + HeelHeight.ToString() + Environment.NewLine +
               string.Format(Traduction.TradWord(JContext.GetDef(44332)), 0), CheckingErrorType.Warning, HeelHeight);
                return false;
            }
            //
            if (HeelHeight > 0)
            {
                if (Type == PartChamferType.V || Type == PartChamferType.X)
                {
                    OnErrorDetected(JContext.GetDef(44530), Traduction.TradWord(JContext.GetDef(44294)) + JContext.GetDef(44328) + HeelHeight.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44367)), 0), CheckingErrorType.Warning, HeelHeight);
                    return false;
                }
            }
            //
            if (HeelHeight <= 0)
            {
                // Because this tests <= 0, a height of zero fails for these types as well as any
                // value rejected earlier, so they need a strictly positive heel.
                if (Type == PartChamferType.Y || Type == PartChamferType.K || Type == PartChamferType.KR)
                {
                    OnErrorDetected(JContext.GetDef(44530), Traduction.TradWord(JContext.GetDef(44294)) + JContext.GetDef(44328) + HeelHeight.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44375)), 0), CheckingErrorType.Warning, HeelHeight);
                    return false;
                }
            }
            //
            if (Plane != PartPlane.Unknown)
            {
                // Web thickness is the default and is replaced below when the plane is a flange.
                // Any other known plane keeps the web value.
                double thickness = Chamfer.Part.GetProfile().GetWebThickness(false);
                //
                if (Plane == PartPlane.TopFlange)
                {
                    thickness = Chamfer.Part.GetProfile().GetTopFlangeThickness(true);
                }
                //
                if (Plane == PartPlane.BottomFlange)
                {
                    thickness = Chamfer.Part.GetProfile().GetBottomFlangeThickness(true);
                }
                //
                if (HeelHeight > 0 && HeelHeight > thickness)
                {
                    OnErrorDetected(JContext.GetDef(44530), Traduction.TradWord(JContext.GetDef(44294)) + JContext.GetDef(44328) + HeelHeight.ToString() + Environment.NewLine +
                        Traduction.TradWord(JContext.GetDef(44404)), CheckingErrorType.Warning, HeelHeight);
                    return false;
                }
                //
                if (HeelHeight > 0 && HeelHeight + HeelPosition > thickness)
                {
                    OnErrorDetected(JContext.GetDef(44530), Traduction.TradWord(JContext.GetDef(44294)) + JContext.GetDef(44328) + HeelHeight.ToString() + Environment.NewLine +
                        Traduction.TradWord(JContext.GetDef(44404)), CheckingErrorType.Warning, HeelHeight);
                    return false;
                }
            }
            //
            OnPropertyChecked(JContext.GetDef(44530));
            //                    
            return true;
        }
        /// <summary>
        /// Mirrors CheckHeelHeight for the heel position. A positive position fails for Y, V and X,
        /// and zero fails for X, K and KR. The thickness limits then apply to the position alone
        /// and to the position plus HeelHeight.
        /// </summary>
        private bool CheckHeelPosition()
        {
            //
            if (HeelPosition < 0)
            {
                OnErrorDetected(JContext.GetDef(44183), Traduction.TradWord(JContext.GetDef(44196)) + JContext.GetDef(44214) + HeelPosition.ToString() + Environment.NewLine +
               string.Format(Traduction.TradWord(JContext.GetDef(44234)), 0), CheckingErrorType.Warning, HeelPosition);
                return false;
            }
            //
            if (HeelPosition > 0)
            {
                if (Type == PartChamferType.Y || Type == PartChamferType.V || Type == PartChamferType.X)
                {
                    OnErrorDetected(JContext.GetDef(44183), Traduction.TradWord(JContext.GetDef(44196)) + JContext.GetDef(44214) + HeelPosition.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44269)), 0), CheckingErrorType.Warning, HeelPosition);
                    return false;
                }
            }
            //
            if (HeelPosition <= 0)
            {
                if (Type == PartChamferType.X || Type == PartChamferType.K || Type == PartChamferType.KR)
                {
                    OnErrorDetected(JContext.GetDef(44183), Traduction.TradWord(JContext.GetDef(44196)) + JContext.GetDef(44214) + HeelPosition.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(44277)), 0), CheckingErrorType.Warning, HeelPosition);
                    return false;
                }
            }
            //
            var plane = PartPlane.Unknown;
            // GetContour is called twice, once for the null test and once to read the plane.
            if (Chamfer.GetContour() != null)
            {
                plane = Chamfer.GetContour().Plane;
            }
            //
            if (plane != PartPlane.Unknown)
            {
                double thickness = Chamfer.Part.GetProfile().GetWebThickness(false);
                //
                if (plane == PartPlane.TopFlange)
                {
                    thickness = Chamfer.Part.GetProfile().GetTopFlangeThickness(true);
                }
                //
                if (plane == PartPlane.BottomFlange)
                {
                    thickness = Chamfer.Part.GetProfile().GetBottomFlangeThickness(true);
                }
                //
                if (HeelPosition > 0 && HeelPosition > thickness)
                {
                    OnErrorDetected(JContext.GetDef(44183), Traduction.TradWord(JContext.GetDef(44196)) + JContext.GetDef(44214) + HeelPosition.ToString() + Environment.NewLine +
                        Traduction.TradWord(JContext.GetDef(44050)), CheckingErrorType.Warning, HeelPosition);
                    return false;
                }
                //
                if (HeelPosition > 0 && HeelHeight + HeelPosition > thickness)
                {
                    OnErrorDetected(JContext.GetDef(44183), Traduction.TradWord(JContext.GetDef(44196)) + JContext.GetDef(44214) + HeelPosition.ToString() + Environment.NewLine +
                        Traduction.TradWord(JContext.GetDef(44050)), CheckingErrorType.Warning, HeelPosition);
                    return false;
                }
            }
            //
            OnPropertyChecked(JContext.GetDef(44183));
            //
            return true;
        }
        /// <summary>
        /// Checks one reduction angle. The prop argument is the name under which the result is
        /// reported, and angle is the value to test. The angle must lie in 0 up to, but not
        /// including, 90. Type KR needs at least 0.1, and every other type needs at most 0.001, so
        /// an angle of 15 is accepted only for KR.
        /// </summary>
        private bool CheckReducAngle(string prop, double angle)
        {
            //
            if (angle < 0)
            {
                OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44117)) + JContext.GetDef(44135) + angle.ToString() + Environment.NewLine +
             string.Format(Traduction.TradWord(JContext.GetDef(44155)), 0), CheckingErrorType.Warning, angle);
                return false;
            }
            //
            if (angle >= 90)
            {
                OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44117)) + JContext.GetDef(44135) + angle.ToString() + Environment.NewLine +
                    string.Format(Traduction.TradWord(JContext.GetDef(43934)), 90), CheckingErrorType.Warning, angle);
                return false;
            }
            //
            if (angle < 0.1)
            {
                if (Type == PartChamferType.KR)
                {
                    OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44117)) + JContext.GetDef(44135) + angle.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(43963)), 0), CheckingErrorType.Warning, angle);
                    return false;
                }
            }
            //
            if (angle > 0.001)
            {
                if (Type != PartChamferType.KR)
                {
                    OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44117)) + JContext.GetDef(44135) + angle.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(43985)), 0), CheckingErrorType.Warning, angle);
                    return false;
                }
            }
            //
            OnPropertyChecked(prop);
            //         
            return true;
        }
        /// <summary>
        /// Checks one reduction height. Negative values fail. Type KR needs at least 0.1, and other
        /// types need at most 0.001. When the base view's Plane is known, the height must fit
        /// within the plate thickness, alone and when added to the heel height and to the other
        /// reduction height.
        /// </summary>
        private bool CheckReducHeight(string prop, double height)
        {
            //
            if (height < 0)
            {
                OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44018)) + JContext.GetDef(43780) + height.ToString() + Environment.NewLine +
               string.Format(Traduction.TradWord(JContext.GetDef(43800)), 0), CheckingErrorType.Warning, height);
                return false;
            }
            //
            if (height < 0.1)
            {
                if (Type == PartChamferType.KR)
                {
                    OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44018)) + JContext.GetDef(43780) + height.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(43835)), 0), CheckingErrorType.Warning, height);
                    return false;
                }
            }
            //
            if (height > 0.001)
            {
                if (Type != PartChamferType.KR)
                {
                    OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44018)) + JContext.GetDef(43780) + height.ToString() + Environment.NewLine +
                        string.Format(Traduction.TradWord(JContext.GetDef(43857)), 0), CheckingErrorType.Warning, height);
                    return false;
                }
            }
            //
            if (Plane != PartPlane.Unknown)
            {
                double thickness = Chamfer.Part.GetProfile().GetWebThickness(false);
                //
                if (Plane == PartPlane.TopFlange)
                {
                    thickness = Chamfer.Part.GetProfile().GetTopFlangeThickness(true);
                }
                //
                if (Plane == PartPlane.BottomFlange)
                {
                    thickness = Chamfer.Part.GetProfile().GetBottomFlangeThickness(true);
                }
                //
                if (height > 0 && height > thickness)
                {
                    OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44018)) + JContext.GetDef(43780) + height.ToString() + Environment.NewLine +
                        Traduction.TradWord(JContext.GetDef(43897)), CheckingErrorType.Warning, height);
                    return false;
                }
                //
                if (height > 0 && HeelHeight + height > thickness)
                {
                    OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44018)) + JContext.GetDef(43780) + height.ToString() + Environment.NewLine +
                        Traduction.TradWord(JContext.GetDef(43897)), CheckingErrorType.Warning, height);
                    return false;
                }
                //
                var otherheight = ReducHeight1;
                if (prop == JContext.GetDef(43676))
                    otherheight = ReducHeight2;
                //
                if (height > 0 && otherheight + height > thickness)
                {
                    OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44018)) + JContext.GetDef(43780) + height.ToString() + Environment.NewLine +
                        Traduction.TradWord(JContext.GetDef(43897)), CheckingErrorType.Warning, height);
                    return false;
                }
                //
                if (height > 0 && otherheight + HeelHeight + height > thickness)
                {
                    OnErrorDetected(prop, Traduction.TradWord(JContext.GetDef(44018)) + JContext.GetDef(43780) + height.ToString() + Environment.NewLine +
                        Traduction.TradWord(JContext.GetDef(43897)), CheckingErrorType.Warning, height);
                    return false;
                }
            }
            //
            OnPropertyChecked(prop);
            //
            return true;
        }
        #endregion Methods	
    }
}
