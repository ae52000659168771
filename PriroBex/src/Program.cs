using System;
using Jalvavel.Forms;

namespace PriroBex
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            new ProgramManager(SelbeRelPlm.ModuleName).Run<SelbeRelPlm>(args);
        }
    }
}
