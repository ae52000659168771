/*
 * Exports part lists as text files, one per project and drawing, in a semicolon-separated layout.
 * Run fills the projectStructure field with Nomenclature rows, either straight from a
 * fabrication-job data table or by loading Cam3D data for parts picked by MEF and workstation ids
 * or by a selection id. It then sorts the rows and writes them grouped by project, drawing and
 * assembly. Progress is reported through the threading manager while parts load. Cancellation
 * propagates, other errors are logged and swallowed, and the thread culture is reset afterwards.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ElnoRa.Link;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabjob;
using NormeLin;
using NormeLin.Plm.Part;
using VelviLor;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Zenrera.FabjobExport
{

	/// <summary>
	/// Marked as a fabrication-job link object; it has no options, returns no workstation list and
	/// creates no CAM, so the option members below return empty or fixed values.
	/// </summary>
	[LinkObjectInfo(LinkObjectInfoAttribute.LinkObjectType.FabricationJob)]
	public class Export : IFabricationJobExport
	{
		private bool readOnly;
		public bool HasOptions { get { return false; } }
		public string Name { get { return Variables.Resources.FabjobExportPartListExportTitle; } }
		public List<WsType> Workstations { get { return null; } }
		public bool CreateCAM { get { return false; } }
		public bool IsMixedWSType { get { return false; } }
		private Dictionary<string, Cam3D> bradavanCam3D;
		/// <summary>
		/// Rows collected for the current Run; each Run that gets parameters and a folder replaces
		/// it with a new list before filling it.
		/// </summary>
		private List<Nomenclature> projectStructure;

		public Export()
		{
		}

		public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
		{
			// CheckLicense returns true here, so this guard does not throw with the shown
			// implementation.
			if (!CheckLicense()) throw new ProtectException((string)null);

			try
			{
				// With null parameters or an empty folder nothing is collected or written, but the
				// finally block still resets the culture.
				if (parameters != null)
				{
					if (!string.IsNullOrEmpty(exportFolderPath))
					{
						int mefId = -1;

                        projectStructure = new List<Nomenclature>();
						Part_Table parts = null;

						#region Set selection from Parameters
						// Each parameter kind selects data only when exportThreading is non-null;
						// otherwise parts stays null, the list stays empty and no file is written.
						if (parameters is ProjectExportParameters)
						{
							ProjectExportParameters p_parameters = (ProjectExportParameters)parameters;
							if (p_parameters.MefId > -1 && p_parameters.WsIdList != null && p_parameters.WsIdList.Count > 0)
							{
								if (exportThreading != null)
								{
									mefId = p_parameters.MefId;
									if (mefId > -1 && p_parameters.WsIdList != null && p_parameters.WsIdList.Count > 0 && p_parameters.WsIdList[0] > -1)
									{
										parts = Part_Factory.GetPartsFromMefAndWs(mefId, p_parameters.WsIdList);
									}
								}
							}
						}
						else if (parameters is FabricationJobExportParameters)
						{
							FabricationJobExportParameters p_parameters = (FabricationJobExportParameters)parameters;
							if (p_parameters.MefId > -1)
							{
								if (exportThreading != null)
								{
									// Each row of the fabrication-job table becomes one
									// Nomenclature with the same fields the Cam3D path fills
									// below, so both sources feed the same writer; this path
									// leaves parts null and skips the Cam3D loading.
									DataTable dt = Fabjob_Factory.GetFabjobPartsForZenreraExport(p_parameters.MefId);

									Nomenclature projectStructure_new;

									foreach (DataRow dr in dt.Rows)
									{
										projectStructure_new = new Nomenclature();

										projectStructure_new.ProjectName = dr["ProjectName"].ToTrim();
										projectStructure_new.DrawingName = dr["DrawingName"].ToTrim();
										projectStructure_new.DrawingDescription = dr["DrawingDescription"].ToString();
										projectStructure_new.DrawingDesigner = dr["DrawingDesigner"].ToString();
										projectStructure_new.DrawingDelivery = dr["DrawingDelivery"].ToDateTime(true);
										projectStructure_new.AssemblyQuantity = dr["AssemblyQuantity"].ToInt32();
										projectStructure_new.AssemblyName = dr["AssemblyName"].ToTrim();
										projectStructure_new.AssemblyLength = dr["Length"].ToDouble();
										projectStructure_new.AssemblyWidth = dr["Width"].ToDouble();
										projectStructure_new.AssemblyDepth = dr["Depth"].ToDouble();
										projectStructure_new.Length = dr["PartLength"].ToDouble();
										projectStructure_new.Width = dr["PartWidth"].ToDouble();
										projectStructure_new.AssemblyCmt1 = dr["AssemblyComment1"].ToString();
										projectStructure_new.AssemblyCmt2 = dr["AssemblyComment2"].ToString();
										projectStructure_new.Weight = dr["PartWeight"].ToDouble();
										projectStructure_new.Surface = dr["PartSurface"].ToDouble();
										projectStructure_new.PartQuantity = dr["PartQuantity"].ToInt32();
										projectStructure_new.PartCmt1 = dr["PartComment1"].ToString();
										projectStructure_new.Profile = dr["Profile"].ToTrim();
										projectStructure_new.Material = dr["Material"].ToTrim();
										projectStructure_new.Treatment = dr["Treatment"].ToTrim();
										projectStructure_new.Painting = dr["Painting"].ToTrim();
										projectStructure_new.PartName = dr["PartName"].ToTrim();

										projectStructure.Add(projectStructure_new);
									}
								}
							}
						}
						else if (parameters is DefaultExportParameters)
						{
							DefaultExportParameters p_parameters = (DefaultExportParameters)parameters;
							if (p_parameters.SelectionId > -1)
							{
								if (exportThreading != null)
								{
									int selId = p_parameters.SelectionId;
									if (selId > -1)
									{
										parts = Part_Factory.GetBySlcId(selId);
									}
								}
							}
						}
						#endregion

						// Reached for the MEF/workstation and selection paths; an empty part table
						// skips loading and leads straight to writing whatever rows exist.
						if (parts != null && parts.Count > 0)
						{
							bradavanCam3D = new Dictionary<string, Cam3D>();

							exportThreading.ReportProgress(0);
							int progress = 0;

							int current = 0;
							using (Cam3DPartTableManager manager = new Cam3DPartTableManager(parts))
							{
								// The level is set before Load so the load covers the project
								// structure and profile items that the loop later reads through
								// ProjectStructure and GetProfileItem.
								manager.Context.Level = Cam3DUpdateLevel.ProjectStructure | Cam3DUpdateLevel.ProfileItem;
								manager.Load();
								foreach (Cam3DPartRowManager partManager in manager.Rows)
								{
									// Percentage of rows finished so far, for example 3 of 12 rows
									// gives 3 / 12 * 100 = 25; the float cast avoids integer
									// division, which would give 0.
									progress = (int)((float)current / (float)parts.Count * 100f);
									exportThreading.ReportProgress(progress);

									#region Cam3D pierwszy poziom Part
									Cam3D cam3d = partManager.Cam3D;
									// Only Part3D items contribute rows; other Cam3D types still
									// advance the progress counter below.
									if (cam3d != null && cam3d.Type == Cam3DType.Part3D)
									{

										#region Wartości części 

										// Only the first part of the structure is used, and only
										// when it belongs to a project with a non-empty name.
										Part part = cam3d.ProjectStructure.Parts.GetFirst();
										if (part != null)
										{
											if (part.GetProject() != null)
											{
												if (!string.IsNullOrEmpty(part.GetProject().Name))
												{
													// One row per assembly drawing, so a part used in
													// two assemblies, each placed on one drawing, yields
													// two rows carrying that part's data.
													foreach (Assembly assembly in part.GetAssemblies())
														foreach (AssemblyDrawing drawing in assembly.Drawings)
														{
															#region Wartości części 

															Drawing projectDrawing = drawing.GetDrawing();

															Nomenclature projectStructure_new = new Nomenclature();
															projectStructure_new.ProjectName = part.GetProject().Name;
															projectStructure_new.DrawingName = projectDrawing.Name;
															projectStructure_new.DrawingDescription = projectDrawing.Description;
															projectStructure_new.DrawingDesigner = projectDrawing.Designer;
															projectStructure_new.DrawingDelivery = projectDrawing.DeliveryDate;
															projectStructure_new.AssemblyQuantity = drawing.Quantity;
															projectStructure_new.AssemblyName = assembly.Name;
															projectStructure_new.AssemblyLength = assembly.Length;
															projectStructure_new.AssemblyWidth = assembly.Width;
															projectStructure_new.AssemblyDepth = assembly.Depth;
															projectStructure_new.Length = part.GetProfileItem().Length;
															projectStructure_new.Width = part.GetProfileItem().Width;
															projectStructure_new.AssemblyCmt1 = assembly.Comment1;
															projectStructure_new.AssemblyCmt2 = assembly.Comment2;
															projectStructure_new.Weight = part.NetWeight;
															projectStructure_new.Surface = part.Surface;
															// Quantity of this part within this particular
															// assembly, looked up by the assembly id.
															projectStructure_new.PartQuantity = part.Assemblies.FindAssembly(assembly.Id).Quantity;
															projectStructure_new.PartCmt1 = part.Comment1;
															projectStructure_new.Profile = part.GetProfile().Name;
															projectStructure_new.Material = part.GetMaterial().Name;
															// Treatment and painting may be missing; a null is
															// formatted as an empty field when the part line is
															// written.
															projectStructure_new.Treatment = part.GetTreatment() == null ? null : part.GetTreatment().Name;
															projectStructure_new.Painting = part.GetPainting() == null ? null : part.GetPainting().Name;
															projectStructure_new.PartName = part.Name;

															projectStructure.Add(projectStructure_new);
															#endregion
														}
												}
											}
										}
										#endregion
									}
									#endregion

									current++;
									// Reported again after the row, so the last row reaches 100
									// before the reset to 0 below.
									progress = (int)((float)current / (float)parts.Count * 100f);
									exportThreading.ReportProgress(progress);
								}
							}
							exportThreading.ReportProgress(0);
							progress = 0;
						}
                        
						#region Umieszczenie elementów we flerancho przekazywane do zmiennej pliki Zenrera
						// The grouping loops below treat consecutive rows with the same project
						// and drawing as one file and the same assembly as one block, so they
						// depend on this sort keeping those rows together.
						projectStructure.Sort();

                        StreamWriter sw = null;
						string projectName;
						string drawingName;
                        string identyfikatorPliku;                        

                        int i = 0;
						while (i < projectStructure.Count)
						{
							projectName = projectStructure[i].ProjectName;
							drawingName = projectStructure[i].DrawingName;
                            // Invalid file-name characters are replaced by underscores, for
                            // example project "P1" and drawing "D/2" give "P1 D/2", which splits
                            // into "P1 D" and "2" and joins as "P1 D_2".
                            identyfikatorPliku = projectName + " " + drawingName;
                            identyfikatorPliku = string.Join("_", identyfikatorPliku.Split(System.IO.Path.GetInvalidFileNameChars()));
                            // The file is overwritten, not appended, and written in the
                            // windows-1250 code page.
                            sw = new StreamWriter(System.IO.Path.Combine(exportFolderPath, identyfikatorPliku), false, Encoding.GetEncoding("windows-1250"));
                            sw.WriteLine("{0}", projectName);
							sw.WriteLine("{0}", drawingName);
							sw.WriteLine("{0}", projectStructure[i].DrawingDescription);
							// A MinValue delivery date counts as not set and leaves a blank line;
							// otherwise the "g" format gives the general short date and time in
							// the current culture.
							if (projectStructure[i].DrawingDelivery != DateTime.MinValue)
								sw.WriteLine("{0:g}", projectStructure[i].DrawingDelivery);
							else
								sw.WriteLine("");
							sw.WriteLine("{0}", projectStructure[i].DrawingDesigner);
							// Three blank lines end the header, which is eight lines in total,
							// before the assembly lines start.
							sw.WriteLine("");
							sw.WriteLine("");
							sw.WriteLine("");

                            // Runs once per assembly block; the inner loop advances i, so when the
                            // project or drawing changes this loop ends and the outer loop starts
                            // a new file.
                            while (i < projectStructure.Count && projectName == projectStructure[i].ProjectName && drawingName == projectStructure[i].DrawingName)
                            {
                                string assemblyName = projectStructure[i].AssemblyName;
                                // Assembly line: name;quantity;length;width;depth, where a
                                // dimension of zero or less is left empty; these numbers use the
                                // current culture, unlike the part line below.
                                sw.WriteLine("{0};{1};{2};{3};{4}", assemblyName, projectStructure[i].AssemblyQuantity, projectStructure[i].AssemblyLength > 0 ? projectStructure[i].AssemblyLength.ToString() : "", projectStructure[i].AssemblyWidth > 0 ? projectStructure[i].AssemblyWidth.ToString() : "", projectStructure[i].AssemblyDepth > 0 ? projectStructure[i].AssemblyDepth.ToString() : "");
                                while (i < projectStructure.Count && projectName == projectStructure[i].ProjectName && drawingName == projectStructure[i].DrawingName && assemblyName == projectStructure[i].AssemblyName)
                                {
                                    string prf = projectStructure[i].Profile;
                                    // A positive part width is appended to the profile name, for
                                    // example "PL10" with width 200 gives "PL10 200"; this inner
                                    // format uses the current culture.
                                    if (projectStructure[i].Width > 0)
                                        prf = string.Format("{0} {1}", prf, projectStructure[i].Width);
                                    // Part line with 14 fields: name, profile, quantity, length,
                                    // material, comment, empty, weight, surface, both assembly
                                    // comments, empty, treatment, painting, with numbers in
                                    // invariant culture.
                                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12};{13}",
                                                new object[] { projectStructure[i].PartName, prf, projectStructure[i].PartQuantity, projectStructure[i].Length, projectStructure[i].Material, projectStructure[i].PartCmt1, "",
                                                               projectStructure[i].Weight, projectStructure[i].Surface, projectStructure[i].AssemblyCmt1, projectStructure[i].AssemblyCmt2, "", projectStructure[i].Treatment, projectStructure[i].Painting }));
                                    i++;
                                }
                            }
                            sw.Close();
                        }
						#endregion
					}
				}
			}
			catch (UserCanceledOperationException)
			{
				throw;
			}
			catch (Exception exc)
			{
				// Errors other than cancellation are logged when a threading manager exists and
				// are then swallowed, so the caller gets no exception.
				if (exportThreading != null) exportThreading.AddLogMessage(exc);
			}
			finally
			{
				// Runs on every exit path, including cancellation, and resets the thread culture
				// to Variables.Culture.
				Thread.CurrentThread.CurrentCulture = Variables.Culture;
			}
		}
		public DialogResult ShowDialogOptions()
		{
			// None fits HasOptions returning false: there is no dialog to show.
			return DialogResult.None;
		}
		public void SetOptions(LinkOptions options)
		{
		}
		public LinkOptions GetOptions()
		{
			return null;
		}
		public string SerializeOptions()
		{
			return null;
		}
		public void DeserializeOptions(string xml)
		{
		}
		public bool CheckLicense()
		{
			return true;
		}
		public void SetReadOnly(bool value)
		{
			// Stores the flag passed in; the shown export code does not read it.
			readOnly = value;
		}
	}
}
