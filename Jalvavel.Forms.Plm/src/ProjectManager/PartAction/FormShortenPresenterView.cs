/*
 * Holds a bindable shortening calculation: the initial length is fixed at construction, and each
 * new ShortenLength recomputes FinalLength as their difference and re-evaluates validity, raising
 * PropertyChanged only for values that actually change.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	public class FormShortenPresenterView : INotifyPropertyChanged
	{
		double initialLength;
		double finalLength;
		double shortenLength;
		bool shortenLengthValid;

		public double InitialLength
		{
			get => initialLength;
		}

		public double FinalLength
		{
			get => finalLength;
			private set
			{
				if (finalLength == value)
					return;

				finalLength = value;
				this.OnPropertyChanged(nameof(FinalLength));
			}
		}

		public double ShortenLength
		{
			get => shortenLength;
			set
			{
				if (shortenLength == value)
					return;

				shortenLength = value;
				this.OnPropertyChanged(nameof(ShortenLength));
				this.PropagateFinalLength();
				// Must run after PropagateFinalLength because it reads the new FinalLength; e.g.
				// initial 100 and shorten 30 give final 70 and valid, while shorten 120 gives
				// final -20 and invalid.
				ShortenLengthValid = ShortenLength > 0 && FinalLength > 0;
			}
		}

		public bool ShortenLengthValid
		{
			// Reports valid whenever InitialLength is zero, whatever the stored flag holds.
			get => shortenLengthValid || InitialLength == 0;
			private set
			{
				if (shortenLengthValid == value)
					return;

				shortenLengthValid = value;
				this.OnPropertyChanged(nameof(ShortenLengthValid));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public FormShortenPresenterView(double initialLength)
		{
			this.initialLength = initialLength;
			// ShortenLength is still 0 here, so FinalLength starts equal to the initial length.
			this.PropagateFinalLength();
		}

		void PropagateFinalLength() =>
			this.FinalLength = this.InitialLength - this.ShortenLength;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
