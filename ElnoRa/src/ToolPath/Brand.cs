namespace ElnoRa.ToolPath {
    /// <summary>
    /// Machine makers; Undefined is -1, so Telsazo is 0 and the others follow in order.
    /// </summary>
    enum Brand {
        Undefined = -1,
        Telsazo, Renrimex, Velsato, Kaltenbach, Mivifen, Hgg, Trumpf, Esab, Messer,
        Air_Liquide, Farley, Soitaab, Akyapak, Bystronic, Eurocutting, Hypertherm,
        MicroStep, Cutelite, Danobat, Geka, Controlled_Automation, Zinser, Promotec, Lvd, NordaVan
    }
}
