/*
 * Base tree node that wraps one view item of type T, ties its event subscriptions to that item and
 * shows the item's check results on the node's second cell. Equality between nodes compares node
 * type first, then non-empty keys, and only then falls back to the virtual typed Equals that
 * subclasses override. HandleEvents and UnhandleEvents pair the subscriptions to the item's
 * PropertyChanged and PropertyChecked events, and Dispose removes them before the base disposes.
 * Check asks the item to validate itself, and ShowErrors turns the recorded errors into an icon
 * and a colored tooltip.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Windows.Forms;
using devDept.Geometry;

namespace Jalvavel.Forms.Plm.Drafter
{
    public abstract class Cam3DNode<T> : DrafterNode, ICam3DNode, IEquatable<Cam3DNode<T>> where T : ICam3DView
    {
        protected T item;
        public virtual T Item { get { return item; } set { item = value; } }

        /// <summary>
        /// Non-generic view of Item, so code that holds only the ICam3DNode interface can reach the
        /// wrapped view.
        /// </summary>
        public ICam3DView ItemView { get { return Item; } }

        /// <summary>
        /// The tooling argument defaults to the zero value of ToolingType; the item is written
        /// straight to the field, so the virtual Item setter is not called here.
        /// </summary>
        public Cam3DNode(T item, ICam3DNode parentNode = null, ToolingType tooling = default(ToolingType)) : base(parentNode, tooling)
            => this.item = item;

        #region ...
        /// <summary>
        /// Both null counts as equal and one null as not equal, and nodes of different Type never
        /// match. When both keys are non-empty the keys alone decide, so two distinct node objects
        /// that both have the key "A" are equal. Otherwise the typed Equals decides, and in this
        /// base it returns false.
        /// </summary>
        public static bool operator ==(Cam3DNode<T> left, Cam3DNode<T> right)
        {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;
            if (left.Type != right.Type) return false;
            if (!string.IsNullOrEmpty(left.Key) && !string.IsNullOrEmpty(right.Key)) return left.Key == right.Key;
            return left.Equals(right);
        }
        public static bool operator !=(Cam3DNode<T> left, Cam3DNode<T> right)
        {
            return !(left == right);
        }
        /// <summary>
        /// Subclasses override this to compare their own content; it is reached only when the types
        /// match and at least one key is empty.
        /// </summary>
        public virtual bool Equals(Cam3DNode<T> other)
        {
            return false;
        }

        /// <summary>
        /// Goes through the == operator, so an object of any other class is never equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null) return false;
            return (other is Cam3DNode<T>) && this == (Cam3DNode<T>)other;
        }

        public override int GetHashCode() { return base.GetHashCode(); }
        #endregion

        /// <summary>
        /// Unsubscribes from the item first, so the item's events no longer call into this node
        /// once it is disposed; the image key is cleared as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnhandleEvents();
            ImageKey = string.Empty;
            base.Dispose(disposing);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Nothing is subscribed when Item is null.
            if (Item != null) Item.PropertyChanged += PropertyChanged;
            if (Item != null) Item.PropertyChecked += PropertyChecked;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            if (Item != null) Item.PropertyChanged -= PropertyChanged;
            if (Item != null) Item.PropertyChecked -= PropertyChecked;
        }

        public override void Check()
        {
            // Validation is left to the item, and a node with no item does nothing.
            if (Item != null) Item.CheckView();
        }

        public  override void ShowErrors()
        {
            // level is the severity returned by HasErrors and selects a red tooltip with a
            // translated "Erreur" header or a yellow one with "Avertissement".
            if(HasErrors(out var level))
            {
                Cells[1].Images.Image = Treeview.ImageList.Images["error16.png"];
                var superTooltipInfo = new DevComponents.DotNetBar.SuperTooltipInfo();
                superTooltipInfo.Color = level == CheckingErrorType.Error ?
                    DevComponents.DotNetBar.eTooltipColor.Red : DevComponents.DotNetBar.eTooltipColor.Yellow;
                superTooltipInfo.HeaderText = level == CheckingErrorType.Error ?
                    ValvoNia.Base.Traduction.TradWord("Erreur") : ValvoNia.Base.Traduction.TradWord("Avertissement");
                superTooltipInfo.FooterText = string.Empty;
                superTooltipInfo.FooterImage = Treeview.ImageList.Images["error16.png"];
                // When any error-level entry exists, the footer shows only the first such entry
                // met while enumerating the keys, as "> name : message", where name is the
                // translated display name that Cam3DHelper returns for that key on Item.
                if (HasErrors(CheckingErrorType.Error))
                {
                    foreach (var key in errors.Keys)
                    {
                        var err = errors[key];
                        if (err.Item1 != CheckingErrorType.Error) continue;
                        var name = ValvoNia.Base.Traduction.TradWord(Cam3DHelper.GetDisplayNameAttribute(Item, key));
                        superTooltipInfo.FooterText = "> "+name+" : "+err.Item2;
                        break;
                    }
                }
                else
                {
                    // With no errors, every warning entry is appended one per line, so two
                    // warnings give "> a : m1", a newline, then "> b : m2".
                    foreach (var key in errors.Keys)
                    {
                        var warning = errors[key];
                        if (warning.Item1 != CheckingErrorType.Warning) continue;
                        if (!string.IsNullOrEmpty(superTooltipInfo.FooterText)) superTooltipInfo.FooterText += Environment.NewLine;
                        var name = ValvoNia.Base.Traduction.TradWord(Cam3DHelper.GetDisplayNameAttribute(Item, key));
                        superTooltipInfo.FooterText += "> " + name + " : " + warning.Item2;
                    }
                }
                // The tooltip is attached to the second cell's tooltip provider through the part
                // node's SuperTooltip.
                PartNode.SuperTooltip.SetSuperTooltip(((ElnoRa.SpCell)Cells[1]).CellSuperTooltipProvider, superTooltipInfo);
                return;

            }
            // With no errors, the cell icon is reset and the tooltip is removed by passing null.
            Cells[1].Images.ResetImage();
            PartNode.SuperTooltip.SetSuperTooltip(((ElnoRa.SpCell)Cells[1]).CellSuperTooltipProvider, null);
        }
        
    }
}
