/*
 * Defines the root of an XML-serialized graphics configuration, a list of manager configurations
 * written as a Managers array inside a GraphicConfiguration root element.
 */
using System.ComponentModel.Design;
using System.Runtime;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
namespace ValvoNia.UI.Cad.Controls
{
    [XmlRoot("GraphicConfiguration", IsNullable = false)]
    public class GraphicControlConfiguration
    {
        #region Instance properties
        private List<GraphicManagerConfiguration> _managers;
        [XmlArray("Managers")]
        public List<GraphicManagerConfiguration> Managers
        {
            get
            {
                return _managers;
            }

            set
            {
                _managers = value;
            }
        }
        #endregion

        #region Constructors
        public GraphicControlConfiguration()
        {
            // The list starts empty rather than null, so callers can add managers straight after
            // construction without a null check.
            _managers=new List<GraphicManagerConfiguration>();
        }
        #endregion
    }
}
