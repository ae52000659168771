using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DlhSoft.Windows.Controls.Pert;
using ElnoRa.Printing;
using ValvoNia.Base;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex.Plan.Network
{
    /// <summary>
    /// Wrapper WPF de l'objet "WpfNetworkDiagramView".
    /// </summary>
    [Description("Wrapper WPF de l'objet \"WpfNetworkDiagramView\".")]
    [DesignTimeVisible(true)]
    public class NetworkDiagramView : WpfHostControl<WpfNetworkDiagramViewUserControl, DlhSoft.Windows.Controls.Pert.NetworkDiagramView>, ICustomTradItem,
        IPrintable
    {
        /// <summary>
        /// Obtient ou définit le contexte de données.
        /// </summary>
        public object DataContext
        {
            get => WpfControl.DataContext;
            set => WpfControl.DataContext = value;
        }

        /// <summary>
        /// Obtient une collection de sous-éléments d'un diagramme.
        /// </summary>
        public ObservableCollection<NetworkDiagramItem> Items
        {
            get => WpfControl.Items;
            set => WpfControl.Items = value;
        }

        /// <summary>
        /// Indique que l'utilisateur à double cliquer sur une tache.
        /// </summary>
        [Browsable(true)]
        [Description("Indique que l'utilisateur à double cliquer sur une tache.")]
        [Category("SelbeRel")]
        public event NetworkDiagramItemEventHandler TaskDoubleClic;

        ///<inheritdoc />
        public NetworkDiagramView() : base()
        {
        }

        /// <summary>
        /// Gère le double clic de l'utilisateur sur une tâche.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTaskPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Ensures this is not a click on the scrollbar area.
            Point position = e.GetPosition(WpfControl);
            // Points outside the control's actual size are ignored. The checks use >=, so a point
            // exactly at ActualWidth or ActualHeight counts as outside.
            if (position.X < 0 || position.X >= WpfControl.ActualWidth ||
                position.Y < 0 || position.Y >= WpfControl.ActualHeight) return;

            if (!(e.OriginalSource is FrameworkElement element)) return;
            object data = element.DataContext;
            // An element with no data context stops here unless it is a Panel. In every case, only
            // NetworkDiagramItem data raises the event.
            if (!(element is Panel) && data == null) return;

            if (data is NetworkDiagramItem task) OnTaskDoubleClic(task);
        }
        /// <summary>
        /// Met en évidence ou non une tâche du chemin critique.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="value"></param>
        private void SetTaskIsCriticalPathHighlighted(NetworkDiagramItem task, bool value)
        {
            // A new red brush is created on each call. When value is false, the control's default
            // ShapeStroke is restored.
            SolidColorBrush hoverColor = new SolidColorBrush(Colors.Red);
            DlhSoft.Windows.Controls.Pert.NetworkDiagramView.SetShapeStroke(task, value ? hoverColor : WpfControl.ShapeStroke);
        }

        /// <summary>
        /// Modifie la valeur critique d'une dependance.
        /// </summary>
        /// <param name="dependency"></param>
        /// <param name="value"></param>
        private void SetDependencyIsCriticalPathHighlighted(NetworkPredecessorItem dependency, bool value)
        {
            // Same rule as for tasks: red when highlighted, otherwise the control's default
            // DependencyLineStroke.
            SolidColorBrush? c = new SolidColorBrush(Colors.Red);
            DlhSoft.Windows.Controls.Pert.NetworkDiagramView.SetDependencyLineStroke(dependency, value ? c : WpfControl.DependencyLineStroke);
        }

        /// <inheritdoc />
        protected override WpfNetworkDiagramViewUserControl OnControlBuilding(Type? type)
        {
            WpfNetworkDiagramViewUserControl wpfControl = base.OnControlBuilding(type);
            // The preview (tunnelling) event is used so the double click is seen before the inner
            // diagram handles it.
            wpfControl.PreviewMouseDoubleClick += new MouseButtonEventHandler(OnTaskPreviewMouseDoubleClick);


            return wpfControl;
        }

        /// <inheritdoc />
        protected override void OnControlDisposing(WpfNetworkDiagramViewUserControl? wpfControl)
        {
            // This detaches the handler attached in OnControlBuilding, so the control stops
            // calling back into this wrapper.
            wpfControl.PreviewMouseDoubleClick -= OnTaskPreviewMouseDoubleClick;
        }


        /// <summary>
        /// Permet de declancher un evnement lorsque l'utilisateur à double cliquer sue une tâche.
        /// </summary>
        /// <param name="task">La tâche double cliquer</param>
        protected virtual void OnTaskDoubleClic(NetworkDiagramItem task)
        {
            // With no subscribers, nothing is raised.
            if (TaskDoubleClic != null)
                TaskDoubleClic(this, new NetworkDiagramItemEventArgs(task));
        }

        /// <summary>
        /// False means translation does not descend into sub-items; DoTrad sets the legend texts
        /// itself.
        /// </summary>
        bool ICustomTradItem.TradSubItems => false;

        void ICustomTradItem.DoTrad()
        {
            // Each legend label is translated from its French source word, and the result is
            // treated as non-null.
            WpfControl.EarlyStartLegendContent = Traduction.TradWord("Début au plus tôt")!;
            WpfControl.SlackLegendContent = Traduction.TradWord("Marge totale")!;
            WpfControl.DisplayedTextLegendContent = Traduction.TradWord("Nom Tache + \n Durée")!;
            WpfControl.LateFinishLegendContent = Traduction.TradWord("Fin au plus tard")!;
            WpfControl.EffortLegendContent = Traduction.TradWord("Charge")!;
            WpfControl.EarlyFinishLegendContent = Traduction.TradWord("Fin au plus tôt")!;
            WpfControl.LateStartLegendContent = Traduction.TradWord("Début au plus tard")!;
        }

        public System.Windows.Documents.DocumentPaginator GetDocumentPaginator(double margesTop, double margesBottom, double margesLeft, double margesRight)
        {
            // The margin arguments are not used; the paginator is built from the diagram control
            // alone.
            return new DlhSoft.Windows.Controls.Pert.NetworkDiagramView.DocumentPaginator(WpfControl);
        }

        /// <summary>
        /// Permet de mettre en evidence un claimin critique.
        /// </summary>
        /// <param name="value">La valeur qui traduit l'on veux mettre en evidence le claimin critique</param>
        public void HighlightCriticalPath(bool value)
        {
            // With no managed items, there is nothing to highlight or reset.
            if (WpfControl.ManagedItems == null) return;
            // Layout is brought up to date before the critical items and dependencies are queried.
            WpfControl.UpdateLayout();
            if(value)
            {
                // Every task and dependency is first reset to the default stroke, so items that
                // are no longer critical lose their red outline before the current critical path
                // is painted.
                foreach(NetworkDiagramItem item in WpfControl.ManagedItems)
                {
                    SetTaskIsCriticalPathHighlighted(item, false);
                    if(item.Predecessors != null)
                    {
                        foreach(NetworkPredecessorItem dependency in item.Predecessors)
                        {
                            SetDependencyIsCriticalPathHighlighted(dependency, false);
                        }
                    }
                    
                }
                // This runs after the reset, so only the critical path currently reported ends up
                // red.
                foreach (NetworkDiagramItem item in WpfControl.GetCriticalItems()) SetTaskIsCriticalPathHighlighted(item, true);
                foreach (NetworkPredecessorItem dependency in WpfControl.GetCriticalDependencies())
                    SetDependencyIsCriticalPathHighlighted(dependency, true);
            }
            else
            {
                // Turning highlighting off resets every task and dependency to the default stroke.
                foreach (NetworkDiagramItem item in WpfControl.ManagedItems)
                {
                    SetTaskIsCriticalPathHighlighted(item, false);
                    if (item.Predecessors != null)
                        foreach (NetworkPredecessorItem dependency in item.Predecessors)
                            SetDependencyIsCriticalPathHighlighted(dependency, false);
                }
            }
        }
    }
}
