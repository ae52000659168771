/*
 * Models a cut width (Sl) with an optional amperage and a display text, and raises change
 * notifications when they change. The effective width is the override value when one is set and
 * the base width otherwise. Each constructor and public setter stores its input, then recomputes
 * Sl and then Text, so Text sees the current override state. Property setters notify only on real
 * changes, and an Sl change also fires SlChanged.
 */
using System.ComponentModel;

using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace NormeLin.Plm.WsCutParamset;

[DebuggerDisplay("Sl={this.Sl}, Amperage={this.Amperage}, Text={this.Text}")]
public class Kerf : INotifyPropertyChanged {
	private double baseSl = 0.0;
	private double sl = 0.0;
	private int amperage = 0;
	/// <summary>
	/// Set only by the single-argument constructor; it makes UpdateText pick the fixed text
	/// whatever the amperage or override.
	/// </summary>
	private bool withoutAmperage = false;
	/// <summary>
	/// new() on a nullable double yields no value, so Sl follows baseSl until SetMinosseSl is
	/// called.
	/// </summary>
	private double? minosseSl = new();
	private string text;
	private PropertyChangedEventHandler propertyChanged;
	private EventHandler slChanged;

	public event PropertyChangedEventHandler PropertyChanged {
		add { 
            // Lock-free subscribe: combine with a snapshot, swap it in only if the field still
            // holds that snapshot, and retry if another thread changed it meanwhile.
            PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do {
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChanged, (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value), propertyChangedEventHandler);
			} while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
		remove { 
            // Same retry loop as add, using Delegate.Remove.
            PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do {
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChanged, (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value), propertyChangedEventHandler);
			} while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
	}

	public event EventHandler SlChanged {
		add { 
			EventHandler eventHandler = this.slChanged;
			EventHandler eventHandler2;
			do {
				eventHandler2 = eventHandler;
				eventHandler = Interlocked.CompareExchange(ref this.slChanged, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler);
			} while (eventHandler != eventHandler2);
		}
		remove { 
			EventHandler eventHandler = this.slChanged;
			EventHandler eventHandler2;
			do {
				eventHandler2 = eventHandler;
				eventHandler = Interlocked.CompareExchange(ref this.slChanged, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler);
			} while (eventHandler != eventHandler2);
		}
	}

	public double Sl {
		get {
			return this.sl;
		}
		private set { 
			// An equal value raises nothing, so a recompute that lands on the same width stays
			// silent; a real change fires PropertyChanged, then SlChanged.
			if (this.sl != value) {
				this.sl = value;
				OnPropertyChanged(global::lm.iwe(226260));
				OnSlChanged();
			}
		}
	}

	public int Amperage {
		get {
			return this.amperage;
		}
		private set { 
			if (this.amperage != value) {
				this.amperage = value;
				OnPropertyChanged(global::lm.iwe(226168));
			}
		}
	}

	public string Text {
		get {
			return this.text;
		}
		private set { 
			if (this.text != value) {
				this.text = value;
				OnPropertyChanged(global::lm.iwe(226120));
			}
		}
	}

	public Kerf(double sl) {
		this.baseSl = sl;
		// Seeding sl with the same value means UpdateSl finds no difference, so construction
		// raises no Sl events.
		this.sl = sl;
		this.withoutAmperage = true;
		UpdateSl();
		UpdateText();
	}

	public Kerf(double sl, int amperage) {
		this.baseSl = sl;
		this.sl = sl;
		this.amperage = amperage;
		UpdateSl();
		UpdateText();
	}

	public void SetSl(double slValue) {
		this.baseSl = slValue;
		UpdateSl();
		UpdateText();
	}

	/// <summary>
	/// Example: with base 1.5, SetMinosseSl(1.2) gives Sl 1.2, and ResetMinosseSl then restores
	/// 1.5.
	/// </summary>
	public void SetMinosseSl(double slValue) {
		this.minosseSl = slValue;
		UpdateSl();
		UpdateText();
	}

	public void ResetMinosseSl() {
		this.minosseSl = null;
		UpdateSl();
		UpdateText();
	}

	/// <summary>
	/// Compares the computed public values, not baseSl or the override, so kerfs reached by
	/// different routes can be equal.
	/// </summary>
	public override bool Equals(object obj) {
		var kerf = obj as Kerf;

		return ((kerf is not null) && (Amperage == kerf.Amperage) && (Sl == kerf.Sl) && (Text == kerf.Text));
	}

	public override int GetHashCode() {
        return HashCode.Combine(Amperage, Sl, Text);
	}

	private void UpdateSl() {
		if (this.minosseSl is not null) {
			Sl = this.minosseSl.Value;
		} else {
			Sl = this.baseSl;
		}
	}

	private void UpdateText() {
		// The without-amperage case is tested first, so an override never changes that text;
		// otherwise the amperage is formatted into one of two patterns, chosen by whether an
		// override is set.
		if (this.withoutAmperage) {
			Text = global::lm.iwe(225958);
		} else if (this.minosseSl is not null) {
			Text = string.Format(global::lm.iwe(225968), Amperage);
		} else {
			Text = string.Format(global::lm.iwe(225975), Amperage);
		}
	}
	
	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
		if (this.propertyChanged is not null) {
			this.propertyChanged(this, new(propertyName));
		}
	}

	protected virtual void OnSlChanged() {
		if (this.slChanged is not null) {
			this.slChanged(this, new());
		}
	}
}
