/*
 * Pairs a ProjectFabtrol string with an integer COM_ID, both mapped to XML attributes for
 * XmlSerializer.
 */
namespace Jalvavel.Interfaces.Job.Fabtrol
{
	using System.Diagnostics;
	using System.Xml.Serialization;
	[DebuggerDisplay("ProjectFabtrol={this.ProjectFabtrol}, COM_ID={this.COM_ID}")]
	public class ProjectCorrespondence
	{
		[XmlAttribute("projectFabtrol")]
		public string ProjectFabtrol { set; get; }

		[XmlAttribute("COM_ID")]
		public int COM_ID { set; get; }
	}
}
