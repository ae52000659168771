/*
 * Stores four independent on/off settings for a control menu as plain get/set properties, with
 * defaults fixed by the constructor and a Clone that returns a separate copy of all four.
 */
namespace ElnoRa.Graphics.Options
{
    using System;

    public class ControlMenuOptions : ICloneable
    {
        private bool enabled;
        private bool isVisible;
        private bool isAdvancedMode;
        private bool isDebugMode;

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
        public bool IsVisible
        {
            get { return this.isVisible; }
            set { this.isVisible = value; }
        }
        public bool IsAdvancedMode
        {
            get { return this.isAdvancedMode; }
            set { this.isAdvancedMode = value; }
        }
        public bool IsDebugMode
        {
            get { return this.isDebugMode; }
            set { this.isDebugMode = value; }
        }

        /// <summary>
        /// A new instance starts enabled, with the menu hidden and both advanced and debug modes
        /// off.
        /// </summary>
        public ControlMenuOptions()
        {
            this.enabled = true;
            this.isVisible = false;
            this.isAdvancedMode = false;
            this.isDebugMode = false;
        }
        /// <summary>
        /// MemberwiseClone copies every field, and all fields are bools, so later changes to the
        /// clone and the source never affect each other.
        /// </summary>
        public Object Clone()
        {
            return (ControlMenuOptions)this.MemberwiseClone();
        }
    }
}
