using System;

namespace ElnoRa.Graphics.Options
{
    ///<summary> Viewport configuration options of the Image rendering </summary>
    ///
    ///<version> 1.0.0.36322</version>
    public class ViewportImageOptions : ICloneable
    {
        private bool enabled;

        /// <summary> Enables the image rendering or not. </summary>
        /// <version> 1.0.0.36322</version>
        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        /// <summary>
        /// Image rendering is on by default.
        /// </summary>
        public ViewportImageOptions()
        {
            this.enabled = true;
        }

        /// <summary> 
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public object Clone() => MemberwiseClone();

    }
}
