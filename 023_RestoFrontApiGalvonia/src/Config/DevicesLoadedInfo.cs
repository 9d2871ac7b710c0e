using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Resto.Front.Api.Galvonia.Helpers;

namespace Resto.Front.Api.Galvonia.Config
{
	/// <summary>
	/// What each terminal was last synced with (plug-in version, checksums of its resources, its data and the
	/// menu they came from), kept as XML in the host's data directory so that a terminal already in sync
	/// skips the download at power-on.
	/// </summary>
	[XmlRoot("DevicesLoadedInfo")]
	public sealed class DevicesLoadedInfo
	{
		public const string FileName = "Galvonia.devices.xml";

		private readonly object syncObject = new object();
		private string filePath;

		[XmlElement("Device")]
		public List<DeviceLoadedInfo> Devices { get; set; } = new List<DeviceLoadedInfo>();

		[XmlIgnore]
		public LoadState LoadState { get; private set; }

		public static DevicesLoadedInfo Load(string directory)
		{
			var path = Path.Combine(directory, FileName);
			var info = new DevicesLoadedInfo();
			var state = LoadState.IsNew;
			if (File.Exists(path))
			{
				try
				{
					using (var stream = File.OpenRead(path))
					{
						info = (DevicesLoadedInfo)new XmlSerializer(typeof(DevicesLoadedInfo)).Deserialize(stream);
					}
					state = LoadState.Normal;
				}
				catch (InvalidOperationException ex)
				{
					// a lost file only costs a new sync of every terminal
					PluginContext.Log.Error(string.Format("Devices file '{0}' is corrupt; terminals will sync again.", path), ex);
					state = LoadState.Corrupt;
				}
			}

			info.filePath = path;
			info.LoadState = state;
			return info;
		}

		public DeviceLoadedInfo GetOrAddDevice(int serialNumber)
		{
			lock (syncObject)
			{
				var device = Devices.FirstOrDefault(d => d.SerialNumber == serialNumber);
				if (device == null)
				{
					device = new DeviceLoadedInfo { SerialNumber = serialNumber };
					Devices.Add(device);
				}
				return device;
			}
		}

		public void Save()
		{
			lock (syncObject)
			{
				using (var stream = File.Create(filePath))
				{
					new XmlSerializer(typeof(DevicesLoadedInfo)).Serialize(stream, this);
				}
			}
		}
	}

	public sealed class DeviceLoadedInfo
	{
		[XmlAttribute]
		public int SerialNumber { get; set; }

		public string PluginVersion { get; set; }

		public int ResChecksum { get; set; }

		public int DataChecksum { get; set; }

		public int MenuChecksum { get; set; }
	}
}
