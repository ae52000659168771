/*
 * Launches a remote-support executable expected in Variables.ExecutableFolder and supplies the
 * caption and icon a command shows for it. When the file is absent, a
 * RemoteSupportFileNotFoundException is raised. Like any other start failure, it is handed to
 * MessageBox.Show instead of propagating.
 */
using System;
using System.Drawing;
using System.IO;
using ElnoRa;
using ElnoRa.Properties;
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;

namespace ElnoRa
{
    public class RemoteSupportManager
    {
        public const String ExecutableFileName = "Jalvavel.TeamViewer.exe";

        public Icon Icon
        {
            get { return Resources.TeamViewer_32x32; }
        }

        public String Text
        {
            get { return "Remote"; }
        }

        public RemoteSupportManager()
        {
        }

        public void StartRemoteSupport()
        {
            try
            {
                String filePath = Path.Combine(Variables.ExecutableFolder, RemoteSupportManager.ExecutableFileName);
                // The using disposes only the returned Process handle, and the launched program
                // keeps running on its own.
                if (File.Exists(filePath))
                    using (System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = filePath })) { }
                else
                    throw new RemoteSupportFileNotFoundException(filePath);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc);
            }
        }
    }

    public class RemoteSupportFileNotFoundException : BaseException
    {
        /// <summary>
        /// It is built with ExceptionType.Warning, so FromException's BaseException branch gives it
        /// a warning image.
        /// </summary>
        public RemoteSupportFileNotFoundException(String filePath)
            : base("Fichier introuvable", "L'executable permettant de se connecter avec la cellule support n'a pas pu être trouvé (l'assistance n'est pas disponible depuis cet ordinateur) :", filePath, ExceptionType.Warning)
        {
        }
    }
}
