/*
 * Builds AdvTree nodes and images for profile categories from a static ProfileTypeCollection
 * loaded once by the static constructor. GetProfileCatImage looks up a category's 24x20 icon and
 * returns a new bitmap, 16x16 when small or at the icon's own size otherwise, wrapping any
 * failure, such as a lookup error, in an exception that keeps the cause as its inner exception.
 * GetProfileCatNode and GetProfileNode put that image on a new Node; GetProfileNode also chooses
 * the node text and falls back to an image-list entry or a fixed category when name or category is
 * blank.
 */
using DevComponents.AdvTree;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting {
    public static class ProfileCatHelper {
        #region Public properties
        /// <summary>
        /// The public setter lets callers replace the collection; later lookups use whatever
        /// instance is set.
        /// </summary>
        public static ProfileTypeCollection ProfileTypeCollection {
            get; set;
        }
        #endregion

        #region Constructor
        static ProfileCatHelper() {
            // Runs once before the first use of the class; if GetAll throws, every later use of
            // the class fails with a TypeInitializationException.
            ProfileTypeCollection = ProfileTypeCollection.GetAll();
        }
        #endregion

        public static Image GetProfileCatImage(Profile_Category profilCat, bool smallSize = true) {
            try {
                Icon icon = ProfileTypeCollection[profilCat].Icon24x20;
                Size iconSize = icon.Size;
                if(smallSize) {
                    // Forces a square size, so the 24x20 icon is scaled without keeping its aspect
                    // ratio.
                    iconSize = new Size(16, 16);
                }
                // The intermediate bitmap is disposed here; the returned Bitmap is a separate copy
                // the caller owns and must dispose.
                using(Bitmap iconBitmap = icon.ToBitmap()) {
                    return new Bitmap(iconBitmap, iconSize);
                }
            }
            catch(Exception exp) {
                // Any failure, lookup included, surfaces as this exception with the original
                // attached as its inner exception.
                throw new Exception($@"Problème lors de l'extraction de l'image :", exp);
            }
        }

        public static Node GetProfileCatNode(Profile_Category profilCat, bool smallSize = true) {
            Node r = new Node();
            Image img = GetProfileCatImage(profilCat, smallSize);
            // GetProfileCatImage throws rather than returning null, so this node always gets an
            // image or the call fails.
            if(img != null) {
                r.Image = img;
            }
            return r;
        }

        public static Node GetProfileNode(int profileId, ImageList ilProfiles, string profileName, string profileCat, bool smallSize = true) {
            Node r = new Node();

            Image img = null;
            // Both name and category must be non-blank for the name to be shown; otherwise the
            // node shows the id.
            if(!string.IsNullOrWhiteSpace(profileName) && !string.IsNullOrWhiteSpace(profileCat)) {
                r.Cells[0].Text = profileName;
                // Only the first non-blank character of the category is used, cast through its
                // char code, e.g. " B " becomes 'B'.
                img = GetProfileCatImage((Profile_Category)profileCat.Trim()[0], smallSize);
            }
            else {
                // The image-list entry is used only for the large size with a list given; a
                // missing "PRF0.bmp" key yields null, leaving the node without an image.
                if(!smallSize && ilProfiles != null) {
                    r.Cells[0].Text = profileId.ToString();
                    img = ilProfiles.Images[@"PRF0.bmp"];
                }
                else {
                    r.Cells[0].Text = profileId.ToString();
                    // With the small size or no image list, a fixed category is used, so the call
                    // throws if the collection has no entry for it.
                    img = GetProfileCatImage((Profile_Category)(char)10, smallSize);
                }
            }
            if(img != null) {
                r.Image = img;
            }
            return r;
        }
    }
}
