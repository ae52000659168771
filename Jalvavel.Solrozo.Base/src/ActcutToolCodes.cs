/*
 * Holds a tool's integer codes and optional tool type, which only this class or subclasses can
 * set; by default the tool's name is its main code as text.
 */
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base
{
    [DebuggerDisplay("Code={this.Code}, MainCode={this.MainCode}, ClassToolCode={this.ClassToolCode}")]
    public class ActcutToolCodes
    {
        public int Code { get; protected set; }

        public int MainCode { get; protected set; }

        public int ClassToolCode { get; protected set; }

        public ToolType? ToolType { get; protected set; }

        public int DefaultToolCode { get; protected set; }

        /// <summary>
        /// Subclasses may override this; the base version names tools with equal MainCode
        /// identically.
        /// </summary>
        public virtual string GetToolName()
        {
            return MainCode.ToString();
        }
    }
}
