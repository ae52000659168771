/*
 * Declares, inside the partial typed data set CamDataSet that CamReader fills, the event-argument
 * type for BAR_LIST row changes. It also declares handler delegates for row-change events on the
 * BAR_LIST, MSGALL, POINT, PROD_TIME and RTM tables.
 */
namespace Jalvavel.RabbitMQ.Model.CamReader
{
    public partial class CamDataSet : global::System.Data.DataSet
    {
        public partial class BAR_LISTRowChangeEvent : global::System.EventArgs
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action
            {
                get
                {
                    return this.ahg;
                }
            }
        }

        /// <summary>
        /// Each handler delegate takes the sender and the row-change argument type belonging to its
        /// own table.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void BAR_LISTRowChangeEventHandler(object sender, BAR_LISTRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void MSGALLRowChangeEventHandler(object sender, MSGALLRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void POINTRowChangeEventHandler(object sender, POINTRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PROD_TIMERowChangeEventHandler(object sender, PROD_TIMERowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void RTMRowChangeEventHandler(object sender, RTMRowChangeEvent e);
    }
}

#pragma warning restore 1591
