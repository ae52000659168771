/*
 * DonneesTypes is an immutable description of one data-field type, fixed in its constructor: an
 * id, the Champ key compared with the first field of Donnees.ini lines, a display name, a
 * background colour string and a nomenclature type.
 */
using System.Diagnostics;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    [DebuggerDisplay("IdDonneesType={this.IdDonneesType}, , TypeNomenclature={this.TypeNomenclature}, Nom={this.Nom}, Champ={this.Champ}")]
    public class DonneesTypes
    {
        public int IdDonneesType { get; }
        public string Champ { get; }
        public string Nom { get; }
        public string BgColor { get; }
        public Nomenclature.Types TypeNomenclature { get; }

        public DonneesTypes(int idDonneesType, string champ, string nom, string bgColor, Nomenclature.Types typeNomenclature)
        {
            this.IdDonneesType = idDonneesType;
            this.Nom = nom;
            this.Champ = champ;
            this.TypeNomenclature = typeNomenclature;
            this.BgColor = bgColor;
        }
    }
}
