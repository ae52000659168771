using SMPRemoteCom;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Plain record for one handled profile bar piece, with order, lot, cutting and position data.
    /// It has no equality, validation or serialization attributes, so two instances compare by
    /// reference. The Change property carries a summary naming IDlast, and the property names and
    /// numeric widths are kept as they stand.
    /// </summary>
    public class HandlingElement
    {
        /// <summary>
        /// Proprerty that correspond to the modeled field Assembly
        /// </summary>
        public string Assembly { get; set; }

        /// <summary>
        /// Proprerty that correspond to the modeled field Cnw
        /// </summary>
        public uint Cnw { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field CodPrf
        /// </summary>
        public char CodPrf { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Contract
        /// </summary>
        public string Contract { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Custom1
        /// </summary>
        public float Custom1 { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Custom2
        /// </summary>
        public float Custom2 { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Custom3
        /// </summary>
        public float Custom3 { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Custom4
        /// </summary>
        public float Custom4 { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Custom5
        /// </summary>
        public float Custom5 { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Custom6
        /// </summary>
        public ushort Custom6 { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Drawing
        /// </summary>
        public string Drawing { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Elepreins
        /// </summary>
        public byte Elepreins { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Ht
        /// </summary>
        public float Ht { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field IDkey
        /// </summary>
        public uint IDkey { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field IDlast
        /// </summary>
        public ushort Change { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field IDlink
        /// </summary>
        public byte IDlink { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Lav
        /// </summary>
        public byte Lav { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Lotto
        /// </summary>
        public string Lotto { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Lp
        /// </summary>
        public float Lp { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field NomeBarra
        /// </summary>
        public string NomeBarra { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field NumPzLot
        /// </summary>
        public ushort NumPzLot { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Pacco
        /// </summary>
        public byte Pacco { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Part
        /// </summary>
        public string Part { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field PosL
        /// </summary>
        public float PosL { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field PosT
        /// </summary>
        public float PosT { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field PrecIDkey
        /// </summary>
        public uint PrecIDkey { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Prf
        /// </summary>
        public string Prf { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Project
        /// </summary>
        public string Project { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Raf
        /// </summary>
        public float Raf { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Rai
        /// </summary>
        public float Rai { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Sa
        /// </summary>
        public float Sa { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Stato
        /// </summary>
        public int Stato { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Tb
        /// </summary>
        public float Tb { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field Tipo
        /// </summary>
        public byte Tipo { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field TipoAll
        /// </summary>
        public int TipoAll { get; set; }

        
        /// <summary>
        /// Proprerty that correspond to the modeled field TotPzLot
        /// </summary>
        public ushort TotPzLot { get; set; }
    }
}
