using devDept.Eyeshot;

namespace ValvoNia.Cad.Autocad
{
    /// <summary>
    /// Wraps one Eyeshot line type together with its numeric id and the parent file that owns it.
    /// </summary>
    public class DxfLineType
    {
        public readonly DxfFile DxfFile;
        /// <summary>
        /// Provide the unique identifier of this line object
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Stays -1 until a real id is assigned, so -1 means unset.
        /// </summary>
        private int _id = -1;
        /// <summary>
        /// Provide access to Eyeshot LineType object
        /// </summary>
        public LineType EyeShotLineType
        {

            get { return eyeshotlineType; }
            set
            {
                // Compares by reference, so assigning the same object again does nothing.
                if (eyeshotlineType != value)
                {
                    eyeshotlineType = value;
                }
            }
        }
        LineType eyeshotlineType;
        public DxfLineType(DxfFile dxffile,int id,LineType lineType)
        {
            DxfFile = dxffile;
            _id = id;
            eyeshotlineType = lineType;
        }
    }
}
