using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;

namespace ValvoNia.Cad.Autocad
{
    /// <summary>
    /// Wraps one Eyeshot layer with the id that drawing entities use in their LayerId to point at
    /// it.
    /// </summary>
    public class DxfLayer
    {
        public readonly DxfFile DxfFile;
        /// <summary>
        /// Layer unique identifier
        /// </summary>
        public int Id {
            
            get { return _id; } set { _id = value; }
        }
        /// <summary>
        /// Stays -1 until set; no entity should carry that LayerId.
        /// </summary>
        int _id = -1;
        /// <summary>
        /// Provide access to Eyeshot Layer OBject
        /// </summary>
        public Layer EyeShotLayer
        {
            get { return eyeshotlayer; }
            set
            {
                if (eyeshotlayer != value)
                {
                    eyeshotlayer = value;
                }
            }
        }
        Layer eyeshotlayer;
        /// <summary>
        /// The name of the Eyeshot layer.
        /// </summary>
        public string Name => eyeshotlayer?.Name;
        public DxfLayer(DxfFile dxffile, int id, Layer layer)
        {
            DxfFile = dxffile;
            _id = id;
            eyeshotlayer = layer;
        }
        /// <summary>
        /// Gets the Entities linked to this Layer
        /// </summary>
        /// <returns></returns>
        public List<DxfEntity> GetEntities()
        {
            // Builds a new list on each call by scanning every entity in the parent file, so cache
            // the result when calling it in a loop.
            return DxfFile.Entities.Where(a => a.LayerId == _id).ToList();
        }
        public List<int> GetEntitiesIndex()
        {
            // Same filter as GetEntities but returns only entity ids, in file order.
            return DxfFile.Entities.Where(a => a.LayerId == Id).Select(e => e.Id).ToList();
        }
    }
}
