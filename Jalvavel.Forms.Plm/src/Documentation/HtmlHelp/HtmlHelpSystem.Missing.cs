// HtmlHelpSystem: the compiled help (CHM) reader the help viewer opens a file or stream with; in no part, written from its caller (ctlChmViewer): nothing here can read a compiled help file, so opening one throws.
using System;
using System.Collections;
using System.IO;

namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp
{
    public class HtmlHelpSystem
    {
        public HtmlHelpSystem(string fileName)
        {
            throw new NotImplementedException("HtmlHelpSystem(" + fileName + "): no piece shows how a compiled help file is read");
        }

        public HtmlHelpSystem(Stream fileStream)
        {
            throw new NotImplementedException("HtmlHelpSystem(stream): no piece shows how a compiled help file is read");
        }

        /// <summary>The table of contents that the viewer's tree is built from.</summary>
        public ArrayList TableOfContents
        {
            get { throw new NotImplementedException("HtmlHelpSystem.TableOfContents: no piece shows how a compiled help file is read"); }
        }

        /// <summary>The URL of the topic shown first.</summary>
        public string DefaultTopic
        {
            get { throw new NotImplementedException("HtmlHelpSystem.DefaultTopic: no piece shows how a compiled help file is read"); }
        }

        /// <summary>No file can be opened, so none is left to close.</summary>
        public void CloseAllFiles()
        {
        }
    }
}
