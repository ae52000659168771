/*
 * A tree node that carries a database ID, a Level, a parent ID and parent name, and a product
 * flag. Every constructor chains into the six-argument one, which sets the text, name and image
 * and hides the expand button on the Element_0 level. Later changes to Level move the image index
 * to match.
 */
using ElnoRa.Graphics;
using ElnoRa;
using ValvoNia.UI;
using ZalneBex;
using NormeLin;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using DevComponents.AdvTree;

namespace ElnoRa.Data
{
    public class SpNodeLevel: SpNode
    {
        private int m_iID;
        private Level m_Level;
        private int m_iParentID;
        private string m_sParentNom;
        private bool m_bProduct;

        public bool IsProduct
        {
            get
            {
                return m_bProduct;
            }
            set
            {
                m_bProduct = value;
            }
        }

        public int ID
        {
            get
            {
                return m_iID;
            }
            set
            {
                m_iID = value;
            }
        }
        public Level Level
        {
            get
            {
                return m_Level;
            }
            set
            {
                m_Level = value;
                // The image list index follows the Level enum value, so a level whose value is 2
                // shows image 2.
                ImageIndex = (int)m_Level;
            }
        }
        public int ParentID
        {
            get
            {
                return m_iParentID;
            }
            set
            {
                m_iParentID = value;
            }
        }
        public string ParentNom
        {
            get
            {
                return m_sParentNom;
            }
            set
            {
                m_sParentNom = value;
            }
        }
        /// <summary>
        /// Default node: empty text, ID -1, level and image -1, parent ID -1 and an empty parent
        /// name.
        /// </summary>
        public SpNodeLevel(): this("", -1, (Level)(-1), -1, -1, "")
        {
        }
        public SpNodeLevel(string text, int id, Level level): this(text, id, level, (int)level, -1, "")
        {
        }
        public SpNodeLevel(string text, int id, Level level, int parentID, string parentNom) : this(text, id, level, (int)level, parentID, parentNom)
        {
		}
        public SpNodeLevel(string text, int id, Level level, int imageIndex) : this(text, id, level, imageIndex, -1, "")
		{
        }
        /// <summary>
        /// Fields are set directly rather than through the Level property, so an explicit
        /// imageIndex is kept even when it differs from (int)level; the shorter overloads pass
        /// (int)level.
        /// </summary>
        public SpNodeLevel(string text, int id, Level level, int imageIndex, int parentID, string parentNom)
		{
            base.Text = text;
            Expanded = false;
            m_iID = id;
            m_Level = level;
            ImageIndex = imageIndex;
            m_sParentNom = parentNom;
            Name = text;
            m_iParentID = parentID;
            // Element_0 nodes get no expand button, while every other level shows one even before
            // children are added.
            if (level == Level.Element_0)
            {
                ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            }
            else
            {
                ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
            }
        }
        /// <summary>
        /// Keeps Name equal to Text, as the constructor does.
        /// </summary>
        public void SetNodeText(string Text)
        {
            base.Text = Text;
            Name = Text;
        }
        public void SetNodeImageIndex(int ImageIndex)
        {
            base.ImageIndex = ImageIndex;
        }
        /// <summary>
        /// Goes through the Level property so the image index is updated as well, unlike
        /// SetNodeImageIndex, which leaves Level untouched.
        /// </summary>
        public void SetNodeLevel(Level Level)
        {
            this.Level = Level;
        }
    }
}
