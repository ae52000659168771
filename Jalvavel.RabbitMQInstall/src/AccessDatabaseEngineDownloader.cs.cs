/*
 * Downloads an installer file described by an AccessDatabaseEngineVersionBase into a working
 * directory over FTP or HTTP, and reports progress through ProgressChanged. Download empties the
 * directory and writes to a file with a random GUID name. It renames that file to the name from
 * GetEvnoRenLocalName only after a finished, uncancelled transfer. The isBusy, cancelPending and
 * downloadCancelled fields link Download to both transfer methods: a transfer that sees
 * cancelPending stops and sets downloadCancelled, which blocks the rename.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using ValvoNia.Single;
using Jalvavel.RabbitMQInstall.AccessDatabaseEngineVersion;
using Jalvavel.RabbitMQServerInstall;
using Application = System.Windows.Forms.Application;

namespace Jalvavel.RabbitMQInstall
{
	public class AccessDatabaseEngineDownloader
	{
		private const int BUFFER_SIZE = 1024;

		private readonly AccessDatabaseEngineVersionBase accessDatabaseEngineVersion;

		private readonly string workingDirectory;

		/// <summary>
		/// Set while Download runs; a call made while it is set returns at once without
		/// downloading.
		/// </summary>
		private bool isBusy;

		/// <summary>
		/// Polled by both transfer loops; when found set it is cleared and the transfer stops.
		/// </summary>
		private bool cancelPending;

		/// <summary>
		/// Reset at the start of each Download and set when a transfer stops on cancelPending;
		/// Download reads it to decide whether to rename.
		/// </summary>
		private bool downloadCancelled;

		public event ProgressChangedEventHandler ProgressChanged;

		/// <summary>
		/// Throws ArgumentNullException when the version is null or the directory is null or empty.
		/// </summary>
		public AccessDatabaseEngineDownloader(AccessDatabaseEngineVersionBase accessDatabaseEngineVersion, string workingDirectory)
		{
			if ((accessDatabaseEngineVersion == null ? 0 : 1) == 0)
			{
				throw new ArgumentNullException(t.md(22255));
			}
			int num;
			if (string.IsNullOrEmpty(workingDirectory))
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			if (num == 0)
			{
				throw new ArgumentNullException(t.md(21726));
			}
			this.accessDatabaseEngineVersion = accessDatabaseEngineVersion;
			this.workingDirectory = workingDirectory;
		}

		public void Download(DownloadSourceType sourceType)
		{
			if ((!isBusy ? 0 : 1) == 0)
			{
				isBusy = true;
				cancelPending = false;
				downloadCancelled = false;
				try
				{
					Directory.CreateDirectory(workingDirectory);
					// Existing content is deleted so the directory holds only this download.
					EnsureDirectoryEmpty(workingDirectory);
					// A temporary GUID name keeps a partial file from carrying the final name.
					string path = Path.Combine(workingDirectory, Guid.NewGuid().ToString());
					bool completed = false;
					try
					{
						int num;
						if (sourceType != DownloadSourceType.Ftp)
						{
							num = 0;
						}
						else
						{
							num = 1;
						}
						if (num == 0)
						{
							if (sourceType != DownloadSourceType.Http)
							{
								// Source types other than Ftp and Http are rejected before
								// anything is written.
								throw new InvalidOperationException();
							}
							DownloadHTTP(path);
							completed = !downloadCancelled;
							// The finally below still runs after this return, so the HTTP result
							// is renamed like the FTP one.
							return;
						}
						DownloadFTP(path);
						completed = !downloadCancelled;
					}
					finally
					{
						// completed stays false on an exception or a cancel, leaving any file
						// under its GUID name.
						if (completed)
						{
							string dest = Path.Combine(Path.GetDirectoryName(path), accessDatabaseEngineVersion.GetEvnoRenLocalName());
							File.Move(path, dest);
						}
					}
				}
				finally
				{
					isBusy = false;
				}
			}
		}

		private void DownloadFTP(string filePath)
		{
			Uri uri = accessDatabaseEngineVersion.GetSelbeRelLink(DownloadSourceType.Ftp);
			// This first request only learns the file size, the divisor for percentages; a second
			// request with the same credentials streams the content.
			FtpWebRequest sizeRequest = (FtpWebRequest)WebRequest.Create(uri);
			sizeRequest.UsePassive = true;
			sizeRequest.Method = t.md(20782);
			sizeRequest.Credentials = ValvoNia.Single.Tools.GetFtpCredentials(CredentialKind.RabbitMQ);
			long contentLength;
			using (FtpWebResponse sizeResponse = (FtpWebResponse)sizeRequest.GetResponse())
			{
				contentLength = sizeResponse.ContentLength;
				sizeResponse.Close();
			}
			FtpWebRequest downloadRequest = (FtpWebRequest)WebRequest.Create(uri);
			downloadRequest.UsePassive = true;
			downloadRequest.Method = t.md(24256);
			downloadRequest.Credentials = sizeRequest.Credentials;
			using (Stream stream = ((FtpWebResponse)downloadRequest.GetResponse()).GetResponseStream())
			{
				using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
				{
					int totalRead = 0;
					int lastPercent = 0;
					byte[] buffer = new byte[BUFFER_SIZE];
					int read = stream.Read(buffer, 0, BUFFER_SIZE);
					while (read > 0)
					{
						fileStream.Write(buffer, 0, read);
						totalRead += read;
						read = stream.Read(buffer, 0, BUFFER_SIZE);
						// Example: 512,000 of 2,048,000 bytes gives 25; the event fires only when
						// the rounded value changes.
						int percent = (int)Math.Round((double)totalRead / (double)contentLength * 100.0);
						if (lastPercent != percent)
						{
							lastPercent = percent;
							OnProgressChanged(lastPercent, t.md(23560));
						}
						if (cancelPending)
						{
							// Returning with downloadCancelled set makes Download skip the rename.
							downloadRequest.Abort();
							cancelPending = false;
							downloadCancelled = true;
							return;
						}
					}
				}
			}
		}

		private void DownloadHTTP(string filePath)
		{
			using (WebClient webClient = new WebClient())
			{
				int percent = 0;
				AsyncCompletedEventArgs completedArgs = null;
				OnProgressChanged(percent, t.md(23974));
				webClient.DownloadProgressChanged += delegate(object sender, DownloadProgressChangedEventArgs e)
				{
					if (percent != e.ProgressPercentage)
					{
						percent = e.ProgressPercentage;
						OnProgressChanged(percent, t.md(22183));
					}
				};
				webClient.DownloadFileCompleted += delegate(object sender, AsyncCompletedEventArgs e)
				{
					completedArgs = e;
				};
				webClient.DownloadFileAsync(accessDatabaseEngineVersion.GetSelbeRelLink(DownloadSourceType.Http), filePath);
				// Download blocks here until DownloadFileCompleted sets completedArgs;
				// Application.DoEvents lets queued window messages be handled, and cancelPending
				// is checked about once per second.
				while (completedArgs == null)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(1000);
					int num;
					if (cancelPending)
					{
						num = 0;
					}
					else
					{
						num = 1;
					}
					if (num == 0)
					{
						webClient.CancelAsync();
						cancelPending = false;
						downloadCancelled = true;
						return;
					}
				}
				int num2;
				if (completedArgs.Error != null)
				{
					num2 = 0;
				}
				else
				{
					num2 = 1;
				}
				if (num2 == 0)
				{
					// A transfer failure reaches the Download caller, and no rename happens.
					throw completedArgs.Error;
				}
				int num3;
				if (completedArgs.Cancelled)
				{
					num3 = 0;
				}
				else
				{
					num3 = 1;
				}
				if (num3 == 0)
				{
					// A cancellation reported by WebClient itself surfaces as an exception rather
					// than through downloadCancelled.
					throw new OperationCanceledException();
				}
			}
		}

		/// <summary>
		/// Raises ProgressChanged only when a handler is attached; userState carries a status
		/// value.
		/// </summary>
		protected virtual void OnProgressChanged(int progressPercentage, object userState)
		{
			int num;
			if (this.ProgressChanged != null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			if (num == 0)
			{
				this.ProgressChanged(this, new ProgressChangedEventArgs(progressPercentage, userState));
			}
		}

		/// <summary>
		/// Deletes the files and, recursively, the subdirectories, but keeps the directory itself.
		/// </summary>
		private static void EnsureDirectoryEmpty(string directoryPath)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
			System.IO.FileInfo[] files = directoryInfo.GetFiles();
			for (int i = 0; i < files.Length; i++)
			{
				files[i].Delete();
			}
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			for (int i = 0; i < directories.Length; i++)
			{
				directories[i].Delete(recursive: true);
			}
		}
	}
}
