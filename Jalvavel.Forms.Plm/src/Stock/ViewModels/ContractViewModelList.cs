/*
 * Groups contract view models in a list that can be flagged read-only and carries mandatory field
 * names, linking each inserted item back to the list.
 */
using ValvoNia.Base.Attributes;
using ZalneBex.Base;
using ZalneBex.ProjectManager;
using ValvoNia.Base.Data;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Collections;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class ContractViewModelList : ViewModelObjectList<ContractViewModel, IContractDto>
    {
        private readonly bool m_ready_only;
        internal List<string> mandatoryFields = new List<string>();
        public bool IsReadOnly => m_ready_only;

        public ContractViewModelList(bool readOnly = false)
        {
            m_ready_only = readOnly;
        }

        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        /// <summary>
        /// Links the item to this list before the base insert.
        /// </summary>
        protected override void InsertItem(int index, ContractViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        internal static ContractViewModelList ToViewModelObjectList(IEnumerable<IContractDto> dtoList, bool readOnly = false)
        {
            ContractViewModelList list = null;
            if (dtoList != null)
            {
                // Unlike the contact and certificate lists, an empty sequence yields null rather
                // than an empty list. An empty array therefore gives null, while two DTOs give a
                // two-item list.
                if(dtoList.Any())
                {
                list = new ContractViewModelList(readOnly);
                foreach (var dto in dtoList)
                {
                    list.Add(new ContractViewModel(dto));
                }
                }
            }
            return list;
        }
    }
}
