using System;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Définition de ligne de donnée CNC pour les machines
    /// </summary>
    internal class CncDataLine : KissFileLine
    {
        /// <summary>
        /// Record identifier
        /// </summary>
        private FileLineId lineId;

        /// <summary>
        /// Contenu du CNC 
        /// </summary>
        private String data;

        /// <summary>
        /// Class pour les propriété public de la class CncDataLine
        /// </summary>
        public override FileLineId LineId { get => lineId; protected set => lineId = value; }
        public string Data { get => data; set => data = value; }

        /// <summary>
        ///  Initializes a new instance of the <see cref="CncDataLine"/> class.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="rawData"></param>
        public CncDataLine(KissFile file, string rawData) : base(file, rawData)
        {
            // The only field is at position 1, and the post-increment leaves pos unused
            // afterwards.
            int pos = 1;
            this.LineId = FileLineId.C;
            // CNC content is optional, so a part may have no C lines at all.
            this.IsMandatory = false; //il peut y avoir pas de ligne de contenu

            this.Data = GetLineValue(pos++);
        }

        public override void Check()
        {
            //check mandatory fields
            if (String.IsNullOrWhiteSpace(this.Data))
            {
                this.File.SetInvalidFile(this.LineId, "Data is mandatory");
            }

            // Data may be at most 254 characters.
            if (this.Data?.Length > 254)
            {
                this.File.SetInvalidFile(this.LineId, "Data  length exceeds 254 char", this.Data);
            }

            // A C line belongs to the most recent D line read before it. Without an earlier D line
            // the file is invalid and the data is not attached to anything.
            var det = this.File.GetPreviousLines(FileLineId.D);

            if (det == null || det.Count == 0)
            {
                this.File.SetInvalidFile(this.LineId, "Line " + this.LineId + " is not declared after a part line ");
            }
            else
            {
                (det[det.Count - 1] as DetailLine).CncDatas.Add(this);
            }



        }
    }
}
