/*
 * Combines update-download reporting, messaging, restart and erase, UID, display and EPROM
 * handling, and brightness calibration with setup and disposal. GetUid, MeasureBrightness and
 * GetBrightness return void, each with a matching event declared for its result; SendMessage has
 * an overload taking a ushort id, alongside the MessageConfirmedByDevice event.
 */
using System;
using System.Collections.Generic;

namespace GALVONIA.WelraNor.Hermes.Maintenance
{
	internal interface IMaintenance : IDisposable, IHermesService, ISetup
	{		
		void StartUpdateDownload();
		void UpdateDownloadFinished(string path);
		void AbortUpdateDownload(byte reason);
		void UpdateDownloadProgress(byte percent);
		
		void EnableMessaging();
		void SendMessage(string address, string text);
		void SendMessage(ushort id, string address, string text);
		event EventHandler<ReceivedMessageEventArgs> MessageReceived;
		event EventHandler<MessageConfirmedByDeviceEventArgs> MessageConfirmedByDevice;
		
		void RestartSol();
		void EraseUserData();
		
		void SetUid(IList<byte> uid);
		void GetUid();
		event EventHandler<UidReceivedEventArgs> UidReceived;
		
		void SetDisplayParameters(double[] parameters);
		void HandleEprom(EpromAction action);
		
		void MeasureBrightness();
		void SetBrightnessCalibration(double E0, double slope);
		void GetBrightness();
		event EventHandler<MeasuredBrightnessEventArgs> MeasuredBrightness;
		event EventHandler<BrightnessEventArgs> ReceivedBrightness;
	}
}
