/*
 * Defines a document viewer application that reports its executable file name and
 * ActcutVersion.Actcut38 through fixed overrides of DocViewerApplication.
 */
using System;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base;

namespace Jalvavel.Solrozo.V38 {
	class DocViewer : DocViewerApplication {

        public override string ExeName { get { return "SP_DOC_View_For_Fenvolin.exe"; } }
		public override ActcutVersion Version { get { return ActcutVersion.Actcut38; } }
        /// <summary>
        /// The constructor adds no setup of its own.
        /// </summary>
        public DocViewer()
        {
        }
	}
}
