using System;
using System.IO;
using System.Xml.Serialization;
using Resto.Front.Api.Galvonia.Helpers;

namespace Resto.Front.Api.Galvonia.Config
{
	/// <summary>
	/// Settings of the plug-in, kept as XML in the host's configs directory (Galvonia.config.xml):
	/// written by the settings dialog, and editable by hand while the host is stopped.
	/// </summary>
	[XmlRoot("GalvoniaConfig")]
	public sealed class GalvoniaConfig
	{
		public const string FileName = "Galvonia.config.xml";

		/// <summary>Version of the plug-in's device data: a terminal synced by another version syncs again.</summary>
		public static string InternalVersion => ThisAssembly.AssemblyFileVersion;

		private string filePath;

		/// <summary>Serial port of the radio base; empty for Ethernet only.</summary>
		public string ComPort { get; set; } = string.Empty;

		/// <summary>Interval of the menu rebuild, in milliseconds; 0 rebuilds it only at start.</summary>
		public int MenuUpdateIntervalMs { get; set; } = (int)TimeSpan.FromMinutes(15).TotalMilliseconds;

		public bool EnableActionLog { get; set; }

		public bool PaymentEnabled { get; set; } = true;

		public bool ShowOrderSum { get; set; } = true;

		public bool ShowKitchenName { get; set; }

		public bool CanUseRadioConnection { get; set; } = true;

		[XmlIgnore]
		public TimeSpan MenuUpdateInterval => TimeSpan.FromMilliseconds(MenuUpdateIntervalMs);

		[XmlIgnore]
		public LoadState LoadState { get; private set; }

		public static GalvoniaConfig Load(string directory)
		{
			var path = Path.Combine(directory, FileName);
			GalvoniaConfig config;
			LoadState state;
			if (!File.Exists(path))
			{
				config = new GalvoniaConfig();
				state = LoadState.IsNew;
			}
			else
			{
				try
				{
					using (var stream = File.OpenRead(path))
					{
						config = (GalvoniaConfig)new XmlSerializer(typeof(GalvoniaConfig)).Deserialize(stream);
					}
					state = LoadState.Normal;
				}
				catch (InvalidOperationException ex)
				{
					PluginContext.Log.Error(string.Format("Config file '{0}' is corrupt; default settings are used.", path), ex);
					config = new GalvoniaConfig();
					state = LoadState.Corrupt;
				}
			}

			config.filePath = path;
			config.LoadState = state;
			if (state == LoadState.IsNew)
			{
				config.Save();
			}
			return config;
		}

		public void Save()
		{
			using (var stream = File.Create(filePath))
			{
				new XmlSerializer(typeof(GalvoniaConfig)).Serialize(stream, this);
			}
			PluginContext.Log.InfoFormat("Config saved to '{0}'", filePath);
		}
	}
}
