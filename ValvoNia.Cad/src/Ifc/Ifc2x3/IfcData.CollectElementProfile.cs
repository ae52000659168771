/*
 * Walks the IFC2x3 geometry of building elements, read through the Xbim model classes, to find the
 * swept cross-section profile of extruded solids and the first covering of each element. Results
 * go into dictionaries shared across the partial class and keyed by the element's GlobalId.
 * profiles holds the profile or null, geometries holds the shape representation the profile came
 * from or the mapped geometry behind it, and coverings holds one covering. Problems are not thrown
 * but appended as lines to the shared log string. The two methods write to separate dictionaries,
 * can be called in either order, and guard every Add with ContainsKey, so repeated calls for one
 * element never add a duplicate key.
 */
namespace ValvoNia.Cad.Ifc.Ifc2x3 {
  internal partial class IfcData : ValvoNia.Cad.Ifc.IfcData {

    /// <summary>
    /// Records the cross-section profile of an element's extruded geometry in profiles and its shape
    /// representation in geometries, both keyed by GlobalId. A key in profiles marks the element as finished,
    /// and its value may be null when only a faceted BREP was found.
    /// </summary>
    private void CollectElementProfile(Xbim.Ifc2x3.ProductExtension.IfcElement element) {
      // A null element returns at once with nothing recorded and nothing logged.
      if (element == null) { }
      else {
        // An element without a Representation is skipped silently. It gains no key in profiles, so
        // each later call checks it afresh.
        if (element.Representation == null) { }
        else {
          // Repeated calls for the same element return at once because profiles already holds its
          // GlobalId. An element whose first pass stored nothing in profiles is scanned again on a
          // later call.
          if (profiles.ContainsKey(element.GlobalId)) { }
          else {
            // Only product definition shapes are read. Any other representation type leaves the
            // element without entries and without a log line.
            if (element.Representation is Xbim.Ifc2x3.RepresentationResource.IfcProductDefinitionShape) {
              Xbim.Ifc2x3.RepresentationResource.IfcProductDefinitionShape productShape = (Xbim.Ifc2x3.RepresentationResource.IfcProductDefinitionShape)element.Representation;
              if (productShape.Representations == null) { }
              else {
                // Every representation of the element is visited in order. The break statements
                // below leave only the item loop, so the scan still moves on to later
                // representations after one has yielded a profile. Those cannot replace the stored
                // profile, but a mapped item in a later one can still overwrite the geometries
                // entry, and later failures can still add log lines.
                foreach (Xbim.Ifc2x3.RepresentationResource.IfcRepresentation representation in productShape.Representations) {
                  // Representations of other IfcRepresentation subtypes are skipped, since every
                  // store below casts the representation to IfcShapeRepresentation.
                  if (representation is Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation) {
                    if (representation.Items == null) { }
                    else {
                      // Items are tried in order. An extruded solid with a profile, a faceted
                      // BREP, a boolean result, a mapped item with a usable source, or any other
                      // type each end this loop. An extruded solid with a null profile, or a
                      // mapped item without a usable source, only logs and lets the next item be
                      // tried.
                      foreach (Xbim.Ifc2x3.GeometryResource.IfcRepresentationItem item in representation.Items) {
                        // An extruded solid gives the profile directly, because its SweptArea is
                        // the 2D cross-section that the solid sweeps along its extrusion
                        // direction.
                        if (item is Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid) {
                          Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid extrudedSolid = (Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid)item;
                          // An extruded solid whose SweptArea is null is logged and passed over,
                          // so a later item in the same representation can still supply the
                          // profile.
                          if (extrudedSolid.SweptArea != null) {
                            if (geometries.ContainsKey(element.GlobalId)) { }
                            else {
                              // The cast cannot fail, because the representation was checked to be
                              // an IfcShapeRepresentation above. The first representation that
                              // reaches any branch is the one kept in geometries.
                              geometries.Add(element.GlobalId, (Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)representation);
                            }
                            if (profiles.ContainsKey(element.GlobalId)) {
                              break;
                            }
                            else {
                              profiles.Add(element.GlobalId, extrudedSolid.SweptArea);
                              break;
                            }
                          }
                          else {
                            // Each message ends with Environment.NewLine, so log reads as one
                            // problem per line.
                            log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!Swept Profile is Null to handle finding element faces." + System.Environment.NewLine;
                          }
                        }
                        else {
                          // A faceted BREP has no profile to read, so it ends the search with a
                          // null profile. An extruded solid in a later representation cannot
                          // replace that null, because every store into profiles is guarded by
                          // ContainsKey.
                          if (item is Xbim.Ifc2x3.GeometricModelResource.IfcFacetedBrep) {
                            log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!IFc Faceted BREP not handled. Unable to extrude to handle finding element faces." + System.Environment.NewLine;
                            if (geometries.ContainsKey(element.GlobalId)) { }
                            else {
                              geometries.Add(element.GlobalId, (Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)representation);
                            }
                            if (profiles.ContainsKey(element.GlobalId)) {
                              break;
                            }
                            else {
                              // A null profile is stored on purpose, so the element counts as
                              // handled and is not rescanned. Consumers of profiles must expect null
                              // values.
                              profiles.Add(element.GlobalId, null);
                              break;
                            }
                          }
                          else {
                            // A boolean result, such as a clipped solid, is searched for an
                            // extruded solid among its operands, and the profile is taken from
                            // that solid.
                            if (item is Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult) {
                              Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult booleanResult = (Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult)item;
                              Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid operandSolid = null;
                              bool searching = true;
                              // Each pass looks at one boolean node. An extruded solid directly
                              // under the node is taken, the first operand before the second.
                              // Otherwise the search moves into the first operand that is itself a
                              // boolean result, and the other branch is never visited. Example: a
                              // node with FirstOperand = boolean B and SecondOperand = a
                              // half-space moves to B; if B has FirstOperand = extruded solid S, S
                              // is taken on the second pass and its SweptArea becomes the profile.
                              while (searching) {
                                // If either operand is null the search stops without logging here.
                                // operandSolid is then still null, so the log line after the loop
                                // records the failure.
                                if (booleanResult.FirstOperand != null && booleanResult.SecondOperand != null) {
                                  if (booleanResult.FirstOperand is Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid) {
                                    operandSolid = (Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid)booleanResult.FirstOperand;
                                  }
                                  else {
                                    if (booleanResult.SecondOperand is Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid) {
                                      operandSolid = (Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid)booleanResult.SecondOperand;
                                    }
                                  }
                                  // A solid found with a null profile still ends the search. The
                                  // break below then fires without a log entry, and nothing is
                                  // stored in profiles, so the element stays open for a later call.
                                  if (operandSolid != null) {
                                    if (operandSolid.SweptArea != null) {
                                      if (geometries.ContainsKey(element.GlobalId)) { }
                                      else {
                                        geometries.Add(element.GlobalId, (Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)representation);
                                      }
                                      if (profiles.ContainsKey(element.GlobalId)) { }
                                      else {
                                        profiles.Add(element.GlobalId, operandSolid.SweptArea);
                                      }
                                    }
                                    searching = false;
                                  }
                                  else {
                                    if (booleanResult.FirstOperand is Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult) {
                                      booleanResult = (Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult)booleanResult.FirstOperand;
                                    }
                                    else {
                                      if (booleanResult.SecondOperand is Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult) {
                                        booleanResult = (Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult)booleanResult.SecondOperand;
                                      }
                                      else {
                                        // A node with neither an extruded solid nor a boolean
                                        // operand, such as two half-space solids, ends the search.
                                        // That case writes two log lines: the one below and the
                                        // one after the loop.
                                        if (geometries.ContainsKey(element.GlobalId)) { }
                                        else {
                                          geometries.Add(element.GlobalId, (Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)representation);
                                        }
                                        searching = false;
                                        log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!IFc Boolean Result Not Constructed correctly. Unable to extrude to handle finding element faces." + System.Environment.NewLine;
                                      }
                                    }
                                  }
                                }
                                else {
                                  searching = false;
                                }
                              }
                              if (operandSolid != null) {
                                break;
                              }
                              // Reached when no extruded solid was found in the boolean tree. The
                              // representation is still kept in geometries, but profiles gets no entry.
                              if (geometries.ContainsKey(element.GlobalId)) { }
                              else {
                                geometries.Add(element.GlobalId, (Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)representation);
                              }
                              // No key goes into profiles on this path, so the next call scans the
                              // element from the start and logs the same lines again, unless a
                              // later representation of the same element has stored a profile.
                              log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!Boolean Swept Profile is Null to handle finding element faces." + System.Environment.NewLine;
                              break;
                            }
                            else {
                              // A mapped item points through MappingSource to a shared
                              // representation map that several elements may reuse. The profile is
                              // read from the items of that shared representation.
                              if (item is Xbim.Ifc2x3.GeometryResource.IfcMappedItem) {
                                Xbim.Ifc2x3.GeometryResource.IfcMappedItem mappedItem = (Xbim.Ifc2x3.GeometryResource.IfcMappedItem)item;
                                if (mappedItem.MappingSource != null) {
                                  if (mappedItem.MappingSource.MappedRepresentation != null) {
                                    // If the source, its MappedRepresentation or its type does not
                                    // fit, control drops to the log line after this block, and the
                                    // next item of the element's own representation is tried.
                                    if (mappedItem.MappingSource.MappedRepresentation is Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation) {
                                      if (geometries.ContainsKey(element.GlobalId)) { }
                                      else {
                                        geometries.Add(element.GlobalId, (Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)representation);
                                      }
                                      // The key was ensured just above, so this condition holds
                                      // and geometries ends up holding the mapped representation
                                      // for this element.
                                      if (geometries.ContainsKey(element.GlobalId)) {
                                        // The mapped representation replaces whatever geometries held for
                                        // this element, including an entry stored from an earlier
                                        // representation. The stored value therefore points to the
                                        // shared mapped geometry rather than the element's own
                                        // representation.
                                        geometries[element.GlobalId] = (Xbim.Ifc2x3.RepresentationResource.IfcShapeRepresentation)mappedItem.MappingSource.MappedRepresentation;
                                      }
                                      // If the mapped representation has no Items, nothing is
                                      // logged. The item loop still ends at the break after this
                                      // block, and profiles gets no key for the element.
                                      if (mappedItem.MappingSource.MappedRepresentation.Items != null) {
                                        // Mapped items are handled like the element's own items,
                                        // except that geometries is not changed. An extruded solid
                                        // with a profile, a faceted BREP, a boolean result and any
                                        // other type each end this inner loop. An extruded solid
                                        // with a null profile logs and lets the next mapped item
                                        // be tried.
                                        foreach (Xbim.Ifc2x3.GeometryResource.IfcRepresentationItem mappedPart in mappedItem.MappingSource.MappedRepresentation.Items) {
                                          if (mappedPart is Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid) {
                                            Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid mappedSolid = (Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid)mappedPart;
                                            if (mappedSolid.SweptArea != null) {
                                              if (profiles.ContainsKey(element.GlobalId)) {
                                                break;
                                              }
                                              else {
                                                profiles.Add(element.GlobalId, mappedSolid.SweptArea);
                                                break;
                                              }
                                            }
                                            else {
                                              log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!Swept Profile is Null to handle finding element faces." + System.Environment.NewLine;
                                            }
                                          }
                                          else {
                                            // As in the unmapped case, a null profile marks the
                                            // element as handled. geometries already holds the
                                            // mapped representation, so nothing else is stored.
                                            if (mappedPart is Xbim.Ifc2x3.GeometricModelResource.IfcFacetedBrep) {
                                              log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!IFc Faceted BREP not handled. Unable to extrude to handle finding element faces." + System.Environment.NewLine;
                                              if (profiles.ContainsKey(element.GlobalId)) {
                                                break;
                                              }
                                              else {
                                                profiles.Add(element.GlobalId, null);
                                                break;
                                              }
                                            }
                                            else {
                                              if (mappedPart is Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult) {
                                                Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult mappedBoolean = (Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult)mappedPart;
                                                Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid mappedOperandSolid = null;
                                                bool mappedSearching = true;
                                                // Same descent as for an unmapped boolean result,
                                                // but geometries is not touched here because the mapped
                                                // representation was already stored above.
                                                while (mappedSearching) {
                                                  if (mappedBoolean.FirstOperand != null && mappedBoolean.SecondOperand != null) {
                                                    if (mappedBoolean.FirstOperand is Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid) {
                                                      mappedOperandSolid = (Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid)mappedBoolean.FirstOperand;
                                                    }
                                                    else {
                                                      if (mappedBoolean.SecondOperand is Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid) {
                                                        mappedOperandSolid = (Xbim.Ifc2x3.GeometricModelResource.IfcExtrudedAreaSolid)mappedBoolean.SecondOperand;
                                                      }
                                                    }
                                                    if (mappedOperandSolid != null) {
                                                      if (mappedOperandSolid.SweptArea != null) {
                                                        if (profiles.ContainsKey(element.GlobalId)) { }
                                                        else {
                                                          profiles.Add(element.GlobalId, mappedOperandSolid.SweptArea);
                                                        }
                                                      }
                                                      mappedSearching = false;
                                                    }
                                                    else {
                                                      if (mappedBoolean.FirstOperand is Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult) {
                                                        mappedBoolean = (Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult)mappedBoolean.FirstOperand;
                                                      }
                                                      else {
                                                        if (mappedBoolean.SecondOperand is Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult) {
                                                          mappedBoolean = (Xbim.Ifc2x3.GeometricModelResource.IfcBooleanResult)mappedBoolean.SecondOperand;
                                                        }
                                                        else {
                                                          mappedSearching = false;
                                                          log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!IFc Boolean Result Not Constructed correctly. Unable to extrude to handle finding element faces." + System.Environment.NewLine;
                                                        }
                                                      }
                                                    }
                                                  }
                                                  else {
                                                    mappedSearching = false;
                                                  }
                                                }
                                                if (mappedOperandSolid != null) {
                                                  break;
                                                }
                                                // This line is also written when the descent stopped
                                                // at a null operand, and right after the "not
                                                // constructed correctly" line, so a broken tree can
                                                // give two log lines.
                                                log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!Boolean Swept Profile is Null to handle finding element faces." + System.Environment.NewLine;
                                                break;
                                              }
                                              else {
                                                // Unlike an unknown item in the element's own
                                                // representation, an unknown mapped item is logged
                                                // however many representations the element has.
                                                log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!Representation is unknown geometric type to handle finding element faces." + System.Environment.NewLine;
                                                break;
                                              }
                                            }
                                          }
                                        }
                                        // This break leaves the loop over the element's own items
                                        // once the mapped representation has been examined,
                                        // whatever the result. Items after a mapped item with a
                                        // usable source are never read.
                                        break;
                                      }
                                    }
                                  }
                                }
                                // Reached only when the mapped item had no usable source, because
                                // the usable path always ends at the break above. continue then
                                // tries the next item of the element's own representation.
                                log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!Mapped Items Null to handle finding element faces." + System.Environment.NewLine;
                                continue;
                              }
                              else {
                                // Any other item type ends the scan of this representation. It is
                                // logged only when the element has exactly one representation and
                                // no profile yet. Example: Representations = [Axis holding a
                                // polyline, Body holding an extruded solid]. The polyline reaches
                                // this branch with Count 2 and breaks silently, and the Body
                                // representation then supplies both the geometries and the
                                // profiles entry.
                                var representations = productShape.Representations;
                                bool singleRepresentation = representations != null && representations.Count == 1;
                                if (!(singleRepresentation) || profiles.ContainsKey(element.GlobalId)) {
                                  break;
                                }
                                log += "Unable to parse IFC Representation for  GlobalId = " + element.GlobalId.ToString() + "!Representation is unknown geometric type to handle finding element faces." + System.Environment.NewLine;
                                break;
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Records in coverings the first covering related to the element. Only relations whose relating
    /// element has this element's GlobalId are used.
    /// </summary>
    private void CollectElementCovering(Xbim.Ifc2x3.ProductExtension.IfcElement element) {
      // A null element, or one whose HasCoverings is null, is skipped without logging.
      if (element == null) { }
      else {
        if (element.HasCoverings == null) { }
        else {
          // An element already in coverings is not scanned again, so the first covering stored
          // stays fixed for later calls.
          if (coverings.ContainsKey(element.GlobalId)) { }
          else {
            // Each covering relation of the element is checked in order. Relations without a
            // relating element, or with a null or empty covering list, are passed over.
            foreach (Xbim.Ifc2x3.ProductExtension.IfcRelCoversBldgElements coversRelation in element.HasCoverings) {
              if (coversRelation.RelatingBuildingElement == null) { }
              else {
                if (coversRelation.RelatedCoverings != null && coversRelation.RelatedCoverings.Count > 0) {
                  // The GlobalId comparison keeps only relations in which this element is the
                  // relating side. A relation that names a different element adds nothing.
                  if (coversRelation.RelatingBuildingElement.GlobalId == element.GlobalId) {
                    // Only the first covering of a relation is taken. The loop breaks on its first
                    // pass either way. Once coverings holds the element, later relations reach this
                    // check and add nothing more.
                    foreach (Xbim.Ifc2x3.ProductExtension.IfcCovering covering in coversRelation.RelatedCoverings) {
                      if (coverings.ContainsKey(element.GlobalId)) {
                        break;
                      }
                      else {
                        coverings.Add(element.GlobalId, covering);
                        break;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
  }
}
