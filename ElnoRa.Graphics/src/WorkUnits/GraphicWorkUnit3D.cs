#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;

using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

using ElnoRa.Graphics.Viewports;
using ValvoNia.Cad;
using ValvoNia.Base;
using ValvoNia.UI;
using Variables = ValvoNia.Base.Variables;
using Jalvavel.Fnc;
using Jalvavel.Graphics;

#endregion

namespace ElnoRa.Graphics.WorkUnits
{
	/// <summary>
	/// Classe para carregamento assíncrono.
	/// </summary>
	public abstract class GraphicWorkUnit3D : WorkUnit, IGraphicWorkUnit, IDisposable
	{
		#region Properties

		#region Protected

		/// <summary>
		/// Visualizador.
		/// </summary>
		protected ViewportEyeshot viewport;
		/// <summary>
		/// Obtém o visualizador.
		/// </summary>
		internal ViewportEyeshot Viewport => viewport;
		/// <summary>
		/// Dados gráficos.
		/// </summary>
		protected GraphicsObject graphics;
		/// <summary>
		/// Obtém os dados gráficos.
		/// </summary>
		internal GraphicsObject Graphics => graphics;

		/// <summary>
		/// Indicador de execução do trabalho.
		/// </summary>
		protected bool work = false;
		/// <summary>
		/// Indicador de cancelamento do trabalho.
		/// </summary>
		protected bool isAborting = false;
		/// <summary>
		/// Indicador de execução do trabalho.
		/// </summary>
		protected bool isRunning = false;
		/// <summary>
		/// Obtém indicador de execução do trabalho.
		/// </summary>
		internal Boolean IsRunning => isRunning;

		/// <summary>
		/// Obtém indicador de parcialidade de carregamento.
		/// </summary>
		internal Boolean PartialView => partialView;
		/// <summary>
		/// Indicador de parcialidade de carregamento.
		/// </summary>
		protected bool partialView = false;
		/// <summary>
		/// Indicador de desejo de vista completa o tempo todo.
		/// </summary>
		protected bool getFullView = true;
		/// <summary>
		/// Indicador de desejo de vista completa o tempo todo.
		/// </summary>
		internal Boolean GetFullView
		{
			// When true, a partial load counts as incomplete, and Work reloads even if the
			// graphics are unchanged.
			get { return getFullView; }
			set { getFullView = value; }
		}
		/// <summary>
		/// Modo de carregamento.
		/// </summary>
		protected ModelingMode mode = ModelingMode.Full;
		/// <summary>
		/// Tipo de carregamento.
		/// </summary>
		internal ModelingMode Mode => mode;

		/// <summary>
		/// Trabalhador em segundo plano.
		/// </summary>
		protected BackgroundWorker worker;
		/// <summary>
		/// Argumentos do método do trabalhador 
		/// em segundo plano.
		/// </summary>
		protected DoWorkEventArgs doWorkEventArgs;

		/// <summary>
		/// Objeto de gerenciamento de multitrefadmentos.
		/// </summary>
		protected MultiThreading multiThreading;

		/// <summary>
		/// Obtém exceção detectada no trabalho assíncrono.
		/// </summary>
		public Exception Exception => exception;
		/// <summary>
		/// Exceção detectada no trabalho assíncrono.
		/// </summary>
		protected Exception exception;

		/// <summary>
		/// Progress bar atual.
		/// </summary>
		protected int pgbCurrent;
		/// <summary>
		/// Progress bar total.
		/// </summary>
		protected int pgbTotal;
		/// <summary>
		/// Texto da progress bar.
		/// </summary>
		protected string pgbText;

		#endregion

		#endregion

		#region Constructor

		/// <summary>
		/// Construtor.
		/// </summary>
		public GraphicWorkUnit3D(ViewportEyeshot viewport)
		{
			this.viewport = viewport;

			worker = null;
			graphics = null;

			work = false;
			isAborting = false;
			isRunning = false;

			getFullView = true;
			partialView = false;
			mode = ModelingMode.Full;

			multiThreading = new MultiThreading(viewport);

			exception = null;
			doWorkEventArgs = null;

			pgbTotal = 0;
			pgbText = string.Empty;
			pgbCurrent = 0;
		}

		#endregion

		/// <summary>
		/// Limpeza.
		/// </summary>
		public void Dispose()
		{
			// Fields are dropped but the worker is not stopped. Calling Work after this fails at
			// the viewport access unless a new viewport is assigned.
			viewport = null;

			graphics = null;
			worker = null;
			doWorkEventArgs = null;
		}

		#region Public

		/// <summary>
		/// Evento gerado quando o <see cref="WorkUnit"/> é iniciado.
		/// </summary>
		public event EventHandler WorkUnitStarted;
		/// <summary>
		/// Eventos gerado quando o <see cref="WorkUnit"/> completa.
		/// </summary>
		public event EventHandler WorkUnitCompleted;
		/// <summary>
		/// Eventos gerado quando o <see cref="WorkUnit"/> é cancelado.
		/// </summary>
		public event EventHandler WorkUnitCancelled;
		/// <summary>
		/// Evento gerado quando ocorre falha na execução em <see cref="WorkUnit"/>.
		/// </summary>
		public event EventHandler WorkUnitFailed;
		/// <summary>
		/// Evento gerado quando ocorre abort na execução em <see cref="WorkUnit"/>.
		/// </summary>
		public event EventHandler WorkUnitAborted;

		/// <summary>
		/// Carregamento assíncrono dos dados gráficos.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="force"></param>
		/// <returns></returns>
		public Boolean WorkAsync(GraphicsObject graphics, Boolean force = false)
			=> Work(true, graphics, force);
		/// <summary>
		/// Carregamento síncrono dos dados gráficos.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="force"></param>
		/// <returns></returns>
		public Boolean WorkSync(GraphicsObject graphics, Boolean force = false)
			=> Work(false, graphics, force);

		/// <summary>
		/// Limpa dados do visualizador.
		/// </summary>
		/// <param name="clearModel"></param>
		public void Clear(Boolean clearModel = false)
		{
			isAborting = false;

			// The loaded graphics and the last exception are kept unless asked, so a cleared view
			// can still be compared against the previous model.
			if (clearModel)
			{
				graphics = null;
				exception = null;
			}

			work = false;
			isRunning = false;

			pgbTotal = 0;
			pgbText = string.Empty;
			pgbCurrent = 0;

			// A fresh multithreading helper is created for the current viewport, so the next run
			// does not reuse state from the previous one.
			multiThreading = new MultiThreading(viewport);

			doWorkEventArgs = null;

			worker = null;
		}

		/// <summary>
		/// Abortar a execução do <see cref="WorkUnit"/>.
		/// </summary>
		public virtual void Abort()
		{
			// This only sets a flag. The running work stops at its next IsCanceled or progress
			// check, and WorkCompleted then raises WorkUnitAborted.
			isAborting = true;
		}

		/// <summary>
		/// Selecionar transformação invertida.
		/// </summary>
		/// <param name="face"></param>
		/// <param name="includeEntityTransform"></param>
		/// <returns></returns>
		public virtual Transformation GetRevertedTransformation(
			ElementFace face, bool includeEntityTransform)
		=> null;

		#endregion

		#region Protected

		#region Method Work

		/// <summary>
		/// Implementação da <see cref="Work"/>.
		/// </summary>
		/// <remarks>
		/// Toda classe derivada, deve chamar essa implementação 
		/// chamando a classe base com o comando base.DoWork(
		///		worker, 
		///		doWorkEventArgs);
		/// assim que entrar no métodoproduzido.
		/// </remarks>
		/// <param name="worker"></param>
		/// <param name="doWorkEventArgs"></param>
		public override void DoWork(
			BackgroundWorker worker, 
			DoWorkEventArgs doWorkEventArgs)
		{
			// Derived classes call this first. When the flag is set, it records the worker and its
			// arguments so progress and cancel checks can reach them, and it clears the exception
			// left by any earlier run.
			if (work)
			{
				isRunning = true;

				// The background thread does not take the UI culture, so it is set here to keep
				// number and text formatting the same as on the UI thread.
				System.Threading.Thread.CurrentThread.CurrentCulture =
					Variables.Culture;

				this.worker = worker;
				this.doWorkEventArgs = doWorkEventArgs;

				exception = null;

				// The result is discarded, but the call still clears an abort requested before the
				// run started. Because of that, the abort does not carry into WorkCompleted.
				IsCanceled();
			}
		}

		/// <summary>
		/// Métodos a serem executados quando o trabalho for complatado.
		/// </summary>
		/// <remarks>
		/// Esse método é realizado imediatamente depois do <see cref="WorkUnit.DoWork(BackgroundWorker, DoWorkEventArgs)"/>.
		/// Nesse método estão todos os métodos a serem executados depois do final do processamento assíncrono.
		/// </remarks>
		/// <param name="sender"></param>
		public override void WorkCompleted(object sender)
		{
			base.WorkCompleted(sender);

			isRunning = false;

			// Abort takes priority over a recorded exception, so a run that both aborted and
			// failed raises only WorkUnitAborted.
			if (isAborting || exception != null)
			{
				if (isAborting)
				{
					OnWorkUnitAborted();
					// The flag is reset after the handlers run, so handlers can still see that the
					// unit was aborting.
					isAborting = false;
					return;
				}

				OnWorkUnitFailed();

				return;
			}

			OnWorkUnitCompleted();
		}
		/// <summary>
		/// Métodos a serem executados quando o trabalho for cancelado.
		/// </summary>
		/// <remarks>
		/// Esse método é realizado depois do <see cref="WorkUnit.WorkCompleted(object)"/>, caso esse seja válido.
		/// Nesse método estão todos os métodos a serem executados caso o trabalho seja cancelado.
		/// </remarks>
		/// <param name="sender"></param>
		public override void WorkCancelled(object sender)
		{
			base.WorkCancelled(sender);

			isRunning = false;

			OnWorkUnitCancelled();
		}
		/// <summary>
		/// Métodos a serem executados quando a falha for detectada no trabalho.
		/// </summary>
		/// <remarks>
		/// Esse método é realizado depois do <see cref="WorkUnit.WorkCompleted(object)"/>, caso esse seja válido.
		/// Nesse método estão todos os métodos a serem executados caso o trabalho seja falho.
		/// </remarks>
		/// <param name="sender"></param>
		public override void WorkFailed(object sender)
		{
			base.WorkFailed(sender);

			isRunning = false;

			OnWorkUnitFailed();
		}

		/// <summary>
		/// Evento gerado quando o <see cref="WorkUnit"/> é iniciado.
		/// </summary>
		private void OnWorkUnitStarted()
		{
			if (WorkUnitStarted != null)
				WorkUnitStarted(this, new EventArgs());
		}
		/// <summary>
		/// Evento gerado quando o <see cref="WorkUnit"/> é completado.
		/// </summary>
		private void OnWorkUnitCompleted()
		{
			if (WorkUnitCompleted != null)
				WorkUnitCompleted(this, new EventArgs());
		}
		/// <summary>
		/// Evento gerado quando o <see cref="WorkUnit"/> é abortado.
		/// </summary>
		private void OnWorkUnitAborted()
		{
			if (WorkUnitAborted != null)
				WorkUnitAborted(this, new EventArgs());
		}
		/// <summary>
		/// Evento gerado quando o <see cref="WorkUnit"/> é cancelado.
		/// </summary>
		private void OnWorkUnitCancelled()
		{
			if (WorkUnitCancelled != null)
				WorkUnitCancelled(this, new EventArgs());
		}
		/// <summary>
		/// Evento gerado quando falha é detectada no <see cref="WorkUnit"/>.
		/// </summary>
		private void OnWorkUnitFailed()
		{
			if (WorkUnitFailed != null)
				WorkUnitFailed(this, new EventArgs());
		}

		/// <summary>
		/// Verificar se a operação foi cancelada.
		/// </summary>
		protected virtual Boolean IsCanceled()
		{
			// An abort request is kept until WorkCompleted, so every later check returns true.
			if (Cancelled(worker, doWorkEventArgs) || isAborting)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Trabalho.
		/// </summary>
		/// <param name="isASync"></param>
		/// <returns></returns>
		protected virtual Boolean Work(Boolean isASync, GraphicsObject graphics, Boolean force = false)
		{
			// A unit already running ignores new requests and returns false; a null graphics
			// object is also refused, so no events fire and the viewport is left untouched.
			if (!isRunning && !(graphics is null))
			{
				Boolean changed = GraphicsChanged(graphics);

				// Work proceeds when forced, when the derived class reports a change, or when a
				// full view is wanted but only a partial one is loaded, so an unchanged model can
				// still be reloaded to complete its view.
				if (force || changed ||
					(getFullView && partialView))
				{
					OnWorkUnitStarted();

					// The viewport is reset only when the reload is not just completing a partial
					// view, or when forced; reloading to complete a partial view keeps what is
					// already drawn. Even then, the reset happens only if the DoReset option is
					// set.
					if (!getFullView || (getFullView && !partialView) || force)
					{
						if (viewport.Manager.Options.ViewportOptions.
								OptionsEyeshot.DoReset)
							viewport.ClearViewport(true);
					}

					this.graphics = graphics;

					// DoWork checks this flag; without it the base setup in DoWork is skipped and
					// the worker fields stay null.
					work = true;

					// The async path hands the unit to the viewport to run in the background; the
					// sync path runs it at once on the calling thread.
					if (isASync)
						viewport.StartWork(this);
					else viewport.DoWork(this);
				
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Inicializar barra de progresso.
		/// </summary>
		/// <param name="total"></param>
		protected void InitializeProgressBar(int total)
		{
			pgbTotal = total;
			pgbText = string.Empty;
			pgbCurrent = 0;
		}
		/// <summary>
		/// Definir texto para a barra de progresso.
		/// </summary>
		/// <param name="text"></param>
		protected void SetProgressBarText(string text)
		{
			pgbText = text;
		}
		/// <summary>
		/// Inicializar barra de progresso com texto.
		/// </summary>
		/// <param name="total"></param>
		/// <param name="text"></param>
		protected void InitializeProgressBar(int total, string text)
		{
			this.InitializeProgressBar(total);
			this.SetProgressBarText(text);
		}
		/// <summary>
		/// Atualizar refrigeração barra de progresso.
		/// </summary>
		/// <returns></returns>
		protected Boolean UpdateProgressBar()
		{
			// The count goes up before the refresh, so the first call reports step 1 of the total
			// set by InitializeProgressBar.
			pgbCurrent++;
			return RefreshProgressBar();
		}
		/// <summary>
		/// Refrigerar progresso barra.
		/// </summary>
		/// <returns></returns>
		protected Boolean RefreshProgressBar()
		{
			try
			{
				if (worker != null && viewport != null)
				{
					// The viewport is updated once at least one step has been counted, or when no
					// total was set (0 of 0), which lets text-only progress be shown before
					// counting starts.
					if (pgbCurrent > 0 || (pgbTotal == 0 && pgbCurrent == 0))
						return UpdateProgressAndCheckCancelled(
								pgbCurrent,
								pgbTotal,
								pgbText,
								worker,
								doWorkEventArgs) 
							&& !IsCanceled();

				}
			}
			catch { }
			
			// This is reached when there is no worker or viewport, as in a synchronous run, or
			// when reporting failed. In those cases only the cancel and abort state decides the
			// result.
			return !IsCanceled();
		}

		#endregion

		#region Virtual Methods & Functions

		/// <summary>
		/// Metódo que verifica se os dados gráficos foram alterados.
		/// </summary>
		/// <remarks>
		/// Caso esse método retorne true, significa que o carregamento se tornou válido,
		/// caso contrário, o carregamento pode ser considerado como inválido.
		/// </remarks>
		/// <param name="graphics"></param>
		/// <returns></returns>
		protected internal virtual Boolean GraphicsChanged(GraphicsObject graphics)
			=> true;

		/// <summary>
		/// Inicializar dados.
		/// </summary>
		protected internal virtual void InitializeData()
		{
			exception = null;

			pgbCurrent = 0;
			pgbText = string.Empty;
			pgbTotal = 0;
		}

		/// <summary>
		/// Carregar dados gráficos.
		/// </summary>
		protected virtual Boolean LoadGraphicsData()
			=> false;
		/// <summary>
		/// Verificar a presença de dados gráficos.
		/// </summary>
		protected virtual Boolean CheckGraphicsData()
			=> false;

		/// <summary>
		/// Executar modelagem de dados gráficos.
		/// </summary>
		protected virtual void RunModeling()
		{ }

		#endregion

		#endregion

		#region IGraphicWorkUnit

		/// <summary>
		/// Exposes the timing measured by the WorkUnit base class through the interface.
		/// </summary>
		long IGraphicWorkUnit.ExecutionTime => base.ExecutionTime;

		#endregion
	}
}
