/*
 * Gives each collection its own running copy of a site. The source folder is copied to a temporary
 * directory, and a test page is added. The repository's start script then runs with two free
 * loopback ports, and the constructor polls until the base URL answers OK. Tests get clients from
 * NewBrowser or NewAdmin and write to the copy's database through Sql or AddSection. Dispose stops
 * the process and deletes the temporary directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

namespace Com.Tests
{
	/// <summary>
	/// Runs the README's start script on a temporary copy of the site (fresh database, free
	/// loopback ports) and stops it afterwards. Nothing tracked is touched.
	/// </summary>
	public class SiteFixture : IDisposable
	{
		/// <summary>
		/// Computed once per process by climbing from the test binaries to the folder that holds
		/// start.
		/// </summary>
		public static readonly string Repo = FindRepo();
		public readonly string Root;
		public readonly string BaseUrl;
		public string Database { get { return Path.Combine(Root, "App_Data", "Com.mdb"); } }
		private readonly Process server;
		/// <summary>
		/// This is the temporary parent of Root, and Dispose deletes it as a whole.
		/// </summary>
		private readonly string work;

		public SiteFixture() : this(Path.Combine(Repo, "001_Com", "src")) { }

		protected SiteFixture(string source)
		{
			work = Path.Combine(Path.GetTempPath(), "comsite-" + Guid.NewGuid().ToString("N"));
			Root = Path.Combine(work, "root");
			Copy(source, Root);
			// The only page a test adds: it stands in for a login, which the licence check refuses.
			File.WriteAllText(Path.Combine(Root, "TestAdmin.aspx"), "<%@ Page Language=\"C#\" %><% Session[\"admin\"]=\"admin\"; %>admin");
			int port = FreePort(), fastcgi = FreePort();
			BaseUrl = "http://127.0.0.1:" + port + "/";
			// The script gets the copy's root as its argument and the ports through PORT and
			// FASTCGI_PORT.
			var info = new ProcessStartInfo("bash", "\"" + Path.Combine(Repo, "start") + "\" \"" + Root + "\"")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			info.EnvironmentVariables["PORT"] = port.ToString();
			info.EnvironmentVariables["FASTCGI_PORT"] = fastcgi.ToString();
			server = Process.Start(info);
			// Both redirected streams are read and discarded, so the server's output pipes cannot
			// fill up and block it.
			server.OutputDataReceived += (s, e) => { };
			server.ErrorDataReceived += (s, e) => { };
			server.BeginOutputReadLine();
			server.BeginErrorReadLine();
			WaitUntilServing();
		}

		public Browser NewBrowser()
		{
			return new Browser(BaseUrl);
		}

		/// <summary>A browser whose session is an administrator's.</summary>
		public Browser NewAdmin()
		{
			Browser b = new Browser(BaseUrl);
			b.Get("TestAdmin.aspx");
			return b;
		}

		/// <summary>Runs parameterised SQL (@p0, @p1, ...) on this copy's database; returns the first value.</summary>
		public object Sql(string sql, params object[] args)
		{
			using (var conn = new SqliteConnection("Data Source=" + Database))
			{
				conn.Open();
				using (var cmd = new SqliteCommand(sql, conn))
				{
					for (int i = 0; i < args.Length; i++)
						cmd.Parameters.AddWithValue("@p" + i, args[i]);
					return cmd.ExecuteScalar();
				}
			}
		}

		/// <summary>Inserts a section with one module of the given type; returns {mid, TabID}.</summary>
		public int[] AddSection(string name, string path, int pid = 0, int noPage = 0)
		{
			// last_insert_rowid() in the same batch returns the new row's key. The section gets
			// sort 9 and its module sort 1.
			int mid = Convert.ToInt32(Sql("INSERT INTO Mid (MidName,Sort,Pid,NoPage) VALUES (@p0,9,@p1,@p2); SELECT last_insert_rowid();", name, pid, noPage));
			int tab = Convert.ToInt32(Sql("INSERT INTO Tab (TabName,Sort,Path,mid) VALUES (@p0,1,@p1,@p2); SELECT last_insert_rowid();", name, path, mid));
			return new[] { mid, tab };
		}

		private void WaitUntilServing()
		{
			// Waits up to three minutes, retrying every half second. A refused connection or an
			// error status raises WebException and is retried.
			DateTime end = DateTime.Now.AddMinutes(3);
			while (DateTime.Now < end)
			{
				// If start has already exited, the site will not come up, so this fails at once
				// with the exit code.
				if (server.HasExited)
					throw new Exception("start exited with " + server.ExitCode);
				try
				{
					var req = (HttpWebRequest)WebRequest.Create(BaseUrl);
					req.Timeout = 60000;
					using (var resp = (HttpWebResponse)req.GetResponse())
						if (resp.StatusCode == HttpStatusCode.OK) return;
				}
				catch (WebException) { }
				Thread.Sleep(500);
			}
			throw new TimeoutException("the site did not start at " + BaseUrl);
		}

		private static int FreePort()
		{
			// Port 0 lets the system choose a free port, which is read back and then released for
			// the server to bind.
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		private static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from))
				if (!f.EndsWith(".mdb")) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
			foreach (string d in Directory.GetDirectories(from))
				Copy(d, Path.Combine(to, Path.GetFileName(d)));
		}

		private static string FindRepo()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "start")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}

		public void Dispose()
		{
			if (!server.HasExited)
			{
				// Sends SIGTERM first. If the process has not exited after 30 seconds, it is
				// killed.
				Process.Start("kill", "-TERM " + server.Id).WaitForExit();
				if (!server.WaitForExit(30000)) server.Kill();
			}
			// A directory still in use raises IOException, which is ignored.
			try { Directory.Delete(work, true); } catch (IOException) { }
		}
	}

	[CollectionDefinition("Site")]
	public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
