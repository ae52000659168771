using System;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    internal partial class Traitement
    {
        // The record texts of the NordaVan machine files (.angle, .DXT, .DC: headers, hole areas, cut lines, end mark) and
        // their number formats. No piece of this version holds them and nothing shows their text: each read throws.
        private static string PROFIL_TYPE => throw new NotImplementedException("Traitement.PROFIL_TYPE: the NordaVan file's record text did not come with the commit");
        private static string TIG_WELD_FIRST => throw new NotImplementedException("Traitement.TIG_WELD_FIRST: the NordaVan file's record text did not come with the commit");
        private static string NS => throw new NotImplementedException("Traitement.NS: the NordaVan file's record text did not come with the commit");
        private static string DESIGN_LENGTH => throw new NotImplementedException("Traitement.DESIGN_LENGTH: the NordaVan file's record text did not come with the commit");
        private static string TIG_ANGLE => throw new NotImplementedException("Traitement.TIG_ANGLE: the NordaVan file's record text did not come with the commit");
        private static string TIG_VERTICAL => throw new NotImplementedException("Traitement.TIG_VERTICAL: the NordaVan file's record text did not come with the commit");
        private static string TIG_DIAMETER => throw new NotImplementedException("Traitement.TIG_DIAMETER: the NordaVan file's record text did not come with the commit");
        private static string TIG_Y => throw new NotImplementedException("Traitement.TIG_Y: the NordaVan file's record text did not come with the commit");
        private static string ZERO_STRFORMAT => throw new NotImplementedException("Traitement.ZERO_STRFORMAT: the NordaVan file's record text did not come with the commit");
        private static string TIG_MARKING => throw new NotImplementedException("Traitement.TIG_MARKING: the NordaVan file's record text did not come with the commit");
        private static string TIG_MARKING_X => throw new NotImplementedException("Traitement.TIG_MARKING_X: the NordaVan file's record text did not come with the commit");
        private static string TIG_HEADER => throw new NotImplementedException("Traitement.TIG_HEADER: the NordaVan file's record text did not come with the commit");
        private static string TIG_FOOTER => throw new NotImplementedException("Traitement.TIG_FOOTER: the NordaVan file's record text did not come with the commit");
        private static string HDR_DIM => throw new NotImplementedException("Traitement.HDR_DIM: the NordaVan file's record text did not come with the commit");
        private static string AREAS_START => throw new NotImplementedException("Traitement.AREAS_START: the NordaVan file's record text did not come with the commit");
        private static string AREAS_DIAMETER => throw new NotImplementedException("Traitement.AREAS_DIAMETER: the NordaVan file's record text did not come with the commit");
        private static string AREAS_POINT => throw new NotImplementedException("Traitement.AREAS_POINT: the NordaVan file's record text did not come with the commit");
        private static string AREAS_Y => throw new NotImplementedException("Traitement.AREAS_Y: the NordaVan file's record text did not come with the commit");
        private static string ALESAGE_START => throw new NotImplementedException("Traitement.ALESAGE_START: the NordaVan file's record text did not come with the commit");
        private static string FRAISAGE_START => throw new NotImplementedException("Traitement.FRAISAGE_START: the NordaVan file's record text did not come with the commit");
        private static string COUPES_LIGNES => throw new NotImplementedException("Traitement.COUPES_LIGNES: the NordaVan file's record text did not come with the commit");
        private static string COUPES_OUVERT => throw new NotImplementedException("Traitement.COUPES_OUVERT: the NordaVan file's record text did not come with the commit");
        private static string COUPES_LENGTH => throw new NotImplementedException("Traitement.COUPES_LENGTH: the NordaVan file's record text did not come with the commit");
        private static string COUPES_TOP_X => throw new NotImplementedException("Traitement.COUPES_TOP_X: the NordaVan file's record text did not come with the commit");
        private static string COUPES_BOT_X_LENGTH => throw new NotImplementedException("Traitement.COUPES_BOT_X_LENGTH: the NordaVan file's record text did not come with the commit");
        private static string FIN => throw new NotImplementedException("Traitement.FIN: the NordaVan file's record text did not come with the commit");
    }
}
