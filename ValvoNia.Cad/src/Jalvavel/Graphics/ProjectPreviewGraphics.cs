/*
 * Holds the graphics of a project preview entity and exposes only its weld tooling solids.
 * WeldSolids returns null when the WeldToolingSolids key or its data is missing. Data of type
 * SolidCollection is returned cast; any other type throws InvalidOperationException.
 */
using Jalvavel.Graphics.GraphicsData;

namespace Jalvavel.Graphics
{
    public class ProjectPreviewGraphics: EntityGraphics
    {
        #region Properties
        #region Weld Solids
        public SolidCollectionData WeldSolids
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.WeldToolingSolids))
                {
                    GraphicsItem graphicsItem = graphicsItems[GraphicsType.WeldToolingSolids];
                    GraphicsData.GraphicsData graphicsData = graphicsItem.GetGraphicsData();

                    if (graphicsData != null)
                    {
                        if (graphicsData.Type == GraphicsDataType.SolidCollection)
                            return (SolidCollectionData)graphicsItem.GetGraphicsData();

                        throw new System.InvalidOperationException("Wrong graphics data type");
                    }
                }

                return null;
            }
        }
        #endregion
        #endregion

        #region Constructors

        public ProjectPreviewGraphics() : base()
        {

            // Tags the entity as a project preview; WeldSolids does not depend on this value.
            this.type = EntityType.ProjectPreview;
        }

        public ProjectPreviewGraphics(ProjectPreviewGraphics clone) : base(clone)
        {


        }
        #endregion

        #region Cloneable
        /// <summary>
        /// Uses the copy constructor, which adds nothing beyond what the base copies.
        /// </summary>
        public override object Clone()
        {
            return new ProjectPreviewGraphics(this);
        }
        #endregion
    }
}
