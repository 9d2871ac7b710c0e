/*
 * Maintenance command and reply bytes in one enum, mostly counting down from 0xff. Several names
 * share a value, such as SendMessage and ReceiveMessage at 0xd0 or ShowSetup and SetupExited at
 * 0x01, so converting a byte back to a name cannot tell them apart.
 */
namespace GALVONIA.WelraNor.Hermes.Maintenance
{
	internal enum HermesMaintenanceCommand : byte
	{
		//remote dispony
		StartUpdateDownload						= 0xff,
		UpdateDownLoadFinished					= 0xfe,
		AbortUpdateDownLoad						= 0xfd,
		UpdateDownloadProgress					= 0xfc,
		
		RestartSol								= 0xf0,
		EraseUserData							= 0xf1,
		SetUid									= 0xef,
		GetUid									= 0xee,
		
		SetDisplayParameters					= 0xed,
		HandleEprom								= 0xec,
		
		MeasureBrightness						= 0xeb, 
		MeasuredBrightness						= 0Xeb,
		SetBrightnessCalibration				= 0xea,
		GetBrightness							= 0xe9,
		Brightness								= 0xe8,
		
		ShowSetup								= 0x01,
		HideSetup								= 0x02,

		SetupExited								= 0x01,
		
		//messaging
		SetMarker								= 0x02, 
		SendMessage								= 0xd0, 			
		EnableMessaging							= 0xd1, 
		SendMessageWithId						= 0xd2, 
		
		ReceiveMessage							= 0xd0,
		MessageConfirmedByDevice				= 0xd2, 
	}
}
