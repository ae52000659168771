/*
 * Serves as the shared base for managers that turn a profile item into display graphics and
 * tooling solids. Each request first resolves the item's Profile by ProfileId from the base data
 * of its ItemCam3D, and stores it in the protected profile field. That field, and the
 * graphicsObject and graphicsEntity fields, are visible to subclasses. GetGraphicsObject wraps the
 * subclass-built entity and flags EmptyGraphics when the fast solid or mesh is missing. It then
 * appends an error item built from the entity's error state. Subclasses supply the real, fast,
 * extrusion, mesh and collection builders.
 */
using System.Collections.Generic;

using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Graphics;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    internal abstract class ProfileItemGraphicsManager:GraphicsManager
    {
        protected ProfileItem profileItem;
        protected Profile profile;
        protected ProfileItemObject graphicsObject;
        protected ProfileItemGraphics graphicsEntity;
        /// <summary>
        /// Fields other than profileItem start null and are filled only by later calls.
        /// </summary>
        internal ProfileItemGraphicsManager(ProfileItem profileItem)
        {
            this.profileItem = profileItem;
            this.profile = null;
            graphicsObject = null;
            graphicsEntity = null;
        }
        internal override GraphicsObject GetGraphicsObject()
        {
            if (profileItem != null)
                if (profileItem.ItemCam3D != null)
                {
                    // A missing profile makes the whole method return null, even when the item
                    // exists.
                    profile = profileItem.ItemCam3D.BaseData.Profiles.GetItemById(profileItem.ProfileId);
                    if (profile != null)
                    {
                        graphicsObject = new ProfileItemObject();
                        // The as cast yields null if the subclass returns a different entity type;
                        // then no EmptyGraphics check or error item is applied.
                        graphicsObject.ProfileItem = GetGraphicsEntity() as ProfileItemGraphics;
                        if (graphicsObject.ProfileItem != null)
                        {
                            if (graphicsObject.ProfileItem.ErrorType == EntityErrorType.None)
                                if (graphicsObject.ProfileItem.FastProfileItemSolid == null || graphicsObject.ProfileItem.Mesh == null)
                                    graphicsObject.ProfileItem.ErrorType = EntityErrorType.EmptyGraphics;
                            
                        }
                        // GetProfileItemError reads graphicsObject, so it must run after the
                        // assignment above. It returns null when ProfileItem is null, which keeps
                        // AddItem from dereferencing null.
                        GraphicsItem pi_error = GetProfileItemError();
                        if (pi_error != null)
                            graphicsObject.ProfileItem.AddItem(pi_error);

                        return graphicsObject;
                    }
                }
            return null;
        }
        /// <summary>
        /// This overload passes zero for both gaps, so it matches the three-parameter overload
        /// called with its default gaps.
        /// </summary>
        internal virtual List<ToolingSolid> GetToolingSolids(double precision = 0.000001)
        {
            if (profileItem != null)
                if (profileItem.ItemCam3D != null)
                {
                    // Each call looks the profile up again and overwrites the shared profile
                    // field.
                    profile = profileItem.ItemCam3D.BaseData.Profiles.GetItemById(profileItem.ProfileId);
                    if (profile != null)
                        return profile.GetToolingSolids(profileItem.Length, 0.0, 0.0, precision);

                }
            return null;
        }
        /// <summary>
        /// Tooling solids span the item's Length. edgeGap and wsGap are passed through unchanged to
        /// the profile.
        /// </summary>
        internal virtual List<ToolingSolid> GetToolingSolids(double precision = 0.000001, double edgeGap = 0.0, double wsGap = 0.0)
        {
            if (profileItem != null)
                if (profileItem.ItemCam3D != null)
                {
                profile = profileItem.ItemCam3D.BaseData.Profiles.GetItemById(profileItem.ProfileId);
                if (profile != null)
                        return profile.GetToolingSolids(profileItem.Length, edgeGap, wsGap, precision);

                }
            return null;
        }
        protected abstract GraphicsItem GetRealProfileItemSolid();
        protected abstract GraphicsItem GetFastProfileItemSolid();
        protected abstract GraphicsItem GetProfileItemExtrusion();
        protected abstract GraphicsItem GetProfileItemMesh();
        protected abstract GraphicsItem GetRealProfileItemSolidCollection();
        protected abstract GraphicsItem GetFastProfileItemSolidCollection();
        protected abstract GraphicsItem GetProfileItemMeshCollection();
        /// <summary>
        /// This is virtual so subclasses can change how errors are shown. The base version returns
        /// null unless an error type other than None is set.
        /// </summary>
        protected virtual GraphicsItem GetProfileItemError()
        {
            if (graphicsObject != null)
                if (graphicsObject.ProfileItem != null)
                    if (graphicsObject.ProfileItem.ErrorType != EntityErrorType.None)
                    {
                        GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.ProfileItemError);
                        ErrorData errorData = new ErrorData(graphicsObject.ProfileItem.ErrorType, graphicsObject.ProfileItem.ErrorDetails);
                        if (errorData != null)
                            if (graphicsItem.SetGraphicsData(errorData))
                                return graphicsItem;
                    }
            return null;
        }
    }
}
