/*
 * Entry point for the 2019 binding: it connects to the running model and catalog handler, and maps
 * between API types and their wrapper classes by name through reflection. CreateNewInstance starts
 * from an API type, while CreateInstanceFrom and Cast start from a Tekla object or an existing
 * wrapper. All three build a type name inside this class's namespace, look it up with Type.GetType
 * and construct it with Activator. Each throws TypeLoadException when no wrapper is created,
 * except for the names it lists.
 */
using System;

namespace QuavoRio.V2019
{
	public class TeklaApi2019 : Api.TApi, Api.IApi
	{
		public TeklaApi2019()
		{
			version = Api.TeklaVersion.Tekla2019;
		}

		public override void ConnectToCurrentModel()
		{
			try
			{
				global::Tekla.Structures.Model.Model model = new global::Tekla.Structures.Model.Model();
				// currentModel and connected are set only when a connection exists; any exception
				// is caught and ignored, leaving both as they were.
				if (model.GetConnectionStatus() == true)
				{
					model.GetInfo();
					currentModel = new Model.TModel(model);
					connected = true;
				}
			}
			catch (Exception ex)
			{

			}
		}

		public override void ConnectToCatalogHandler()
		{
			try
			{
				global::Tekla.Structures.Catalogs.CatalogHandler ch = new global::Tekla.Structures.Catalogs.CatalogHandler();
				// As with the model, catalogHandler and connected change only on a live
				// connection; connected is shared with ConnectToCurrentModel, so either call can
				// set it.
				if (ch.GetConnectionStatus() == true)
				{
					catalogHandler = new Catalogs.TCatalogHandler(ch);
					connected = true;
				}
			}
			catch (Exception ex)
			{

			}
		}

		/// <summary>
		/// Resolves a wrapper by name: a leading "I" becomes "T", and the full name minus
		/// "QuavoRio.Api." and the type name becomes the sub-namespace. Throws TypeLoadException when nothing is created.
		/// </summary>
		public override object CreateNewInstance(Type type, params object[] args)
		{
			Type tp;
			object obj = null;
			string TypeName = string.Empty;
			string Path = string.Empty;
			try
			{
				TypeName = type.Name;
				string Namespace = this.GetType().Namespace;

				// Only types from the QuavoRio.Api namespaces are renamed; any other type keeps
				// its own name and an empty Path, so it is looked up directly under this
				// namespace.
				if (type.FullName.Contains("QuavoRio.Api."))
				{
					// Only the first "I" is replaced, so "IPoint" looks up "TPoint".
					if (TypeName.Substring(0, 1) == "I") { TypeName = "T" + TypeName.Substring(1, TypeName.Length - 1); }

					// For QuavoRio.Api.Model.IBeam, Path goes from "QuavoRio.Api.Model.IBeam" to
					// "Model.IBeam" to "Model", so the lookup is QuavoRio.V2019.Model.TBeam.
					Path = type.FullName;
					Path = Path.Replace("QuavoRio.Api.", string.Empty);

					if (Path.Contains("."))
					{
						// Only the ".Name" suffix is removed, so the sub-namespace stays in
						// the path.
						Path = Path.Replace("." + type.Name, string.Empty);
					}
					else
					{
						// A top-level type such as QuavoRio.Api.IApi leaves Path as "IApi", which
						// this reduces to empty, giving QuavoRio.V2019.TApi.
						Path = Path.Replace(type.Name, string.Empty);
					}
				}
				tp = null;

				if (string.IsNullOrEmpty(Path) == true)
				{
					tp = Type.GetType(Namespace + "." + TypeName);
				}
				else
				{
					// e.g. "Ns.Model.TBeam"; Type.GetType without an assembly name searches this
					// assembly.
					tp = Type.GetType(Namespace + "." + Path + "." + TypeName);
				}

				if (tp != null)
				{
					// A null or empty args array uses the parameterless constructor; otherwise
					// Activator picks a constructor matching the argument types.
					if (args != null && args.Length > 0)
					{
						obj = Activator.CreateInstance(tp, args);
					}
					else
					{
						obj = Activator.CreateInstance(tp);
					}
				}
			}
			catch (Exception ex)
			{
				obj = null;

				// Activator wraps constructor failures in TargetInvocationException, so the inner
				// exception is rethrown to surface the constructor's own error.
				if (ex.InnerException != null)
				{
					throw ex.InnerException;
				}
				else
				{
					throw ex;
				}
			}

			// Reached when Type.GetType finds no class, so a missing wrapper surfaces as
			// TypeLoadException rather than as null.
			if (obj == null) { throw new TypeLoadException(); }

			return obj;
		}


		/// <summary>
		/// Create instance from object
		/// </summary>
		public override object CreateInstanceFrom(object objectFrom)
		{
			Type tp;
			object obj = null;
			string TypeName = string.Empty;
			string Path = string.Empty;
			try
			{
				Type objectFromType = objectFrom.GetType();
				string Namespace = this.GetType().Namespace;

				// Only Tekla objects get a type name; for anything else TypeName stays empty, no
				// lookup happens, and the null result falls through to the name check below.
				if (objectFromType.FullName.Contains("Tekla.Structures."))
				{
					TypeName = "T" + objectFromType.Name;
				
					// For Tekla.Structures.Model.Beam, Path becomes "Model" and TypeName "TBeam",
					// so QuavoRio.V2019.Model.TBeam is built around the Tekla object.
					Path = objectFromType.FullName;
					Path = Path.Replace("Tekla.Structures.", string.Empty);
					Path = Path.Replace("." + objectFromType.Name, string.Empty);
				}
				tp = null;
				if (string.IsNullOrEmpty(TypeName) == false)
				{
					if (string.IsNullOrEmpty(Path) == true)
					{
						tp = Type.GetType(Namespace + "." + TypeName);
					}
					else
					{
						tp = Type.GetType(Namespace + "." + Path + "." + TypeName);
					}
				}

				if (tp != null)
				{
					// The wrapper is constructed with objectFrom as its only argument, matching
					// the single-object constructors of the wrapper classes.
					obj = Activator.CreateInstance(tp, objectFrom);
				}
			}
			catch (Exception ex)
			{
				obj = null;
				if (ex.InnerException != null)
				{
					throw ex.InnerException;
				}
				throw;
			}

			// With no wrapper created, a name in the list below leaves obj null and returns it;
			// any other name throws TypeLoadException carrying the source type's full name.
			if (obj == null)
			{
				if (TypeName == "ITWeld") { obj = null; }
				else if (TypeName == "ITSEObjectGroup") { obj = null; }
				else if (TypeName == "ITSEPlateFeature") { obj = null; }
				else if (TypeName == "ITSEWarpingAreaFeature") { obj = null; }
				else if (TypeName == "ITMachineLineFeature") { }
				else if (TypeName == "ITApplicationFeature") { }
				else if (TypeName == "ITApplicationAssemblyFeature") { }
				else if (TypeName == "ITApplicationPartFeature") { }
				else if (TypeName == "ITDevelopmentPartFeature") { }
				else if (TypeName == "ITDevelopmentAssemblyFeature") { }
				else if (TypeName == "ITDevelopmentFeature") { }
				else if (TypeName == "ITBoltWrenchFeature") { obj = null; }
				else if (TypeName == "ITBoltClipFeature") { obj = null; }
				else if (TypeName == "ITClientPartFeature") { }
				else if (TypeName == "ITBoltSquareFeature") { obj = null; }
				else if (TypeName == "ITDonkeyEarFeature") { }
				else if (TypeName == "ITGeneralApplicationAssemblyFeature") { }
				else if (TypeName == "ITGeneralApplicationPartFeature") { }
				else if (TypeName == "ITGeneralApplicationFeature") { }
				else if (TypeName == "ITGeneralDevelopmentAssemblyFeature") { }
				else if (TypeName == "ITGeneralDevelopmentPartFeature") { }
				else if (TypeName == "ITGeneralDevelopmentFeature") { }
				else if (TypeName == "ITTConnectionMacroContext") {}
				else if (TypeName == "ITTConnectionScriptContext") {}
				else
				{
					throw new TypeLoadException(objectFrom.GetType().FullName);
				}
			}
			return obj;
		}
		
		/// <summary>
		/// Cast an API object to the matching object of this version
		/// </summary>
		public override object Cast(object objectFrom)
		{
			object obj = null;
			object teklaObject = null;
			string TypeName = string.Empty;
			string Path = string.Empty;
			
			try
			{
				Type objectType = objectFrom.GetType();
				string Namespace = this.GetType().Namespace;

				if (objectType.FullName.Contains("QuavoRio."))
				{
					
					// A QuavoRio object that does not implement Api.ITekla throws
					// InvalidCastException here, which the catch below swallows, so the call ends
					// in a TypeLoadException.
					Api.ITekla TEObject = (Api.ITekla)objectFrom;

					if(TEObject != null)
					{
						teklaObject = TEObject.Obj;
						// The naming uses the wrapped Tekla object's type, not the wrapper's, so
						// the result is whichever wrapper this namespace has for that Tekla type.
						objectType = teklaObject.GetType();
						if (objectType.FullName.Contains("Tekla.Structures."))
						{
							TypeName = "T" + objectType.Name;

							Path = objectType.FullName;
							Path = Path.Replace("Tekla.Structures.", string.Empty);
							Path = Path.Replace("." + objectType.Name, string.Empty);
						}
					}
				}

				Type tp = null;
				if (string.IsNullOrEmpty(TypeName) == false)
				{
					if (string.IsNullOrEmpty(Path) == true)
					{
						tp = Type.GetType(Namespace + "." + TypeName);
					}
					else
					{
						tp = Type.GetType(Namespace + "." + Path + "." + TypeName);
					}
				}

				if (tp != null)
				{
					obj = Activator.CreateInstance(tp, teklaObject);
				}
			}
			catch (Exception ex)
			{
				obj = null;
				// Unlike the other two methods, an exception without an inner exception is
				// swallowed here, so execution reaches the name check below with obj null.
				if (ex.InnerException != null)
				{
					throw ex.InnerException;
				}

			}

			// As in CreateInstanceFrom, a listed name returns null and every other name throws
			// TypeLoadException with objectFrom's full type name.
			if (obj == null)
			{
				if (TypeName == "INTERFACE_WELD") { }
				else if (TypeName == "INTERFACE_TSE_TRUSS") { }
				else if (TypeName == "INTERFACE_TSE_CAMBER_CURVE") { }
				else if (TypeName == "INTERFACE_TSE_SUPPORT_CONNECTION") { }
				else if (TypeName == "INTERFACE_TSE_INSTANCE_MATERIAL") { }
				else if (TypeName == "INTERFACE_TSE_HEATING") { }
				else if (TypeName == "INTERFACE_TSE_TEST_DIPPING") { }
				else if (TypeName == "INTERFACE_TSE_SCREW_CONNECTION") { }
				else if (TypeName == "INTERFACE_TSE_PLATE_CONNECTION") { }
				else if (TypeName == "INTERFACE_TSE_PLATE_WARPING_COMPONENT") { }
				else if (TypeName == "INTERFACE_TSE_WARPING_AREA") { }
				else if (TypeName == "INTERFACE_TSE_WELDING_FEATURE") { }
				else if (TypeName == "INTERFACE_TSE_TEST_PICKLING") { }
				else if (TypeName == "INTERFACE_MACHINE_LINE_FEATURE") { }
				else if (TypeName == "INTERFACE_BUILT_IN_COMMAND") { }
				else if (TypeName == "INTERFACE_APPLICATION_ASSEMBLY_FEATURE") { }
				else if (TypeName == "INTERFACE_APPLICATION_PART_FEATURE") { }
				else if (TypeName == "INTERFACE_DEVELOPMENT_PART_FEATURE") { }
				else if (TypeName == "INTERFACE_DEVELOPMENT_ASSEMBLY_FEATURE") { }
				else if (TypeName == "INTERFACE_DEVELOPMENT_FEATURE") { }
				else if (TypeName == "INTERFACE_BUILT_IN_OPERATIONS") { }
				else if (TypeName == "INTERFACE_HOLE_FEATURE") { }
				else if (TypeName == "INTERFACE_BOLT_WRENCH_FEATURE") { }
				else if (TypeName == "INTERFACE_BOLT_CLIP_FEATURE") { }
				else
				{
					throw new TypeLoadException(objectFrom.GetType().FullName);
				}
			}
			return obj;
		}

		public override void TestCode()
		{
			
		}
	}
}
