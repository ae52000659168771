/*
 * Exposes the CAD file data stored on an entity graphics of kind StepPart. StepFile looks up the
 * PartCadFile item in the inherited graphicsItems dictionary and returns its data cast to
 * CadFileData when that data is of type CadFile. It returns null when there is no such item or the
 * item holds no data, and it throws when the data is of another type. CadFile gives the same
 * result under a second name, and Clone copies through the copy constructor.
 */
using System;
using Jalvavel.Graphics.GraphicsData;

namespace Jalvavel.Graphics
{
    public class StepPartGraphics : EntityGraphics
    {
        #region PROPERTIES ******************************************************
        public CadFileData StepFile
        {
            get
            {
                if (graphicsItems.ContainsKey(GraphicsType.PartCadFile))
                {
                    GraphicsItem item = graphicsItems[GraphicsType.PartCadFile];
                    GraphicsData.GraphicsData graphicsData = item.GetGraphicsData();

                    if (graphicsData != null)
                    {
                        if (graphicsData.Type == Jalvavel.Graphics.GraphicsDataType.CadFile)
                            return (Jalvavel.Graphics.GraphicsData.CadFileData)item.GetGraphicsData();

                        // Data of any other type under the PartCadFile key is an error here rather
                        // than a null result, so callers can tell a missing file from a wrong one.
                        throw new InvalidOperationException("Invalid part graphics data.");
                    }
                }

                return null;
            }
        }

        public CadFileData CadFile
        {
            get { return StepFile; }
        }
        #endregion PROPERTIES

        #region INIT ************************************************************
        public StepPartGraphics()
            : base()
        {
            // Only the default constructor sets the entity kind; the copy constructor leaves
            // everything to base(clone).
            type = EntityType.StepPart;
        }

        public StepPartGraphics(StepPartGraphics clone)
            : base(clone)
        {
        }
        #endregion INIT

        #region METHODS *********************************************************
        public override object Clone()
        {
            return new StepPartGraphics(this);
        }
        #endregion METHODS
    }
}
