using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Graphics;

namespace ValvoNia.Cad.Autocad
{
    /// <summary>
    /// Class representing a DXF text style.
    /// </summary>
    public class DxfTextStyle
    {
        /// <summary>
        /// Set once by the constructor; a style never moves to another file.
        /// </summary>
        public readonly DxfFile DxfFile;

        /// <summary>
        /// -1 marks a style with no index yet; the constructor always overwrites it.
        /// </summary>
        private int _id = -1;
        private devDept.Eyeshot.TextStyle _textStyle = null;

        /// <summary>
        /// Representation of the index of the text style within DXF file.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// <see cref="devDept.Eyeshot.TextStyle"/> object.
        /// </summary>
        public devDept.Eyeshot.TextStyle EyeShotTextStyle
        {
            get { return _textStyle; }
            set
            {
                // Reference comparison on purpose, so an overloaded equality operator on TextStyle
                // is never invoked.
                if ((object)_textStyle != (object)value)
                    _textStyle = value;
            }
        }

        /// <summary>
        /// Initializes a <see cref="DxfTextStyle"/> instance.
        /// </summary>
        /// <param name="dxffile">The <see cref="DxfFile"/> the instance belongs to.</param>
        /// <param name="id">The index of the text style.</param>
        /// <param name="textStyle">The <see cref="devDept.Eyeshot.TextStyle"/> the instance represents.</param>
        public DxfTextStyle(DxfFile dxffile, int id, devDept.Eyeshot.TextStyle textStyle)
        {
            // No null checks here: a null file or style is stored as given.
            DxfFile = dxffile;
            _id = id;
            _textStyle = textStyle;
        }
    }
}
