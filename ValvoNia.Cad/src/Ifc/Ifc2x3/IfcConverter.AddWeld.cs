/*
 * Turns the weld entries of parsed IFC data into assembly weld toolings on a Cam3D project and
 * attaches each weld's solid to its main part. For every weld key, AddWeld finds the weld's
 * assembly by name. It then resolves the main and secondary parts, either from the weld's own part
 * links or from the assembly's main part. For each part it picks the GUID whose assembly item
 * matches the assembly's external GUID. Length, shop use, shape, symbol lines and size come from
 * the "Tekla_Weld Common" property set, and each weld runs in its own try block, so one bad weld
 * is logged and the loop goes on.
 */
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.Ifc2x3.UtilityResource;
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Modeling.Cad;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using Encoding = ValvoNia.Base.Tools.Encoding;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
	public static partial class IfcConverter
	{
		#region :: ADD WELD
		/// <summary>
		/// Requires c3d and data to be non-null; file and options are used without a check, file
		/// for logging and transforms, options for rounding precision. Assemblies and parts are
		/// only looked up by name in c3d.ProjectStructure, never created here. Failures end up as
		/// log entries, not exceptions to the caller.
		/// </summary>
		private static void AddWeld(ref Cam3D.Cam3D c3d, IfcFile file, IfcData data, IfcConverterOptions options)
		{
			if ( c3d is null )
				throw new ArgumentNullException( nameof( c3d ) );

			if ( data is null )
				throw new ArgumentNullException( nameof( data ) );

			// The outer catch covers failures outside the per-weld block, such as reading
			// Param.Welds or data.Welds.
			try
			{
				// Does nothing when Param.Welds is off or the data holds no welds.
				if ( Param.Welds && data.Welds.Count > 0 )
				{
					foreach ( var iter in data.Welds.Keys )
					{
						try
						{
							// A weld without an assembly link, or whose assembly id has no name
							// entry, is skipped silently, with no log entry.
							if ( data.AssemblyWelds.ContainsKey( iter ) && data.AssemblyNames.ContainsKey( data.AssemblyWelds[iter] ) )
							{
								var assembly = c3d.ProjectStructure.Assemblies.FindByName( data.AssemblyNames[data.AssemblyWelds[iter]] );

								if ( assembly != null )
								{
									Part mainpart = null;

									//
									// check weld main part using label or use assembly main part
									//
									if ( data.WeldMainPart.ContainsKey( iter ) && data.PartNames.ContainsKey( data.WeldMainPart[iter] ) )
									{
										// An explicit main part link naming a missing part is an
										// error, not a reason to fall back to the assembly main
										// part.
										mainpart = c3d.ProjectStructure.Parts.FindByName( data.PartNames[data.WeldMainPart[iter]] ) ??
													throw new ConvertIFCException( "Weld main part '" + data.WeldMainPart[iter] + "' not found" );
									}
									else
									{
										// Without a usable link the assembly's main part is taken;
										// if that is null, the weld later fails with "main or
										// secondary part not found".
										mainpart = assembly.GetMainPart();
									}

									AssemblyGuid assemblyguid = null;
									PartGuid mainpartguid = null;

									//
									// find weld part guid
									//
									if ( mainpart != null )
									{
										//
										// find assembly external id and search assembly with it
										//
										assemblyguid = assembly.GetExternalGUID( data.AssemblyWelds[iter].ToString() );

										// The part GUID is only looked up when the assembly has an
										// external GUID for this assembly id and the main part
										// belongs to the assembly. Otherwise mainpartguid stays
										// null and the weld is rejected further down.
										if ( assemblyguid != null &&
											 mainpart.Assemblies.FindAssembly( assembly.Id, null ) != null )
										{
											if ( data.WeldMainPart.ContainsKey( iter ) )
											{
												mainpartguid = mainpart.GetExternalGUID( data.WeldMainPart[iter].ToString() );

												// The linked GUID must exist on the part and carry
												// the same assembly item id as the assembly's GUID.
												if ( mainpartguid == null ||
													 assemblyguid.GetAssemblyItem() == null || mainpartguid.AssemblyItemId != assemblyguid.GetAssemblyItem().Id )
													throw new ConvertIFCException( "Weld main part '" + data.WeldMainPart[iter] + "' not found" );
											}
											else
											{
												//
												// find weld partguid using main part's guids
												//
												if ( mainpart.GetGUIDs()?.Count > 0 )
												{
													// Takes the first of the part's GUIDs on the
													// assembly item; later matches are ignored.
													foreach ( var guid in mainpart.GetGUIDs() )
													{
														if ( guid.AssemblyItemId == assemblyguid.GetAssemblyItem().Id )
														{
															mainpartguid = guid;
															break;
														}
													}
												}

												if ( mainpartguid == null ||
													 assemblyguid.GetAssemblyItem() == null || mainpartguid.AssemblyItemId != assemblyguid.GetAssemblyItem().Id )
													throw new ConvertIFCException( "Weld main part '" + data.AssemblyWelds[iter] + "' not found" );
											}
										}
									}

									Part secondarypart = null;
									//
									// check secondary weld part using label or use assembly main part
									//
									if ( data.WeldSecondaryPart.ContainsKey( iter ) && data.PartNames.ContainsKey( data.WeldSecondaryPart[iter] ) )
									{
										// The secondary part is resolved the same way as the main
										// part, so with neither link present both sides fall back
										// to the assembly main part.
										secondarypart = c3d.ProjectStructure.Parts.FindByName( data.PartNames[data.WeldSecondaryPart[iter]] ) ??
											throw new ConvertIFCException( "Weld secondary part '" + data.WeldSecondaryPart[iter] + "' not found" );
									}
									else
									{
										secondarypart = assembly.GetMainPart();
									}

									AssemblyGuid assemblyguid2 = null;
									PartGuid secondarypartguid = null;

									//
									// find weld part guid
									//
									if ( secondarypart != null )
									{
										//
										// find assembly external id and search assembly with it
										//
										assemblyguid2 = assembly.GetExternalGUID( data.AssemblyWelds[iter].ToString() );

										// As for the main part, both the assembly GUID and the
										// part's membership in the assembly are needed before a
										// secondary GUID can be found.
										if ( assemblyguid2 != null &&
											 secondarypart.Assemblies.FindAssembly( assembly.Id, null ) != null )
										{
											if ( data.WeldSecondaryPart.ContainsKey( iter ) )
											{
												secondarypartguid = secondarypart.GetExternalGUID( data.WeldSecondaryPart[iter].ToString() );

												if ( secondarypartguid == null ||
													 assemblyguid2.GetAssemblyItem() == null || secondarypartguid.AssemblyItemId != assemblyguid2.GetAssemblyItem().Id )
													throw new ConvertIFCException( "Weld secondary part '" + data.WeldSecondaryPart[iter] + "' not found" );
											}
											else
											{
												//
												// find weld partguid using secondarypart's parts guid
												//
												if ( secondarypart.GetGUIDs()?.Count > 0 )
												{
													foreach ( var guid in secondarypart.GetGUIDs() )
													{
														if ( guid.AssemblyItemId == assemblyguid2.GetAssemblyItem().Id )
														{
															secondarypartguid = guid;
															break;
														}
													}
												}

												if ( secondarypartguid == null ||
													 assemblyguid2.GetAssemblyItem() == null || secondarypartguid.AssemblyItemId != assemblyguid2.GetAssemblyItem().Id )
													throw new ConvertIFCException( "Weld secondary part '" + data.AssemblyWelds[iter] + "' not found" );
											}
										}
									}

									//
									// check weld item are found
									//
									if ( mainpart != null && secondarypart != null && mainpartguid != null && secondarypartguid != null )
									{
										// Reached only when both parts and both GUIDs are
										// resolved. The weld stores the assembly item, the part
										// items of both GUIDs, and the IFC weld key as its only
										// GUID.
										AssemblyWeld weld = new AssemblyWeld();
										weld.Guids.Add( iter.ToString() );
										weld.AssemblyItemId = assemblyguid.GetAssemblyItem().Id;
										weld.MainPartId = mainpart.Id;
										weld.MainPartItemId = mainpartguid.GetPartItem().Id;
										weld.SecondaryPartId = secondarypart.Id;
										weld.SecondaryPartItemId = secondarypartguid.GetPartItem().Id;
										// The weld is attached before its properties and geometry
										// are read, so an exception below reaches the inner catch
										// with the weld already on the assembly but without its
										// solid.
										assembly.AddTooling( weld );

										object value;

										//
										// find complementary weld infos
										//
										string nameSet = "Tekla_Weld Common";
										string nameObject = "EN_Shop";
										if ( !String.IsNullOrEmpty( nameObject ) )
										{
											value = data.GetPropertySingleValue( data.Welds[iter], nameObject, nameSet );
											// Missing properties fall back to defaults, with
											// length 0 and flags false. A present value that
											// Convert cannot parse, such as non-numeric length
											// text or a flag other than True or False, throws and
											// aborts this weld. Double parsing follows the current
											// culture.
											weld.Length = ( value != null ? Convert.ToDouble( Encoding.ToUnicode( value.ToString(), null ).Trim() ) : 0 );
										}

										nameSet = "Tekla_Weld Common";
										nameObject = "Around";
										if ( !String.IsNullOrEmpty( nameObject ) )
										{
											value = data.GetPropertySingleValue( data.Welds[iter], nameObject, nameSet );
											weld.Around = ( value != null ? Convert.ToBoolean( Encoding.ToUnicode( value.ToString(), null ).Trim() ) : false );
										}

										nameObject = "Field";
										if ( !String.IsNullOrEmpty( nameObject ) )
										{
											value = data.GetPropertySingleValue( data.Welds[iter], nameObject, nameSet );
											// Shop is the negation of Field, so a missing Field
											// property marks the weld as shop.
											weld.Shop = !( value != null ? Convert.ToBoolean( Encoding.ToUnicode( value.ToString(), null ).Trim() ) : false );
										}

										nameSet = "Tekla_Weld Common";
										nameObject = "StaggeredWLD";
										string nameObjectContinuous = "ContinuousWLD";
										bool Staggered = false;
										bool Continuous = false;
										if ( !String.IsNullOrEmpty( nameObject ) )
										{
											value = data.GetPropertySingleValue( data.Welds[iter], nameObject, nameSet );
											Staggered = ( value != null ? Convert.ToBoolean( Encoding.ToUnicode( value.ToString(), null ).Trim() ) : false );
										}
										if ( !String.IsNullOrEmpty( nameObjectContinuous ) )
										{
											value = data.GetPropertySingleValue( data.Welds[iter], nameObjectContinuous, nameSet );
											Continuous = ( value != null ? Convert.ToBoolean( Encoding.ToUnicode( value.ToString(), null ).Trim() ) : false );
										}

										// StaggeredWLD off gives Continuous whatever ContinuousWLD
										// says. Staggered on with ContinuousWLD off gives Chain,
										// and both on gives Staggered; for example, True and False
										// yields Chain.
										if ( Staggered == false )
										{
											weld.Shape = AssemblyWeldShape.Continuous;
										}
										else if ( Continuous == false )
										{
											weld.Shape = AssemblyWeldShape.Chain;
										}
										else
										{
											weld.Shape = AssemblyWeldShape.Staggered;
										}

										weld.UseAiscSymbol = false;

										nameSet = "Tekla_Weld Common";
										nameObject = "Passport";

										if ( !String.IsNullOrEmpty( nameObject ) )
										{
											value = data.GetPropertySingleValue( data.Welds[iter], nameObject, nameSet );
											var txt = ( value != null ? Encoding.ToUnicode( value.ToString(), null ).Trim() : String.Empty );

											// An empty Passport text falls back to EN_Text. Only
											// when one of them has text is an above-line fillet
											// created and its size read.
											if ( String.IsNullOrEmpty( txt ) )
											{
												nameObject = "EN_Text";
												value = data.GetPropertySingleValue( data.Welds[iter], nameObject, nameSet );
												txt = ( value != null ? Encoding.ToUnicode( value.ToString(), null ).Trim() : String.Empty );
											}

											if ( !String.IsNullOrEmpty( txt ) )
											{
												weld.AboveLine = new AssemblyWeldLine( weld );
												weld.AboveLine.Type = AssemblyWeldType.Fillet;

												nameSet = "Tekla_Weld Common";
												nameObject = "Size";
												if ( !String.IsNullOrEmpty( nameObject ) )
												{
													value = data.GetPropertySingleValue( data.Welds[iter], nameObject, nameSet );
													var size = value is null ? 0 : Convert.ToDouble( Encoding.ToUnicode( value.ToString(), null ).Trim() );

													// A Size below 0.000001, including a missing one
													// read as 0, is replaced by EN_Size; if that is also
													// missing the size stays 0.
													if ( size < 0.000001 )
													{
														nameObject = "EN_Size";
														if ( !String.IsNullOrEmpty( nameObject ) )
														{
															value = data.GetPropertySingleValue( data.Welds[iter], nameObject, nameSet );
															size = value is null ? 0 : Convert.ToDouble( Encoding.ToUnicode( value.ToString(), null ).Trim() );
														}
													}

													// The raw size goes through the data's
													// length-measure conversion and is then rounded to
													// options.Precision.
													weld.AboveLine.Size = ValvoNia.Base.Tools.Math.Round( data.ConvertLengthMeasure( size ), options.Precision, false );
												}
											}
										}

										nameObject = "EN_BottomBead";
										if ( !String.IsNullOrEmpty( nameObject ) )
										{
											nameSet = "Tekla_Weld Common";
											value = data.GetPropertySingleValue( data.Welds[iter], nameObject, nameSet );
											// Any non-empty EN_BottomBead text adds a below-line
											// fillet, and no size is set on it.
											if ( !String.IsNullOrEmpty( value != null ? Encoding.ToUnicode( value.ToString(), null ).Trim() : String.Empty ) )
											{
												weld.BelowLine = new AssemblyWeldLine( weld );
												weld.BelowLine.Type = AssemblyWeldType.Fillet;
											}
										}

										Matrix ocs = null;

										// The geometry transform is built from the weld's assembly
										// id; without one, ocs stays null and is passed on as
										// null.
										if ( data.AssemblyWelds is not null && data.AssemblyWelds.ContainsKey( iter ) )
										{
											var fuid = data.AssemblyWelds[iter];
											if ( fuid != ( string )null )
												ocs = GetTotalTransform( fuid, file, data, options );
										}

										var mesh = IfcHelper.GetWeldShapeGeometry( data.Welds[iter], data, ocs, options.Precision );

										if ( mesh != null )
										{
											var partchange = new PartCad3D( mesh );
											partchange.Id = mainpart.Id;
											partchange.Guid = weld.Guids[0];
											// The mesh is stored as CAD geometry on the main part
											// under the part's first external GUID, carrying the
											// main part id and the weld key.
											mainpart.AddGeometry( Geometry.GeometrySource.CAD, mainpart.GetExternalGUIDs()[0], partchange );
										}
										else
										{
											// A missing mesh fails this weld after it has already
											// been added to the assembly.
											throw new ConvertIFCException( "Weld '" + iter + "' geometry is null" );
										}
									}
									else
									{
										throw new ConvertIFCException( "Weld '" + iter + "' main or secondary part not found" );
									}
								}
								else
								{
									throw new ConvertIFCException( "Weld assembly '" + data.AssemblyWelds[iter] + "' not found" );
								}
							}
						}
						catch ( Exception er )
						{
							// The error's type and message go to the file log, and the exception
							// with the weld key goes to the application log. The loop then
							// continues with the next weld.
							file.AppendLog( ( er?.GetType() ) + " : " + er?.Message );
							Log.WriteLog( er, "Error convertor weld '" + iter + "'", "IfcConverter", false );
						}
					}
				}
			}
			catch ( Exception er )
			{
				// A failure here ends the weld import at that point.
				file.AppendLog( ( er?.GetType() ) + " : " + er?.Message );
				Log.WriteLog( er, "Error load welds", "IfcConverter", false );
			}
		}
		#endregion
	}
}
