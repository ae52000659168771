/*
 * Pairs an Eyeshot Material with an integer id and the DxfFile that owns it, all three set by the
 * constructor.
 */
using devDept.Eyeshot;
using devDept.Graphics;

namespace ValvoNia.Cad.Autocad
{
    public class DxfMaterial
    {
        public readonly DxfFile DxfFile;
        /// <summary>
        /// Provide the unique identifier of this material object
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The -1 default is always overwritten by the constructor, so it only remains if the
        /// setter assigns it again.
        /// </summary>
        private int _id = -1;
        /// <summary>
        /// Web Site
        /// http://www.devdept.com/q-a/lib-eyeshot-win-v11/267-multiple-material-on-mesh.html
        /// 
        /// </summary>
        public Material EyeShotMaterial { 

            get { return eyeshotmaterial; }
            // Assigns only when the new value differs under Material's != comparison.
            set { if (eyeshotmaterial != value) { eyeshotmaterial = value; } }
        }
        Material eyeshotmaterial;
        public DxfMaterial( DxfFile dxffile,int id,Material material)
        {
            DxfFile = dxffile;
            _id = id;
            eyeshotmaterial = material;
        }
    }
}
