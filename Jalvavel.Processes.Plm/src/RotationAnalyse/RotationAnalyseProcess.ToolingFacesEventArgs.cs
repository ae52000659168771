/*
 * Holds the data passed through a rotation analysis: event arguments that pair a tooling type and
 * a rotation with a face map, a per-rotation result set that can be read as a list or looked up by
 * rotation, and the process input of part info plus a tooling priority. The priority is a keyed
 * collection of tooling types, and each of those is a keyed collection of faces with a disable
 * flag. Lookups therefore go first by tooling type and then by face.
 */
using ValvoNia.Base;
using ValvoNia.Services.Cad;
using NormeLin.Plm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.RotationAnalyse
{
    public class ToolingFacesEventArgs<T> : EventArgs
        where T : Enum
    {
        public ToolingType Tooling { get; private set; }
        public T Rotate { get; private set; }
        /// <summary>
        /// Unlike Tooling and Rotate, this stays settable after construction, so the face map can
        /// be filled in once the args exist.
        /// </summary>
        public ToolingFaces ToolingFaces { get; set; }

        public ToolingFacesEventArgs(ToolingType tooling, T rotate)
        {
            this.Tooling = tooling;
            this.Rotate = rotate;
        }
    }

    public class RotateToolingFacesEventArgs<T> : EventArgs where T : Enum
    {
        /// <summary>
        /// Keyed by each item's Rotate. The constructor's Add throws ArgumentException if two items
        /// share a rotation, and the indexer throws KeyNotFoundException for a rotation that was
        /// not supplied.
        /// </summary>
        private Dictionary<T, RotateToolingFaces<T>> dictionary = new Dictionary<T, RotateToolingFaces<T>>();
        public IReadOnlyList<RotateToolingFaces<T>> RotateInfo { get; private set; }
        public RotateToolingFaces<T> this[T rotate] { get { return dictionary[rotate]; } }

        public RotateToolingFacesEventArgs(IEnumerable<RotateToolingFaces<T>> rotateInfo)
        {
            var items = rotateInfo.ToList();
            using (var enumerator = items.GetEnumerator())
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    this.dictionary.Add(item.Rotate, item);
                }

            // The source is enumerated only once, so the list and the lookup share the same items.
            RotateInfo = items.AsReadOnly();
        }
    }

    public class RotateToolingFaces<T>
        where T : Enum
    {
        public T Rotate { get; private set; }
        public PartInfo PartInfo { get; set; }

        public RotateToolingFaces(T rotate)
        {
            this.Rotate = rotate;
        }
    }

    public class RotationAnalyseProcessArgs
    {
        public ToolingPriority PriorityOrder { get; set; } = new ToolingPriority();
        public PartInfo PartInfo { get; set; } = new PartInfo();
    }

    public class ToolingFaces : Dictionary<ToolingFace, int>
    {
    }

    public class ToolingPriority : System.Collections.ObjectModel.KeyedCollection<ToolingType, ToolingPriorityDetail>
    {
        public bool DrillThrough { get; set; }

        /// <summary>
        /// Keys each detail by its tooling type, so adding a second detail for the same tooling
        /// throws ArgumentException, and priority[tooling] finds a detail directly.
        /// </summary>
        protected override ToolingType GetKeyForItem(ToolingPriorityDetail item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            return item.Tooling;
        }
    }

    public class ToolingPriorityDetail : System.Collections.ObjectModel.KeyedCollection<ToolingFace, FaceDetail>
    {
        public ToolingType Tooling { get; private set; }

        public ToolingPriorityDetail(ToolingType toolingType)
        {
            this.Tooling = toolingType;
        }

        /// <summary>
        /// Keys faces by value, so a tooling can list a face only once. A null item is rejected
        /// before any key is read.
        /// </summary>
        protected override ToolingFace GetKeyForItem(FaceDetail item)
        {
            if (item == null)
                throw new ArgumentNullException();

            return item.Value;
        }
    }

    public class FaceDetail
    {
        public ToolingFace Value { get; private set; }
        public bool Disable { get; private set; }

        public FaceDetail(ToolingFace value, bool disable = false)
        {
            Value = value;
            Disable = disable;
        }
    }
}
