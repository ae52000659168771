/*
 * Groups the tooling data of a CAM project by part: each element is a PartToolings collection for
 * one part, and each of those holds PartTooling items tagged with a ToolingType. The typed
 * properties walk every part and then every tooling inside it, keep the items whose ToolingType
 * matches, cast them to the matching Part class and gather them in part order. They return null
 * instead of an empty list when nothing matches. The two lookups find the collection of a single
 * part either by its numeric id or by the part's name, which is resolved through the project
 * structure reached from ItemCam3D.
 */
namespace ValvoNia.Cad.Cam3D.Toolings
{
	/// <summary>
	/// The debugger shows the id and item type from the base item, the element count, and the count
	/// of the copied Items list.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Items={this.Items.Count}]")]
	public class PartToolingList : Cam3DList<PartToolings>
	{
		/// <summary>
		/// Returns a new list filled from this collection on every call, so adding or removing on
		/// the result leaves this collection unchanged, while the PartToolings objects themselves
		/// are the same instances.
		/// </summary>
		public override System.Collections.Generic.List<PartToolings> Items
		{
			get
			{
				return new System.Collections.Generic.List<PartToolings>(this);
			}
			 
		}
		/// <summary>
		/// Gives the same kind of fresh copy as Items under a name that says what the elements are;
		/// each call allocates a new list.
		/// </summary>
		public System.Collections.Generic.List<PartToolings> PartToolings
		{
			get
			{
				return new System.Collections.Generic.List<PartToolings>(this);
			}
			 
		}
		/// <summary>
		/// Gathers every break tooling of every part, outer loop over parts and inner loop over
		/// each part's toolings, so the result keeps part order first and then the order within
		/// each part.
		/// </summary>
		public System.Collections.Generic.List<PartBreak> Breaks
		{
			get
			{
				PartBreak col = default;
				System.Collections.Generic.List<PartBreak> retVal = new System.Collections.Generic.List<PartBreak>();
				// The non-generic enumerator is driven by hand, and each try/finally disposes it
				// when it turns out to be IDisposable, which is what foreach would do.
				System.Collections.IEnumerator enumerator = GetEnumerator();
				System.Collections.IEnumerator enumerator1;
				PartTooling partTooling;
				try
				{
					while (enumerator.MoveNext())
					{
						// Every element of this list is expected to be a PartToolings; any other
						// object would fail this cast.
						enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								partTooling = (PartTooling)enumerator1.Current;
							
								// The type check relies on ToolingType.Break items being PartBreak
								// instances, since the cast after it has no fallback.
								if (partTooling.ToolingType == ToolingType.Break)
								{
									col = (PartBreak)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							// The inner enumerator is disposed once per part, even when a cast
							// inside the loop throws.
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}
						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				// With parts [Hole, Break] and [Break] the result holds the two breaks in that
				// order; with no breaks, or no parts at all, callers get null and must check for
				// it before iterating.
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects holes across all parts with the same two-level walk, ordering and null-on-empty
		/// result as Breaks.
		/// </summary>
		public System.Collections.Generic.List<PartHole> Holes
		{
			get
			{
				PartHole col = default;
				System.Collections.Generic.List<PartHole> retVal = new System.Collections.Generic.List<PartHole>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				System.Collections.IEnumerator enumerator1;
				PartTooling partTooling;
				try
				{
					while (enumerator.MoveNext())
					{
						enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								partTooling = (PartTooling)enumerator1.Current;
							
								// Items tagged ToolingType.Hole must be PartHole instances for
								// this cast to succeed.
								if (partTooling.ToolingType == ToolingType.Hole)
								{
									col = (PartHole)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				// An empty match yields null rather than an empty list, so a caller can use null
				// to mean that no part has a hole.
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects markings across all parts, in part order, returning null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartMarking> Markings
		{
			get
			{
				PartMarking col = default;
				System.Collections.Generic.List<PartMarking> retVal = new System.Collections.Generic.List<PartMarking>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				System.Collections.IEnumerator enumerator1;
				PartTooling partTooling;
				try
				{
					while (enumerator.MoveNext())
					{
						enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								partTooling = (PartTooling)enumerator1.Current;
							
								// Items tagged ToolingType.Marking must be PartMarking instances.
								if (partTooling.ToolingType == ToolingType.Marking)
								{
									col = (PartMarking)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects scribings across all parts, in part order, returning null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartScribing> Scribings
		{
			get
			{
				PartScribing col = default;
				System.Collections.Generic.List<PartScribing> retVal = new System.Collections.Generic.List<PartScribing>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				System.Collections.IEnumerator enumerator1;
				PartTooling partTooling;
				try
				{
					while (enumerator.MoveNext())
					{
						enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								partTooling = (PartTooling)enumerator1.Current;
							
								// Items tagged ToolingType.Scribing must be PartScribing
								// instances.
								if (partTooling.ToolingType == ToolingType.Scribing)
								{
									col = (PartScribing)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects tool paths across all parts, in part order, returning null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartToolPath> ToolPaths
		{
			get
			{
				PartToolPath col = default;
				System.Collections.Generic.List<PartToolPath> retVal = new System.Collections.Generic.List<PartToolPath>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				System.Collections.IEnumerator enumerator1;
				PartTooling partTooling;
				try
				{
					while (enumerator.MoveNext())
					{
						enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								partTooling = (PartTooling)enumerator1.Current;
							
								// Items tagged ToolingType.ToolPath must be PartToolPath
								// instances.
								if (partTooling.ToolingType == ToolingType.ToolPath)
								{
									col = (PartToolPath)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects macros across all parts, in part order, returning null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartMacro> Macros
		{
			get
			{
				PartMacro col = default;
				System.Collections.Generic.List<PartMacro> retVal = new System.Collections.Generic.List<PartMacro>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				System.Collections.IEnumerator enumerator1;
				PartTooling partTooling;
				try
				{
					while (enumerator.MoveNext())
					{
						enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								partTooling = (PartTooling)enumerator1.Current;
							
								// Items tagged ToolingType.Macro must be PartMacro instances.
								if (partTooling.ToolingType == ToolingType.Macro)
								{
									col = (PartMacro)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects lead cuts across all parts, in part order, returning null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartLeadcut> Leadcuts
		{
			get
			{
				PartLeadcut col = default;
				System.Collections.Generic.List<PartLeadcut> retVal = new System.Collections.Generic.List<PartLeadcut>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				System.Collections.IEnumerator enumerator1;
				PartTooling partTooling;
				try
				{
					while (enumerator.MoveNext())
					{
						enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								partTooling = (PartTooling)enumerator1.Current;
								
								// Items tagged ToolingType.Leadcut must be PartLeadcut instances.
								if (partTooling.ToolingType == ToolingType.Leadcut)
								{
									col = (PartLeadcut)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}
						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects chamfers across all parts with the same nested walk, here declaring the inner
		/// enumerator inside the loop; it returns null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartChamfer> Chamfers
		{
			get
			{
				PartChamfer col = default;
				System.Collections.Generic.List<PartChamfer> retVal = new System.Collections.Generic.List<PartChamfer>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						var enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								PartTooling partTooling = (PartTooling)enumerator1.Current;
								// Items tagged ToolingType.Chamfer must be PartChamfer instances.
								if (partTooling.ToolingType == ToolingType.Chamfer)
								{
									col = (PartChamfer)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects contours across all parts, in part order, returning null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartContour> Contours
		{
			get
			{
				PartContour col = default;
				System.Collections.Generic.List<PartContour> retVal = new System.Collections.Generic.List<PartContour>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						var enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								PartTooling partTooling = (PartTooling)enumerator1.Current;
								// Items tagged ToolingType.Contour must be PartContour instances.
								if (partTooling.ToolingType == ToolingType.Contour)
								{
									col = (PartContour)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects folds across all parts, in part order, returning null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartFold> Folds
		{
			get
			{
				PartFold col = default;
				System.Collections.Generic.List<PartFold> retVal = new System.Collections.Generic.List<PartFold>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						var enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								PartTooling partTooling = (PartTooling)enumerator1.Current;
								// Items tagged ToolingType.Fold must be PartFold instances.
								if (partTooling.ToolingType == ToolingType.Fold)
								{
									col = (PartFold)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Collects millings across all parts, in part order, returning null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartMilling> Millings
		{
			get
			{
				PartMilling col = default;
				System.Collections.Generic.List<PartMilling> retVal = new System.Collections.Generic.List<PartMilling>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						var enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								PartTooling partTooling = (PartTooling)enumerator1.Current;
								// Items tagged ToolingType.Milling must be PartMilling instances.
								if (partTooling.ToolingType == ToolingType.Milling)
								{
									col = (PartMilling)partTooling;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		/// <summary>
		/// Drafts across all parts, built the same way as Breaks, with null when none is found.
		/// </summary>
		public System.Collections.Generic.List<PartDraft> Drafts
		{
			get
			{
				PartDraft col = default;
				System.Collections.Generic.List<PartDraft> retVal = new System.Collections.Generic.List<PartDraft>();
				System.Collections.IEnumerator enumerator = GetEnumerator();
				PartDraft partDraft;
				try
				{
					while (enumerator.MoveNext())
					{
						var enumerator1 = ((PartToolings)enumerator.Current).GetEnumerator();
						try
						{
							while (enumerator1.MoveNext())
							{
								PartTooling partTooling = (PartTooling)enumerator1.Current;
							
								// Items tagged ToolingType.Draft must be PartDraft instances for
								// this cast to succeed.
								if (partTooling.ToolingType == ToolingType.Draft)
								{
									partDraft = (PartDraft)partTooling;
									col = partDraft;
									retVal.Add(col);
								}
							}
						}
						finally
						{
							var _ = enumerator1 as System.IDisposable;
							if (_ != null)
							{
								_.Dispose();
							}

						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (retVal.Count > 0)
				{
					return retVal;
				}
				
				return null;
			}
			 
		}
		
		/// <summary>
		/// Starts an empty list and tags it with ItemType.PartToolingList through the base
		/// constructor.
		/// </summary>
		public PartToolingList() : base(ValvoNia.Cad.Cam3D.ItemType.PartToolingList)
		{
		}
		/// <summary>
		/// The base constructor receives the source first, and the loop then appends the result of
		/// Clone on each source element by index, keeping the source order.
		/// </summary>
		public PartToolingList(PartToolingList clone) : base(clone)
		{
			int i = 0;
			while (i < clone.Count)
			{
				// Clone returns object, so the result is cast back to PartToolings before it is
				// added.
				Add((PartToolings)clone[i].Clone());
				i++;
			}
		}
		
		/// <summary>
		/// Copies through the copy constructor, so every per-part collection goes through its own
		/// Clone.
		/// </summary>
		public override object Clone()
		{
			return new PartToolingList(this);
		}
		/// <summary>
		/// Does a linear scan and returns the first collection whose PartId equals partId; later
		/// duplicates are never reached, and a missing id gives null.
		/// </summary>
		public PartToolings FindByPartId(int partId)
		{
			PartToolings retval = default;
			System.Collections.IEnumerator enumerator = GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					var current = (PartToolings)enumerator.Current;
					
					// Returning from inside the try still runs the finally, so the enumerator is
					// disposed on a match as well.
					if (current.PartId == partId)
					{
						retval = current;
						return retval;
					}
				}
			}
			finally
			{
				var disposable = enumerator as System.IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			
			return null;
		}
		/// <summary>
		/// Resolves each collection's part through the project structure and returns the first
		/// whose part name equals partName, or null when nothing matches.
		/// </summary>
		public PartToolings FindByPartName(string partName)
		{
			ValvoNia.Cad.Cam3D.ProjectStructure.Part part = default;
			// Without an owning ItemCam3D there is no project structure to resolve names from, so
			// the method returns null at once.
			if (ItemCam3D != null)
			{
				System.Collections.IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						var current = (PartToolings)enumerator.Current;
					
						// Collections with a PartId of -1 or below are skipped before any lookup,
						// so they can never match a name.
						if (current.PartId <= -1)
						{
							continue;
						}
						// A PartId with no matching part in the project gives null here and that
						// collection is passed over.
						part = ItemCam3D.ProjectStructure.Parts.GetItemById(current.PartId);
						if (part != null)
						{
							// The string == operator makes this an exact, case-sensitive
							// comparison, so "Plate" does not match "plate".
							if (part.Name == partName)
							{
								return current;
							}
						}
					}
				}
				finally
				{
					var disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			// Reached when ItemCam3D is null or when the scan finishes without a name match.
			return null;
		}
	}

}
