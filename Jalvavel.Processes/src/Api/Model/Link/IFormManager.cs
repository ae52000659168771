/*
 * Disposable form contract with Load and a ShowDialog that returns a WinForms DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Jalvavel.Processes.Api.Model.Link
{
	public interface IFormManager : IDisposable
	{
		void Load();
		DialogResult ShowDialog();
	}
}
