using Jalvavel.Fnc.Parameters;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// The machine parameters a file is written with (the Telsazo export of Jalvavel.Interfaces.Plm, 116, makes its
    /// programs with its work station's parameters and reads them back while it converts the parts).
    /// </summary>
    public partial class CFnc
    {
        public FncParameter Parameters { get; set; }

        /// <summary>
        /// An FNC file to be written with the given machine parameters.
        /// </summary>
        public CFnc(FncParameter parameters)
        {
            Parameters = parameters;
        }
    }
}
