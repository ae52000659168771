using System;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// Selection of entities in a viewport and its context menu (ViewportEyeshot implements it
    /// explicitly).
    /// </summary>
    public interface IGraphicSelector
    {
        void SelectEntity(int id);

        void SelectEntity(List<int> ids);

        void SelectEntity(Entity entity);

        void SelectEntity(List<Entity> entities);

        void SetSelectable(List<int> ids, bool selectable);

        void SetSelectable(EntityList entities, bool selectable);

        List<int> GetSelectedEntitiesId();

        EntityList GetSelectedEntities();

        // The viewport's entities: 053's project viewer keys them by their parts (ViewportEyeshot holds it).
        List<Entity> GetEntities();

        void ActivateSelection();

        void DeactivateSelection();

        void ClearSelection();

        void ShowContextMenu(bool activate);

        void ShowDefaultContextMenu(bool activate);

        void AddContextMenuAction(Type target, Enum flag, bool exit);

        // The selection and context-menu events that ViewportEyeshot raises (053's drafter screen listens to them
        // through this interface).
        event Tools.BindingEntityListSelectionChangedEventHandler OnSelectionChanged;

        event System.Windows.Forms.MouseEventHandler OnEntityMouseDoubleClick;

        event ViewportContextMenuButtonEventHandler ContextMenuButtonClic;

        event EventHandler SelectionByBoxCancelled;

        event EventHandler ContextMenuOpen;
    }
}
