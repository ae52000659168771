/*
 * Provides the shared STEP conversion process for a row type, its default options and the variant
 * for parts. ReadParams takes a MemoryStream from the run parameter's Args. DoAction has a
 * viewport that implements IGraphicConverter write the STEP data into that stream, and
 * UpdateParams hands the same stream back as the Result. Output therefore depends on ReadParams
 * having found a stream first. ConvertPartToStepFile turns off mesh and partial previews, builds a
 * solid 3D viewport with the part preview manager, and maps part error types onto graphic error
 * categories.
 */
using System;
using System.IO;
using ElnoRa.Graphics;
using NormeLin;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;

namespace Jalvavel.Processes.Plm.CadFile
{
	public abstract class ConvertToStepFile<T> : Modelling3DProcess<T> where T : SOLVEVAN_Cam3DTableItem
	{
		/// <summary>
		/// The stream supplied by the caller, written by DoAction and returned by UpdateParams; it
		/// stays unset when Args is not a MemoryStream.
		/// </summary>
		protected MemoryStream ms;

		public override string Name => "ConvertToStepFile";

		public override string Text => "Convertir en format STEP";

		public ConvertToStepFile(T row, ConvertToStepFileOptions options = null)
			: base(row, options)
		{
			// The row and options are stored again after the base constructor, so the fields hold
			// exactly what was passed, a null options included.
			this.row = row;
			this.options = options;
		}

		protected override void ReadParams(RunParam<object, object> param)
		{
			// Args of any other type leaves ms unchanged.
			if (param != null && param.Args != null && param.Args is MemoryStream)
			{
				ms = param.Args as MemoryStream;
			}
		}

		protected override void UpdateParams(RunParam<object, object> param)
		{
			// Without a stream, the parameter's existing Result is left untouched.
			if (param != null && ms != null)
			{
				param.Result = ms;
			}
		}

		protected override void DoAction()
		{
			// When there is no viewport, or it cannot convert, nothing is written to the stream.
			if (viewport != null && viewport is IGraphicConverter)
			{
				((IGraphicConverter)viewport).ConvertToStepFile(ms);
			}
		}
	}

	[Serializable]
	public class ConvertToStepFileOptions : Modelling3DOptions
	{
		/// <summary>
		/// The defaults switch on every tooling kind; holes are not added as wire and realProfiles
		/// is off.
		/// </summary>
		public ConvertToStepFileOptions()
		{
			addAllToolings = true;
			addChamfers = true;
			addCuts = true;
			addCoping = true;
			addHoles = true;
			addScribings = true;
			addLeadcuts = true;
			addHolesAsWire = false;
			realProfiles = false;
		}
	}
	public sealed class ConvertPartToStepFile : ConvertToStepFile<NormeLin.Plm.Part.Part_Table>
	{
		public ConvertPartToStepFile(NormeLin.Plm.Part.Part_Table partRows, ConvertToStepFileOptions options = null)
			: base(partRows, options)
		{
		}

		protected override void SetControlOptions()
		{
			base.SetControlOptions();
			// Mesh-based and partial part previews are disabled before the viewport is built.
			if (control != null)
			{
				((GraphicControl)control).Options.PreviewOptions.PartPreviewUseMeshes = false;
				((GraphicControl)control).Options.PreviewOptions.PartPreviewSetMesh3DAsDefault = false;
				((GraphicControl)control).Options.PreviewOptions.PartPreviewUsePartialView = false;
			}
		}

		protected override void CreateViewport3D()
		{
			if (control != null)
			{
				OnInvokeMethod((MethodInvoker)delegate
				{
					((GraphicControl)control).AddManager(ManagerType.PartPreview);
					((GraphicControl)control).CreateViewports(ViewportType.Solid3D, ManagerType.All, "", DataType.None, "", "");
					((GraphicControl)control).Activate(ManagerType.PartPreview, true);
				});
			}
		}

		protected override void SetGraphics(GraphicsObject graphics)
		{
			// Graphics are assigned only for a Part-typed object that actually carries a part.
			if (control != null && viewport != null && graphics is PartObject partObject && ((GraphicsObject)partObject).Type == ObjectType.Part && partObject.Part != null)
			{
				OnInvokeMethod((MethodInvoker)delegate
				{
					((GraphicControl)control).Graphics = partObject;
				});
			}
		}

		protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
		{
			if (graphics is PartObject partObject)
			{
				// A PartObject of another type, or one without a part, counts as having no error,
				// whereas input that is not a PartObject at all is reported as InvalidGraphics.
				if (((GraphicsObject)partObject).Type != ObjectType.Part)
				{
					return GraphicEntityErrorType.None;
				}
				if (partObject.Part == null)
				{
					return GraphicEntityErrorType.None;
				}
				// For example, PartNotch_1_BarOrigin_Error becomes ModellingError, and any error
				// value not listed falls through to InvalidGraphics.
				switch (partObject.Part.ErrorType)
				{
				case EntityErrorType.None:
					return GraphicEntityErrorType.None;
				case EntityErrorType.EmptyGraphics:
					return GraphicEntityErrorType.EmptyGraphics;
				case EntityErrorType.custo0:
				case EntityErrorType.PartExtra_1_Missing:
				case EntityErrorType.PartExtra_2_Missing:
				case EntityErrorType.InvalidLine3D:
					return GraphicEntityErrorType.InvalidGraphics;
				case EntityErrorType.PartHole_1_BarOrigin_Error:
				case EntityErrorType.PartOffset_1_BarOrigin_Error:
				case EntityErrorType.PartPoints_2_BarOrigin_Error:
				case EntityErrorType.PartPoints_3_2dError:
				case EntityErrorType.PartNotch_1_BarOrigin_Error:
					return GraphicEntityErrorType.ModellingError;
				case EntityErrorType.ProfileError:
					return GraphicEntityErrorType.ProfileError;
				default:
					return GraphicEntityErrorType.InvalidGraphics;
				}
			}
			return GraphicEntityErrorType.InvalidGraphics;
		}
	}
}
