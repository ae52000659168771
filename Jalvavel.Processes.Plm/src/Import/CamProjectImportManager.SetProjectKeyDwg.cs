/*
 * Converts what a CCam reports about a drawing into import records and appends them to the lists
 * of a Project_Import. Most methods follow one pattern: give up when a key identifier is blank,
 * build a record from the identifiers, then fill it with SetWithCam and add it only when IndexOf
 * finds no equal record already in the list, so repeated calls with the same keys add nothing. The
 * drawing and assembly methods then expand their header into item rows sized by a quantity read
 * after SetWithCam, pairing rows with transformation matrices rounded to 3 decimals. SetCustomer,
 * SetPhases, SetJobs and SetJobdet write to the instance's import member, while the other two
 * write to the Project_Import passed in.
 */
#region RĂŠfĂŠrences

using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Processes.Plm.Import.Objects;
using ValvoNia.Base.Extensions;

#endregion //RĂŠfĂŠrences

namespace Jalvavel.Processes.Plm.Import
{
    public partial class CamProjectImportManager : FileProjectImportManager
    {
        #region METHODES

        /// <summary>
        /// Adds one drawing key per client/project/program combination, then one item row per unit
        /// of its ASS_QTY, pairing row i with the i-th assembly GUID and matrix the CCam reports
        /// for the drawing.
        /// </summary>
        private void SetProjectKeyDwg(Project_Import import, string clientID, string projectID, string weldingprogID, CCam cam)
        {
            // Both identifiers must be non-blank; a null projectID or weldingprogID makes Trim
            // throw instead of skipping.
            switch (projectID.Trim() != "" && weldingprogID.Trim() != "")
            {
                case true:

                    KeyDwg_Import key_dwg = new KeyDwg_Import(clientID, projectID, weldingprogID, false);

                    // IndexOf compares with the record type's equality, so a drawing key already
                    // imported stops here and none of its item rows are added a second time.
                    switch (import.BradavanKeyDwg.IndexOf(key_dwg) < 0)
                    {
                        case true:

                            #region KeyDwg - Calculate TransfoMat

                            // Must run before the item loop, which reads key_dwg.ASS_QTY from the
                            // filled key.
                            key_dwg.SetWithCam(cam);

                            #endregion

                            import.BradavanKeyDwg.Add(key_dwg);

                            // Keeps the reported order so that list position i lines up with item
                            // row i below.
                            List<Tuple<Matrix, string>> listMatGuidAss = new List<Tuple<Matrix, string>>();

                            foreach (CamGuid guid in cam.GetGuidAssemblyInDrawing())
                            {
                                // Rows without a matrix are still added with a null matrix, so
                                // positions stay aligned with the GUIDs.
                                if (guid.Matrice != null)
                                {
                                    guid.Matrice.GetRoundedMatrix(3); // à nouveau car on a besoin de combiner avec les tables
                                }

                                listMatGuidAss.Add(new Tuple<Matrix, string>(guid.Matrice, guid.GUIDAssemblage));
                            }

                            // The row count comes from ASS_QTY, not from the number of GUIDs; with
                            // ASS_QTY 3 and two GUIDs, rows 0 and 1 get a GUID and matrix and row
                            // 2 gets neither. A zero or negative quantity adds no rows.
                            for (int i = 0; i < key_dwg.ASS_QTY.ToInt32(); i++)
                            {
                                // Rows past index 9999 are skipped, so at most 10000 item rows are
                                // added even when ASS_QTY is larger.
                                if (i <= 9999)
                                {
                                    KeyDwg_Item_Import keydwgitem = new KeyDwg_Item_Import(clientID, projectID, weldingprogID, false);

                                    #region KeyDwg_Item

                                    // Rows beyond the reported GUIDs are added with no Guid and no
                                    // MAT.
                                    if (i < listMatGuidAss.Count)
                                    {
                                        keydwgitem.Guid = listMatGuidAss[i].Item2;

                                        // The external assembly GUID is copied only when
                                        // Param.GestionGuid is on; Guid is set either way.
                                        if (Param.GestionGuid)
                                        {
                                            keydwgitem.ASS_GUID_EXT = listMatGuidAss[i].Item2;
                                        }

                                        if (listMatGuidAss[i].Item1 != null)
                                        {
                                            // MAT takes the value returned by GetRoundedMatrix(3),
                                            // rounded to 3 decimals.
                                            keydwgitem.MAT = listMatGuidAss[i].Item1.GetRoundedMatrix(3);
                                        }
                                    }

                                    #endregion

                                    import.BradavanKeyDwgItem.Add(keydwgitem);
                                }
                            }

                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Adds one customer record per non-blank clientID, filled from the CCam on first sight;
        /// later calls with an equal record are ignored.
        /// </summary>
        private void SetCustomer(string clientID, CCam cam)
        {
            switch (clientID.Trim() != "")
            {
                case true:

                    Customer_Import client = new Customer_Import(clientID);

                    switch (import.BradavanCustomer.IndexOf(client) < 0)
                    {
                        case true:

                            #region Client

                            client.SetWithCam(cam);

                            #endregion

                            import.BradavanCustomer.Add(client);

                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds one assembly key per client/project/program combination, then creates item rows for
        /// its parts from cam.GetGuidPartInAssembly in two passes over the same rows: the first
        /// creates one item per assembly group, the second attaches each part row to the item whose
        /// matrix it shares. transfoMat, when given, is applied to every row matrix first.
        /// </summary>
        private void SetProjectKeyAss(Project_Import import, string clientID, string assemblyID, string projectID, string weldingprogID, CCam cam, Matrix transfoMat)
        {
	        string strGuidAssemblage;
	        List<KeyAss_Item_Import> keyAssItems;
	        List<string> bradavanAss;
	        List<CamGuid> bradavanGuidAssInDwg;
	        List<Matrix> matricesTrouvees;
	        int ref_num;

	        // clientID and assemblyID are not checked here; assemblyID only reaches the GUID
	        // records.
	        switch (projectID.Trim() != "" && weldingprogID.Trim() != "")
	        {
		        case true:

			        KeyAss_Import key_ass = new KeyAss_Import(clientID, projectID, weldingprogID, false);

			        #region KeyAss

			        #region Vérification de l'unicité de l'objet

			        // si un même assemblage apparait deux fois, le système ne le réexporte pas, c'est le même GUID 
		            switch (import.BradavanKeyAss.IndexOf(key_ass) < 0)
			        {
				        case true:

					        #region Fill

					        // Fills PCE_QTY, which caps the number of items created below.
					        key_ass.SetWithCam(cam);

					        #endregion

					        import.BradavanKeyAss.Add(key_ass);

					        #region Remplissage en fonction du GUID

					        keyAssItems = new List<KeyAss_Item_Import>();
					        strGuidAssemblage = string.Empty;
					        bradavanAss = new List<string>();
					        // Both passes read this same list, so changes made to its CamGuid
					        // objects in the first pass are seen by the second.
					        bradavanGuidAssInDwg = cam.GetGuidPartInAssembly();
					        matricesTrouvees = new List<Matrix>();

					        // Counts the items created in the first pass; the padding loop starts
					        // from it.
					        ref_num = 0;

					        #region Matrice d'assemblages & d'Items

					        // First pass: an item is created only when the assembly GUID changes
					        // from the previous row, so rows must arrive grouped by assembly; a
					        // GUID seen again after another one starts a new item. At most PCE_QTY
					        // items are created; extra assemblies are still listed in bradavanAss.
					        foreach (CamGuid guid in bradavanGuidAssInDwg)
					        {
						        // Stays null for a row without a matrix, so that row's item gets a
						        // null MAT.
						        Matrix roundedMatrix = null;

						        switch (guid.Matrice != null)
						        {
							        case true:

								        switch (transfoMat != null)
								        {
									        case true:

										        // Overwrites the row's own matrix with matrix ×
										        // transfoMat. The second pass rounds
										        // currentGuid.Matrice again and finds the same value
										        // only because this product was stored back on the
										        // object.
										        guid.Matrice = guid.Matrice * transfoMat;

										        break;
								        }

								        roundedMatrix = guid.Matrice.GetRoundedMatrix(3);

								        break;
						        }

						        // Only the first row of each run of equal assembly GUIDs creates
						        // an item; rows A, A, B create items from row 1 and row 3. While
						        // the assembly GUID is empty, every row creates an item.
						        switch (strGuidAssemblage == string.Empty || guid.GUIDAssemblage != strGuidAssemblage)
						        {
							        case true:

								        strGuidAssemblage = guid.GUIDAssemblage;

								        #region Remplissage des matrices d'assemblages

								        // Once PCE_QTY items exist, later groups create no item
								        // but are still added to bradavanAss below.
								        switch (ref_num < key_ass.PCE_QTY.ToInt32())
								        {
									        case true:

										        switch (roundedMatrix != null)
										        {
											        case true:

												        // Only non-null matrices are recorded; items are
												        // found again by their own MAT, not by position.
												        matricesTrouvees.Add(roundedMatrix);

												        break;
										        }

										        // The item takes its MAT and its first part GUID
										        // from the first row of the group.
										        KeyAss_Item_Import keyAssItem = new KeyAss_Item_Import(clientID, projectID, weldingprogID);

										        keyAssItem.MAT = roundedMatrix;

										        // Part GUIDs starting with "PCE" go to PceTeklaID
										        // and all others to PCE_GUID; a null GUIDPart makes
										        // StartsWith throw.
										        switch (!guid.GUIDPart.StartsWith("PCE"))
										        {
											        case true:

												        keyAssItem.PCE_GUID.Add(guid.GUIDPart);

												        break;

											        default:

												        keyAssItem.PceTeklaID.Add(guid.GUIDPart);

												        break;
										        }

										        import.BradavanKeyAssItem.Add(keyAssItem);

										        // keyAssItems holds only the items created here, not
										        // the padding ones, so the second pass can only
										        // attach parts to these.
										        keyAssItems.Add(keyAssItem);

										        ref_num++;

										        #region KeyAssGuid

										        switch (Param.GestionGuid)
										        {
											        case true:

												        string guidAssemblage = guid.GUIDAssemblage;
												        string guidPart = guid.GUIDPart;

												        // Needs both GUIDs present and neither prefixed
												        // "PCE"; the second pass applies the same filter.
												        switch (!string.IsNullOrEmpty(guidAssemblage) && !string.IsNullOrEmpty(guidPart) && !(guidAssemblage.StartsWith("PCE") || guidPart.StartsWith("PCE")))
												        {
													        case true:

														        // The record carries assemblyID alongside the
														        // external assembly and part GUIDs and the rounded
														        // matrix.
														        KeyAss_Guid_Import keyAssGuid = new KeyAss_Guid_Import(clientID, assemblyID, projectID, weldingprogID);

														        keyAssGuid.ASS_GUID_EXT = guidAssemblage;
														        keyAssGuid.PCE_GUID_EXT = guidPart;
														        keyAssGuid.MAT = roundedMatrix;

														        // An equal GUID record already present is not added
														        // again.
														        switch (import.BradavanKeyAssGuid.IndexOf(keyAssGuid) < 0)
														        {
															        case true:

																        import.BradavanKeyAssGuid.Add(keyAssGuid);

																        break;
														        }

														        break;
												        }

												        break;
										        }

										        #endregion

										        break;
								        }

								        #endregion

								        break;
						        }

						        switch (bradavanAss.IndexOf(guid.GUIDAssemblage) == -1)
						        {
							        case true:

								        bradavanAss.Add(guid.GUIDAssemblage);

								        break;
						        }
					        }

					        #endregion

					        #region Complémentation des Items

					        // Pads up to PCE_QTY items: with PCE_QTY 5 and ref_num 3, two more
					        // items are added, each with a 4×4 identity MAT when the CCam reported
					        // rows and with no MAT otherwise.
					        for (int i = ref_num; i < key_ass.PCE_QTY.ToInt32(); i++)
					        {
						        import.BradavanKeyAssItem.Add(new KeyAss_Item_Import(clientID, projectID, weldingprogID)
						        {
							        MAT = bradavanGuidAssInDwg != null && bradavanGuidAssInDwg.Count > 0 ? Matrix.Identity(4) : null
						        });
					        }

					        #endregion

					        #region PceTeklaID

					        // Second pass: for each distinct assembly GUID, every part row is
					        // attached to the item created for the same rounded matrix.
					        // BradavanMatriceFound is a per-assembly copy of matricesTrouvees, and each
					        // consumed matrix is removed so that two parts with equal matrices map
					        // to successive entries rather than both to the first.
					        foreach (string localGuidAssemblage in bradavanAss)
					        {
						        // Starts at -1 so the first row of this assembly makes j equal 0.
						        int j = -1;

						        List<CamGuid> bradavanGuidNotProceed = new List<CamGuid>();

						        // The copy lets each assembly consume matrices without affecting
						        // the next one.
						        List<Matrix> BradavanMatriceFound = new List<Matrix>(matricesTrouvees);

						        for (int i = 0; i < bradavanGuidAssInDwg.Count; i++)
						        {
							        CamGuid currentGuid = bradavanGuidAssInDwg[i];

							        switch (currentGuid.GUIDAssemblage == localGuidAssemblage)
							        {
								        case true:
									        
									        j++;

									        Matrix currentMatrix = null;

									        switch (currentGuid.Matrice != null)
									        {
										        case true:

											        currentMatrix = currentGuid.Matrice.GetRoundedMatrix(3);

											        break;
									        }

									        // Matrix lookup relies on the equality used by
									        // List.IndexOf, so it only matches if both sides were
									        // rounded to 3 decimals the same way; an unrounded
									        // matrix would never be found and its row would fall
									        // through to bradavanGuidNotProceed.
									        int index = BradavanMatriceFound.IndexOf(currentMatrix);

											// Rows without a matrix are handled here rather than
											// deferred. matricesTrouvees never holds null, so
											// their index is -1 and nothing is consumed for them.
											switch (index >= 0 || currentMatrix == null)
							                {
												case true:

													string guidAssemblage = currentGuid.GUIDAssemblage;
										            string guidPart = currentGuid.GUIDPart;

													#region KeyAssGuid

										            // A row missing either GUID gets neither a GUID
										            // record nor an item attachment, but a matched
										            // matrix is still consumed below.
										            switch (!string.IsNullOrEmpty(guidAssemblage) && !string.IsNullOrEmpty(guidPart))
										            {
											            case true:

												            // Param.GestionGuid gates only the GUID record;
												            // attaching the part to its item below runs either
												            // way.
												            switch (Param.GestionGuid && !(guidAssemblage.StartsWith("PCE") || guidPart.StartsWith("PCE")))
												            {
													            case true:

														            KeyAss_Guid_Import keyAssGuid = new KeyAss_Guid_Import(clientID, assemblyID, projectID, weldingprogID);

														            keyAssGuid.ASS_GUID_EXT = guidAssemblage;
														            keyAssGuid.PCE_GUID_EXT = guidPart;
														            keyAssGuid.MAT = currentMatrix;

														            switch (import.BradavanKeyAssGuid.IndexOf(keyAssGuid) < 0)
														            {
															            case true:

															                import.BradavanKeyAssGuid.Add(keyAssGuid);

															                break;
														            }

														            break;
												            }

												            // j counts the rows of this assembly, not the
												            // matched matrix; it only guards the range of
												            // keyAssItems, while the item actually chosen comes
												            // from the item created for the same matrix in keyAssItems.
												            switch (keyAssItems != null && keyAssItems.Count > 0 && !(j >= keyAssItems.Count))
												            {
													            case true:

													                // A null matrix gives -1, so rows without a matrix
													                // are never attached. IndexOf returns the first item
													                // with an equal MAT, so groups sharing a matrix all
													                // attach to the earliest of them.
													                int num = currentMatrix == null ? -1 : keyAssItems.ConvertAll(k => k.MAT).IndexOf(currentMatrix);

													                switch (num >= 0)
													                {
															            case true:

															                // index of keyAssItem for the matrix currentMatrix
															                num = import.BradavanKeyAssItem.IndexOf(keyAssItems[num]);

															                switch (num >= 0)
															                {
																                case true:

																                    #region KeyAssItem-PCE_GUID

																                    // Same "PCE" routing as the first pass. The Contains
																                    // check keeps the part already added when the item
																                    // was created from being listed twice.
																                    switch (!guidPart.StartsWith("PCE"))
																                    {
																	                case true:

																	                    switch (!import.BradavanKeyAssItem[num].PCE_GUID.Contains(guidPart))
																	                    {
																		                case true:

																		                    import.BradavanKeyAssItem[num].PCE_GUID.Add(guidPart);

																		                    break;
																	                    }

																	                    break;

																	                default:

																	                    switch (!import.BradavanKeyAssItem[num].PceTeklaID.Contains(guidPart))
																	                    {
																		                case true:

																		                    import.BradavanKeyAssItem[num].PceTeklaID.Add(guidPart);

																		                    break;
																	                    }

																	                    break;
																                    }

																                    #endregion

																                    break;
															                }

															                break;
													                }

													                break;
												            }

												            break;
										            }

													#endregion

											        // Only a real match consumes a matrix; rows without
											        // a matrix leave the list untouched.
											        switch (index >= 0)
											        {
												        case true:

													        BradavanMatriceFound.RemoveAt(index);

													        break;
											        }

													break;

												default:

													// Deferred to the loop below, which hands out the
													// matrices left unmatched.
													bradavanGuidNotProceed.Add(currentGuid);

													break;
							                }

											break;
							        }
						        }

								// Rows whose matrix matched nothing take the remaining unmatched
								// matrices in order, one each; once BradavanMatriceFound is empty,
								// further deferred rows are skipped without a GUID record.
								for (int i = 0; i < bradavanGuidNotProceed.Count; i++)
								{
									// Here i counts deferred rows, and it is this index, not a
									// matrix match, that is compared with keyAssItems.Count below;
									// with two items, a third deferred row still gets a GUID
									// record but is attached to no item.
									CamGuid currentGuid = bradavanGuidNotProceed[i];

							        switch (BradavanMatriceFound.Count > 0)
							        {
								        case true:

											string guidAssemblage = currentGuid.GUIDAssemblage;
								            string guidPart = currentGuid.GUIDPart;

											#region KeyAssGuid

								            switch (!string.IsNullOrEmpty(guidAssemblage) && !string.IsNullOrEmpty(guidPart))
								            {
									            case true:
										
										            switch (Param.GestionGuid && !(guidAssemblage.StartsWith("PCE") || guidPart.StartsWith("PCE")))
										            {
											            case true:
										
												            KeyAss_Guid_Import keyAssGuid = new KeyAss_Guid_Import(clientID, assemblyID, projectID, weldingprogID);
										
												            keyAssGuid.ASS_GUID_EXT = guidAssemblage;
												            keyAssGuid.PCE_GUID_EXT = guidPart;
												            // The GUID record is given the leftover matrix
												            // rather than the row's own matrix.
												            keyAssGuid.MAT = BradavanMatriceFound[0];
										
												            switch (import.BradavanKeyAssGuid.IndexOf(keyAssGuid) < 0)
												            {
													            case true:
										
													            import.BradavanKeyAssGuid.Add(keyAssGuid);
										
													            break;
												            }

												            break;
										            }
										
										            switch (keyAssItems != null && keyAssItems.Count > 0 && !(i >= keyAssItems.Count))
										            {
											            case true:
														
											            // The item is the one created for the matrix taken
											            // from BradavanMatriceFound[0], so the item and the
											            // stored matrix belong to the same entry.
											            int num = keyAssItems.ConvertAll(k => k.MAT).IndexOf(BradavanMatriceFound[0]);
											            // Converts to the item's position in
											            // import.BradavanKeyAssItem, or -1 when no created
											            // item has that matrix.
											            num = num >= 0 ? import.BradavanKeyAssItem.IndexOf(keyAssItems[num]) : -1;
														
											            switch (num >= 0)
											            {
												            case true:
															
												            #region KeyAssItem-PCE_GUID
															
												            switch (!guidPart.StartsWith("PCE"))
												            {
													            case true:
															
													            switch (!import.BradavanKeyAssItem[num].PCE_GUID.Contains(guidPart))
													            {
														            case true:
															
														            import.BradavanKeyAssItem[num].PCE_GUID.Add(guidPart);
															
														            break;
													            }
															
													            break;
																	
													            default:
															
													            switch (!import.BradavanKeyAssItem[num].PceTeklaID.Contains(guidPart))
													            {
														            case true:
															
														            import.BradavanKeyAssItem[num].PceTeklaID.Add(guidPart);
															
														            break;
													            }
															
													            break;
												            }
															
												            #endregion
															
												            break;
											            }
														
											            break;
										            }

										            break;
								            }

								            #endregion
											
											// Consumed whether or not any record was written, for
											// example when a GUID is empty.
											BradavanMatriceFound.RemoveAt(0);

											break;
							        }
								}
					        }

					        #endregion

					        #endregion

					        break;
			        }

			        #endregion

			        #endregion

			        break;
	        }
        }

        /// <summary>
        /// Adds one phase record per client and non-blank projectID, filled from the CCam the first
        /// time it is seen.
        /// </summary>
        private void SetPhases(string clientID, string projectID, CCam cam)
        {
            switch (projectID.Trim() != "")
            {
                case true:

                    Phase_Import phase = new Phase_Import(clientID, projectID);

                    // Duplicate detection relies on the phase type's equality, so it depends on
                    // which fields that type compares.
                    switch (import.BradavanPhase.IndexOf(phase) < 0)
                    {
                        case true:

                            #region Phase

                            phase.SetWithCam(cam);

                            #endregion

                            import.BradavanPhase.Add(phase);

                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Adds one job record per client and non-blank weldingprogID, filled from the CCam on
        /// first sight and ignored afterwards.
        /// </summary>
        private void SetJobs(string clientID, string weldingprogID, CCam cam)
        {
            switch (weldingprogID.Trim() != "")
            {
                case true:

                    Job_Import job = new Job_Import(clientID, weldingprogID);

                    switch (import.BradavanJob.IndexOf(job) < 0)
                    {
                        case true:

                            #region Job

                            job.SetWithCam(cam);

                            #endregion

                            import.BradavanJob.Add(job);

                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Adds one detail record per CamJob, keyed by the client, the welding program and the
        /// job's dwg, ass and pce values, and filled from the CamJob rather than a CCam. There is
        /// no blank check, and a null list makes the foreach throw.
        /// </summary>
        private void SetJobdet(string clientID, string weldingprogID, List<CamJob> bradavanJob)
        {
            foreach (CamJob job in bradavanJob)
            {
                JobDet_Import jobdet = new JobDet_Import(clientID, weldingprogID, job.dwg, job.ass, job.pce);

                // An equal detail already imported, whether from this list or an earlier call, is
                // skipped.
                switch (import.BradavanJobDet.IndexOf(jobdet) < 0)
                {
                    case true:

                        #region Detail Job

                        jobdet.SetWithCam(job);

                        #endregion

                        import.BradavanJobDet.Add(jobdet);

                        break;
                }
            }
        }
        #endregion //METHODES

    }
}
