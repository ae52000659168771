/*
 * Builds the graphics for one profile item. The constructor captures the item and resolves its
 * profile. Update checks its inputs, stores the mode and level, and merges any supplied entity
 * data. It then builds the model tree through Initialize if none exists, calls ComputeEntities
 * unless the mode is PropertyOnly, and hands the item's Cam3D and the profile object to the model
 * datasource. ExtrusionGeometryCurves lazily builds a straight wire extrusion whose length is the
 * item's length and stores it on profileObject. profileObject is created by Initialize, read by
 * the other members and released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Graphics.Options;


namespace ValvoNia.Cad.Graphics.Managers
{
	public abstract class ProfileItemGraphicsManager : GraphicsManager
	{
		public ProfileItem ProfileItem => profileItem;
		public Profile Profile => profile;
		public virtual ObjectType ObjectType => ObjectType.Part;
		/// <summary>
		/// Yields null while profileObject is null, which holds before Initialize has run and for
		/// profile types other than Beam and Plate.
		/// </summary>
		public PlanarEntity ExtrusionGeometryCurves
		{
			get
			{
				if ( profileObject != null )
				{
					// Every argument is fixed, so each access targets the same entity slot on the
					// profile object.
					GraphicsEntityData entityDataKey = new GraphicsEntityData( EntityType.ProfileExtrusion,
						ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed,
						EntityDisplayType.Default );

					if ( profileObject.HasData( entityDataKey ) )
					{
						// A cached extrusion is returned only when useCache is set and the first
						// stored entity exists; otherwise a new one is built and stored under
						// the same key, replacing any entities kept there when caching is off.
						if ( useCache )
						{
							List<GraphicsEntity> tmp = profileObject.GetEntities( entityDataKey );
							GraphicsEntity item = tmp?.FirstOrDefault();
							if ( item != null )
							{
								return item as PlanarEntity;
							}
						}
						else
						{
							profileObject.Entities[entityDataKey]?.Clear();
						}
					}

					PlanarEntity result = new PlanarEntity( entityDataKey, profileItem.Cam3DMetadata );

					try
					{
						// A length at or below 0.0001 stores an InvalidDimensions error instead of
						// geometry. For example, 0.00005 gives an error entity, while 250 gives a
						// contour built from the vector (250, 0, 0).
						if ( profileItem.Length > 0.0001 )
						{
							result.Geometry =
								new PlanarCurve();

							result.Geometry.Contour = new Path3D( true );

							result.Geometry.Contour.Curves.Add( (Segment3D) new Vector3D( profileItem.Length, 0.0, 0.0 ) );

							result.Geometry.Plane =
								new PlanarSurface( new Point3D(), Vector3D.AxisX );

							result.Geometry.Contour.Round( 0.01 );
						}
						else
						{
							result.Error = new GraphicsError( ObjectErrorType.InvalidDimensions );
						}
					}
					catch ( Exception e )
					{
						result.Error = new GraphicsError( ObjectErrorType.InvalidGraphics,
							e.GetType()?.ToString() + " - " + e.Message );
					}

					result.Update( this.entityUpdateMode );

					// Storing the entity under its key lets the next access with useCache set
					// return it without rebuilding.
					profileObject.AddEntity( result );

					return result;
				}

				return null;
			}
		}

		protected ProfileItem profileItem;
		protected Profile profile;


		protected GraphicsObject profileObject;
		/// <summary>
		/// The profile is resolved once, here. A null item leaves both fields null, and Update then
		/// rejects them.
		/// </summary>
		public ProfileItemGraphicsManager( ProfileItem profileItem, GraphicsOptions options = null ) : base( options )
		{
			this.profileItem = profileItem;

			if ( this.profileItem != null )
			{
				profile = this.profileItem.GetProfile();
			}
		}

		public override void Update( UpdateMode updateMode = UpdateMode.Default,
			RepresentationLevel level = RepresentationLevel.Unknown, GraphicsData data = null )
		{
			if ( profileItem?.ItemCam3D == null )
			{
				throw new ArgumentException( "Input must be Profile3DItem." );
			}

			if ( profile == null )
			{
				throw new ArgumentException( "Profile" );
			}

			this.updateMode = updateMode;
			this.level = level;

			if ( data != null )
			{
				UpdateData( data );
			}

			// Initialize builds nothing in PropertyOnly mode. A first Update in that mode
			// therefore leaves model null and reaches the NullReferenceException below.
			if ( model == null )
			{
				Initialize();
			}

			if ( model == null )
			{
				throw new NullReferenceException();
			}

			if ( this.updateMode != UpdateMode.PropertyOnly )
			{
				ComputeEntities();
			}

			// This runs on every Update, including PropertyOnly ones, and profileObject may still
			// be null here.
			model.Datasource.Cam3D = profileItem.ItemCam3D;
			model.Datasource.AddObject( profileObject );
		}

		public override void Initialize()
		{
			if ( updateMode != UpdateMode.PropertyOnly )
			{
				model = new GraphicsModel( ModelType.Part );

				GraphicsBlock root = new GraphicsBlock( BlockType.Node, BlockItemType.Root );

				root.Model = model;

				GraphicsItem myItem = new GraphicsItem( BlockItemType.Profile );
				myItem.Parent = root;

				GraphicsBlock headingObjectBlock = new GraphicsBlock( profile.Name, BlockType.Object, BlockItemType.Profile );

				headingObjectBlock.Model = model;

				ProfileType profileType = profileItem.ProfileType;

				// Only Beam and Plate create a profile object; any other type leaves profileObject
				// unchanged.
				if ( profileType == ProfileType.Beam )
				{
					profileObject = new GraphicsObject( profileItem.Id, ObjectType.Beam );
				}
				else if ( profileType == ProfileType.Plate )
				{
					profileObject = new GraphicsObject( profileItem.Id, ObjectType.Plate );
				}

				if ( profileObject != null )
				{
					profileObject.Model = model;

					headingObjectBlock.SetObject( profileObject );
				}
			}
		}


		/// <summary>
		/// Copies clones of the entities held in data.Graphics under this object's Id into
		/// profileObject, adding an empty list for each key it lacks. Update calls this before
		/// Initialize, so on the first call profileObject is still null and the data is skipped.
		/// </summary>
		protected override void UpdateData( GraphicsData data )
		{
			if ( data != null )
			{
				if ( profileObject != null )
				{
					// An Id of -1 or lower disables merging.
					if ( profileObject.Id > -1 )
					{
						if ( profileObject.Entities != null )
						{

							if ( data.Graphics != null )
							{
								if ( data.Graphics.Count > 0 )
								{
									if ( data.Graphics.ContainsKey( profileObject.Id ) )
									{
										if ( data.Graphics[profileObject.Id] != null )
										{
											if ( data.Graphics[profileObject.Id].Entities != null )
											{
												if ( data.Graphics[profileObject.Id].Entities.Count > 0 )
												{
													foreach ( GraphicsEntityData gOpening in data.Graphics[profileObject.Id]
														         .Entities.Keys )
													{
														if ( !profileObject.HasData( gOpening ) )
														{
															profileObject.Entities.Add( gOpening,
																new List<GraphicsEntity>() );
														}

														if ( data.Graphics[profileObject.Id].Entities[gOpening]
															    .Count > 0 )
														{
															foreach ( GraphicsEntity itemOpening in data.Graphics[
																	profileObject.Id]
																.Entities[gOpening] )
															{
																GraphicsEntity myClone =
																	(GraphicsEntity) itemOpening.Clone();

																profileObject.AddEntity( myClone );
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
		/// Once this runs, profileItem is null, so a later Update throws ArgumentException.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			if ( profileObject != null )
			{
				profileObject.Dispose();
			}
			profileObject = null;

			profileItem = null;

			profile = null;
		}
	}
}
