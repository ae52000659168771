/*
 * Holds a link's id, name, directory, WsName and SubContractingCpyId in backing fields, and
 * formats the first three as one line of text.
 */
using System;


namespace Jalvavel.Processes.Base.Nesting {
    public class LinkInfo {
        private Int32 linkId;
        private string linkName;
        private string linkDirectory;
        private string wsName;
        private Int32 subContractingCpyId;
        /// <summary>
        /// LinkId
        /// </summary>
        public Int32 LinkId { get => linkId; set => linkId = value; }
        public String LinkName { get => linkName; set => linkName = value; }
        public String LinkDirectory { get => linkDirectory; set => linkDirectory = value; }
        public String WsName { get => wsName; set => wsName = value; }
        public Int32 SubContractingCpyId { get => subContractingCpyId; set => subContractingCpyId = value; }

        /// <summary>
        /// The empty-string concat leaves the formatted text unchanged and Trim only strips outer
        /// whitespace; a null name or directory prints as empty quotes, e.g. Id=3 Name='' Path=''.
        /// </summary>
        public override string ToString() {
            return string.Concat("", string.Format("Id={0} Name='{1}' Path='{2}'",
                                          this.LinkId, this.LinkName, this.LinkDirectory)).Trim();
        }
    }
}
