/*
 * Copies placement transforms from parsed IFC data onto the matching assembly and part items of a
 * Cam3D project structure. It first walks every assembly GUID and then every part GUID in ifcData.
 * For each one it finds the Assembly or Part in cam by its recorded name, resolves the item linked
 * to that external GUID, and writes an IFC-derived matrix into it, rounded to Options.Precision,
 * when the item still holds identity. Assemblies take their matrix from GetTotalTransform, while
 * parts take theirs from GetPlacementAssemblyRecursive. A failure for one GUID is logged to both
 * the Ifc log and Log, and the loop carries on with the next GUID.
 */
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.Ifc2x3.PresentationOrganizationResource;
using Xbim.Ifc2x3.RepresentationResource;
using System;
using System.Diagnostics;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Base;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
	public static partial class IfcConverter
	{
        /// <summary>
        /// Requires non-null cam and ifcData, and changes only the Matrix of items already present
        /// in cam's project structure; it never adds assemblies or parts.
        /// </summary>
        private static void SetupAssemblyAttributes(ref Cam3D.Cam3D cam, IfcFile Ifc, IfcData ifcData, IfcConverterOptions Options)
		{
			// These null checks sit outside the try block, so they are the only exceptions that
			// reach the caller.
			if (cam == null)
			{
				throw new ArgumentNullException("Assemblies");
			}
			if (ifcData == null)
			{
				throw new ArgumentNullException("Assemblies");
			}
			try
			{
				// The assembly pass runs first, and the part pass below runs after it whatever
				// happens here.
				if (ifcData.Assemblies.Count > 0)
				{
					foreach (IfcGloballyUniqueId guid in ifcData.Assemblies.Keys)
					{
						try
						{
							// Checked for each GUID. When the project has no assemblies, every
							// assembly GUID is skipped without a log entry.
							if (cam.ProjectStructure.Assemblies != null && cam.ProjectStructure.Assemblies.Count > 0)
							{
								// A GUID with no recorded name is skipped silently.
								if (!ifcData.AssemblyNames.ContainsKey(guid))
								{
									continue;
								}
								// Lookup is by name, so several GUIDs that share a name reach the
								// same Assembly and each resolves its own item through
								// GetExternalGUID. A null result skips the GUID without logging.
								Assembly assembly = cam.ProjectStructure.Assemblies.FindByName(ifcData.AssemblyNames[guid]);
	                            if (assembly != null)
								{
									Guid id = System.Guid.Empty;
	                                string IdString = string.Empty;
	                                // If the IFC GUID text parses as a System.Guid, its default
	                                // ToString form is used, which is lowercase with hyphens. For
	                                // example, "{ABCD...}" becomes "abcd...". Text that does not
	                                // parse, such as the compressed IFC form, is used unchanged.
	                                if (Guid.TryParse((string)guid, out id))
	                                {
	                                    IdString = id.ToString();
	                                }
	                                else
	                                {
	                                    IdString = guid.ToString();
	                                }

	                                // IdString is empty only when the GUID's own string form is
	                                // empty. That case throws and is logged by the per-GUID
	                                // handler.
	                                if (!string.IsNullOrEmpty(IdString))
	                                {
	                                    AssemblyGuid external = assembly.GetExternalGUID(IdString);
	                                    if (external != null)
	                                    {
	                                        AssemblyItem ai = external.GetAssemblyItem();
	                                        if (ai != null)
	                                        {
	                                            // A null transform is replaced by identity, so such
	                                            // an item ends up with an identity matrix.
	                                            Matrix parentFullTransformationMatrix = GetTotalTransform(guid, Ifc, ifcData, Options);
	                                            if (parentFullTransformationMatrix == null)
	                                            {
	                                                parentFullTransformationMatrix = Matrix.Identity(4);
	                                            }

	                                            // An item whose matrix equals identity is treated as
	                                            // not yet placed. The first GUID that reaches it
	                                            // sets its matrix.
	                                            if (ai.Matrix == Matrix.Identity(4))
	                                            {
	                                                ai.Matrix = parentFullTransformationMatrix;
	                                                // Every entry of the newly set matrix is rounded to
	                                                // Options.Precision decimals.
	                                                for (int r = 0; r < ai.Matrix.Rows; r++)
	                                                {
	                                                    for (int rc = 0; rc < ai.Matrix.Cols; rc++)
	                                                    {
	                                                        ai.Matrix[r, rc] = ValvoNia.Base.Tools.Math.Round(ai.Matrix[r, rc], Options.Precision, false);
	                                                    }
	                                                }
	                                            }
	                                            else 
	                                            {
	                                                // An item that already holds a non-identity matrix
	                                                // must match the transform computed for this GUID. A
	                                                // mismatch throws, which only logs and moves on to
	                                                // the next GUID.
	                                                if(ai.Matrix != parentFullTransformationMatrix)
	                                                {
	                                                    throw new ConvertIFCException("5FG27AVQ8B - " + IdString + " matrix differs in " + assembly.Name + " instance");
	                                                }
	                                            }


	                                        }
	                                        else
	                                        {
	                                            // All exceptions thrown inside this block are caught
	                                            // by the per-GUID handler below, so none of them
	                                            // stops the remaining assemblies or the part pass.
	                                            throw new ConvertIFCException("BBF1A90D-8898-42D6-8609-210A1C024509 - " + IdString + " not found in assembly " + assembly.Name + " instance");
	                                        }
	                                    }
	                                    else
	                                    {
	                                        throw new ConvertIFCException("BBF1A90D-8898-42D6-8609-210A1C024509 - " + IdString + " not found by AssemblyGuid GetExternalGUID in " + assembly.Name + " instance");
	                                    }
	                                }
	                                else
	                                {
	                                    throw new ConvertIFCException("guid is null - " + (string)guid + "");
	                                }
								}
							}
						}
						catch (System.Exception ex)
						{
	                        // Writes the exception type and message to the Ifc log and passes the
	                        // exception with the offending GUID to Log.
	                        Ifc.AppendLog(ex.GetType() +" - "+ ex.Message);
	                        Log.WriteLog(ex, "Error in SetupAssemblyAttributs - AssemblyItem - " + (string)guid + " instance", "ex.StackTrace", false);

	                    }
					}
				}
				// Same flow as the assembly pass, using PartNames, Parts and PartGuid lookups.
				if (ifcData.Parts.Count > 0)
				{
					foreach (IfcGloballyUniqueId guid in ifcData.Parts.Keys)
					{
						try
						{
							// With no parts in the project, every part GUID is skipped without
							// logging.
							if (cam.ProjectStructure.Parts != null && cam.ProjectStructure.Parts.Count > 0)
							{
								if (!ifcData.PartNames.ContainsKey(guid))
								{
									continue;
								}
								// A name that matches no Part skips the GUID silently.
								Part part = cam.ProjectStructure.Parts.FindByName(ifcData.PartNames[guid]);
                                if (part != null)
								{
                                    string IdString = string.Empty;


                                    Guid id = System.Guid.Empty;
                                    // Same normalisation as for assemblies: parseable GUIDs take
                                    // their lowercase hyphenated form, and other text is kept as
                                    // it is.
                                    if (Guid.TryParse((string)guid, out id))
                                    {
                                        IdString = id.ToString();
                                    }
                                    else
                                    {
                                        IdString = guid.ToString();
                                    }


                                    if (!string.IsNullOrEmpty(IdString))
                                    {
                                        PartGuid external = part.GetExternalGUID(IdString);
                                        if (external != null)
                                        {
                                            PartItem ai = external.GetPartItem();
                                            if (ai != null)
                                            {
                                                // Parts take their matrix from
                                                // GetPlacementAssemblyRecursive instead of the total
                                                // transform used for assemblies.
                                                Matrix parentFullTransformationMatrix = GetPlacementAssemblyRecursive(guid, Ifc, ifcData, Options);
                                                if (parentFullTransformationMatrix == null)
                                                {
                                                    parentFullTransformationMatrix = Matrix.Identity(4);
                                                }

                                                // Unlike the assembly pass, a part item that already
                                                // has a non-identity matrix is left unchanged, and
                                                // no comparison is made.
                                                if (ai.Matrix == Matrix.Identity(4))
                                                {
                                                    ai.Matrix = parentFullTransformationMatrix;
                                                    for (int r = 0; r < ai.Matrix.Rows; r++)
                                                    {
                                                        for (int rc = 0; rc < ai.Matrix.Cols; rc++)
                                                        {
                                                            ai.Matrix[r, rc] = ValvoNia.Base.Tools.Math.Round(ai.Matrix[r, rc], Options.Precision, false);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A missing PartItem or PartGuid throws here, and
                                                // the handler below turns that into a log entry for
                                                // this part GUID only.
                                                throw new ConvertIFCException("BBF1A90D-8898-42D6-8609-210A1C024509 - " + IdString + " not found in part " + part.Name + " instance");
                                            }
                                        }
                                        else
                                        {
                                            throw new ConvertIFCException("BBF1A90D-8898-42D6-8609-210A1C024509 - " + IdString + " not found by PartGuid GetExternalGUID in " + part.Name + " instance");
                                        }
                                    }
                                    else
                                    {
                                        throw new ConvertIFCException("part guid is null - " + (string)guid + "");
                                    }
								}
							}
						}
						catch (System.Exception ex)
						{
                            // Logs part failures the same way as assembly failures, tagged
                            // PartItem.
                            Ifc.AppendLog(ex.GetType() + " - " + ex.Message);
                            Log.WriteLog(ex, "Error in SetupAssemblyAttributs - PartItem - " + (string)guid + " instance", "ex.StackTrace", false);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
                // Handles failures outside the per-GUID blocks, such as reading the Count or Keys
                // of the ifcData collections. It logs and returns without rethrowing, so
                // processing ends quietly for the caller.
                Ifc.AppendLog(ex.GetType() + " - " + ex.Message);
                Log.WriteLog(ex, "Error in SetupAssemblyAttributs - ex.StackTrace", "ex.StackTrace", false);
			}
		}
	}
}
