/*
 * Defines the data passed with progress and cutting events, and a collection that stores cut-part
 * definitions keyed by their Guid. CutEventArgs wraps a CutPartDefs collection and exposes it only
 * through a Guid lookup and an array copy.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace NormeLin.Plm.LinearAuto
{
    public class ProcessTimeEventArgs : EventArgs
    {
        private double percent;
        private string text;
        public double Percent { get { return percent; } }
        public string Text { get { return text; } }
        /// <summary>
        /// Text stays null when only a percent is given.
        /// </summary>
        public ProcessTimeEventArgs(double percent)
        {
            this.percent = percent;
        }
        public ProcessTimeEventArgs(string text,double percent):this(percent)
        {
            this.text = text;
        }
    }
    public class CutEventArgs : EventArgs
    {
        private CutPartDefs cutParts;
        /// <summary>
        /// Uses the KeyedCollection lookup, which throws KeyNotFoundException for an unknown Guid.
        /// </summary>
        public CutPartDef this[Guid guid] { get { return cutParts[guid]; } }
        public CutEventArgs(CutPartDefs cutParts)
        {
            // A null collection is rejected, so the indexer and GetCutList never dereference null.
            if (cutParts == null) throw new ArgumentNullException();
            this.cutParts = cutParts;
        }
        public CutPartDef[] GetCutList()
        {
            // Returns a new array in insertion order.
            return this.cutParts.ToArray();
        }
    }
    public class CutPartDefs : KeyedCollection<Guid,CutPartDef>
    {
        public CutPartDefs() { }
        /// <summary>
        /// Keys each item by its own Guid, so adding two definitions with the same Guid throws
        /// ArgumentException.
        /// </summary>
        protected override Guid GetKeyForItem(CutPartDef item)
        {
            if (item == null) throw new ArgumentNullException();
            return item.Guid;
        }
    }
    public partial class CutPartDef
    {
        private LinearNestingItemAuto item;
        private Nestdet.Nestdet_Row part;
        private Guid guid;
        private LinearNestingItemAuto.PartCut[] partCuts;
        public LinearNestingItemAuto Item { get => item; private set => item = value; }
        public Plm.Nestdet.Nestdet_Row Part { get => part; private set => part = value; }
        public Guid Guid { get => guid; private set => guid = value; }
        public LinearNestingItemAuto.PartCut[] PartCuts { get => partCuts; private set => partCuts = value; }
        /// <summary>
        /// Arguments are stored unchecked, and the private setters leave them fixed once
        /// constructed.
        /// </summary>
        public CutPartDef(LinearNestingItemAuto item, Guid guid, Nestdet.Nestdet_Row part, LinearNestingItemAuto.PartCut[] partCuts)
        {
            this.Item = item;
            this.Guid = guid;
            this.Part = part;
            this.PartCuts = partCuts;
        }
    }
}
