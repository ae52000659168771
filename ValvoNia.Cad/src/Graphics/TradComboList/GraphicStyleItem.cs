/*
 * Wraps a GraphicStyle as a TradComboList item whose Value is the enum's integer and whose Text is
 * the translation of the enum's keyword.
 */
namespace ValvoNia.Cad.Graphics.TradComboList
{
    public class GraphicStyleItem : ValvoNia.Base.TradComboListItem
    {
        GraphicStyle _GraphicStyle;

        public GraphicStyle GraphicStyle { get => _GraphicStyle; set => _GraphicStyle = value; }


        public GraphicStyleItem() : base()
        {

        }

        /// <summary>
        /// Internal, so only this assembly builds items from a style; the public parameterless
        /// constructor leaves GraphicStyle at the enum's default value.
        /// </summary>
        internal GraphicStyleItem(GraphicStyle graphicStyle)
            : this()
        {
            _GraphicStyle = graphicStyle;
            this.Value = (int)graphicStyle;
            this.Text = Base.Traduction.TradWord(Base.Traduction.GetTradEnumKeyWord(graphicStyle));
        }
    }

}
