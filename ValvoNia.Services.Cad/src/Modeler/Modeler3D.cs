/*
 * Produces 2D and 3D previews of parts, assemblies, cutting-nesting bars and Cam3D benches, and
 * computes a numeric value for a part, all through one shared instance. Each public method builds
 * an options object from its arguments and picks a converter field by style. It creates that
 * converter on first use and keeps it for later calls, then calls Run with a list holding the
 * model, the options and the caller's MemoryStream, in that order. The assembly path instead
 * replaces its converter on every call. Close disposes whichever converters and the part computer
 * exist.
 */
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;

namespace ValvoNia.Services.Cad.Modeler
{
    /// <summary>
    /// 2D and 3D previews of parts, assemblies, bars and benches
    /// </summary>
    public sealed class Modeler3D
    {
        #region SINGLETON
        /// <summary>
        /// Returns the one instance created by the static field, so every caller shares the same
        /// set of cached converters.
        /// </summary>
        public static Modeler3D GetInstance()
        {
            return _instance;
        }
        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so
        /// _instance is created when the type is first used rather than at a point the runtime
        /// chooses.
        /// </summary>
        static Modeler3D()
        { }
        /// <summary>
        /// Being private, only the static field can construct the class, so Build3DEnvironment runs
        /// once here, before any converter exists.
        /// </summary>
        private Modeler3D()
        {
            EyeshotHelper.Build3DEnvironment();
        }
        private static readonly Modeler3D _instance = new Modeler3D(); 
        #endregion

        #region PART
        /// <summary>
        /// Each style has its own converter, built lazily with only its style and then reused, so
        /// only the first call of each style pays the construction cost.
        /// </summary>
        public void GetPartPreview(Part part, PreviewStyle previewStyle, PreviewStreamFormat previewStreamFormat, RepresentationMode repMode2d, MemoryStream ms)
        {
            PreviewConverterOptions options = new PreviewConverterOptions()
            {
                Style = previewStyle,
                Format = previewStreamFormat,
                RepresentationMode = repMode2d
            };
            // Only _2D selects the 2D converter; every other PreviewStyle value falls into the 3D
            // branch.
            if (previewStyle == PreviewStyle._2D)
            {
                if (_converter2dPart == null)
                {
                    _converter2dPart = new PartPreviewConverter(PreviewStyle._2D);
                }
                _converter2dPart.Run(new List<dynamic>() { part, options, ms });
            }
            else
            {
                if (_converter3dPart == null)
                {
                    _converter3dPart = new PartPreviewConverter(PreviewStyle._3D);
                }
                _converter3dPart.Run(new List<dynamic>() { part, options, ms });
            }
        }

        /// <summary>
        /// Same as the standard part preview, but with the Rensaren flag set on both the options and
        /// the converter. It uses its own pair of cached converters, separate from the standard
        /// ones.
        /// </summary>
        public void GetRensarenPartPreview(Part part, PreviewStyle previewStyle, PreviewStreamFormat previewStreamFormat, RepresentationMode repMode2d, MemoryStream ms)
        {
            // Unlike the standard part preview, the environment is rebuilt on every call here,
            // before the options are built.
            EyeshotHelper.Build3DEnvironment();
            PreviewConverterOptions options = new PreviewConverterOptions()
            {
                Style = previewStyle,
                Format = previewStreamFormat,
                RepresentationMode = repMode2d,
                Rensaren = true
            };
            if (previewStyle == PreviewStyle._2D)
            {
                if (_converter2dRensarenPart == null)
                {
                    // The extra arguments are false and true, where GetNewPartPreview passes only
                    // true in the second position.
                    _converter2dRensarenPart = new PartPreviewConverter(PreviewStyle._2D, false, true);
                }
                _converter2dRensarenPart.Run(new List<dynamic>() { part, options, ms });
            }
            else
            {
                // The 3D Rensaren part converter is kept in _converter3dPolarsPart, and Close
                // disposes it under that name.
                if (_converter3dPolarsPart == null)
                {
                    _converter3dPolarsPart = new PartPreviewConverter(PreviewStyle._3D, false, true);
                }
                _converter3dPolarsPart.Run(new List<dynamic>() { part, options, ms });
            }
        }

        /// <summary>
        /// BrepModeling is set to true and the optional ViewportOptions is passed through as given,
        /// so a null argument stays null in the options. Its converters are built with true as the
        /// second argument and cached in their own fields, so they never share a converter with
        /// GetPartPreview.
        /// </summary>
        public void GetNewPartPreview(Part part, PreviewStyle previewStyle, PreviewStreamFormat previewStreamFormat, RepresentationMode repMode2d, MemoryStream ms, ViewportOptions options = null)
        {
            PreviewConverterOptions converterOptions = new PreviewConverterOptions()
            {
                Style = previewStyle,
                Format = previewStreamFormat,
                RepresentationMode = repMode2d,
                BrepModeling = true,
                ViewportOptions = options
            };
            if (previewStyle == PreviewStyle._2D)
            {
                if (_newConverter2dPart == null)
                {
                    _newConverter2dPart = new PartPreviewConverter(PreviewStyle._2D, true);
                }
                _newConverter2dPart.Run(new List<dynamic>() { part, converterOptions, ms });
            }
            else
            {
                if (_newConverter3dPart == null)
                {
                    _newConverter3dPart = new PartPreviewConverter(PreviewStyle._3D, true);
                }
                _newConverter3dPart.Run(new List<dynamic>() { part, converterOptions, ms });
            }
        }
        #endregion

        #region ASSEMBLY
        /// <summary>
        /// The style is always _3D and no RepresentationMode is set, so the assembly preview takes
        /// only a format, a stream and optional viewport options.
        /// </summary>
        public void GetNewAssemblyPreview(Assembly assembly, PreviewStreamFormat previewStreamFormat, MemoryStream ms, ViewportOptions options = null)
        {
            PreviewConverterOptions converterOptions = new PreviewConverterOptions()
            {
                Style = PreviewStyle._3D,
                Format = previewStreamFormat,
                BrepModeling = true,
                ViewportOptions = options
            };
            // The previous converter is disposed and cleared, so the null check that follows
            // always passes. Each call therefore builds a new AssemblyPreviewConverter, and only
            // the latest one is left for Close to dispose.
            if (_converter3dAssembly != null) _converter3dAssembly.Dispose();
            this._converter3dAssembly = null;
            if (_converter3dAssembly == null)
            {
                _converter3dAssembly = new AssemblyPreviewConverter(PreviewStyle._3D, true);
            }
            _converter3dAssembly.Run(new List<dynamic>() { assembly, converterOptions, ms });
        }

        #endregion

        #region BAR
        /// <summary>
        /// Uses the same lazy per-style caching as the part preview, with BarPreviewConverter over
        /// a CuttingNesting.
        /// </summary>
        public void GetBarPreview(CuttingNesting c3dBar, PreviewStyle previewStyle, PreviewStreamFormat previewStreamFormat, RepresentationMode repMode2d, MemoryStream ms)
        {
            PreviewConverterOptions options = new PreviewConverterOptions()
            {
                Style = previewStyle,
                Format = previewStreamFormat,
                RepresentationMode = repMode2d
            };
            if (previewStyle == PreviewStyle._2D)
            {
                if (_converter2dBar == null)
                {
                    _converter2dBar = new BarPreviewConverter(PreviewStyle._2D);
                }
                _converter2dBar.Run(new List<dynamic>() { c3dBar, options, ms });
            }
            else
            {
                if (_converter3dBar == null)
                {
                    _converter3dBar = new BarPreviewConverter(PreviewStyle._3D);
                }
                _converter3dBar.Run(new List<dynamic>() { c3dBar, options, ms });
            }
        }
        /// <summary>
        /// Returns 0.0 in three cases: Run returns null, Run returns something other than a boxed
        /// double, or any exception is thrown anywhere in the body, since the empty catch discards
        /// it.
        /// </summary>
        public double GetPartDataComputer(Part part, ModelComputationData dataType, ModelComputationProfileModelling profile)
        {
            double volume = 0.0;
            try
            {
                // BrepModeling is always false here, whatever the profile or data type.
                ModelDataComputerOptions options = new ModelDataComputerOptions()
                {
                    Data = dataType,
                    Profile = profile,
                    BrepModeling = false,
                };

                if (_partComputer == null)
                {
                    _partComputer = new PartDataComputer();
                    volume = 0.0;
                }
                // Run returns an untyped result. A boxed int such as 5 fails the is-double test,
                // so the method returns 0.0 rather than 5.0.
                var res = _partComputer.Run(new List<dynamic>() { part, options });
                if (res != null)
                {
                    if (res is double)
                    {
                        volume = (double)res;
                    }
                }
            }
            catch { }
            return volume;
        }
        /// <summary>
        /// Uses its own pair of cached bar converters, built with the style plus false and true,
        /// with the Rensaren flag set on the options.
        /// </summary>
        public void GetRensarenBarPreview(CuttingNesting c3dBar, PreviewStyle previewStyle, PreviewStreamFormat previewStreamFormat, RepresentationMode repMode2d, MemoryStream ms)
        {
            // As with the Rensaren part preview, the environment is rebuilt on each call before
            // rendering.
            EyeshotHelper.Build3DEnvironment();
            PreviewConverterOptions options = new PreviewConverterOptions()
            {
                Style = previewStyle,
                Format = previewStreamFormat,
                RepresentationMode = repMode2d,
                Rensaren = true
            };
            if (previewStyle == PreviewStyle._2D)
            {
                if (_converter2dRensarenBar == null)
                {
                    _converter2dRensarenBar = new BarPreviewConverter(PreviewStyle._2D, false, true);
                }
                _converter2dRensarenBar.Run(new List<dynamic>() { c3dBar, options, ms });
            }
            else
            {
                if (_converter3dRensarenBar == null)
                {
                    _converter3dRensarenBar = new BarPreviewConverter(PreviewStyle._3D, false, true);
                }
                _converter3dRensarenBar.Run(new List<dynamic>() { c3dBar, options, ms });
            }
        }
        #endregion

        #region BENCH
        /// <summary>
        /// A bench preview is always 3D and uses one converter built with no style argument. No
        /// RepresentationMode is set.
        /// </summary>
        public void GetBenchPreview(Cam3D c3d, PreviewStreamFormat previewStreamFormat, MemoryStream ms)
        {
            PreviewConverterOptions options = new PreviewConverterOptions()
            {
                Style = PreviewStyle._3D,
                Format = previewStreamFormat,
            };
            // The converter is built on the first bench request and reused for every later one.
            if (_converterBench == null)
            {
                _converterBench = new BenchPreviewConverter();
            }
            _converterBench.Run(new List<dynamic>() { c3d, options, ms });
        }
        #endregion

        #region OTHER
        /// <summary>
        /// Each field is checked for null first, so converters that were never requested are
        /// skipped. The disposals do not depend on one another, so their order here carries no
        /// meaning.
        /// </summary>
        public void Close()
        {
            if (_converter2dPart != null) _converter2dPart.Dispose();
            if (_converter3dPart != null) _converter3dPart.Dispose();
            if (_converter2dRensarenPart != null) _converter2dRensarenPart.Dispose();
            if (_converter3dPolarsPart != null) _converter3dPolarsPart.Dispose();
            if (_converter2dBar != null) _converter2dBar.Dispose();
            if (_converter3dBar != null) _converter3dBar.Dispose();
            if (_converterBench != null) _converterBench.Dispose();
            if (_converter3dAssembly != null) _converter3dAssembly.Dispose();
            if (_newConverter2dPart != null) _newConverter2dPart.Dispose();
            if (_newConverter3dPart != null) _newConverter3dPart.Dispose();
            if (_converter2dRensarenBar != null) _converter2dRensarenBar.Dispose();
            if (_converter3dRensarenBar != null) _converter3dRensarenBar.Dispose();
            if (_partComputer != null) _partComputer.Dispose();
        }
        /// <summary>
        /// Each field caches the converter for one method and style, stays null until its first
        /// request, and is disposed by Close.
        /// </summary>
        private PartPreviewConverter _converter2dPart;
        private PartPreviewConverter _converter3dPart;
        private PartPreviewConverter _converter2dRensarenPart;
        /// <summary>
        /// Holds the 3D converter of the Rensaren part preview.
        /// </summary>
        private PartPreviewConverter _converter3dPolarsPart;
        private PartPreviewConverter _newConverter2dPart;
        private PartPreviewConverter _newConverter3dPart;
        /// <summary>
        /// Replaced on every GetNewAssemblyPreview call rather than reused.
        /// </summary>
        private AssemblyPreviewConverter _converter3dAssembly;
        private BarPreviewConverter _converter2dBar;
        private BarPreviewConverter _converter3dBar;
        private BenchPreviewConverter _converterBench;
        private BarPreviewConverter _converter2dRensarenBar;
        private BarPreviewConverter _converter3dRensarenBar;
        /// <summary>
        /// Created on the first GetPartDataComputer call and reused for every later call.
        /// </summary>
        private PartDataComputer _partComputer;
        #endregion
    }
}
