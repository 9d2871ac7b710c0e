using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Forms;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Galvonia.Helpers.Nomenclature;

namespace Resto.Front.Api.Galvonia.Helpers
{
	/// <summary>
	/// What the plug-in keeps per terminal, in the dictionary on the device's Tag.
	/// </summary>
	internal static class HermesDeviceExtentions
	{
		public static IDictionary<string, object> GetDeviceData(this IHermesDevice device)
		{
			return (IDictionary<string, object>)device.Tag;
		}

		/// <summary>The menu's record sets of the terminal, by name.</summary>
		public static IDictionary<string, RecordSet> GetRecordSets(this IHermesDevice device)
		{
			return (IDictionary<string, RecordSet>)device.GetDeviceData()[GalvoniaConsts.RsetName];
		}

		public static void SetRecordSets(this IHermesDevice device, NomenclatureSets nomenclatureSets)
		{
			DeviceRecordSetsHelper.SetRecordSets(device, nomenclatureSets);
		}

		/// <summary>The credentials of the waiter logged in on the terminal; null when nobody is.</summary>
		public static ICredentials GetLoggedInCredentials(this IHermesDevice device)
		{
			object credentials;
			return device.GetDeviceData().TryGetValue(GalvoniaConsts.LoggedInUserName, out credentials) ? (ICredentials)credentials : null;
		}

		public static void ShowOkMessage(this IHermesDevice device, string message)
		{
			MessageBox.Show(device, message, MessageBoxButtons.Ok, null, null);
		}
	}
}
