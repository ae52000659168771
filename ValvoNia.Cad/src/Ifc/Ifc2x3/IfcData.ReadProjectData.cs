/*
 * ReadProjectData copies project-level data from the loaded xbim model into this instance's shared
 * collections and fields. It registers the project in objects, collects named units by unit type,
 * picks the geometric "Model" representation context, reads the project's property sets through
 * ReadProperties, builds projectCS from that context's world coordinate system, and gathers actors
 * with their roles from actor assignments. Each step has its own try/catch, so a failure appends
 * two lines to log (a message with the project GlobalId, then the exception type and message) and
 * the following steps still run. The WCS step reads the context field set by the context step, so
 * the two must keep this order.
 */
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ActorResource;
using Xbim.IO;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.XbimExtensions.SelectTypes;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.UtilityResource;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcData : Ifc.IfcData
    {
        #region Methods
        /// <summary>
        ///     Get the IFC aggregated data.
        /// </summary>
        private void ReadProjectData()
        {
            #region Project
            // Without a project in the model nothing is read, and every collection and field keeps
            // whatever it held before the call.
            if ((model.IfcProject != null))
            {
                try
                {
                    // The project reference is stored before the key checks, so it is kept even if
                    // registering it in objects throws.
                    this.project = model.IfcProject;

                    // When the project has a defined GlobalId it is registered under that id, and
                    // the ContainsKey check stops a second Add for a key that is already present.
                    if (!objects.ContainsKey(model.IfcProject.GlobalId))
                        if (!model.IfcProject.GlobalId.IsUndefined)
                            objects.Add(model.IfcProject.GlobalId, model.IfcProject);

                    // When the GlobalId is undefined, the entity label text is used as the key
                    // instead; for example, label 1 gives the key "1". Only one of these two
                    // branches can add the project, because their IsUndefined tests are opposite.
                    if (!objects.ContainsKey((IfcGloballyUniqueId)model.IfcProject.EntityLabel.ToString()))
                        if (model.IfcProject.GlobalId.IsUndefined)
                            objects.Add((IfcGloballyUniqueId)model.IfcProject.EntityLabel.ToString(), model.IfcProject);
                }
                catch(Exception ex)
                {
                    // The message includes the GlobalId text even when that id is undefined, so
                    // the entry may not identify the project clearly.
                    this.log = (log + "Failed to get IfcProject Id: " + model.IfcProject.GlobalId.ToString() + ".")
                                  + Environment.NewLine;
                    this.log = (log + ex.GetType())
                                  + " " + ex.Message + Environment.NewLine;
                }

                #region IFC Unit
                try
                {
                    if ((model.IfcProject.UnitsInContext != null))
                    {
                        if ((model.IfcProject.UnitsInContext.Units != null))
                        {
                            if (model.IfcProject.UnitsInContext.Units.Count > 0)
                            {
                                // Units that are not IfcNamedUnit are skipped, such as derived or
                                // monetary members of the IfcUnit select.
                                foreach (IfcUnit unit in model.IfcProject.UnitsInContext.Units)
                                {
                                    if (unit is IfcNamedUnit)
                                    {
                                        // The first unit found for each UnitType wins, and later
                                        // units of the same type are ignored. An exception partway
                                        // through the loop keeps the units already added.
                                        if (!units.ContainsKey(((IfcNamedUnit) unit).UnitType))
                                            units.Add(((IfcNamedUnit) unit).UnitType, (IfcNamedUnit) unit);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.log = (log + "Failed to get IfcUnits in Id: " + model.IfcProject.GlobalId.ToString() + ".")
                                  + Environment.NewLine;
                    this.log = (log + ex.GetType())
                                  + " " + ex.Message + Environment.NewLine;
                }
                #endregion

                #region IFC Context
                try
                {
                    if (Model.IfcProject.RepresentationContexts != null)
                    {
                        if (Model.IfcProject.RepresentationContexts.Count > 0)
                        {
                            foreach (IfcRepresentationContext context in model.IfcProject.RepresentationContexts)
                            {
                                // Only a context whose ContextType text is exactly "Model"
                                // (case-sensitive) and which is geometric is accepted. Contexts
                                // such as "Plan" are passed over.
                                if((context.ContextType != null) 
                                   && (context.ContextType.ToString() == "Model") 
                                   && (context is IfcGeometricRepresentationContext))
                                {
                                    this.context = (IfcGeometricRepresentationContext) context;
                                    // The break keeps the first matching context. If none matches,
                                    // the context field keeps its earlier value.
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.log = (log + "Failed to get IfcRepresentationContexts in Id: " + model.IfcProject.GlobalId.ToString() + ".")
                                  + Environment.NewLine;
                    this.log = (log + ex.GetType())
                                  + " " + ex.Message + Environment.NewLine;
                }
                #endregion

                #region IFC Properties
                try
                {
                    if (model.IfcProject.IsDefinedByProperties != null)
                    {
                        // Property sets attached to the project are read by ReadProperties; an exception
                        // thrown from it is logged under this step.
                        ReadProperties(model.IfcProject);
                    }
                }
                catch (Exception ex)
                {
                    this.log = (log + "Failed in IfcDefinedByProperties with Id: " + model.IfcProject.GlobalId.ToString() + ".")
                                  + Environment.NewLine;
                    this.log = (log + ex.GetType())
                                  + " " + ex.Message + Environment.NewLine;
                }
                #endregion
                #region WCS
                try
                {
                    if (context != null)
                    {
                        if (context.WorldCoordinateSystem != null)
                        {
                            // Only a 3D placement is converted, using the precision from options.
                            // Any other kind of world coordinate system leaves projectCS
                            // unchanged.
                            if (context.WorldCoordinateSystem is IfcAxis2Placement3D)
                            {
                                projectCS = IfcHelper.GetCoordinateSystem3D((IfcAxis2Placement3D)context.WorldCoordinateSystem, this, options.Precision);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.log = (log + "Failed to get WCS in Id: " + model.IfcProject.GlobalId.ToString() + ".")
                                  + Environment.NewLine;
                    this.log = (log + ex.GetType())
                                  + " " + ex.Message + Environment.NewLine;
                }
                #endregion

                #region Assignments
                try
                {
                    if (Model.IfcProject.HasAssignments != null)
                    {
                        // Only IfcRelAssignsToActor relations are handled, and every other kind of
                        // assignment is skipped without a log entry.
                        foreach (IfcRelAssigns assignment in model.IfcProject.HasAssignments)
                        {
                            if (assignment is IfcRelAssignsToActor)
                            {
                                IfcRelAssignsToActor assignsToActor = (IfcRelAssignsToActor) assignment;

                                if (assignsToActor.RelatingActor != null)
                                {
                                    // Actors are keyed by their own GlobalId, so an actor assigned
                                    // through several relations is stored once and the first
                                    // instance is kept.
                                    if (!actors.ContainsKey(assignsToActor.RelatingActor.GlobalId))
                                        actors.Add(assignsToActor.RelatingActor.GlobalId, assignsToActor.RelatingActor);

                                    // The role list is created once per actor before any indexer
                                    // lookup below, so those lookups on roles always find the key.
                                    if (!roles.ContainsKey(assignsToActor.RelatingActor.GlobalId))
                                        roles.Add(assignsToActor.RelatingActor.GlobalId, new List<IfcRole>());

                                    IfcRole rol;

                                    // A role given on the assignment itself is the only one
                                    // recorded for that relation. The roles defined on the actor
                                    // are read only when the assignment has no ActingRole.
                                    if (assignsToActor.ActingRole != null)
                                    {
                                        // Contains keeps each role value once per actor; for
                                        // example, two assignments giving the same actor the
                                        // Architect role leave one entry in its list.
                                        if (!roles[assignsToActor.RelatingActor.GlobalId].Contains(assignsToActor.ActingRole.Role))
                                            roles[assignsToActor.RelatingActor.GlobalId].Add(assignsToActor.ActingRole.Role);
                                    }
                                    else
                                    {
                                        // The runtime type of TheActor decides which typed
                                        // accessor is read. Actors of any other type get an empty
                                        // role list from this relation.
                                        if (assignsToActor.RelatingActor.TheActor is IfcOrganization)
                                        {
                                            if (assignsToActor.RelatingActor.TheActorAsOrganization != null)
                                            {
                                                if (assignsToActor.RelatingActor.TheActorAsOrganization.Roles != null)
                                                {
                                                    if (assignsToActor.RelatingActor.TheActorAsOrganization.Roles.Count > 0)
                                                    {
                                                        foreach (IfcActorRole actorRole in assignsToActor.RelatingActor.TheActorAsOrganization.Roles)
                                                        {
                                                            rol = actorRole.Role;

                                                            if (!roles[assignsToActor.RelatingActor.GlobalId].Contains(rol))
                                                                roles[assignsToActor.RelatingActor.GlobalId].Add(rol);

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (assignsToActor.RelatingActor.TheActor is IfcPerson)
                                        {
                                            if (assignsToActor.RelatingActor.TheActorAsPerson != null)
                                            {
                                                if (assignsToActor.RelatingActor.TheActorAsPerson.Roles != null)
                                                {
                                                    if (assignsToActor.RelatingActor.TheActorAsPerson.Roles.Count > 0)
                                                    {
                                                        foreach (IfcActorRole actorRole in assignsToActor.RelatingActor.TheActorAsPerson.Roles)
                                                        {
                                                            rol = actorRole.Role;

                                                            if (!roles[assignsToActor.RelatingActor.GlobalId].Contains(rol))
                                                                roles[assignsToActor.RelatingActor.GlobalId].Add(rol);

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (assignsToActor.RelatingActor.TheActor is IfcPersonAndOrganization)
                                        {
                                            // These are the roles stored on the
                                            // person-and-organization entity itself, not the roles
                                            // of its separate person or organization.
                                            if (assignsToActor.RelatingActor.TheActorAsPersonAndOrganization != null)
                                            {
                                                if (assignsToActor.RelatingActor.TheActorAsPersonAndOrganization.Roles != null)
                                                {
                                                    if (assignsToActor.RelatingActor.TheActorAsPersonAndOrganization.Roles.Count > 0)
                                                    {
                                                        foreach (IfcActorRole actorRole in assignsToActor.RelatingActor.TheActorAsPersonAndOrganization.Roles)
                                                        {
                                                            rol = actorRole.Role;

                                                            if (!roles[assignsToActor.RelatingActor.GlobalId].Contains(rol))
                                                                roles[assignsToActor.RelatingActor.GlobalId].Add(rol);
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
                catch (Exception ex)
                {
                    // An exception ends the whole assignments loop, so later relations are not
                    // read, while actors and roles added before it remain.
                    this.log = (log + "Failed in IfcRelAssigns with Id: " + model.IfcProject.GlobalId.ToString() + ".")
                                  + Environment.NewLine;
                    this.log = (log + ex.GetType())
                                  + " " + ex.Message + Environment.NewLine;
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
