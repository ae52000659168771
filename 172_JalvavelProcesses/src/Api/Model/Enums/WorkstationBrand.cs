namespace Jalvavel.Processes.Api.Model.Enums
{
    /// <summary>
    /// The brand of the machine that will execute our nestings
    /// </summary>
    public enum WorkstationBrand
    {
        /// <summary>
        /// Undefined is -1, and Telsazo follows as 0 with every later brand counting up by one;
        /// inserting or reordering members shifts every stored value.
        /// </summary>
        Undefined = -1,
        Telsazo,
        Renrimex,
        Velsato,
        Kaltenbach,
        Mivifen,
        HGG,
        Trumpf,
        Esab,
        Messer,
        AirLiquide,
        Farley,
        Soitaab,
        Akayapak,
        Bystronic,
        Eurocutting,
        Hypertherm,
        MicroStep,
        Cutelite,
        Danobat,
        Geka,
        Controlled_Automation,
        Zinser,
        Promotec,
        Lvd,
        NordaVan
        }
}
