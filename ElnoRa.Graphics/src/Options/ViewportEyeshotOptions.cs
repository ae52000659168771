using ValvoNia.Cad.Graphics;
using System;
using PrecisionLevel = ValvoNia.Cad.Graphics.PrecisionLevel;

namespace ElnoRa.Graphics.Options
{
    ///<summary> Viewport configuration options of the Eyeshot rendering </summary>
    ///
    ///<version> 1.0.0.36322</version>
    public class ViewportEyeshotOptions : ICloneable
    {
        private bool useHardwareAcceleration;
        private bool forceHardwareAcceleration;
        private double tolerance;
        private bool antialiasing;
        private bool isAsynchronous;
        private bool resetAll;
        private bool activateMultiViewports;
        private ViewportLayoutType layoutType;
        private ViewType view1;
        private ViewType view2;
        private ViewType view3;
        private ViewType view4;
        private ViewportEyeshotControlOptions optionsEyeshotControl2D;
        private ViewportEyeshotControlOptions optionsEyeshotControl3D;

        /// <summary> Supports the GPU acceleration for collecting data or not. </summary>
        /// <version> 1.0.0.36322</version>
        public bool UseHardwareAcceleration
        {
            get { return useHardwareAcceleration; }
            set { useHardwareAcceleration = value; }
        }
        /// <summary> Forces the GPU acceleration usage for collecting data or not. </summary>
        /// <version> 1.0.0.36322</version>
        public bool ForceHardwareAcceleration
        {
            get { return forceHardwareAcceleration; }
            set { forceHardwareAcceleration = value; }
        }
        /// <summary> Enables or disables antialiasing (smooth) effect when drawing lines in the viewport. 
        /// Enabling antialiasing may reduce application performance and may use more GPU resources on large or complex 3D drawings.
        /// </summary>
        /// <version> 1.0.0.36322</version>
        public bool Antialiasing
        {
            get { return antialiasing; }
            set { antialiasing = value; }
        }
        /// <summary> 
        /// Gets or sets the mathematical tolerance value used to compare two doubles.
        /// </summary>
        /// <version> 1.0.0.36322</version>
        public double Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }
        /// <summary> 
        /// Gets or sets the precision level that corresponds to the tolerance value.
        /// </summary>
        /// <version> 1.0.0.36322</version>
        public PrecisionLevel PrecisionLevel
        {
            get 
            {
                // The getter compares with exact equality, so only the five tolerances the setter
                // writes map back to their level. Any other value, such as 0.3, reads as Low, even
                // though setting Low stores 0.5.
                if (tolerance == 0.1)
                    return PrecisionLevel.High;
                if (tolerance == 0.2)
                    return PrecisionLevel.Average;
                if (tolerance == 0.5)
                    return PrecisionLevel.Standard;
                if (tolerance == 1)
                    return PrecisionLevel.Below;
                if (tolerance == 1.5)
                    return PrecisionLevel.Bad;
                return PrecisionLevel.Low;
            }
            set 
            {
                // A level outside the five named ones, Low included, stores 0.5. So setting Low
                // and then reading the level back gives Standard, not Low.
                switch(value)
                {
                    case PrecisionLevel.High:
                        tolerance = 0.1;
                        break;
                    case PrecisionLevel.Average:
                        tolerance = 0.2;
                        break;
                    case PrecisionLevel.Standard:
                        tolerance = 0.5;
                        break;
                    case PrecisionLevel.Below:
                        tolerance = 1;
                        break;
                    case PrecisionLevel.Bad:
                        tolerance = 1.5;
                        break;
                    default:
                        tolerance = 0.5;
                        break;
                }
            }
        }

        /// <summary> Controls whether to show a gayge when a long action is being drawn in the active viewport.
        /// False value gives you a better performance.
        /// <see langword="true"/> if gayge is active and graphic control is busy while long actions are being drawn; otherwise, <see langword="false"/>.
        /// </summary>
        /// <version> 1.0.0.36322</version>
        public bool IsAsynchronous
        {
            get { return isAsynchronous; }
            set { isAsynchronous = value; }
        }
        /// <summary> Controls whether all layers are on when reset the viewport or not. </summary>
        /// <version> 1.0.0.36322</version>
        public bool DoReset
        {
            get { return resetAll; }
            set { resetAll = value; }
        }
        /// <summary> Activates multi viewports </summary>
        /// <version> 1.0.0.36418</version>
        public bool ActivateMultiViewports
        {
            get { return activateMultiViewports; }
            set { activateMultiViewports = value; }
        }

        /// <summary> Gets or sets the type of the viewport layout. </summary>
        /// <version> 1.0.0.36322</version>
        public ViewportLayoutType LayoutType
        {
            get { return layoutType; }
            set { layoutType = value; }
        }

        /// <summary> Gets or sets the explicit viewport view. </summary>
        /// <version> 1.0.0.36322</version>
        public ViewType View1
        {
            get { return view1; }
            set { view1 = value; }
        }

        /// <summary> Gets or sets the explicit viewport view. </summary>
        /// <version> 1.0.0.36322</version>
        public ViewType View2
        {
            get { return view2; }
            set { view2 = value; }
        }

        /// <summary> Gets or sets the explicit viewport view. </summary>
        /// <version> 1.0.0.36322</version>
        public ViewType View3
        {
            get { return view3; }
            set { view3 = value; }
        }
        /// <summary> Gets or sets the explicit viewport view. </summary>
        /// <version> 1.0.0.36322</version>
        public ViewType View4
        {
            get { return view4; }
            set { view4 = value; }
        }

        public ViewportEyeshotControlOptions OptionsEyeshot2D
        {
            get { return optionsEyeshotControl2D; }
            set { optionsEyeshotControl2D = value; }
        }
        public ViewportEyeshotControlOptions OptionsEyeshot3D
        {
            get { return optionsEyeshotControl3D; }
            set { optionsEyeshotControl3D = value; }
        }

        /// <summary>
        /// The defaults turn hardware acceleration, antialiasing, asynchronous drawing and reset
        /// on, and multi viewports off. The tolerance starts at 0.5, which reads back as Standard,
        /// and all four views start as Top.
        /// </summary>
        public ViewportEyeshotOptions()
        {
            this.useHardwareAcceleration = true;
            this.forceHardwareAcceleration = true;
            this.antialiasing = true;
            this.tolerance = 0.5;
            this.resetAll = true;
            this.isAsynchronous = true;
            this.activateMultiViewports = false;
            this.layoutType = ViewportLayoutType.SingleRight;
            this.view1 = ViewType.Top;
            this.view2 = ViewType.Top;
            this.view3 = ViewType.Top;
            this.view4 = ViewType.Top;
            // Both control option sets are created here, so a fresh instance never holds null for
            // them. Null only appears if a caller assigns it, and Clone then keeps it as null.
            this.OptionsEyeshot2D = new ViewportEyeshotControlOptions();
            this.OptionsEyeshot3D = new ViewportEyeshotControlOptions();

        }
        /// <summary> 
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies the value fields and enums. The two control option objects
            // would still be shared, so they are cloned below to keep the copy independent.
            ViewportEyeshotOptions result = (ViewportEyeshotOptions)MemberwiseClone();
            if (this.OptionsEyeshot2D != null)
                result.OptionsEyeshot2D = (ViewportEyeshotControlOptions)(this.OptionsEyeshot2D).Clone();
            if (this.OptionsEyeshot3D != null)
                result.OptionsEyeshot3D = (ViewportEyeshotControlOptions)(this.OptionsEyeshot3D).Clone();
            return result;
        }
    }
}
