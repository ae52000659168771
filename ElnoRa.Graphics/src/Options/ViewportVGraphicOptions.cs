/*
 * Holds the VGraphic rendering settings: style, enable flag, default origin and representation
 * mode, plus two per-profile code strings. GetProfileOrigin and GetProfileRepresentation both map
 * a profile category to a fixed character position from 0 to 20 in their string, which must be at
 * least 21 characters long. They then read that single character: a digit from 1 to 9 becomes the
 * origin, and "o" means Structure. Every other case, including short strings and caught
 * exceptions, falls back to 2 or to Line. The code strings can only be set within the assembly,
 * and Clone reassigns them after a memberwise copy.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Graphics;
using System;

namespace ElnoRa.Graphics.Options
{
    ///<summary> Viewport configuration options of the VGraphic rendering </summary>
    ///
    ///<version> 1.0.0.36322</version>
    public class ViewportVGraphicOptions : ICloneable
    {
        private GraphicStyle graphicStyle;
        private bool enable;
        /// <summary>
        /// Starts at 2, the same value GetProfileOrigin returns when a profile has no usable code,
        /// though that method never reads this field.
        /// </summary>
        private int defaultOrigin;
        private RepresentationMode defaultRepresentationMode;
        /// <summary>
        /// One character per profile slot. Slots 0 to 20 are read, so the string must have at least
        /// 21 characters before any slot is used.
        /// </summary>
        private string profileOrigin;
        /// <summary>
        /// Laid out like profileOrigin: one character per slot at positions 0 to 20, with a length
        /// of at least 21 needed for any lookup.
        /// </summary>
        private string profileRepresentationMode;

        /// <summary>
        /// Gets or sets the style of the graphic.
        /// </summary>
        /// <value>The style.</value>
        public GraphicStyle Style
        {
            get { return graphicStyle; }
            set { graphicStyle = value; }
        }
        /// <summary> Enables the graphic engine or not. </summary>
        public bool Enabled
        {
            get => enable;
            set => enable = value;
        }
        /// <summary> Gets or sets the domain origin by default. </summary>
        /// <version> 1.0.0.36322</version>
        public int DefaultOrigin
        {
            get => defaultOrigin;
            set => defaultOrigin = value;
        }
        /// <summary> Gets or sets the level of the representation by default. </summary>
        /// <version> 1.0.0.36322</version>
        public RepresentationMode DefaultRepresentationMode
        {
            get => defaultRepresentationMode;
            set => defaultRepresentationMode = value;
        }

        /// <summary> 
        /// Gets the domain origin for a profile, or 2 when none is set.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns> System.Int32.</returns>
        /// <version> 1.0.0.36322</version>
        public int GetProfileOrigin(Profile_Category profile)
        {
            string c = "";
            try
            {
                // An empty string or one shorter than 21 skips the lookup and yields 2. A null
                // string makes Length throw, which the empty catch turns into 2 as well. Because
                // the length is checked first, no Substring call below can go out of range.
                if (profileOrigin != "" && profileOrigin.Length >= 21)
                {
                    switch (profile)
                    {
                        case Profile_Category.A: c = profileOrigin.Substring(0, 1); break;
                        case Profile_Category.T: c = profileOrigin.Substring(1, 1); break;
                        case Profile_Category.C: c = profileOrigin.Substring(2, 1); break;
                        case Profile_Category.B: c = profileOrigin.Substring(3, 1); break;
                        case Profile_Category.D: c = profileOrigin.Substring(4, 1); break;
                        case Profile_Category.V: c = profileOrigin.Substring(5, 1); break;
                        case Profile_Category.G: c = profileOrigin.Substring(6, 1); break;
                        case Profile_Category.U: c = profileOrigin.Substring(7, 1); break;
                        case Profile_Category.Z: c = profileOrigin.Substring(8, 1); break;
                        // _7, _8 and Y share slot 9, just as _5, _6 and R share slot 19 below.
                        case Profile_Category._7:
                        case Profile_Category._8:
                        case Profile_Category.Y: c = profileOrigin.Substring(9, 1); break;
                        case Profile_Category.I: c = profileOrigin.Substring(10, 1); break;
                        case Profile_Category.L: c = profileOrigin.Substring(11, 1); break;
                        case Profile_Category.M: c = profileOrigin.Substring(12, 1); break;
                        case Profile_Category.N: c = profileOrigin.Substring(13, 1); break;
                        case Profile_Category.O: c = profileOrigin.Substring(14, 1); break;
                        case Profile_Category.P: c = profileOrigin.Substring(15, 1); break;
                        case Profile_Category.H: c = profileOrigin.Substring(16, 1); break;
                        case Profile_Category.E: c = profileOrigin.Substring(17, 1); break;
                        case Profile_Category.F: c = profileOrigin.Substring(18, 1); break;
                        case Profile_Category._5:
                        case Profile_Category._6:
                        case Profile_Category.R: c = profileOrigin.Substring(19, 1); break;
                        // Empty reads the last slot, index 20, which is why 21 characters are
                        // required.
                        case Profile_Category.Empty: c = profileOrigin.Substring(20, 1); break;
                        // An unlisted category leaves c empty, so the digit test fails and the
                        // result is 2.
                        default: c = ""; break;
                    }
                    // Only one digit from 1 to 9 counts, so '0', letters or spaces fall through to
                    // 2. For example, if character 2 is '3', category C yields 3.
                    if (c != null && c.Length == 1 && c[0] >= '1' && c[0] <= '9')
                    {
                        // The one-character string is parsed as a number, so "7" becomes 7.
                        return Convert.ToInt32(c);
                    }
                }
            }
            catch { }
            return 2;
        }
        /// <summary> Gets the level of the representation to a profile. </summary>
        /// <param name="profile">The profile.</param>
        /// <returns>RepresentationMode.</returns>
        /// <version> 1.0.0.36322</version>
        public RepresentationMode GetProfileRepresentation(Profile_Category profile)
        {
            string c = "";
            try
            {
                // The same length rule applies: empty strings, strings under 21 characters, or
                // null (through the caught exception) give Line.
                if (profileRepresentationMode != "" && profileRepresentationMode.Length >= 21)
                {
                    switch (profile)
                    {
                        case Profile_Category.A: c = profileRepresentationMode.Substring(0, 1); break;
                        case Profile_Category.T: c = profileRepresentationMode.Substring(1, 1); break;
                        case Profile_Category.C: c = profileRepresentationMode.Substring(2, 1); break;
                        case Profile_Category.B: c = profileRepresentationMode.Substring(3, 1); break;
                        case Profile_Category.D: c = profileRepresentationMode.Substring(4, 1); break;
                        case Profile_Category.V: c = profileRepresentationMode.Substring(5, 1); break;
                        case Profile_Category.G: c = profileRepresentationMode.Substring(6, 1); break;
                        case Profile_Category.U: c = profileRepresentationMode.Substring(7, 1); break;
                        case Profile_Category.Z: c = profileRepresentationMode.Substring(8, 1); break;
                        case Profile_Category._7:
                        case Profile_Category._8:
                        // The category groups match GetProfileOrigin, so both strings share one
                        // slot layout.
                        case Profile_Category.Y: c = profileRepresentationMode.Substring(9, 1); break;
                        case Profile_Category.I: c = profileRepresentationMode.Substring(10, 1); break;
                        case Profile_Category.L: c = profileRepresentationMode.Substring(11, 1); break;
                        case Profile_Category.M: c = profileRepresentationMode.Substring(12, 1); break;
                        case Profile_Category.N: c = profileRepresentationMode.Substring(13, 1); break;
                        case Profile_Category.O: c = profileRepresentationMode.Substring(14, 1); break;
                        case Profile_Category.P: c = profileRepresentationMode.Substring(15, 1); break;
                        case Profile_Category.H: c = profileRepresentationMode.Substring(16, 1); break;
                        case Profile_Category.E: c = profileRepresentationMode.Substring(17, 1); break;
                        case Profile_Category.F: c = profileRepresentationMode.Substring(18, 1); break;
                        case Profile_Category._5:
                        case Profile_Category._6:
                        case Profile_Category.R: c = profileRepresentationMode.Substring(19, 1); break;
                        case Profile_Category.Empty: c = profileRepresentationMode.Substring(20, 1); break;
                        // An unlisted category yields an empty code, so it resolves to Line, like
                        // GetProfileOrigin, which falls back on its default.
                        default: c = ""; break;
                    }
                    // Only lowercase 'o' selects Structure. Any other character, uppercase 'O'
                    // included, gives Line. For example, "o" at slot 0 makes category A use
                    // Structure.
                    if (c == "o")
                    {
                        return RepresentationMode.Structure;
                    }
                }
            }
            catch { }
            return RepresentationMode.Line;
        }
        /// <summary>
        /// Gets the origin codes of the profiles.
        /// </summary>
        /// <value>The profile origin.</value>
        public string ProfileOrigin
        {
            get { return profileOrigin; }
            // The setter is internal, so code outside the assembly can read the codes but not
            // replace them.
            internal set { profileOrigin = value; }

        }
        /// <summary>
        /// Gets the representation codes of the profiles.
        /// </summary>
        /// <value>The profile mode.</value>
        public string ProfileRepresentationMode
        {
            get { return profileRepresentationMode; }
            // Internal like ProfileOrigin, so Clone and in-assembly code are the only writers.
            internal set { profileRepresentationMode = value; }
        }

        /// <summary>
        /// Both code strings start empty, so every profile resolves to origin 2 and Line until the
        /// codes are assigned.
        /// </summary>
        public ViewportVGraphicOptions()
        {
            this.graphicStyle = GraphicStyle.Standard;
            this.enable = true;
            this.defaultOrigin = 2;
            this.defaultRepresentationMode = RepresentationMode.Line;
            this.profileOrigin = string.Empty;
            this.profileRepresentationMode = string.Empty;
        }
        /// <summary> 
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field, style and enums included. The two code strings
            // are then reassigned through their internal setters, and null strings are left as
            // copied.
            ViewportVGraphicOptions result = (ViewportVGraphicOptions)MemberwiseClone();
            if (this.profileOrigin != null)
                result.ProfileOrigin = (string)(this.profileOrigin).Clone();
            if (this.profileRepresentationMode != null)
                result.ProfileRepresentationMode = (string)(this.profileRepresentationMode).Clone();
            return result;
        }
    }
}
