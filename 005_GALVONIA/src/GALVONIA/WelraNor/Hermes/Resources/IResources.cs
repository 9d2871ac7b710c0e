/*
 * Takes a path in Init, downloads with a percent progress delegate, returns its checksum through a
 * callback, and exposes definitions, images and a settable language.
 */
namespace GALVONIA.WelraNor.Hermes.Resources
{
	public delegate void ProgressDelegate(int percent);

	public interface IResources
	{		
		void Init(string path);
		void Download(ProgressDelegate progress);
		void GetChecksum(FileIO.ChecksumCallback callback);
		
		RecordDefinitions RecordDefinitions { get; }
		KeyboardDefinitions KeyboardDefinitions { get; }
		string Language { get; set; }
		Images Images { get; }
	}
}
