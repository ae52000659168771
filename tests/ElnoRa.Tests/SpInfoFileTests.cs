using System;
using System.Drawing;
using System.IO;
using ElnoRa.SpInfo;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Tests
{
    public class SpInfoFileTests
    {
        [Fact]
        public void An_image_file_reads_back_its_images_languages_links_and_date_limits()
        {
            string path = Path.Combine(Path.GetTempPath(), "elnora-" + Guid.NewGuid() + ".zip");
            try
            {
                var item = new ImageItem(Guid.NewGuid()) { IsLarge = true, DateMaxEnable = true, DateMax = new DateTime(2030, 5, 1) };
                var bitmap = new Bitmap(3, 2);
                bitmap.SetPixel(1, 1, Color.Red);
                item.Languages.Add(Langue.ANGLAIS, new LanguageImageItem(item, Langue.ANGLAIS, bitmap) { Link = "manual.pdf" });
                // A language without a picture is not written.
                item.Languages.Add(Langue.ITALIEN, new LanguageImageItem(item, Langue.ITALIEN, null));

                SpInfoHelper.SetInFile(new[] { item }, path);
                ImageItem[] read = SpInfoHelper.GetFromFile(path);

                ImageItem back = Assert.Single(read);
                Assert.Equal(item.Guid, back.Guid);
                Assert.True(back.IsLarge);
                Assert.True(back.DateMaxEnable);
                Assert.Equal(new DateTime(2030, 5, 1), back.DateMax);
                Assert.False(back.DateMinEnable);
                LanguageImageItem english = Assert.Single(back.Languages).Value;
                Assert.Equal(Langue.ANGLAIS, english.Language);
                Assert.Equal("manual.pdf", english.Link);
                Assert.Equal(new Size(3, 2), english.Bitmap.Size);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)english.Bitmap).GetPixel(1, 1).ToArgb());
                Assert.Same(english, SpInfoHelper.GetForLanguage(back, Langue.ESPAGNOL));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
