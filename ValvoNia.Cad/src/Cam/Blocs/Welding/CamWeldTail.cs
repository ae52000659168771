/*
 * Holds the tail part of a weld symbol, an enum prefix plus three text fields, and converts it to
 * and from a comma-separated line. Printf writes the prefix as its integer value followed by the
 * three fields, and Scanf reads the same layout back but leaves the prefix unchanged. Equality and
 * hashing use only the three text fields, so tails with different prefixes compare equal.
 */
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Cam.Blocs.Welding
{
    public class CamWeldTail
    {
        #region Champs et propriétés métier
        private const string DefaultTailText = "DEFAULT_TAIL_TEXT";
        private CamWeldType prefixe;
        private string ndtInspection;
        private string processType;
        private string referenceText;
        /// <summary>
        /// A new tail starts with the TAIL prefix, the placeholder text in both the inspection and
        /// process fields, and an empty reference.
        /// </summary>
        public CamWeldTail()
        {
            prefixe = CamWeldType.TAIL;
            ndtInspection = DefaultTailText;
            processType = DefaultTailText;
            referenceText = "";
        }

        public CamWeldType Prefixe { get => prefixe; set => prefixe = value; }
        public string NdtInspection { get => ndtInspection; set => ndtInspection = value; }
        public string ProcessType { get => processType; set => processType = value; }
        public string ReferenceText { get => referenceText; set => referenceText = value; }
        #endregion

        /// <summary>
        /// Convertir une chaine de caractère en CamWeldTail
        /// </summary>
        public void Scanf(string buffer)
        {
            string[] datas;
            char[] separator = new char[1];

            separator[0] = ',';
            // The limit of four keeps any later commas inside the reference, so "0,A,B,C,D" gives
            // the reference "C,D". The first field is skipped, and the buffer needs at least four
            // fields.
            datas = buffer.Split(separator, 4);
            if(datas[1]!=null)
                ndtInspection = datas[1];

            if (datas[2] != null)
                processType = datas[2];

            if (datas[3] != null)
                referenceText = datas[3];
        }

        /// <summary>
        /// Convertir un CamWeldTail en chaine de caractère
        /// </summary>
        /// <param name="buffer"></param>
        public void Printf(ref string buffer)
        {
            buffer = string.Format("{0},{1},{2},{3}", (int)prefixe,
                                                     ndtInspection,
                                                     processType,
                                                     referenceText);
        }

        /// <summary>
        /// Convertir un CamWeldTail en chaine de caractère
        /// </summary>
        public override string ToString()
        {
            // Printf always assigns the buffer, so this null start value is never returned.
            string buffer = null;
            Printf(ref buffer);
            return buffer;
        }

        /// <summary>
        /// Fonction de comparaison de deux tails
        /// Fonction nécessaire pour le select
        /// </summary>
        /// <param name="obj">objet à comparer</param>
        /// <returns>vrai si les tails sont identiques</returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            CamWeldTail p = obj as CamWeldTail;
            if (p == null) return false;

            return ndtInspection == p.NdtInspection &&
                   processType == p.ProcessType &&
                   referenceText == p.ReferenceText;
        }
        public override int GetHashCode()
        {
            // Null fields hash as empty strings. Multiplying by 31 makes field order matter, and
            // unchecked lets the product wrap instead of throwing on overflow.
            return unchecked(((ndtInspection ?? "").GetHashCode() * 31 + (processType ?? "").GetHashCode()) * 31 + (referenceText ?? "").GetHashCode());
        }

    }
}
