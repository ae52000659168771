namespace Jalvavel.Interfaces.Plm.Jalnevia.Exp2.Export
{
    #region Using

    using Processes.Api.Model.Link;
    using System;

    #endregion Using

    /// <summary>
    /// JALNEVIA export options
    /// </summary>
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        /// <summary>
        /// Init all options
        /// </summary>
        public ExportOptions() { }
    }
}
