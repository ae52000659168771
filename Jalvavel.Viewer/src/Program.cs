/*
 * Entry point that runs the viewer application under ProgramManager, loading the remoting manager
 * only in 64-bit processes.
 */
using System;
using ValvoNia.Base.Remoting;
using Jalvavel.Forms;

namespace Jalvavel.Viewer {

    internal static class Program {

        [STAThread]
        static void Main(String[] args) {
            // The same Is64BitProcess test guards the matching UnLoad after Run returns, so Load
            // and UnLoad stay paired.
            if (Environment.Is64BitProcess)
                RemotingManager.Load(false);

            new ProgramManager(k.nh(8087), false).Run<SelbeRelViewerManager>(args);

            if (Environment.Is64BitProcess)
                RemotingManager.UnLoad();
        }
    }
}
