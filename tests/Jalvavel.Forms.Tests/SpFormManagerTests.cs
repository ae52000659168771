using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Tests
{
    public class SpFormManagerTests
    {
        private sealed class Screen : ManagedForm
        {
            private readonly UserControl control = new UserControl { MinimumSize = new Size(300, 200) };
            public bool AllowClose = true;
            public int DisposeCalls;

            public bool IsLoad => true;
            public string StateString => "";
            public string Titre { get; set; }
            public string Name => Titre;
            public ButtonItem BtnTools { get; } = new ButtonItem();
            public bool HaveTools => false;
            public Icon Icon => null;
            public string TradTitre => Titre;
            public RibbonToolPanel RibbonToolPanel => null;
            public Function Function => null;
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
            public void SetDroits(Function function) { }
            public DotNetBarManager GetBarManager() => null;
            public UserControl GetUserControl() => control;
            public bool Dispose()
            {
                DisposeCalls++;
                return AllowClose;
            }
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

        [Fact]
        public void A_new_screen_takes_the_place_of_the_hosted_one_which_is_disposed()
        {
            var manager = new SpFormManager<SpForm>();
            var first = new Screen { Titre = "Premier" };
            var second = new Screen { Titre = "Second" };
            manager.Load();

            manager.PositionneEtAfficheForm(first);
            manager.PositionneEtAfficheForm(second);

            Assert.Equal(1, first.DisposeCalls);
            Assert.Equal("Second", manager.Form.Text);
            Assert.Same(manager.Form, second.GetUserControl().Parent);
            Assert.Equal(DockStyle.Fill, second.GetUserControl().Dock);
            Assert.False(manager.Form.ShowIcon);
            manager.Dispose();
        }

        [Fact]
        public void A_screen_that_refuses_to_close_keeps_the_window_open()
        {
            var manager = new SpFormManager<SpForm>();
            var screen = new Screen { Titre = "Saisie", AllowClose = false };
            manager.Load();
            manager.PositionneEtAfficheForm(screen);
            manager.Show();

            manager.Close();

            Assert.Equal(1, screen.DisposeCalls);
            Assert.True(manager.Form.Visible);

            screen.AllowClose = true;
            manager.Close();
            Assert.True(manager.Form == null || !manager.Form.Visible);
        }
    }
}
