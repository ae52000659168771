/*
 * Pairs one ordering criterion with the priority level it is used at, and keeps its keyword text
 * and that keyword's translation for display; Text and TradText can be set only from this
 * assembly, while Priority and Value can be set from anywhere.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;

namespace Jalvavel.Forms.Plm.Palletizing.Interface
{
    public class PriorityType
    {
        private PriorityTypeCollection.ItemPriorityLevelName m_Priority;
        private PriorityTypeCollection.ItemPriorityCriteria m_Value;
        private string m_Text;
        private string m_TradText;

        public PriorityTypeCollection.ItemPriorityLevelName Priority { get { return this.m_Priority; } set { this.m_Priority = value; } }
        public PriorityTypeCollection.ItemPriorityCriteria Value { get { return this.m_Value; } set { this.m_Value = value; } }
        public string Text { get { return this.m_Text; } internal set { this.m_Text = value; } }
        public string TradText { get { return this.m_TradText; } internal set { this.m_TradText = value; } }

        public PriorityType(PriorityTypeCollection.ItemPriorityCriteria itemPriority, PriorityTypeCollection.ItemPriorityLevelName priority)
        {
            Value = itemPriority;
            // Text keeps the keyword found for the enum value and TradText the result of
            // translating that keyword, so both are fixed at construction.
            string text = Traduction.GetTradEnumKeyWord(itemPriority);
            this.TradText = Traduction.TradWord(text);
            this.Text = text;
            this.Priority = priority;
        }

    }


}
