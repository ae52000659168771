/*
 * Builds the display object for one part of a loaded STEP file. GetGraphicsObject picks the part,
 * wraps the entity from GetGraphicsEntity in a PartObject, then appends an error item if that
 * entity recorded an error. GetGraphicsEntity fills a PartGraphics with items copied from a Cam3D
 * conversion of the picked part, when it has one, plus a CAD-file item from CadGraphics. The
 * picked part, the entity and the object are kept in fields, so GetGraphicsEntity only sees a part
 * after GetGraphicsObject has chosen one.
 */
using System;
using Jalvavel.Graphics;
using GraphicsData = Jalvavel.Graphics.GraphicsData;

namespace ValvoNia.Cad.Step.Graphics;


public class StepPartGraphicsManager
{
    public StepPartGraphicsManager(StepFile dxfFile, int index = -1)
    {
        stepFile = dxfFile;
        partObjectIndex = index;
    }
    private StepFile stepFile;
    private int partObjectIndex;
    /// <summary>
    /// Set by GetGraphicsObject just before it calls GetGraphicsEntity, which reads it; a direct
    /// first call to GetGraphicsEntity finds it null and skips the Cam3D items.
    /// </summary>
    private StepPart stepPart;
    private PartObject partGraphicsObject;
    private PartGraphics partGraphicsEntity;



    public PartObject GetGraphicsObject()
    {
        if (stepFile != null && stepFile.IsLoaded)
        {
            if (stepFile.Parts != null && stepFile.Parts.Count > 0)
            {
                // An index of -1, or one at or past the end, falls back to the first part; with
                // three parts, index 5 picks Parts[0].
                if (partObjectIndex > -1)
                {
                    if (partObjectIndex < stepFile.Parts.Count)
                        stepPart = stepFile.Parts[partObjectIndex] as StepPart;
                    else
                        stepPart = stepFile.Parts[0] as StepPart;
                }
                else
                    stepPart = stepFile.Parts[0] as StepPart;



                //
                // Create the part object.
                //
                partGraphicsObject = new PartObject(GetGraphicsEntity());


                //
                // Apply the error graphics.
                //
                GraphicsItem graphicsData = ErrorGraphics;
                // ErrorGraphics reads the error state the entity recorded while it was built, so
                // it can only run once the PartObject exists.
                if (graphicsData != null)
                    partGraphicsObject.Part.AddItem(graphicsData);
            }


            // With no parts, this returns whatever object an earlier call built, or null if there
            // was none.
            return partGraphicsObject;
        }


        return null;
    }
    public PartGraphics GetGraphicsEntity()
    {
        if (stepFile != null)
        {
            //
            // Mesh the items.
            //
            partGraphicsEntity = new PartGraphics();

            // Any exception from conversion, chamfer updates or item copying keeps the items
            // gathered so far and marks the entity as a modeling error instead of propagating.
            try
            {
                // CadGraphics returns null unless partGraphicsEntity is set, which is why the
                // entity is created first; a null result skips all meshing.
                var ItemData = CadGraphics;
                if (ItemData != null)
                {
                    // Cam3D items are only added for an explicit index, not for the default of -1.
                    if(partObjectIndex>-1)
                    {
                        if (stepPart != null)
                        {
                            if(stepPart.Cam3D != null)
                            {
                                var Cam3d = StepConverter.ToCam3D(stepPart);


                                var Cam3dParts = Cam3d.ProjectStructure.Parts;
                                if (Cam3dParts != null && Cam3dParts.Count > 0)
                                {
                                    var Cam3dPart = Cam3d.ProjectStructure.Parts[0];

                                    // For non-plate profiles each tooling contour is rebuilt with
                                    // chamfers before the graphics are read, so the copied
                                    // geometry includes them.
                                    if (Cam3dPart.GetProfile().Type != Cam3D.SectionType.Plate)
                                    {
                                        var Contours = Cam3dPart.GetToolings()?.Contours;
                                        if (Contours != null)
                                        {
                                            foreach (var item in Cam3dPart.GetToolings().Contours)
                                            {
                                                item.UpdateGeometryWithChamfers(false);
                                            }
                                        }
                                    }


                                    var partGraphics = Cam3dPart.GetGraphics();
                                    // Only the first Cam3D part's items are copied, under their
                                    // existing keys.
                                    foreach (var key in partGraphics.PartGraphics.GraphicsItems.Keys)
                                    {
                                        partGraphicsEntity.GraphicsItems.Add(key, partGraphics.PartGraphics.GraphicsItems[key]);
                                    }
                                }
                            }

                        }
                    }
                    



                    //
                    // Create the graphics item.
                    //
                    partGraphicsEntity.AddItem(ItemData);
                }
            }
            catch (Exception ex)
            {
                partGraphicsEntity.ErrorType = EntityErrorType.ModelingError;
                // The details hold the exception type name, a CRLF, then the message.
                partGraphicsEntity.ErrorDetails = ex.GetType().ToString() + ":\r\n" + ex.Message;
            }


            return partGraphicsEntity;
        }


        return null;
    }



    private GraphicsItem CadGraphics
    {
        get
        {
            if (stepFile != null && partGraphicsEntity != null)
            {
                //
                // Create the item graphics.
                //
                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.PartCadFile);


                //
                // Create the vector graphics.
                //
                GraphicsData.CadFileData graphicsData = null;
                // A file with an empty path yields no item, and so does a SetGraphicsData call
                // that returns false.
                if (stepFile != null && !string.IsNullOrEmpty(stepFile.FilePath))
                {
                    graphicsData = new GraphicsData.CadFileData(stepFile, partObjectIndex);
                    graphicsData.ItemData.Precision = PrecisionType.None;


                    //
                    // Set the graphics item id.
                    //
                    graphicsData.ItemData.Id = partObjectIndex;



                    //
                    // Set the graphics item type.
                    //
                    graphicsData.ItemData.EntityType = EntityType.DxfPart;
                    graphicsData.ItemData.ObjectType = ObjectType.Part;


                    //
                    // Set the graphics data.
                    //
                    if (graphicsItem.SetGraphicsData(graphicsData))
                    {
                        //
                        // Return the graphics item.
                        //
                        return graphicsItem;
                    }
                }
            }


            return null;
        }
    }
    private GraphicsItem ErrorGraphics
    {
        get
        {
            GraphicsItem graphicsItem = null;
            GraphicsData.ErrorData graphicsData = null;


            // No error item is made when the part reports None.
            if (partGraphicsObject != null && partGraphicsObject.Part != null && partGraphicsObject.Part.ErrorType != EntityErrorType.None)
            {
                //
                // Create the vector graphics data.
                //
                graphicsData = graphicsData = new GraphicsData.ErrorData(partGraphicsObject.Part.ErrorType, partGraphicsObject.Part.ErrorDetails);


                //
                // Create the graphics item.
                //
                graphicsItem = new GraphicsItem(GraphicsType.PartError);
            }


            //
            // Set the graphics data.
            //
            if (graphicsData != null)
            {
                // If SetGraphicsData returns false, the item is dropped and the getter yields
                // null.
                if (graphicsItem.SetGraphicsData(graphicsData))
                    return graphicsItem;
            }


            return null;
        }
    }
}
