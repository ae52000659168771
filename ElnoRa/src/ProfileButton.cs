/*
 * Shows a profile category's image on a button: setting ProfileCategory looks the category up in a
 * ProfileTypeCollection and shows that type's 24x20 image, or no image for Any or an unmatched
 * category. The collection is static, loaded once by the static constructor before any button is
 * built, and shared by every instance. In debug-tech mode the tooltip also shows the category
 * name.
 */
using Core = ValvoNia;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;

namespace ElnoRa
{
    #region Definition of ProfileButton

    /// <summary>
    /// A button whose image displays the profile type of its profile category.
    /// </summary>
    public class ProfileButton : ButtonX
    {
        #region Fields

        /// <summary>
        /// The <c>ProfileTypeCollection</c>.
        /// </summary>
        static ProfileTypeCollection profileTypes;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new <c>ProfileButton</c>.
        /// </summary>
        public ProfileButton()
        {
            AccessibleRole = AccessibleRole.PushButton;
            TabStop = false;
            Size = new Size(25, 25);
            AntiAlias = true;
            ColorTable = eButtonColor.OrangeWithBackground;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the profile category.
        /// </summary>
        [Browsable(true)]
        [Category("Contoso-Tools")]
        [Description("Catégorie de profil associée au bouton.")]
        [DefaultValue(Core.Base.Enums.Profile_Category.Any)]
        public Core.Base.Enums.Profile_Category ProfileCategory
        {
            get
            {
                return profileCategory;
            }
            set
            {
                // Only a real change does any work, so assigning the current category skips the
                // lookup and the Refresh; because the field starts as Any, setting Any on a new
                // button leaves its Image as it is.
                if (profileCategory != value)
                {
                    profileCategory = value;
                    if (profileCategory == Core.Base.Enums.Profile_Category.Any)
                    {
                        Image = null;
                    }
                    else
                    {
                        ProfileType pt = profileTypes.GetByCategory(profileCategory);
                        // A category with no entry in the collection clears the image rather than
                        // keeping the previous one.
                        if (pt == null)
                        {
                            Image = null;
                        }
                        else
                        {
                            Image = pt.Image24x20;
                        }
                    }
                    // Outside debug-tech mode the tooltip is left as it was, not cleared.
                    if (Variables.IsModeDebugTech)
                    {
                        Tooltip = profileCategory.ToString();
                    }
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the image associated with this <c>Control</c>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                // This property only passes through to ButtonX; its attributes keep the image out
                // of the designer and its serialized code, leaving ProfileCategory to set it.
                base.Image = value;
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// The profile category.
        /// </summary>
        private Core.Base.Enums.Profile_Category profileCategory = Core.Base.Enums.Profile_Category.Any;

        #endregion

        #region Static constructor

        /// <summary>
        /// Loads the profile type collection.
        /// </summary>
        static ProfileButton()
        {
            // Runs once, before the first instance or static use, so every button reads the same
            // collection.
            profileTypes = ProfileTypeCollection.GetAll();
        }
        #endregion
    }

    #endregion
}
