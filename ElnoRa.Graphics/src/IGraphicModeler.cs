/*
 * Contract for a modeler that holds a Jalvavel GraphicsObject, reports its state through Status
 * plus the aborting and modeling flags, and is driven by start, run, end, abort and reset calls.
 * Callers can also swap its graphics, refresh the viewport and select items.
 */
using System.Collections.Generic;
using Jalvavel.Graphics.Items;

namespace ElnoRa.Graphics
{
    public interface IGraphicModeler
    {
        Jalvavel.Graphics.GraphicsObject Graphics { get; }
        ModelerStatus Status { get; }
        bool IsAborting { get; }
        bool IsModeling { get; }
        DataType DataType { get; }

        void UpdateViewport(Jalvavel.Graphics.GraphicsObject graphics);

        void SetGraphics(Jalvavel.Graphics.GraphicsObject graphics, bool update = true);

        /// <summary>
        /// Defaults leave force false and fullUpdate true, so a bare call behaves like
        /// UpdateViewport(false, true).
        /// </summary>
        void UpdateViewport(bool force = false, bool fullUpdate = true);

        void StartModeler();

        void EndModeler();

        void RunModeler();

        void AbortModeler();

        void ResetModeler();

        void SelectItem(Item item);

        void SelectItems(List<Item> items);

        void UnselectItems();
    }
}
