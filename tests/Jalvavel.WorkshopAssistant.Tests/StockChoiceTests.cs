using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Model;
using Jalvavel.WorkshopAssistant.Forms;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The stock choice (which stock a part is taken from, when several match): one option stays ticked at a time, and
    /// OK keeps the ticked option as the part's stock. Its manager needs the running program's main screen and the part's
    /// bar rows come from the database, so the choice runs on the dialog's own form and the options it lists for a part.
    /// </summary>
    public class StockChoiceTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void One_option_stays_ticked_and_OK_keeps_it_as_the_part_stock()
        {
            var type = typeof(FormStockInfoManager);
            var manager = (FormStockInfoManager)FormatterServices.GetUninitializedObject(type);
            type.BaseType.BaseType.BaseType.BaseType.GetField("form", Private).SetValue(manager, new FormStockInfo());
            type.GetField("_resultList", Private).SetValue(manager, new PcsStockInfoList());
            var changed = type.GetMethod("onCheckedValueChanged", Private);
            var nodes = new InfoStockNode[3];
            for (int i = 0; i < nodes.Length; i++)
            {
                nodes[i] = new InfoStockNode(new StockInfo { Length = new ValvoNia.Base.Measurement(), ExpectedRemnantLength = new ValvoNia.Base.Measurement() });
                nodes[i].CheckedValueChanged += (CheckedValueChangedEventHandler)Delegate.CreateDelegate(typeof(CheckedValueChangedEventHandler), manager, changed);
                manager.Form.tvStockInfoList.Nodes.Add(nodes[i]);
            }

            nodes[2].CheckedValue = true;
            nodes[0].CheckedValue = true;
            Assert.Equal(new[] { true, false, false }, nodes.Select(n => n.CheckedValue));

            var part = new PcsStockInfo { PcsId = 7, StockInfos = nodes.Select(n => n.StockInfo).ToList() };
            type.GetField("_pcsStockInfos", Private).SetValue(manager, new[] { part });
            type.GetField("_pcsStockInfo", Private).SetValue(manager, part);
            type.GetField("iPcsInfo", Private).SetValue(manager, 0);
            type.GetField("_OkClicked", Private).SetValue(manager, true);
            type.GetMethod("OnNextPcsStockInfo", Private).Invoke(manager, null);

            Assert.Same(nodes[0].StockInfo, manager.ResultList[7].StockInfos.Single());
        }
    }
}
