/*
 * Resizes every image in a WinForms ImageList to a new size. Each image is first copied through
 * the ResizeImage extension into a temporary list, then ImageSize is changed, and the copies are
 * put back only if the collection is empty after that change.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValvoNia.UI
{
    /// <summary>
    /// Класс, реализующий вспомогательные функции для <see cref="ImageList"/> (<a href="https://docs.microsoft.com/en-us/dotnet/api/system.windows.forms.imagelist?view=netframework-4.8">https://docs.microsoft.com/en-us/dotnet/api/system.windows.forms.imagelist?view=netframework-4.8</a>).
    /// </summary>
    public class ImageListHelper
    {
        /// <summary>
        /// Изменениет размеры всех элементов коллекции.
        /// </summary>
        /// <param name="imageList">Коллекция изображений.</param>
        /// <param name="newSize">Новые размеры.</param>
        public static void ResizeImageList(ImageList imageList, System.Drawing.Size newSize)
        {
            if (imageList == null)
            {
                throw new ArgumentNullException(nameof(imageList));
            }

            // An equal size skips all work, so a call with the current size leaves the images
            // untouched.
            if (newSize != imageList.ImageSize)
            {
                List<System.Drawing.Image> newImagesCollection = new List<System.Drawing.Image>();
                for (int i = 0; i < imageList.Images.Count; i++)
                {
                    newImagesCollection.Add(imageList.Images[i].ResizeImage(newSize));
                }

                imageList.ImageSize = newSize;
                // Resized copies are added back only when no images remain at this point;
                // otherwise the temporary list is dropped.
                if (imageList.Images.Count == 0)
                {
                    foreach (System.Drawing.Image image in newImagesCollection)
                    {
                        imageList.Images.Add(image);
                    }
                }
            }
        }
    }
}
