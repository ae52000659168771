using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using Jalvavel.WorkshopAssistant.Modules;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The module list the menu and the main window open modules through: a pressed function key
    /// or a scanned barcode action reaches the module that carries that key.
    /// </summary>
    public class ModuleItemListTests
    {
        private static ModuleItem Module(WorkshopAssistantModule type, ActionFunctionKey key)
        {
            return new ModuleItem(type, type.ToString(), c => true, c => true, c => null, eMetroTileColor.Default, null, key, false);
        }

        private static ModuleItemList MainWindowModules()
        {
            // As the main window registers them: feedback on F2, shipping on F3, workshop activity on F4, settings on F12.
            var list = new ModuleItemList();
            list.Add(Module(WorkshopAssistantModule.Feedback, ActionFunctionKey.F2));
            list.Add(Module(WorkshopAssistantModule.Packaging, ActionFunctionKey.F3));
            list.Add(Module(WorkshopAssistantModule.WsActivity, ActionFunctionKey.F4));
            list.Add(Module(WorkshopAssistantModule.Options, ActionFunctionKey.F12));
            return list;
        }

        [Fact]
        public void KeysAndBarcodeActionsReachTheModuleOfTheirFunctionKey()
        {
            var list = MainWindowModules();

            Assert.Equal(WorkshopAssistantModule.Feedback, list.GetBykeyCode(Keys.F2).Type);
            Assert.Equal(WorkshopAssistantModule.Options, list.GetBykeyCode(Keys.F12).Type);
            // A scanned "pause" goes where F3 goes, a scanned "stop" where F2 goes.
            Assert.Equal(WorkshopAssistantModule.Packaging, list.GetByBarCodeAction(ProdFbkBarcodeAction.PauseWork).Type);
            Assert.Equal(WorkshopAssistantModule.Feedback, list.GetByBarCodeAction(ProdFbkBarcodeAction.Stop).Type);
            Assert.Equal(WorkshopAssistantModule.WsActivity, list.GetByBarCodeAction(ProdFbkBarcodeAction.Final_Good).Type);
            // No module on F1, and an unmapped key or action finds none either.
            Assert.Null(list.GetBykeyCode(Keys.F1));
            Assert.Null(list.GetBykeyCode(Keys.Shift | Keys.F2));
            Assert.Null(list.GetByBarCodeAction(ProdFbkBarcodeAction.Validate));
        }

        [Fact]
        public void AModuleNeedsAType_AndATypeIsListedOnce()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => Module(WorkshopAssistantModule.Null, ActionFunctionKey.F1));

            var list = MainWindowModules();
            Assert.Throws<ArgumentException>(() => list.Add(Module(WorkshopAssistantModule.Feedback, ActionFunctionKey.F5)));
        }
    }
}
