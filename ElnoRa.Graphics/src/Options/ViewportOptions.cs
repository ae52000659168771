using ValvoNia.Cad.Graphics;
using System;

namespace ElnoRa.Graphics.Options
{
    ///<summary> Represents the options for <see cref="Viewport"/> </summary>
    /// 
    ///<version> 1.0.0.36322</version>
    public class ViewportOptions : ICloneable
    {
        private ViewportVGraphicOptions vGraphic;
        private ViewportEyeshotOptions eyeshot;
        private ViewportImageOptions image;

        /// <summary> Gets or sets the vGraphic options.
        /// <param name="value">The vGraphic options.</param>
        /// </summary>
        /// <version> 1.0.0.36322</version>
        public ViewportVGraphicOptions OptionsVGraphic
        {
            get { return vGraphic; }
            set { vGraphic = value; }
        }
        /// <summary> Gets or sets the eyeshot options.
        /// <param name="value">The eyeshot options.</param>
        /// </summary>
        /// <version> 1.0.0.36322</version>
        public ViewportEyeshotOptions OptionsEyeshot
        {
            get { return eyeshot; }
            set { eyeshot = value; }
        }
        /// <summary> Gets or sets the Image options.
        /// <param name="value">The image options.</param>
        /// </summary>
        /// <version> 1.0.0.36322</version>
        public ViewportImageOptions OptionsImage
        {
            get { return image; }
            set { image = value; }
        }

        /// <summary>
        /// The three option groups are always created together, so a new instance has no null
        /// group.
        /// </summary>
        public ViewportOptions()
        {

            this.vGraphic = new ViewportVGraphicOptions();
            this.eyeshot = new ViewportEyeshotOptions();
            this.image = new ViewportImageOptions();
        }
        /// <summary> 
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public object Clone()
        {
            // Each non-null group is cloned in turn so the copy shares no mutable option object
            // with the source. A null group stays null in the result.
            ViewportOptions result = (ViewportOptions)MemberwiseClone();
            if (this.vGraphic != null)
                result.OptionsVGraphic = (ViewportVGraphicOptions)(this.vGraphic).Clone();
            if (this.eyeshot != null)
                result.OptionsEyeshot = (ViewportEyeshotOptions)(this.eyeshot).Clone();
            // This check reads the property but the clone reads the field. Both refer to the same
            // field.
            if (this.OptionsImage != null)
                result.OptionsImage = (ViewportImageOptions)(this.image).Clone();
            return result;
        }
    }
}
