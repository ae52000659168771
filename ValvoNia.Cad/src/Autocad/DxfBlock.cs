/*
 * Pairs an Eyeshot Block with the DxfFile it belongs to and an integer Id; the file reference is
 * fixed at construction, while the Id and the block can be replaced later.
 */
using devDept.Eyeshot;

namespace ValvoNia.Cad.Autocad
{
    public class DxfBlock
    {
        public readonly DxfFile DxfFile;
        /// <summary>
        /// The -1 default is always overwritten, because the only constructor assigns the id
        /// argument.
        /// </summary>
        private int _id = -1;
        private Block _eyeShotBlock;

        public int Id
        {
            get => _id;
            set => _id = value;
        }

        public Block EyeShotBlock
        {
            get => _eyeShotBlock;
            set
            {
                if (_eyeShotBlock != value)
                {
                    _eyeShotBlock = value;
                }
            }
        }

        public DxfBlock(DxfFile dxffile, int id, Block block)
        {
            DxfFile = dxffile;
            _id = id;
            _eyeShotBlock = block;
        }
    }
}
