using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Hmi.Models {
	#region Operation types

	[DebuggerDisplay("{debuggerDisplay,nq}")]
	public class Operation {
		#region Properties

		private List<SubOperation> _additionalItems = null;
		/// <summary>
		/// With Ignore, the enum's default value is never written.
		/// </summary>
		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public OperationTypes OperationType { get; set; }
		/// <summary>
		/// Include keeps -1 and 0 in the JSON, so an unnumbered operation still shows -1 rather
		/// than dropping the field.
		/// </summary>
		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
		public int LineNumber { get; set; } = -1;
		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
		public int Level { get; set; } = -1;
		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
		public int ParentLineNumber { get; set; } = -1;
		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public bool ToBeSkipped { get; set; } = false;


		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public OperationAttributes Attributes { get; set; }
		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public SubOperation[] AdditionalItems { get => _additionalItems?.ToArray (); }

		#endregion
		#region Hole
		/// <summary>
		/// Create new hole operation with specific machining side.
		/// </summary>
		/// <param name="side">Machining side.</param>
		/// <param name="ts">Tool type.</param>
		/// <param name="diameter">Hole diameter [mm].</param>
		/// <param name="x">Top edge position in X axis [mm].</param>
		/// <param name="y">Top edge position in Y axis [mm].</param>
		/// <param name="cod">Custom code.</param>
		public static Operation NewHole (OperationSide side, double diameter, double x, double y, ToolType ts, string cod = "") {
			// DN gets the same value as Diameter.
			return new Operation () { OperationType = OperationTypes.HOL, Attributes = new OperationAttributes () { Side = side, Diameter = diameter, X = x, Y = y, TS = ts, DN = diameter, COD = cod } };
		}
		#endregion
		#region PATHC
		/// <summary>
		/// Initialize new contour operation.
		/// </summary>
		/// <param name="side">Machining wide side</param>
		/// <param name="ts">Tool type</param>
		/// <param name="compensationType">Contour compensation type</param>
		/// <param name="isExternalCut">If true, cut profile from external side.</param>
		/// <param name="tangentialSpeedOverdrive">Additional tangential speed overdrive, 0 by default.</param>
		public static Operation NewPathC (OperationSide side, ToolType ts, CompensationType compensationType, bool isExternalCut, double tangentialSpeedOverdrive = 0) {
			return new Operation () {
				OperationType = OperationTypes.PATHC,
				Attributes = new OperationAttributes () {
					Side = side,
					TS = ts,
					CompensationType = compensationType,
					IsExternalCut = isExternalCut,
					TangentialSpeedOverride = tangentialSpeedOverdrive
				}
			};
		}
		/// <summary>
		/// Add contour straight move, to current operation "OperationType = PATHC".
		/// </summary>
		/// <param name="x">X-axis position after move [mm].</param>
		/// <param name="y">Y-axis position after move [mm].</param>
		/// <param name="radius">"The radius on which the movement after the top is made."</param>
		/// <returns>Current operation</returns>
		public Operation AddVertex (double x, double y, double radius) {
			// Vertices belong only to path operations; any other type throws.
			if (OperationType != OperationTypes.PATHC &&
				OperationType != OperationTypes.PATHM &&
				OperationType != OperationTypes.PATHS) {
				throw new ArgumentException ($"This operation doesn't support top(s) (Operation: {OperationType})");
			} else {
				// The list is created on first use so operations with no items serialize without
				// the field.
				this._additionalItems = this._additionalItems ?? new List<SubOperation> ();
				this._additionalItems.Add (new SubOperation () { OperationType = OperationTypes.PATHVERTEX, Attributes = new OperationAttributes () { X = x, Y = y, Radius = radius } });
				return this;
			}
		}

		#endregion
		#region PATHV
		/// <summary>
		/// Add subocperation to the operation
		/// </summary>
		/// <param name="subOp">sub operation</param>
		/// <returns>Current operation</returns>
		public Operation AddSubOperation (SubOperation subOp) {
			// MILL accepts sub-operations here but not vertices through AddVertex.
			if (OperationType != OperationTypes.PATHV &&
				OperationType != OperationTypes.PATHM &&
				OperationType != OperationTypes.PATHS &&
				OperationType != OperationTypes.PATHC &&
				OperationType != OperationTypes.MILL) {
				throw new ArgumentException ($"This operation doesn't support top(s) (Operation: {OperationType})");
			} else {
				this._additionalItems = this._additionalItems ?? new List<SubOperation> ();
				this._additionalItems.Add (subOp);
				return this;
			}
		}

		#endregion
		#region Flags helper

		/// <summary>
		/// Create new flag operation, flags operations doesn't have machining service.
		/// Following operations will do its machining work and flag is right before that working operations.
		/// </summary>
		/// <param name="name">Operation flag name, null by default</param>
		public static Operation NewNode (string name = null) {
			OperationAttributes attrs = null;
			// With no name the node has no attributes, and the field is left out of JSON.
			if (name != null) {
				attrs = new OperationAttributes () { Name = name };
			}
			return new Operation () { OperationType = OperationTypes.NODE, Attributes = attrs };
		}

		#endregion

		#region General helpers

		/// <summary>
		/// Add additional index this operation for simulation.
		/// </summary>
		/// <param name="seq">ordered number</param>
		/// <returns>Current operation</returns>
		public Operation AddSequenceIndex (int seq) {
			// Keeps any existing attributes and only sets this one value; a fresh attribute object
			// is made only when none exist.
			var attrs = Attributes ?? new OperationAttributes ();
			attrs.SequenceIndex = seq;
			this.Attributes = attrs;
			return this;
		}
		/// <summary>
		/// Add Probe Code to this operation for simulation.
		/// </summary>
		/// <param name="pm">Probe Code</param>
		/// <returns>Current operation</returns>
		public Operation AddProbeCode (ProbeCode pm) {
			var attrs = Attributes ?? new OperationAttributes ();
			attrs.ProbeCode = pm;
			this.Attributes = attrs;
			return this;
		}

		private List<Operation> _nestedOperations = null;
		/// <summary>
		/// Add nested operation.
		/// </summary>
		/// <param name="op">operation</param>
		/// <returns>Current operation</returns>
		public Operation AddNestedOperation (Operation op) {
			// The same instance can be added more than once; it would then be flattened and
			// numbered once per addition.
			_nestedOperations = _nestedOperations ?? new List<Operation> ();
			_nestedOperations.Add (op);
			return this;
		}
		/// <summary>
		/// Get information, if jig has nested operation.
		/// </summary>
		public bool HasNestedOperations () {
			// False both when nothing was added and when the list exists but is empty.
			return (_nestedOperations?.Count ?? 0) > 0;
		}
		/// <summary>
		/// Pre-order walk: an operation is added before its nested operations, so a parent always
		/// precedes its children in the result. Sub-operations are not added.
		/// </summary>
		internal void FlattenOperations (List<Operation> res) {
			res.Add (this);
			_nestedOperations?.ForEach (op => op.FlattenOperations (res));
		}
		/// <summary>
		/// Set line numbers to jig operations.
		/// </summary>
		/// <param name="level">level of nested operations</param>
		/// <param name="parentLN">parent jig operation line number</param>
		/// <param name="fromLN">actual operation line number</param>
		/// <returns>Last line number used</returns>
		public int Numerate (int level, int parentLN, int fromLN) {
			int soIdx = 1;
			int endLN;
			this.Level = level;
			this.ParentLineNumber = parentLN;
			this.LineNumber = fromLN;
			endLN = fromLN;
			// Sub-operation indexes restart at 1 for each operation and follow insertion order.
			// They are reassigned on every call.
			_additionalItems?.ForEach (so => { so.Index = soIdx++; }); //Set operation numeration
			// Each nested operation starts one past the last line number used by the previous
			// sibling's whole subtree. Example: this at 10 with two children, the first having one
			// child, gives 11, 12 and 13, and 13 is returned.
			_nestedOperations?.ForEach (op => endLN = op.Numerate (level + 1, fromLN, endLN + 1));
			return endLN;
		}

		private string debuggerDisplay {
			get {
				switch (OperationType) {
					// Attributes is assumed set for these types; a hole from NewHole always has
					// it, but a node made without a name does not, so its display would throw.
					case OperationTypes.HOL: return $"Hole {Attributes.Diameter}\nX{Attributes.X} Y{Attributes.Y}";
					case OperationTypes.NODE: return $"Node: {Attributes.Name}: {_nestedOperations?.Count}";
					case OperationTypes.PATHC: return $"Contour: {Attributes.CompensationType}-{Attributes.IsExternalCut}; {_additionalItems?.Count}";
					case OperationTypes.PATHVERTEX: return $"path vertex: {Attributes.X},{Attributes.Y},{Attributes.Radius}";
				}
				return "NO OP";
			}
		}

		#endregion
	}

	#endregion

	#region SubOperation

	/// <summary>
	/// Item stored in an operation's additional items. Index is filled by Numerate; with Ignore, an
	/// unnumbered 0 is not written.
	/// </summary>
	public class SubOperation {
		#region Properties
		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public int Index { get; set; }
		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public OperationTypes OperationType { get; set; }

		[JsonProperty (DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
		public OperationAttributes Attributes { get; set; }
		#endregion
	}

	#endregion
}
