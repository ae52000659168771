namespace Jalvavel.Fnc.Resources
{
    /// <summary>
    /// The resource names that ViewportEyeshot's toolbar handler (.UnhandleTimerEvents) compares a clicked button's name with, through its
    /// alias `String`. No part holds them: each is its own name (chosen), as the toolbar's button names are.
    /// </summary>
    internal static class String
    {
        internal const string Graphics116 = "Graphics116";
    }
}
