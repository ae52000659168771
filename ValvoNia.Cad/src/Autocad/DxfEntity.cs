/*
 * Wraps an Eyeshot Entity together with an integer Id and layer Id, and passes Color through to
 * the wrapped entity. Cloning copies both ids and shares the same Entity object instead of copying
 * the geometry.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Autocad
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class DxfEntity : ICloneable
    {
        private int _id;
        private int _layerId;
        private Entity _eyeShotEntity;
        /// <summary>
        /// Read only by the DebuggerDisplay attribute; the nq specifier shows the text without
        /// quotes.
        /// </summary>
        private string DebuggerDisplay => string.Format("Id = {0}, Layer = {1}, Entity = {2}", _id, _layerId, _eyeShotEntity);

        public int LayerId
        {
            get => _layerId;
            set => _layerId = value;
        }

        public int Id
        {
            get => _id;
            set => _id = value;
        }

        public Color Color
        {
            // When no entity is attached, reads report Color.Black and writes are dropped.
            get
            {
                if (_eyeShotEntity != null)
                {
                    return _eyeShotEntity.Color;
                }

                return Color.Black;
            }
            set
            {
                if (value != Color && _eyeShotEntity != null)
                {
                    _eyeShotEntity.Color = value;
                }
            }
        }

        public Entity EyeShotEntity
        {
            get => _eyeShotEntity;
            set
            {
                if (value != _eyeShotEntity)
                {
                    _eyeShotEntity = value;
                }
            }
        }

        public DxfEntity()
        {
        }

        /// <summary>
        /// Used by Clone. Both instances then refer to one Entity, so setting Color on the copy
        /// also changes the original.
        /// </summary>
        public DxfEntity(DxfEntity clone)
        {
            _id = clone.Id;
            _layerId = clone.LayerId;
            _eyeShotEntity = clone.EyeShotEntity;
        }

        public object Clone()
        {
            return new DxfEntity(this);
        }
    }
}
