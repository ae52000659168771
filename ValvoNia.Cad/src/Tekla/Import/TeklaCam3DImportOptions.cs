/*
 * Holds two import settings: a force-match flag that starts false, and a unit copied from
 * Param.Unite at construction, so a later reassignment of Param.Unite does not change an existing
 * instance.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Tekla.Import
{
	public class TeklaCam3DImportOptions : INotifyPropertyChanged
	{
		private Unite unit;

		private bool forceTheMatch;

		public bool ForceTheMatch
		{
			get
			{
				return forceTheMatch;
			}
			set
			{
				forceTheMatch = value;
			}
		}

		public Unite Unit
		{
			get
			{
				return unit;
			}
			set
			{
				unit = value;
			}
		}

		public TeklaCam3DImportOptions()
		{
			ForceTheMatch = false;
			Unit = Param.Unite;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// When no name is passed, CallerMemberName fills in the calling member's name.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
