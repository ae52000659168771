// Stand-in for DlhSoft.Windows.Controls.Pert.NetworkDiagramItem of the DlhSoft PERT chart library (not served by any
// registry): a node of a network diagram, with its effort, its predecessors and its critical-path dates.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace DlhSoft.Windows.Controls.Pert
{
    public class NetworkDiagramItem : DependencyObject, INotifyPropertyChanged
    {
        private object content;
        private string displayedText;
        private TimeSpan effort;
        private bool isMilestone;
        private TimeSpan slack;
        private DateTime earlyStart, earlyFinish, lateStart, lateFinish;
        private int displayedRowIndex, displayedColumnIndex;

        public NetworkDiagramItem()
        {
            Predecessors = new ObservableCollection<NetworkPredecessorItem>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object Content { get { return content; } set { content = value; OnPropertyChanged(nameof(Content)); } }

        public string DisplayedText { get { return displayedText; } set { displayedText = value; OnPropertyChanged(nameof(DisplayedText)); } }

        public TimeSpan Effort { get { return effort; } set { effort = value; OnPropertyChanged(nameof(Effort)); } }

        public bool IsMilestone { get { return isMilestone; } set { isMilestone = value; OnPropertyChanged(nameof(IsMilestone)); } }

        public TimeSpan Slack { get { return slack; } set { slack = value; OnPropertyChanged(nameof(Slack)); } }

        public DateTime EarlyStart { get { return earlyStart; } set { earlyStart = value; OnPropertyChanged(nameof(EarlyStart)); } }

        public DateTime EarlyFinish { get { return earlyFinish; } set { earlyFinish = value; OnPropertyChanged(nameof(EarlyFinish)); } }

        public DateTime LateStart { get { return lateStart; } set { lateStart = value; OnPropertyChanged(nameof(LateStart)); } }

        public DateTime LateFinish { get { return lateFinish; } set { lateFinish = value; OnPropertyChanged(nameof(LateFinish)); } }

        public int DisplayedRowIndex { get { return displayedRowIndex; } set { displayedRowIndex = value; OnPropertyChanged(nameof(DisplayedRowIndex)); } }

        public int DisplayedColumnIndex { get { return displayedColumnIndex; } set { displayedColumnIndex = value; OnPropertyChanged(nameof(DisplayedColumnIndex)); } }

        public ObservableCollection<NetworkPredecessorItem> Predecessors { get; set; }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() { return displayedText ?? (content == null ? string.Empty : content.ToString()); }
    }
}
