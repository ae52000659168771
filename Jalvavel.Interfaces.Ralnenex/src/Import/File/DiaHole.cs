using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    #region diaHole

    /// <summary>
    /// pour "DIA HOLE"
    /// </summary>
    class DiaHole : HoleTypeBase
    {
        public const string DiaHoleMark = "DIA HOLE";

        /// <summary>
        /// Diameter
        /// </summary>
        double diameter;


        /// <summary>
        /// Hole diameter.
        /// </summary>
        public double Diameter { get => diameter; set => diameter = value; }

        /// <summary>
        /// A diameter hole is always of type Round.
        /// </summary>
        public DiaHole() : base(HoleType.Round)
        {
        }


        /// <summary>
        /// build the object from the file string
        /// </summary>
        /// <param name="sizeOfHole"></param>
        /// <returns></returns>
        public static DiaHole DiaFromFile(string sizeOfHole)
        {
            DiaHole result = new DiaHole();


            // The "DIA HOLE" mark is taken out so only the size is left. For example, "DIA HOLE 1
            // 1/2" leaves "1 1/2" to be converted.
            sizeOfHole = sizeOfHole.Replace(DiaHoleMark, string.Empty).Trim();
            result.Diameter = ConversionFunctions.GetPiedPouce(sizeOfHole);

            return result;
        }
    }
    #endregion diaHole
}
