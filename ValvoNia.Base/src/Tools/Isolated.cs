using System;

using ValvoNia.Base.Remoting;

namespace ValvoNia.Base.Tools
{
	/// <summary>
	/// domaine isol
	/// </summary>
	public sealed class Isolated<T> : MarshalByRefObject, System.IDisposable where T : MarshalByRefObject, System.IDisposable
	{ 
		/// <summary>
		/// domaine crer
		/// </summary>
		AppDomain domain; 

		/// <summary>
		/// instance
		/// </summary>
		T instance; 

		/// <summary>
		/// nom
		/// </summary>
		string name;

		/// <summary>
		/// est libere
		/// </summary>
		bool disposed;

		/// <summary>
		/// instance
		/// </summary>
		public T Object 
		{ 
			get 
			{ 
				if(!this.disposed)
				{
					if(this.instance == null)
					{
						Type type = typeof(T);
						this.instance = (T)this.domain.CreateInstanceAndUnwrap(type.Assembly.FullName, type.FullName);
					}
					return this.instance;
				}
				else
				{
					throw new ObjectDisposedException(this.ToString());
				}
			}
		}

		/// <summary>
		/// constructeur 
		/// </summary>
		/// <param name="name"></param>
		public Isolated(string name)
		{
			AppDomainSetup info = null;

			this.name = name;
			  
			info = new AppDomainSetup();
			info.ApplicationName = name + "_";
			info.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			info.PrivateBinPath = "bin"; 

			this.domain = AppDomain.CreateDomain(name, null, info);
			 
			this.domain.DomainUnload += new EventHandler(this.OnUnload);
			this.domain.UnhandledException += new UnhandledExceptionEventHandler(this.OnUnhandledException);
		}

		/// <summary>
		/// libere les ressources
		/// </summary>
		public void Dispose()
		{ 
			if(!this.disposed)
			{
				if(this.instance != null)
				{ 
					this.instance.Dispose();
					this.instance = null;
				}
				
				if(this.domain != null)
				{
					try
					{
						this.domain.UnhandledException -= new UnhandledExceptionEventHandler(this.OnUnhandledException);
						AppDomain.Unload(this.domain); 
						
						this.domain.DomainUnload -= new System.EventHandler(this.OnUnload);
						this.domain = null;
					}
					catch(Exception ex)
					{ 
						Log.WriteLog(ex);
					}
				}
				this.disposed = true;
			}
		}

		#region native

		/// <summary>
		/// lors d'un dechargement du domaine
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUnload(object sender, EventArgs e)
		{ 
		} 
		
		/// <summary>
		/// lors d'une exception non catche
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e) 
		{ 
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			string name = Variables.AppName;

			if(sender is AppDomain)
			{
				AppDomain domain = (AppDomain)sender;

				if(domain.Id != AppDomain.CurrentDomain.Id)
				{
					name = string.Format("{0} : {1}", domain.Id, domain.FriendlyName);
				}
			}
			
			Exception ex = (Exception) e.ExceptionObject;

			builder.AppendLine("Date : " + DateTime.Now.ToString());
			builder.AppendLine(ex.Message);
			builder.AppendLine("Domain : " + name);
			builder.AppendLine("****************************************************************");

			if(ex.InnerException != null)
			{
				builder.AppendLine("Inner Exception ");
				builder.AppendLine(ex.InnerException.Message);
			}

			builder.AppendLine("Trace :");
			builder.AppendLine(ex.StackTrace);

#if !DEBUG
			try{
#endif
				Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, builder.ToString(), name);
				
				//this interrupt the service
				throw new Exception("Force Log entry and stop execuution");
#if !DEBUG
			}
			catch(Exception err )
			{
				//no log system, we log into file (usefull with service)
				
				builder.AppendLine("Info: try to log event into file");

				builder.AppendLine(err.Message);
				System.IO.StreamWriter writer = new System.IO.StreamWriter(System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),"LandeNor"),"Excepions.log"), true);
				writer.WriteLine(builder.ToString());
				writer.Close();
			}
#endif
		}

		#endregion
	}
}
