/*
 * Holds descriptive OpenGL details for debug display: vendor, renderer and version strings, the
 * extension list as one string, and whether antialiasing and hardware acceleration are on. Every
 * property is a plain get and set, so the values are only as current as the last caller that wrote
 * them.
 */
namespace ValvoNia.UI.Cad.Viewports
{
	public class GraphicDebugOpenGL
	{
		#region Fields

		private string vendor;
		private string renderer;
		private string version;
		private bool antialiasing;
		private bool isHardwareAccelerated;
		private string extensions;

		#endregion

		#region Properties

		public string Vendor
		{
			get => this.vendor;
			set => this.vendor = value;
		}

		public string Renderer
		{
			get => this.renderer;
			set => this.renderer = value;
		}

		public string Version
		{
			get => this.version;
			set => this.version = value;
		}

		public bool Antialiasing
		{
			get => this.antialiasing;
			set => this.antialiasing = value;
		}
		
		public bool IsHardwareAccelerated
		{
			get => this.isHardwareAccelerated;
			set => this.isHardwareAccelerated = value;
		}

		public string Extensions
		{
			get => this.extensions;
			set => this.extensions = value;
		}

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// The strings start empty rather than null and both flags start false, so readers see
		/// blank details until a caller fills them in. A caller can still assign null later.
		/// </summary>
		public GraphicDebugOpenGL()
		{
			this.vendor = string.Empty;
			this.renderer = string.Empty;
			this.version = string.Empty;
			this.extensions = string.Empty;
			this.antialiasing = false;
			this.isHardwareAccelerated = false;
		}

		#endregion
	}
}
