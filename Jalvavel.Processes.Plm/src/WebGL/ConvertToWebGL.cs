/*
 * Generic base for the processes that export a 3D viewport to WebGL. The caller passes a
 * MemoryStream in the run parameter's Args. DoAction has the viewport write into that stream when
 * it supports IGraphicConverter, and the same stream is returned as the run result.
 */
using System.IO;
using ElnoRa.Graphics;
using NormeLin;

namespace Jalvavel.Processes.Plm.WebGL
{
    public abstract class ConvertToWebGL<T> : Modelling3DProcess<T> where T : SOLVEVAN_Cam3DTableItem
    {
        /// <summary>
        /// This is the output target, taken from the run arguments and returned unchanged as the
        /// result.
        /// </summary>
        protected MemoryStream ms;

        #region <Variable>
        public override string Name { get { return "ConvertToWebGL"; } }

        public override string Text { get { return "ConverteToWebGL"; } }

        /// <summary>
        /// This returns null whenever options is not a ConvertToWebGLOptions.
        /// </summary>
        public ConvertToWebGLOptions Options { get { return options as ConvertToWebGLOptions; } }
        #endregion

        public ConvertToWebGL(T row, ConvertToWebGLOptions options = null)
            : base(row, options)
        {
            this.row = row;
            this.options = options;
        }

        protected override void ReadOptions()
        {
            // This supplies default options when none were given, so DoAction can read
            // Options.UseTemplate.
            if (options == null)
                options = new ConvertToWebGLOptions();
        }

        protected override void ReadParams(RunParam<object, object> param)
        {
            if (param != null)
            {
                if (param.Args != null)
                {
                    // Args that are not a MemoryStream leave ms as it was, which may be null or a
                    // stream from an earlier run.
                    if (param.Args is MemoryStream)
                        ms = param.Args as MemoryStream;
                }
            }
        }

        protected override void UpdateParams(RunParam<object, object> param)
        {
            if (param != null)
            {
                // With no stream captured, Result is left untouched.
                if (ms != null)
                {
                    param.Result = ms;
                }
            }
        }

        protected override void DoAction()
        {
            if (viewport != null)
            {
                // Viewports without IGraphicConverter produce nothing, and the stream stays as the
                // caller passed it.
                if (viewport is IGraphicConverter) 
                {
                    ((IGraphicConverter)viewport).ConvertToWebGL(ms, Options.UseTemplate);
                }
            }
        }
    }
}
