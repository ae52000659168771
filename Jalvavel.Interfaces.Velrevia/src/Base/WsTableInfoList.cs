/*
 * Binding list of WsTableInfo in which both constructors hook AddingNew, so any row created
 * through AddNew, for example by a data grid, starts with WsId -1, the unset value that its
 * validation rejects.
 */
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using NormeLin;

namespace Jalvavel.Interfaces.Velrevia.Base
{
    public class WsTableInfoList : BindingList<WsTableInfo>
    {
        #region Constructor
        public WsTableInfoList() : base()
        {
            this.Initialize();
        }
        /// <summary>
        /// The finalizer detaches the handler that Initialize attached.
        /// </summary>
        ~WsTableInfoList()
        {
            this.AddingNew -= new System.ComponentModel.AddingNewEventHandler(this.WsTableInfoListAddingNew);
        }

        public WsTableInfoList(System.Collections.Generic.IList<WsTableInfo> list) : base(list)
        {
            this.Initialize();
        }
        private void Initialize()
        {
            this.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.WsTableInfoListAddingNew);
        }
        #endregion
        #region Event handling
        /// <summary>
        /// Setting NewObject here makes AddNew use this instance instead of building one with the
        /// parameterless constructor.
        /// </summary>
        private void WsTableInfoListAddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            e.NewObject = new WsTableInfo() { WsId = -1 };
        }
        #endregion
    }
}
