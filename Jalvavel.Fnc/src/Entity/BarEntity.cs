/*
 * Represents one bar record as a head block followed by an ordered list of part blocks. It
 * serializes by appending a "$$$$" marker line, then the head's text, then each part's text in
 * list order.
 */
using System.Collections.Generic;
using System.Text;
using Jalvavel.Fnc.BarBlock;

namespace Jalvavel.Fnc.Entity
{
    public sealed class BarEntity
    {
        #region # Properties
        public BarHeadBlock Head
        {
            get { return _head; }
            set { _head = value; }
        }

        /// <summary>
        /// Returns the live list, so callers add parts here; the list is only ever created in the
        /// constructor.
        /// </summary>
        public List<IBarEntityBlock> PartCollection
        {
            get { return _partList; }
        }
        #endregion

        #region # Variable
        private BarHeadBlock _head;
        private List<IBarEntityBlock> _partList;
        #endregion

        public BarEntity()
        {
            _head = new BarHeadBlock();
            _partList = new List<IBarEntityBlock>();
        }

        public void Write(StringBuilder sb)
        {
            sb.AppendLine("$$$$");
            Head.Write(sb);
            if (PartCollection.Count > 0)
            {
                foreach (var partDef in PartCollection)
                {
                    partDef.Write(sb);
                }                
            }
        }
    }
}
