using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Stock;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ArticlesListTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // A sub-screen that closes itself once shown, noting whether its opener's bindings were suspended meanwhile.
        public sealed class SubScreen : ManagedForm
        {
            private readonly UserControl control = new UserControl { MinimumSize = new Size(200, 100) };
            public bool SuspendedWhileOpen;
            public Function Rights;

            public SubScreen(BindingSource openerSource)
            {
                control.VisibleChanged += (s, e) =>
                {
                    if (control.Visible)
                        control.BeginInvoke(new Action(() =>
                        {
                            SuspendedWhileOpen = openerSource.IsBindingSuspended;
                            SpDisposing?.Invoke(this, EventArgs.Empty);
                        }));
                };
            }

            public bool IsLoad => true;
            public string StateString => "";
            public string Titre => "Sous-écran";
            public string Name => Titre;
            public ButtonItem BtnTools { get; } = new ButtonItem();
            public bool HaveTools => false;
            public Icon Icon => null;
            public string TradTitre => Titre;
            public RibbonToolPanel RibbonToolPanel => null;
            public Function Function => Rights;
            public ManagedForm ParentForm { get; set; }
#pragma warning disable 67
            public event EventHandler Loaded;
            public event EventHandler Disposed;
            public event StateStringChangedEventHandler StateStringChanged;
            public event StartProgressBarHandler StartProgressBar;
            public event EventHandler EndProgressBar;
            public event EventHandler PerformStep;
            public event EventHandler SpDisposing;
            public event ProgressChangedEventHandler ProgressChanged;
            public event EventHandler Closed;
            public event EventHandler QueryShowMessagerie;
#pragma warning restore 67
            public void SetUseToolsMenu(bool bValue) { }
            public void SetDroits(Function function) { Rights = function; }
            public DotNetBarManager GetBarManager() => null;
            public UserControl GetUserControl() => control;
            public bool Dispose() => true;
            public void Load() { }
            public void DisableDeleteNextInput() { }
            public void CloseAction() { }
            public void SetModal() { }
            public void SetCle0Focus() { }
            public void SetCle0(string sText) { }
            public void SetCle0(string sText, bool lockValue) { }
            public void SetCle0(string sText, int iId) { }
            public void SetCle0(string sText, int iId, bool lockValue) { }
            public void SetCle1Focus() { }
            public void SetCle1(string sText) { }
            public void SetCle1(string sText, bool lockValue) { }
            public void SetCle1(string sText, int iId) { }
            public void SetCle1(string sText, int iId, bool lockValue) { }
        }

        // The articles list (a FormStandardManager; its FormStandard cannot be created under Mono) opens a function's
        // screen modally with suspendBinding: the list's bindings are suspended while it is open and resumed once it closes.
        [Fact]
        public void A_sub_screen_opens_modally_with_the_list_bindings_suspended_until_it_closes()
        {
            var manager = (FormStockArtManager)FormatterServices.GetUninitializedObject(typeof(FormStockArtManager));
            var source = new BindingSource { DataSource = new List<string> { "article" } };
            Type type = typeof(FormStockArtManager);
            while (type.GetField("_bindingSources", Private) == null)
                type = type.BaseType;
            type.GetField("_bindingSources", Private).SetValue(manager, new List<BindingSource> { source });
            var function = new Function { TypeFunction = typeof(SubScreen), Parameter = new object[] { source }, bModification = true };

            // OpenModalFunction builds the screen through the function, as the ribbon does.
            MethodInfo open = type.GetMethod("OpenModalFunction", Private);
            open.Invoke(manager, new object[] { function, true });

            var screen = (SubScreen)type.GetField("openedForm", Private).GetValue(manager);
            Assert.Same(manager, screen.ParentForm);
            Assert.True(screen.Rights.bModification);
            Assert.True(screen.SuspendedWhileOpen);
            Assert.False(source.IsBindingSuspended);
        }
    }
}
