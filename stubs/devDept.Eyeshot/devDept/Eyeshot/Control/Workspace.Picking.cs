// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
// The piece of the partial class Workspace that finds what lies under the mouse. The stand-in draws
// nothing, so it picks by the screen boxes of the entities and the anchors of the labels (through
// WorldToScreen), within PickBoxSize pixels of the mouse.
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Control
{
    public abstract partial class Workspace
    {
        /// <summary>The index of the visible entity under the mouse, or -1; with selectableOnly, only a selectable one.</summary>
        public int GetEntityUnderMouseCursor(System.Drawing.Point mousePosition, bool selectableOnly)
        {
            int[] indices = GetAllEntitiesUnderMouseCursor(mousePosition, selectableOnly);
            return indices.Length > 0 ? indices[0] : -1;
        }

        /// <summary>The indices of the visible entities under the mouse; with selectableOnly, only the selectable ones.</summary>
        public int[] GetAllEntitiesUnderMouseCursor(System.Drawing.Point mousePosition, bool selectableOnly)
        {
            var result = new List<int>();
            for (int i = 0; i < Entities.Count; i++)
            {
                Entity entity = Entities[i];
                if (!entity.Visible || (selectableOnly && !entity.Selectable) || entity.BoxMin == null || entity.BoxMax == null)
                    continue;
                Point3D min = WorldToScreen(entity.BoxMin);
                Point3D max = WorldToScreen(entity.BoxMax);
                if (IsNearBox(mousePosition, min, max))
                    result.Add(i);
            }
            return result.ToArray();
        }

        /// <summary>The indices of the labels of the active viewport whose anchor lies under the mouse; with selectableOnly, only the selectable ones.</summary>
        public int[] GetAllLabelsUnderMouseCursor(System.Drawing.Point mousePosition, bool selectableOnly)
        {
            var result = new List<int>();
            var labels = ActiveViewport.Labels;
            for (int i = 0; i < labels.Count; i++)
            {
                var label = labels[i];
                if ((selectableOnly && !label.Selectable) || label.AnchorPoint == null)
                    continue;
                Point3D anchor = WorldToScreen(label.AnchorPoint);
                if (IsNearBox(mousePosition, anchor, anchor))
                    result.Add(i);
            }
            return result.ToArray();
        }

        /// <summary>True when the mouse (screen Y counted from the top) lies within PickBoxSize pixels of the screen box (Y from the bottom).</summary>
        private bool IsNearBox(System.Drawing.Point mousePosition, Point3D a, Point3D b)
        {
            double x = mousePosition.X;
            double y = Height - mousePosition.Y;
            double tolerance = PickBoxSize;
            return x >= System.Math.Min(a.X, b.X) - tolerance && x <= System.Math.Max(a.X, b.X) + tolerance
                && y >= System.Math.Min(a.Y, b.Y) - tolerance && y <= System.Math.Max(a.Y, b.Y) + tolerance;
        }
    }
}
