/*
 * Exports plate parts as DXF files into a local folder, one file per drawing/assembly combination
 * the part belongs to. Run picks the parts (and, for project parameters, the fabrication
 * dispatching rows) from the parameter type and loads them through a Cam3D manager. It then calls
 * CreateFiles for each loaded part. CreateFiles reduces the dispatching rows to a map of drawing
 * codes to assembly codes and asks GetFilesPath for the target paths, names and quantities, then
 * writes one DXF per entry. Options and the read-only flag are shared instance state, set through
 * SetOptions, DeserializeOptions or the options dialog before Run. Run and ShowDialogOptions both
 * require the license check to pass.
 */
namespace Jalvavel.Interfaces.Plm.Autocad2D.Export
{
	using ValvoNia.Base;
	using ValvoNia.Base.Attributes;
	using ValvoNia.Cad.Autocad;
	using ValvoNia.Cad.Cam3D;
	using ValvoNia.Cad.Cam3D.BaseData;
	using ValvoNia.Cad.Cam3D.ProjectStructure;
	using ValvoNia.Cad.Import;
	using ValvoNia.Base.Exceptions;
	using ValvoNia.Base.Tools;
	using ElnoRa.Link;
	using NormeLin;
	using NormeLin.Plm.Cam3D;
	using NormeLin.Plm.Fabdet;
	using NormeLin.Plm.Part;
	using Jalvavel.Forms;
	using VelviLor;
	using Jalvavel.Processes.Api.Link;
	using Jalvavel.Processes.Api.Model.Link;
	using Jalvavel.Processes.Base.Link;
	using Jalvavel.Processes.Plm.Link;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using ValvoNia.Base.WorkstationType;
	using Jalvavel.Processes.Base;
	using Directory = System.IO.Directory;

	/// <summary>
	/// Export DXF dei pezzi piastra
	/// </summary>
	[LinkObjectInfo(14)]
	public class Export : IProjectExport
	{
		/// <summary>
		/// Stato di licenza
		/// </summary>
		private FeatureInfo featureInfo;

		/// <summary>
		/// Opzioni export
		/// </summary>
		private ExportOptions options = null;

		/// <summary>
		/// In sola lettura
		/// </summary>
		private bool readOnly = false;

		/// <summary>
		/// Gestore threading dell'export in corso
		/// </summary>
		private IExportThreadingManager exportThreadingManager = null;

		/// <summary>
		/// Gets a value indicating whether the export has options.
		/// </summary>
		/// <value> <c>true</c> if the export has options; otherwise, <c>false</c>. </value>
		public bool HasOptions
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the human-readable name formatted with tags to represent the export.
		/// </summary>
		/// <value> Human-readable name. </value>
		public string Name
		{
			get { return Resources.HmiResources.InterfaceDxfAutocad; }
		}

		/// <summary>
		/// Gets the workstations to which the export is associated.
		/// </summary>
		/// <value> A list of <see cref="WsType"/>. </value>
		public List<WsType> Workstations
		{
			get { return null; }
		}

		/// <summary>
		/// Gets a value indicating whether the link creates a cam description.
		/// </summary>
		/// <value> <c>true</c> if the link is cam; otherwise, <c>false</c>. </value>
		public bool CreateCAM
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the export has mixed workstation types.
		/// </summary>
		/// <value> <c>true</c> if the export has mixed workstation types; otherwise, <c>false</c>. </value>
		public bool IsMixedWSType
		{
			get { return false; }
		}

		/// <summary>
		/// Inizializza una nuova istanza della classe <see cref="Export"/>.
		/// </summary>
		public Export()
		{
			// The feature info is only read when the license manager is initialized; otherwise it
			// stays null and CheckLicense returns false, so Run and ShowDialogOptions throw.
			if (VelviLor.Manager.Initialized)
			{
				this.featureInfo = VelviLor.Manager.CompleteFeatureInfoList[Features.DXFExport];
			}

			// Default options, so GetFilesPath and the options dialog have options to work with
			// until SetOptions or DeserializeOptions replaces them.
			this.options = new ExportOptions();
		}

		/// <summary>
		/// Esecuzione dell'export.
		/// </summary>
		/// <param name="linkData"> Dati upload. </param>
		/// <param name="exportThreading"> Object used for threading. </param>
		/// <param name="exportFolderPath"> Percorso locale di esportazione. </param>
		/// <param name="parameters"> Parametri link. </param>
		public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
		{
			if (!this.CheckLicense())
			{
				throw new VelviLor.ProtectException();
			}

			// Stored so CreateFiles can log per-part errors through the same manager.
			this.exportThreadingManager = exportThreading;

			try
			{
				int subContractorId = -1;
				int execPhaseId = -1;
				DataTable fabData = null;

				NormeLin.Plm.Part.Part_Table selectedParts = null;

				ProjectExportParameters currentParams = null;

				if (parameters is ProjectExportParameters)
				{
					currentParams = (ProjectExportParameters)parameters;

					// Parts are looked up only when an execution phase and at least one
					// workstation are given and a threading manager exists; otherwise
					// selectedParts and fabData stay null.
					if (currentParams.MefId > -1 && currentParams.WsIdList != null && currentParams.WsIdList.Count > 0 && exportThreading != null)
					{
						ILinkSubContractor subContractor = currentParams;

						if (subContractor != null)
						{
							subContractorId = subContractor.SubContractorId;
						}

						execPhaseId = currentParams.MefId;

						// The fabrication dispatching table is read only on this path; with
						// selection-based parameters fabData stays null, so CreateFiles applies no
						// drawing/assembly filter.
						if (!string.IsNullOrEmpty(exportFolderPath) && execPhaseId > -1 && currentParams.WsIdList != null && currentParams.WsIdList.Count > 0 && currentParams.WsIdList[0] > -1)
						{
							selectedParts = NormeLin.Plm.Part.Part_Factory.GetPartsFromMefAndWs(execPhaseId, currentParams.WsIdList, subContractorId);
							fabData = NormeLin.Plm.Fabdet.Fabdet_Factory.GetDispatchingForPart(execPhaseId, currentParams.WsIdList, subContractorId);
						}
					}
				}
				else if (parameters is DefaultExportParameters)
				{
					if (((DefaultExportParameters)parameters).SelectionId > -1 && exportThreading != null)
					{
						int selectionId = ((DefaultExportParameters)parameters).SelectionId;

						if (!string.IsNullOrEmpty(exportFolderPath) && selectionId > -1)
						{
							// Selection-based export gets parts only, with no dispatching data.
							selectedParts = Part_Factory.GetBySlcId(selectionId);
						}
					}
				}

				exportThreading.ReportProgress(0);

				int partsCount = 0;
				int progress = 0;

				using (Cam3DPartTableManager cam3DManager = new Cam3DPartTableManager(selectedParts, null))
				{
					if (this.options.AutocadExportOptions.CreateHeader)
					{
						// Geometry is added to the load level only when a header is requested;
						// otherwise only material profile data is loaded.
						cam3DManager.Context.Level = Cam3DUpdateLevel.MaterialProfile | Cam3DUpdateLevel.Geometry | Cam3DUpdateLevel.MaterialProfileCommercial;
					}
					else
					{
						cam3DManager.Context.Level = Cam3DUpdateLevel.MaterialProfile | Cam3DUpdateLevel.MaterialProfileCommercial;
					}

					cam3DManager.Load();

					foreach (Cam3DPartRowManager part3DRow in cam3DManager.Rows)
					{
						// Progress is the share of parts already done, truncated to an int: after
						// 3 of 8 parts it is (int)(3/8*100) = 37. It is reported before and after
						// each part.
						progress = (int)((float)partsCount / (float)selectedParts.Count * 100f);

						exportThreading.ReportProgress(progress);

						// Errors inside a single part are logged by CreateFiles itself, so one
						// failing part does not stop the loop.
						this.CreateFiles(part3DRow, exportFolderPath, fabData);

						partsCount++;
						progress = (int)((float)partsCount / (float)selectedParts.Count * 100f);

						exportThreading.ReportProgress(progress);
					}
				}

				exportThreading.ReportProgress(100);
			}
			catch (UserCanceledOperationException)
			{
				// Cancellation is rethrown to the caller; any other exception is only logged, so
				// Run returns normally.
				throw;
			}
			catch (Exception exc)
			{
				if (exportThreading != null)
				{
					exportThreading.AddLogMessage(exc);
				}
			}
			finally
			{
				// The thread culture is reset to the application culture whether the export
				// succeeds, fails or is cancelled.
				Thread.CurrentThread.CurrentCulture = Variables.Culture;
			}
		}

		/// <summary>
		/// Creazione file dxf per il pezzo indicato.
		/// </summary>
		/// <param name="partManager"> Pezzo. </param>
		/// <param name="path"> Percorso destinazione. </param>
		/// <param name="fabDataTable"> Dati relativi alle fabDet. </param>
		private void CreateFiles(Cam3DPartRowManager partManager, string path, DataTable fabDataTable)
		{
			// Argument checks run outside the try block, so these exceptions reach Run and are
			// logged there rather than here.
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException(Resources.ErrorMessages.InvalidParam + " (path)");
			}

			if (partManager == null)
			{
				throw new ArgumentNullException(Resources.ErrorMessages.InvalidParam + " (partManager)");
			}

			try
			{
				ValvoNia.Cad.Cam3D.Cam3D cam3D = partManager.Cam3D;

				if (cam3D != null)
				{
					ProjectStructure structure = cam3D.ProjectStructure;

					// Only the first part of the project structure is exported, and only if its
					// profile is a plate; other section types produce no file.
					Part projStruPart = structure?.Parts?.FirstOrDefault();

					if (projStruPart != null && projStruPart.GetProfile().Type == SectionType.Plate)
					{
						// Stays null when there is no dispatching table, which tells GetFilesPath
						// not to filter drawings or assemblies.
						Dictionary<string, List<string>> partAssConst = null;

						if (fabDataTable != null)
						{
							partAssConst = new Dictionary<string, List<string>>();
							// Selects the dispatching rows of this part by its PCE_ID.
							DataRow[] rows = fabDataTable.Select(string.Format(Resources.StringFunctions.PceIdCondition, partManager.PartRow.PCE_ID));

							if (rows != null)
							{
								{
									foreach (DataRow item in rows)
									{
										// Builds a map from trimmed drawing code to the distinct
										// trimmed assembly codes in those rows. For example, rows
										// (D1,A1), (D1,A1), (D1,A2) give D1 -> [A1, A2].
										if (!partAssConst.ContainsKey(item[StrConst.MEM_DwgCode].ToString().Trim()))
										{
											partAssConst.Add(item[StrConst.MEM_DwgCode].ToString().Trim(), new List<string>());
										}

										if (!partAssConst[item[StrConst.MEM_DwgCode].ToString().Trim()].Contains(item[StrConst.MEM_AssyCode].ToString().Trim()))
										{
											partAssConst[item[StrConst.MEM_DwgCode].ToString().Trim()].Add(item[StrConst.MEM_AssyCode].ToString().Trim());
										}
									}
								}
							}
						}

						// Each tuple holds the full file path, the drawing name, the assembly name
						// and the quantity; the quantity is -1 for the plain entry with no drawing
						// or assembly.
						List<Tuple<string, string, string, int>> paths = this.GetFilesPath(projStruPart, path, partAssConst);

						if (paths != null && paths.Count > 0)
						{
							foreach (Tuple<string, string, string, int> filePath in paths)
							{
								if (!string.IsNullOrEmpty(filePath.Item1))
								{
									// The DXF is created for the plate part using the AutoCAD
									// options, then its nomenclature is filled from the tuple.
									DxfFile newFile = DxfConverter.CreateFile(filePath.Item1, projStruPart, this.options.AutocadExportOptions);

									if (newFile != null && newFile.Parts != null)
									{
										if (projStruPart.GetProject() != null)
										{
											newFile.Parts[0].Nomenclature.Project = projStruPart.GetProject().ToString();
										}

										// The drawing name is written only for entries with a real
										// quantity; the plain -1 entry leaves it unset.
										if (filePath.Item4 > -1)
										{
											newFile.Parts[0].Nomenclature.Drawing = filePath.Item2;
										}

										newFile.Parts[0].Nomenclature.Part = projStruPart.Name;

										newFile.Parts[0].Nomenclature.Assembly = filePath.Item3;

										newFile.Parts[0].Nomenclature.Quantity = filePath.Item4;
									}

									if (this.options.AutocadExportOptions.CreateHeader)
									{
										DxfConverter.GenerateHeader(newFile.Parts[0] as DxfPart, this.options.AutocadExportOptions);
									}

									// Each path in the list produces its own written file, so one
									// part can yield several DXFs.
									newFile.Write();
								}
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				// Logged rather than rethrown, so Run continues with the next part.
				this.exportThreadingManager?.AddLogMessage(exc);
			}
		}

		/// <summary>
		/// Ricerca nel disco il percorso corretto per i file dxf.
		/// </summary>
		/// <param name="part">Pezzo progetto strutturale.</param>
		/// <param name="path">Cartella di base.</param>
		/// <param name="partAssConst"> Dizionario. </param>
		/// <returns> Percorsi. </returns>
		private List<Tuple<string, string, string, int>> GetFilesPath(Part part, string path, Dictionary<string, List<string>> partAssConst)
		{
			// An empty list is returned when the base folder does not exist, in which case
			// CreateFiles writes nothing.
			List<Tuple<string, string, string, int>> result = new List<Tuple<string, string, string, int>>();

			if (part == null)
			{
				throw new ArgumentNullException(Resources.ErrorMessages.InvalidParam + " (part)");
			}

			if (this.options == null)
			{
				throw new ArgumentNullException(Resources.ErrorMessages.InvalidParam + " (ExportOptions)");
			}

			string basePath = (string)path.Clone();
			string drawingPath = string.Empty;

			if (Directory.Exists(basePath))
			{
				// Keys are (folder, drawing, assembly) and values are quantities. It starts with a
				// single plain entry (base folder, no drawing, no assembly, -1), which is replaced
				// whenever a more specific entry is found.
				Dictionary<Tuple<string, string, string>, int> dic = new Dictionary<Tuple<string, string, string>, int>();

				dic.Add(new Tuple<string, string, string>(basePath, string.Empty, string.Empty), -1);

				string projFolder = part.GetProject()?.Name?.ReplaceInvalidFileChars(StrConst.Underscore);

				// With one folder per project the base folder becomes a sub-folder named after the
				// project with invalid characters replaced. The folder is created if missing and
				// the plain entry is reset to point at it.
				if (this.options.OneFolderByProject)
				{
					if (part.GetProject() != null)
					{
						if (!string.IsNullOrEmpty(projFolder))
						{
							basePath = Path.Combine(basePath, projFolder);
						}
					}

					if (!Directory.Exists(basePath))
					{
						Directory.CreateDirectory(basePath);
					}

					dic.Clear();
					dic.Add(new Tuple<string, string, string>(basePath, string.Empty, string.Empty), -1);
				}

				if (this.options.PrefixDrawing || this.options.PrefixAssembly)
				{
					if (part.GetDrawings() != null)
					{
						foreach (Drawing drawing in part.GetDrawings())
						{
							// Drawings without a name are skipped. When a dispatching map exists,
							// drawings absent from it are skipped too.
							if (string.IsNullOrEmpty(drawing.Name) || (partAssConst != null && !partAssConst.ContainsKey(drawing.Name)))
							{
								continue;
							}

							string dwgName = drawing.Name.ReplaceInvalidFileChars(StrConst.Underscore);

							int quantity = 0;
							string tempMainPath = basePath.Clone() as string;
							bool partFoundInAssembly = false;

							if (part.GetDrawings().Count > 0)
							{
								foreach (PartAssembly item in part.Assemblies)
								{
									int assemblyPartQt = item.Quantity;

									Assembly assem = item.GetAssembly();

									if (assem.Drawings != null && assem.Drawings.Count > 0 && !string.IsNullOrEmpty(assem.Name))
									{
										// The part is always given a dispatching map when one
										// exists, so every drawing that reaches here is a key in
										// it. Assemblies not listed for this drawing are skipped.
										if (partAssConst != null && !partAssConst[drawing.Name].Contains(assem.Name))
										{
											continue;
										}

										string asmName = assem.Name.ReplaceInvalidFileChars(StrConst.Underscore);

										foreach (AssemblyDrawing subItem in assem.Drawings)
										{
											if (subItem.GetDrawing().Name == drawing.Name)
											{
												int qt = subItem.Quantity;

												// Quantity is the part count in the assembly times
												// the count of the drawing in the assembly. For
												// example, 2 parts per assembly and 3 assemblies on
												// the drawing give 6; it accumulates over all
												// matching assemblies of this drawing.
												quantity += assemblyPartQt * qt;

												if (!this.options.PrefixDrawing || !this.options.PrefixAssembly)
												{
													List<Assembly> assemblies = part.GetAssembliesByDrawing(drawing.Name);

													// Unless both prefixes are on, a drawing shared by
													// zero or several assemblies is handled here. With
													// only the assembly prefix it becomes one entry per
													// assembly with no drawing; with only the drawing
													// prefix it is left to the check after the loop.
													if (assemblies == null || assemblies.Count != 1)
													{
														if (!this.options.PrefixDrawing && this.options.PrefixAssembly)
														{
															partFoundInAssembly = true;

															if (dic.ContainsKey(new Tuple<string, string, string>(tempMainPath, string.Empty, string.Empty)))
															{
																dic.Remove(new Tuple<string, string, string>(tempMainPath, string.Empty, string.Empty));
															}

															if (!dic.ContainsKey(new Tuple<string, string, string>(tempMainPath, string.Empty, asmName)))
															{
																dic.Add(new Tuple<string, string, string>(tempMainPath, string.Empty, asmName), assemblyPartQt * qt);
															}
														}

														continue;
													}
												}

												partFoundInAssembly = true;

												if (dic.ContainsKey(new Tuple<string, string, string>(tempMainPath, string.Empty, string.Empty)))
												{
													dic.Remove(new Tuple<string, string, string>(tempMainPath, string.Empty, string.Empty));
												}

												// With the drawing prefix on, the entry is keyed by
												// both drawing and assembly. With only the assembly
												// prefix, the drawing is kept in the key only when
												// the drawing has exactly one assembly and that
												// assembly has exactly one drawing.
												bool useDrawingKey = this.options.PrefixDrawing;

												if (!this.options.PrefixDrawing)
												{
													List<Assembly> assemblies = part.GetAssembliesByDrawing(drawing.Name);

													useDrawingKey = assemblies != null && assemblies.Count == 1 && assem.GetDrawings().Count == 1;
												}

												if (useDrawingKey)
												{
													// The first quantity stored for a key is kept; a
													// repeat of the same drawing/assembly pair is not
													// summed.
													if (!dic.ContainsKey(new Tuple<string, string, string>(tempMainPath, dwgName, asmName)))
													{
														dic.Add(new Tuple<string, string, string>(tempMainPath, dwgName, asmName), assemblyPartQt * qt);
													}

													continue;
												}

												if (this.options.PrefixAssembly)
												{
													if (!dic.ContainsKey(new Tuple<string, string, string>(tempMainPath, string.Empty, asmName)))
													{
														// Assembly-only entries sum quantities over all
														// drawings that reach this branch. A new key starts
														// from the running quantity of the current drawing,
														// and an existing key is increased by this pair's
														// product.
														dic.Add(new Tuple<string, string, string>(tempMainPath, string.Empty, asmName), quantity);
													}
													else
													{
														int tempId = dic[new Tuple<string, string, string>(tempMainPath, string.Empty, asmName)];

														dic.Remove(new Tuple<string, string, string>(tempMainPath, string.Empty, asmName));
														dic.Add(new Tuple<string, string, string>(tempMainPath, string.Empty, asmName), tempId + (assemblyPartQt * qt));
													}
												}
											}
										}
									}
								}
							}

							// With only the drawing prefix and no assembly match, the drawing gets
							// its own entry with the quantity counted so far, replacing the plain
							// entry. Here the key uses the raw drawing name, which is sanitized
							// later when the prefix is built.
							if (this.options.PrefixDrawing && !this.options.PrefixAssembly && !partFoundInAssembly)
							{
								if (dic.ContainsKey(new Tuple<string, string, string>(tempMainPath, string.Empty, string.Empty)))
								{
									dic.Remove(new Tuple<string, string, string>(tempMainPath, string.Empty, string.Empty));
									dic.Add(new Tuple<string, string, string>(tempMainPath, drawing.Name, string.Empty), quantity);
								}

								if (!dic.ContainsKey(new Tuple<string, string, string>(tempMainPath, drawing.Name, string.Empty)))
								{
									dic.Add(new Tuple<string, string, string>(tempMainPath, drawing.Name, string.Empty), quantity);
								}
							}
						}
					}
				}

				// Each dictionary entry becomes one file path. The name is built as project,
				// drawing and assembly prefixes, each followed by the separator option, then the
				// part name and the DXF extension. For example, with separator "_", project P1,
				// drawing D1 and part X the name is P1_D1_X plus the extension.
				foreach (KeyValuePair<Tuple<string, string, string>, int> item in dic)
				{
					drawingPath = string.Empty;

					if (this.options.PrefixProject)
					{
						if (part.GetProject() != null)
						{
							if (!string.IsNullOrEmpty(part.GetProject().Name))
							{
								projFolder = part.GetProject().Name.ReplaceInvalidFileChars(StrConst.Underscore);
								drawingPath += projFolder + this.options.PrefixSeparator;
							}
						}
					}

					if (this.options.PrefixDrawing)
					{
						// If the part has exactly one named drawing, that name is the prefix for
						// every entry. Otherwise each entry uses the drawing in its own key, and
						// adds nothing if that is empty.
						if (part.GetDrawings() != null && part.GetDrawings().Count == 1 && !string.IsNullOrEmpty(part.GetDrawings()[0].Name))
						{
							string drawingName = part.GetDrawings()[0].Name.ReplaceInvalidFileChars(StrConst.Underscore);
							drawingPath += drawingName + this.options.PrefixSeparator;
						}
						else
						{
							if (!string.IsNullOrEmpty(item.Key.Item2))
							{
								drawingPath += item.Key.Item2.ReplaceInvalidFileChars(StrConst.Underscore) + this.options.PrefixSeparator;
							}
						}
					}

					if (this.options.PrefixAssembly)
					{
						// Same rule for assemblies. The key's assembly name was already sanitized
						// when it was added, so it is used as is.
						if (part.GetAssemblies() != null && part.GetAssemblies().Count == 1 && !string.IsNullOrEmpty(part.GetAssemblies()[0].Name))
						{
							string assemblyName = part.GetAssemblies()[0].Name.ReplaceInvalidFileChars(StrConst.Underscore);
							drawingPath += assemblyName + this.options.PrefixSeparator;
						}
						else
						{
							if (!string.IsNullOrEmpty(item.Key.Item3))
							{
								drawingPath += item.Key.Item3 + this.options.PrefixSeparator;
							}
						}
					}

					string thicknessFolder = string.Empty;

					// The thickness sub-folder is created under the entry's folder when that
					// option is on. When it is off, or the thickness text is empty,
					// thicknessFolder stays empty and Path.Combine leaves the folder unchanged.
					if (this.options.OneFolderByThickness)
					{
						string thick = part?.GetProfile()?.GetThickness().ToString();

						if (!string.IsNullOrEmpty(thick))
						{
							thicknessFolder = thick;
						}

						string finalPath = Path.Combine(item.Key.Item1, thicknessFolder);

						if (!Directory.Exists(finalPath))
						{
							Directory.CreateDirectory(finalPath);
						}
					}

					string fileName = string.Empty;

					// If the part has no name, the prefixes are dropped too and the file name is
					// only the extension.
					if (!string.IsNullOrEmpty(part.Name))
					{
						fileName = part.Name.ReplaceInvalidFileChars(StrConst.Underscore);

						if (!string.IsNullOrEmpty(drawingPath))
						{
							fileName = drawingPath + fileName;
						}
					}

					fileName += StrConst.DXF_Extension;

					result.Add(new Tuple<string, string, string, int>(Path.Combine(item.Key.Item1, thicknessFolder, fileName), item.Key.Item2, item.Key.Item3, item.Value));
				}
			}

			return result;
		}

		/// <summary>
		/// Mostra il form per la visualizzazione di opzioni particolari (se previsto).
		/// </summary>
		/// <returns> Risultato visualizzazione. </returns>
		public DialogResult ShowDialogOptions()
		{
			// The dialog edits the shared options object in place, honouring the read-only flag,
			// so changes apply to the next Run.
			if (!this.CheckLicense())
			{
				throw new VelviLor.ProtectException();
			}

			DialogResult result = DialogResult.None;

			using (FormExportOptionsManager form = new FormExportOptionsManager(this.options, this.readOnly))
			{
				form.Load();
				result = form.ShowDialog();
			}

			return result;
		}

		/// <summary>
		/// Indica le opzioni che l'export deve utilizzare.
		/// </summary>
		/// <param name="options">Opzioni.</param>
		public void SetOptions(LinkOptions options)
		{
			// Null leaves the current options unchanged; any other type than ExportOptions throws.
			if (options != null)
			{
				if (!(options is ExportOptions asExportOptions))
				{
					throw new ArgumentOutOfRangeException();
				}

				this.options = asExportOptions;
			}
		}

		/// <summary>
		/// Recupero delle opzioni.
		/// </summary>
		/// <returns> Opzioni. </returns>
		public LinkOptions GetOptions()
		{
			return this.options;
		}

		/// <summary>
		/// Serializing of options.
		/// </summary>
		/// <returns> Xml string of options. </returns>
		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(this.options);
		}

		/// <summary>
		/// Deseriliazing of options.
		/// </summary>
		/// <param name="xml"> Xml serializing of options. </param>
		public void DeserializeOptions(string xml)
		{
			// Falls back to default options when the XML does not give an ExportOptions, so
			// options are never left null by this method.
			this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

			if (this.options == null)
			{
				this.options = new ExportOptions();
			}
		}

		/// <summary>
		/// Verifica presenza required feature
		/// </summary>
		/// <returns> Indica se le required feature sono presenti </returns>
		public bool CheckLicense()
		{
			// True only when the feature info was found at construction and is valid.
			return this.featureInfo != null && this.featureInfo.IsValid;
		}

		/// <summary>
		/// Setta il valore del campo readOnly
		/// </summary>
		/// <param name="value">Read only value</param>
		public void SetReadOnly(bool value)
		{
			// Affects only dialogs opened after this call, since the flag is passed to the form
			// when it is created.
			this.readOnly = value;
		}
	}
}
