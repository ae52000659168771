/*
 * Reads the machine's macro configuration through HmiHelper, gathers the image codes used by its
 * mill and robot macros, and downloads each macro type's SVG images. Each image is rendered on a
 * white background and saved as a .bmp in a per-type subfolder, with types and images processed in
 * parallel. If any step fails, the JSON in PreviousMacros is deserialized instead and returned
 * with FromMachine false and the error message. If no previous JSON was given, or it cannot be
 * parsed, NoMachineMacroAvailableException is thrown with the matching reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Jalvavel.Processes;
using Jalvavel.Hmi.Gateway.Api;
using Jalvavel.Hmi.Gateway.Model;
using Newtonsoft.Json;
using ValvoNia.Base;
using System.IO;
using Directory = System.IO.Directory;
using System.Drawing;
using Svg;

namespace Jalvavel.Hmi.Processes
{
	public class GetMachineMacroProcess : ApplicationProcess
	{
		public GetMachineMacroProcess()
		{
			TradStatus = false;
		}

		public override string Name => "Récupération des macros configurés sur machine";

		public override string Text => "Récupération des macros";

		protected override void OnRun(RunParam<object, object> param)
		{
			CloseOnEnd = true;
			var prm = param.Args as GetMachineMacroProcessParams;
			// Invalid parameters abort through OnAborted before the machine is contacted;
			// RasterSize.IsEmpty is true only when width and height are both zero.
			if (prm == null)
			{
				OnAborted(new ArgumentException("Params invalides"));
				return;
			}

			if (prm.ImagesFolder == null)
			{
				OnAborted(new ArgumentException("Params invalides", nameof(prm.ImagesFolder)));
				return;
			}
			if (prm.MacroSubFolders == null)
			{
				OnAborted(new ArgumentException("Params invalides", nameof(prm.MacroSubFolders)));
				return;
			}
			if (prm.RasterSize.IsEmpty)
			{
				OnAborted(new ArgumentException("Params invalides", nameof(prm.RasterSize)));
				return;
			}

			MachineMacrosConfiguration? machineMacroConfiguration = null;
			using HmiHelper hmi = new(prm.Ip, null, null, null, HmiServiceLifecycleStage.Prod);
			OnInitializing(Traduction.TradWord("Récupération de la configuration des macros sur machine"));
			try
			{
				// Any exception from here to the end of the image loops lands in the catch below
				// and triggers the fallback.
				machineMacroConfiguration = hmi.GetMacroConfiguration();

				var macroTypes = new List<HmiHelper.MacroType>();
				// Codes from mill and robot macros share one set, so a code configured under
				// either type is accepted in both folders; macros with a null Macros list add
				// nothing.
				var configuredMacroImages = new HashSet<string>();
				if (machineMacroConfiguration.MacroMill?.Any() ?? false)
				{
					macroTypes.Add(HmiHelper.MacroType.MacroMill);
					configuredMacroImages.UnionWith(machineMacroConfiguration.MacroMill.SelectMany(macroMillConfiguration => macroMillConfiguration.Macros?.Select(macro => macro.ImageCode) ?? Enumerable.Empty<string>()));
				}
				if (machineMacroConfiguration.MacroRobot?.Any() ?? false)
				{
					macroTypes.Add(HmiHelper.MacroType.MacroRobot);
					configuredMacroImages.UnionWith(machineMacroConfiguration.MacroRobot.SelectMany(macroMillConfiguration => macroMillConfiguration.Macros?.Select(macro => macro.ImageCode) ?? Enumerable.Empty<string>()));
				}

				OnProgressChanged(-1, Traduction.TradWord("Récupération des images de macros sur machine"), null);
				Parallel.ForEach(macroTypes,
					macroType =>
					{
						// A MacroSubFolders dictionary lacking this type throws
						// KeyNotFoundException, which reaches the fallback path.
						var macroFolder = Path.Combine(prm.ImagesFolder, prm.MacroSubFolders[macroType]);

						if (!Directory.Exists(macroFolder))
							Directory.CreateDirectory(macroFolder);

						// Only images whose code is configured and whose SVG text is not blank are
						// kept; ToDictionary throws if the machine returns a duplicate key.
						var macrosImages = hmi.GetMachineMacroImages(macroType)
											   .Where(macroImage => configuredMacroImages.Contains(macroImage.Key))
											   .Where(macroImage => !String.IsNullOrWhiteSpace(macroImage.Value))
											   .ToDictionary(macroImage => macroImage.Key, macroImage => macroImage.Value);

						// Each macro type has its own counter and total, so reported percentages
						// restart for every type.
						int tot = macrosImages.Count;
						int progress = 0;

						Parallel.ForEach(macrosImages,
							macroImage =>
							{
								try
								{
									var path = Path.Combine(macroFolder, $"{macroImage.Key}.bmp");
									// Codes that resolve outside the macro folder, such as "../x",
									// are skipped silently.
									if (!IsInsideFolder(macroFolder, path))
										return;

									SvgDocument svgDocument = SvgDocument.FromSvg<SvgDocument>(macroImage.Value);
									SvgElementCollection children = svgDocument.Children;
									int index = 0;
									// Inserted at index 0, the white rectangle is drawn first,
									// behind all other content, so transparent areas come out
									// white in the BMP.
									SvgRectangle rect = new() { Width = svgDocument.Width, Height = svgDocument.Height, Fill = new SvgColourServer(Color.White) };
									children.Insert(index, rect);
									using Bitmap bmp = svgDocument.Draw(prm.RasterSize.Width, prm.RasterSize.Height);

									bmp.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);

									Interlocked.Increment(ref progress);
									// For example, 3 of 4 images done gives 3 / 4 * 100 = 75.
									OnProgressChanged((int)((float)progress / tot * 100), "", null);
								}
								catch (Exception ex)
								{
									// Parallel.ForEach wraps this in an AggregateException that
									// reaches the outer catch.
									throw ex;
								}
							});
					});

				// Reached only after every kept image has been saved; the result holds the live
				// configuration with FromMachine true.
				param.Result = new GetMachineMacroProcessResult(machineMacroConfiguration, true);
			}
			catch (Exception ex)
			{
				if (!string.IsNullOrWhiteSpace(prm.PreviousMacros))
				{
					try
					{
						var prevMacro = JsonConvert.DeserializeObject<MachineMacrosConfiguration>(prm.PreviousMacros);
						param.Result = new GetMachineMacroProcessResult(prevMacro, false, ex.Message);
						return;
					}
					catch
					{
						// A parse failure of the stored JSON replaces the original machine error.
						throw new NoMachineMacroAvailableException(NoMachineMacroAvailableException.ReasonEnum.PreviousCorrupted);
					}
				}
				throw new NoMachineMacroAvailableException(NoMachineMacroAvailableException.ReasonEnum.MachineFailedAndNoPreviousProvided);
			}
		}

		/// <summary>
		/// Both paths are resolved to full form, and a single trailing separator is forced onto the
		/// root so "C:\img\MILL" does not match "C:\img\MILLX\a.bmp"; comparison ignores case, and
		/// an empty folder means the current directory.
		/// </summary>
		private static bool IsInsideFolder(string folder, string path)
		{
			var root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
				.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>
	/// Defaults give 200x200 rasters and MILL and ROBOT subfolders.
	/// </summary>
	public class GetMachineMacroProcessParams
	{
		public const int DefaultRasterWidth = 200;
		public const int DefaultRasterHeight = 200;
		public const string DefaultMacroMillFolderName = "MILL";
		public const string DefaultMacroRobotFolderName = "ROBOT";

		public string ImagesFolder { get; set; }
		public string Ip { get; set; }
		public string PreviousMacros { get; set; }
		public Dictionary<HmiHelper.MacroType, string> MacroSubFolders { get; set; } = new()
		{
			{ HmiHelper.MacroType.MacroMill, DefaultMacroMillFolderName },
			{ HmiHelper.MacroType.MacroRobot, DefaultMacroRobotFolderName }
		};
		public Size RasterSize { get; set; } = new Size(DefaultRasterWidth, DefaultRasterHeight);
	}

	/// <summary>
	/// Error is set from the optional argument and holds the machine error when the configuration
	/// came from PreviousMacros.
	/// </summary>
	public class GetMachineMacroProcessResult
	{
		private MachineMacrosConfiguration? machineMacrosConfiguration;
		public MachineMacrosConfiguration? MachineMacrosConfiguration { get => machineMacrosConfiguration; set => machineMacrosConfiguration = value; }
		private bool fromMachine;
		public bool FromMachine { get => fromMachine; private set => fromMachine = value; }
		private string error = String.Empty;
		public string Error { get => error; private set => error = value; }

		public GetMachineMacroProcessResult(MachineMacrosConfiguration? machineMacrosConfiguration, bool fromMachine, string? error = null)
		{
			MachineMacrosConfiguration = machineMacrosConfiguration;
			Error = error!;
			FromMachine = fromMachine;
		}
	}

	/// <summary>
	/// Reason tells whether the machine failed with no previous JSON or the previous JSON could not
	/// be parsed.
	/// </summary>
	public class NoMachineMacroAvailableException : Exception
	{
		private ReasonEnum reason;
		public ReasonEnum Reason { get => reason; private set => reason = value; }

		public enum ReasonEnum
		{
			Undefined,
			MachineFailedAndNoPreviousProvided,
			PreviousCorrupted,
		}

		public NoMachineMacroAvailableException(ReasonEnum reason)
		{
			Reason = reason;
		}
	}
}
