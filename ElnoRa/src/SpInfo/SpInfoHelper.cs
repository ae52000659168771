/*
 * Moves image items between the editor model and a zip archive. SetInFile turns each ImageItem
 * into an SpInfoImage descriptor plus one PNG entry per language that has a bitmap, then adds the
 * serialized descriptors as info.xml. GetFromFile reads info.xml back, rebuilds each ImageItem
 * with its dates and links, and decodes the matching PNG entries into bitmaps. GetForLanguage
 * picks the best available language variant of an item.
 */
using Core = ValvoNia;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace ElnoRa.SpInfo
{
    public static class SpInfoHelper
    {
        /// <summary>
        /// Falls back from the requested language to FRANCAIS and then to the item's first variant,
        /// so an item holding only a FRANCAIS variant returns it for any request. It throws
        /// InvalidOperationException only when all three lookups give null.
        /// </summary>
        public static LanguageImageItem GetForLanguage(ImageItem item, Langue language)
        {
            var result = item[language];
            if (result == null)
            {
                result = item[Langue.FRANCAIS];
                if (result == null)
                {
                    result = item.GetFirst();
                    if (result == null)
                        throw new InvalidOperationException();
                }
            }
            return result;
        }

        public static void SetInFile(ImageItem[] imageCollection, string fileName)
        {

            SpInfo spInfo = new SpInfo();
            using (var zipFile = new Ionic.Zip.ZipFile())
            {
                foreach (var item in imageCollection)
                {
                    SpInfoImage spInfoImage = new SpInfoImage(item.Guid);
                    spInfoImage.IsLarge = item.IsLarge;
                    // Disabled dates stay null, so the descriptor leaves them out of the XML.
                    if (item.DateMaxEnable)
                        spInfoImage.DateMax = item.DateMax;
                    if (item.DateMinEnable)
                        spInfoImage.DateMin = item.DateMin;
                    foreach (var language in item.Languages)
                    {
                        System.Drawing.Image image = language.Value.Bitmap;
                        // A language without a bitmap gets neither a descriptor entry nor a zip
                        // entry.
                        if (image != null)
                        {

                            spInfoImage.LanguageImage.Add(new SpInfoLanguageImage(language.Value.Language, language.Value.Link));
                            var ms = new MemoryStream();

                            image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                            // Saving leaves the position at the end, so the stream is rewound for
                            // the zip to read the PNG from its start. The stream is left open
                            // because the zip reads it when Save runs.
                            ms.Seek(0, SeekOrigin.Begin);
                            // Each PNG goes under a folder named after the language key, with the
                            // item's Text as the file name.
                            zipFile.AddEntry(Path.Combine(language.Key.ToString(), item.Text + ".png"), ms);

                        }
                    }

                    spInfo.Images.Add(spInfoImage);

                }
                var stream = SpInfo.SerializeInMemoryStream(spInfo);

                // The serializer returns the stream at its end, so it is rewound before the zip
                // reads it.
                stream.Seek(0, SeekOrigin.Begin);
                zipFile.AddEntry("info.xml", stream);
                zipFile.Save(fileName);
                return;
            }
        }
        /// <summary>
        /// An item is returned only if at least one language image was loaded. An unreadable
        /// info.xml deserializes to an empty SpInfo and so yields an empty array. The optional
        /// language collection is passed unchanged to each LanguageImageItem.
        /// </summary>
        public static ImageItem[] GetFromFile(string fileName, Core.Base.TradCombos.LanguageCollection languageCollection = null)
        {
            List<ImageItem> imageItems = new List<ImageItem>();

            using (var zipFile = new Ionic.Zip.ZipFile(fileName))
            {
                var entry = zipFile["info.xml"];

                string xml = null;
                using (var m = new MemoryStream())
                {
                    entry.Extract(m);
                    m.Seek(0, SeekOrigin.Begin);
                    using (var sr = new StreamReader(m, Encoding.UTF8))
                    {
                        xml = sr.ReadToEnd();
                        sr.Close();
                    }

                    m.Close();
                }
                var spInfo = SpInfo.Deserialize(xml);
                foreach (var item in spInfo.Images)
                {
                    ImageItem imageItem = new ImageItem(item.Guid);
                    imageItem.IsLarge = item.IsLarge;
                    // A missing date becomes DateTime.Now with its enable flag false, so the item
                    // always holds a date but treats it as unset.
                    imageItem.DateMinEnable = item.DateMin.HasValue;
                    if (item.DateMin.HasValue)
                        imageItem.DateMin = item.DateMin.Value;
                    else
                        imageItem.DateMin = DateTime.Now;

                    imageItem.DateMaxEnable = item.DateMax.HasValue;
                    if(item.DateMax.HasValue)
                        imageItem.DateMax = item.DateMax.Value;
                    else
                        imageItem.DateMax = DateTime.Now;
                    foreach (var spInfoLanguageImage in item.LanguageImage)
                    {
                        // Each image is looked up in the folder named after the language, with the
                        // image Guid as the file name.
                        var entry1 = zipFile[Path.Combine(spInfoLanguageImage.Laguage.ToString(), item.Guid.ToString() + ".png")];
                        using (var m = new MemoryStream())
                        {
                            entry1.Extract(m);
                            m.Seek(0, SeekOrigin.Begin);
                            using (var sr = new StreamReader(m))
                            {
                                using (Image b = new System.Drawing.Bitmap(sr.BaseStream))
                                {
                                    LanguageImageItem languageImageItem;

                                    // Copying into a new Bitmap detaches the pixels from the
                                    // stream, which is disposed right after. A GDI+ bitmap built
                                    // from a stream needs that stream kept open.
                                    Bitmap bitmap = new System.Drawing.Bitmap(b);
                                    languageImageItem = new LanguageImageItem(imageItem, spInfoLanguageImage.Laguage, bitmap, languageCollection);
                                    imageItem.Languages.Add(spInfoLanguageImage.Laguage, languageImageItem);
                                    languageImageItem.Link = spInfoLanguageImage.Link;
                                }
                                sr.Close();
                            }

                            m.Close();
                        }

                    }
                    if (imageItem.Languages.Count > 0)
                        imageItems.Add(imageItem);
                }
            }

            return imageItems.ToArray();
        }
    }
}
