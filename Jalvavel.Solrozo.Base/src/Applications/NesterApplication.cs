using System;

using Jalvavel.Solrozo.Base.Interfaces;

using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Model;


namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract class NesterApplication : ActcutBaseApplication, INesterApplication
    {
        public override string Name
        {
            get { return @"Nesting"; }
        }

        public MaterialData MaterialData { get; set; }

        public bool Is3DCutting { get; set; }

        // CAPSS-32554 If User modify the Nesting layout, then this flag will be true, else False.
        public bool IsNestingModified { get; set; }

        public override void Run(string arguments = null, int waitForExitMs = 0, bool visible = true, bool maximize = false)
        {
            // The base run goes first, so the work file is checked only after the launch call
            // returns.
            base.Run(arguments, waitForExitMs, visible, maximize);

            // The damage check runs only when the settings enable synchronization checking and the
            // arguments contain the backup switch.
            if (DrafterIniBlock.IsCheckSynchronization)
            {
                // Following code is the implementation of CAPSS-25363
                if (string.IsNullOrEmpty(arguments) == false && arguments.Contains(@"/backup") == true)
                {
                    CheckAgiFile _checkFileObj = new CheckAgiFile();
                    // Only the nesting work file of type agi is checked.
                    string checkFile = RemoteTool.GetItemFile(@"agi", "work");   // @"C:\Solrozo\Work\Nesting.agi"
                    // Waits while another instance of this nesting program runs and the work file is
                    // still read-only, with a limit of 30000 ms, that is 30 seconds.
                    _checkFileObj.DoCheckFile(new[] { System.IO.Path.GetFileNameWithoutExtension(ExeName) }, checkFile, 30000);
                }
            }
        }

        public virtual void Dispose()
        {
        }

        protected NesterApplication()
        {
        }
    }
}
