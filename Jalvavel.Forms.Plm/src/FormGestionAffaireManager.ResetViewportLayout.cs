/*
 * Saves and restores the state of this form's 3D preview cameras through SpConfiguration, and
 * rewrites one named viewport layout inside a saved layout string. Sizes are stored as
 * "width,height" text under separate keys, and the matching getters parse that text back, falling
 * back to a zero size when nothing usable is found. When the camera configuration is saved, the
 * preview that gets stored is chosen by Param.Display3DUseBReps. Both previews write to the same
 * key, so the stored string comes from whichever renderer is active.
 */
using DevComponents.DotNetBar;
using devDept.Eyeshot.Entities;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.UI.Cad.Preview;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		/// <summary>
		/// Rewrites the GARLAVEL_VIEWS viewport layout inside a saved layout string with a fixed set of
		/// view settings. A null or empty string is returned as it is.
		/// </summary>
		private string ResetViewportLayout(string configuration)
		{
			bool flag = !string.IsNullOrEmpty(configuration);
			string result;
			if (flag)
			{
				try
				{
					XmlDocument xmlDocument = new XmlDocument();
					// With no resolver, LoadXml does not fetch external resources such as DTDs
					// referenced by the configuration text.
					xmlDocument.XmlResolver = null;
					xmlDocument.LoadXml(configuration);
					// The search covers every depth of the document in document order, so "first"
					// in the loop below means the first match in document order.
					XmlNodeList elementsByTagName = xmlDocument.GetElementsByTagName("viewport-layout");
					bool flag2 = elementsByTagName != null;
					if (flag2)
					{
						foreach (XmlNode xmlNode in elementsByTagName)
						{
							bool flag3 = xmlNode.Attributes != null;
							if (flag3)
							{
								bool flag4 = xmlNode.Attributes["name"] != null;
								if (flag4)
								{
									// The comparison is exact and case-sensitive, so a layout
									// named "garlavel_views" is left untouched.
									bool flag5 = xmlNode.Attributes["name"].Value == "GARLAVEL_VIEWS";
									if (flag5)
									{
										// Every existing attribute on the GARLAVEL_VIEWS node is
										// dropped, so the node ends up with exactly the fixed set
										// below, in this order, whatever it held before.
										xmlNode.Attributes.RemoveAll();
										string[,] layoutAttributes = new string[,]
										{
											{ "name", "GARLAVEL_VIEWS" },
											{ "ATTRIBUTE_02", "VALUE_1" },
											{ "ATTRIBUTE_03", "VALUE_1" },
											{ "ATTRIBUTE_04", "VALUE_1" },
											{ "ATTRIBUTE_05", "VALUE_1" },
											{ "ATTRIBUTE_06", "VALUE_2" },
											{ "ATTRIBUTE_07", "VALUE_2" },
											{ "ATTRIBUTE_08", "VALUE_2" },
											{ "ATTRIBUTE_09", "VALUE_5" },
											{ "ATTRIBUTE_10", "VALUE_6" },
											{ "ATTRIBUTE_11", "VALUE_3" },
											{ "ATTRIBUTE_12", "VALUE_1" },
											{ "ATTRIBUTE_13", "VALUE_2" },
											{ "ATTRIBUTE_14", "VALUE_7" },
											{ "ATTRIBUTE_15", "VALUE_1" },
											{ "ATTRIBUTE_16", "VALUE_2" },
											{ "ATTRIBUTE_17", "VALUE_1" },
											{ "ATTRIBUTE_18", "VALUE_4" },
											{ "ATTRIBUTE_19", "VALUE_8" },
											{ "ATTRIBUTE_20", "VALUE_2" },
											{ "ATTRIBUTE_21", "VALUE_2" },
											{ "ATTRIBUTE_22", "VALUE_1" },
											{ "ATTRIBUTE_23", "VALUE_3" },
											{ "ATTRIBUTE_24", "VALUE_3" },
											{ "ATTRIBUTE_25", "VALUE_1" },
											{ "ATTRIBUTE_26", "VALUE_1" },
											{ "ATTRIBUTE_27", "VALUE_9" },
											{ "ATTRIBUTE_28", "VALUE_10" },
											{ "ATTRIBUTE_29", "VALUE_3" },
											{ "ATTRIBUTE_30", "VALUE_4" },
											{ "ATTRIBUTE_31", "VALUE_1" },
											{ "ATTRIBUTE_32", "VALUE_2" },
											{ "ATTRIBUTE_33", "VALUE_3" },
											{ "ATTRIBUTE_34", "VALUE_4" }
										};
										// GetLength(0) is the row count (34 here), and each row is
										// a name/value pair. The name attribute is re-added first
										// because RemoveAll also removed it.
										for (int i = 0; i < layoutAttributes.GetLength(0); i++)
										{
											XmlAttribute xmlAttribute = xmlDocument.CreateAttribute(layoutAttributes[i, 0]);
											xmlAttribute.Value = layoutAttributes[i, 1];
											xmlNode.Attributes.Append(xmlAttribute);
										}
										// Only the first viewport-layout named GARLAVEL_VIEWS is
										// rewritten; any later ones keep their saved attributes.
										break;
									}
								}
							}
						}
					}
					// The whole document is serialized again even when no node matched. Whitespace
					// is not preserved on load, so the returned text can differ in formatting from
					// the input while holding the same content.
					result = xmlDocument.OuterXml;
				}
				catch
				{
					// Any failure, such as malformed XML rejected by LoadXml, hands back the
					// original string unchanged.
					return configuration;
				}
			}
			else
			{
				result = configuration;
			}
			return result;
		}

		/// <summary>
		/// At most one preview is saved per call. When Display3DUseBReps is false only the classic
		/// preview is read, and when it is true only cadPreview is read. A null preview for the
		/// active mode saves nothing. Each preview is deactivated before its configuration is read.
		/// </summary>
		private void SavePreviewCameraConfiguration()
		{
			bool flag = this.preview != null;
			if (flag)
			{
				bool flag2 = !Param.Display3DUseBReps;
				if (flag2)
				{
					this.preview.Deactivate();
					string configuration = this.preview.GetConfiguration();
					SpConfiguration.SetAttribute("AffaireFormPreviewCamera", configuration, true);
				}
			}
			bool flag3 = this.cadPreview != null;
			if (flag3)
			{
				bool flag4 = Param.Display3DUseBReps;
				if (flag4)
				{
					this.cadPreview.Deactivate();
					string configuration2 = this.cadPreview.GetConfiguration();
					SpConfiguration.SetAttribute("AffaireFormPreviewCamera", configuration2, true);
				}
			}
		}

		private void SaveAffairePreviewCameraSize(Size size)
		{
			// For a 640×480 size the stored text is "640,480", which is the form the getters split
			// on the comma.
			string text = size.Width.ToString() + "," + size.Height.ToString();
			SpConfiguration.SetAttribute("AffaireFormPreviewCameraSize", text, true);
		}

		/// <summary>
		/// This uses the same "width,height" format as the other size setters, under the
		/// nomenclature form's key.
		/// </summary>
		private void SaveNomenclaturePreviewCameraSize(Size size)
		{
			string text = size.Width.ToString() + "," + size.Height.ToString();
			SpConfiguration.SetAttribute("NomenclatureFormPreviewCameraSize", text, true);
		}

		/// <summary>
		/// This key is the one GetGroupementPreviewCameraSize reads back.
		/// </summary>
		private void SaveGroupementPreviewCameraSize(Size size)
		{
			string text = size.Width.ToString() + "," + size.Height.ToString();
			SpConfiguration.SetAttribute("FormFabricationGroupementPreviewCameraSizeSize", text, true);
		}

		private void SaveGroupementAssemblyPreviewCameraSize(Size size)
		{
			string text = size.Width.ToString() + "," + size.Height.ToString();
			SpConfiguration.SetAttribute("FormFabricationGroupementAssemblyPreviewCameraSizeSize", text, true);
		}

		/// <summary>
		/// Worked cases: "640,480" gives Size(640,480), while "640", "1,2,3" or "a,480" all give
		/// Size(0,0). A zero size therefore stands for "not saved or unreadable", and callers
		/// cannot tell these cases apart.
		/// </summary>
		private Size GetAffairePreviewCameraSize()
		{
			string attribute = SpConfiguration.GetAttribute("AffaireFormPreviewCameraSize", true);
			bool flag = !string.IsNullOrEmpty(attribute);
			Size result;
			if (flag)
			{
				string[] array = attribute.Split(new char[]
				{
					','
				});
				// Exactly two comma-separated parts are accepted; any other count falls through to
				// the zero size below.
				bool flag2 = array.Length == 2;
				if (flag2)
				{
					try
					{
						int width = Convert.ToInt32(array[0]);
						int height = Convert.ToInt32(array[1]);
						return new Size(width, height);
					}
					catch
					{
						// Non-numeric parts (FormatException) and values beyond Int32 range
						// (OverflowException) both end here.
						result = new Size(0, 0);
						return result;
					}
				}
			}
			result = new Size(0, 0);
			return result;
		}

		/// <summary>
		/// This parses exactly like GetAffairePreviewCameraSize but reads the nomenclature key.
		/// </summary>
		private Size GetNomenclaturePreviewCameraSize()
		{
			string attribute = SpConfiguration.GetAttribute("NomenclatureFormPreviewCameraSize", true);
			bool flag = !string.IsNullOrEmpty(attribute);
			Size result;
			if (flag)
			{
				string[] array = attribute.Split(new char[]
				{
					','
				});
				bool flag2 = array.Length == 2;
				if (flag2)
				{
					try
					{
						int width = Convert.ToInt32(array[0]);
						int height = Convert.ToInt32(array[1]);
						return new Size(width, height);
					}
					catch
					{
						result = new Size(0, 0);
						return result;
					}
				}
			}
			result = new Size(0, 0);
			return result;
		}

		/// <summary>
		/// This parses exactly like GetAffairePreviewCameraSize but reads the key written by
		/// SaveGroupementPreviewCameraSize.
		/// </summary>
		private Size GetGroupementPreviewCameraSize()
		{
			string attribute = SpConfiguration.GetAttribute("FormFabricationGroupementPreviewCameraSizeSize", true);
			bool flag = !string.IsNullOrEmpty(attribute);
			Size result;
			if (flag)
			{
				string[] array = attribute.Split(new char[]
				{
					','
				});
				bool flag2 = array.Length == 2;
				if (flag2)
				{
					try
					{
						int width = Convert.ToInt32(array[0]);
						int height = Convert.ToInt32(array[1]);
						return new Size(width, height);
					}
					catch
					{
						result = new Size(0, 0);
						return result;
					}
				}
			}
			result = new Size(0, 0);
			return result;
		}
	}
}
