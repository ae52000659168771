// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>A named text style: the font that texts of this style are drawn with.</summary>
    public class TextStyle
    {
        public TextStyle(string name, string fontFamilyName)
        {
            Name = name;
            FontFamilyName = fontFamilyName;
        }

        public string Name { get; }

        public string FontFamilyName { get; set; }
    }
}
