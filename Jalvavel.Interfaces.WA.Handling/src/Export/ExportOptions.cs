/*
 * Adds three export settings, Bloc, Cast and TandemExportPath, to the inherited link options, and
 * the export options form binds its text boxes to them by property name.
 */
using NormeLin;
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        #region FIELDS
        private string tandemExportPath;
        private string bloc;
        private string cast;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// These property names appear as strings in the form's data bindings, so renaming one here
        /// breaks that binding.
        /// </summary>
        public string Bloc
        {
            get { return bloc; }
            set { bloc = value; }
        }

        public string Cast
        {
            get { return cast; }
            set { cast = value; }
        }

        public string TandemExportPath
        {
            get { return tandemExportPath; }
            set { tandemExportPath = value; }
        }
        #endregion
    }
}
