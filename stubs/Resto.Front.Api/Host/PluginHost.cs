// Stand-in for the POS front host: its log, and the loader that fills in PluginContext, creates a plug-in
// with its parameterless constructor as the host does, and disposes it when the host stops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Resto.Front.Api;

namespace RestoFrontHost
{
	/// <summary>The host's log: lines kept in memory and appended to a file.</summary>
	public sealed class HostLog : ILog
	{
		private readonly object sync = new object();
		private readonly List<string> lines = new List<string>();
		private readonly string path;

		public HostLog(string path)
		{
			this.path = path;
		}

		/// <summary>Also write each line to the console.</summary>
		public bool Echo { get; set; }

		public IList<string> Lines
		{
			get { lock (sync) return lines.ToList(); }
		}

		private void Write(string level, string message)
		{
			var line = string.Format("{0:HH:mm:ss.fff} {1} {2}", DateTime.Now, level, message);
			lock (sync)
			{
				lines.Add(line);
				if (path != null)
					File.AppendAllText(path, line + Environment.NewLine);
			}
			if (Echo)
				Console.WriteLine(line);
		}

		public void Info(string message) { Write("INFO", message); }
		public void InfoFormat(string format, params object[] args) { Write("INFO", string.Format(format, args)); }
		public void Warn(string message) { Write("WARN", message); }
		public void WarnFormat(string format, params object[] args) { Write("WARN", string.Format(format, args)); }
		public void Error(string message) { Write("ERROR", message); }
		public void Error(string message, Exception exception) { Write("ERROR", message + ": " + exception); }
		public void ErrorFormat(string format, params object[] args) { Write("ERROR", string.Format(format, args)); }
	}

	/// <summary>Loads one plug-in into the host and stops it.</summary>
	public sealed class PluginHost : IDisposable
	{
		private IFrontPlugin plugin;

		public PluginHost(FrontHost host)
		{
			Host = host;
			Log = new HostLog(Path.Combine(host.DataDirectory, "front.log"));
		}

		public FrontHost Host { get; private set; }
		public HostLog Log { get; private set; }
		public IFrontPlugin Plugin { get { return plugin; } }

		/// <summary>Finds the IFrontPlugin class in the assembly file and starts it.</summary>
		public IFrontPlugin Load(string assemblyPath)
		{
			var assembly = Assembly.LoadFrom(Path.GetFullPath(assemblyPath));
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				// types built on libraries this runtime lacks (WPF under Mono) are left aside
				types = ex.Types.Where(t => t != null).ToArray();
			}
			var type = types.Single(t => typeof(IFrontPlugin).IsAssignableFrom(t) && !t.IsAbstract);
			return Load(type);
		}

		public IFrontPlugin Load(Type pluginType)
		{
			if (plugin != null)
				throw new InvalidOperationException("A plug-in is loaded already.");
			PluginContext.Operations = Host;
			PluginContext.Notifications = Host;
			PluginContext.Integration = Host;
			PluginContext.Log = Log;
			Log.InfoFormat("Loading plug-in {0}", pluginType.FullName);
			try
			{
				plugin = (IFrontPlugin)Activator.CreateInstance(pluginType);
			}
			catch (TargetInvocationException ex)
			{
				Log.Error("Plug-in failed to start", ex.InnerException);
				throw ex.InnerException;
			}
			return plugin;
		}

		public void Dispose()
		{
			var p = plugin;
			plugin = null;
			if (p == null)
				return;
			Log.InfoFormat("Stopping plug-in {0}", p.GetType().FullName);
			p.Dispose();
		}
	}
}
