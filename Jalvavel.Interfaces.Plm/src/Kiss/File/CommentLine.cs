namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Définition de ligne de commentaire
    /// </summary>
    internal class CommentLine : KissFileLine
    {
        /// <summary>
        /// Record identifier.
        /// </summary>
        private FileLineId lineid;

        /// <summary>
        /// Properties public pour accéder aux valeurs de la classe CommentLine
        /// </summary>
        public override FileLineId LineId { get => lineid; protected set => lineid = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommentLine"/> class.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="rawData"></param>
        public CommentLine(KissFile file, string rawData) : base(file, rawData)
        {
            // A comment record carries no fields, so the raw data is never split into values.
            this.LineId = FileLineId.Comment;
            this.IsMandatory = false;
        }  

        /// <summary>
        /// Check the rules of all fields
        /// </summary>
        public override void Check()
        {
          //no test
            
        }
    }
}
