using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;

namespace GALVONIA.WelraNor.Hermes.Android
{
    internal enum CmdID : byte
    {
        EXTRA_BOOL = 1,							// (1 * sizeof(bool))
        EXTRA_BYTE = 2,							// (1 * sizeof(unsigned char))
        EXTRA_SHORT = 3,						// (1 * sizeof(short))
        EXTRA_INT = 4,							// (1 * sizeof(int))
        EXTRA_LONG = 5,							// (1 * sizeof(long))
        EXTRA_STRING = 6,						// size of string (2 * sizeof(short))
        EXTRA_FLOAT = 7,						// (1 * sizeof(float))
        EXTRA_DOUBLE = 8,						// (1 * sizeof(double))
        EXTRA_CHAR = 9,							// (1 * sizeof(wchar_t))
        EXTRA_BYTEARRAY = 10,					// size of array (2 * sizeof(short))
        EXTRA_LONG_BYTEARRAY = 11,				// (1 * sizeof(long))
        EXTRA_LONG_STRING = 12,					// (1 * sizeof(long))	

        //! Starts a new Activity with the provided SComponentName and SIntentSettings. 
        //! \param	blockID The blockID to reference in case of incomming responses.
        //!	\param	data SComponentName (parsed via mkSComponentName...) 
        //!	\param	data SIntentSettings (parsed via mkSIntentSettings...)
        START_ACTIVITY = 13,

        //! Intent IntentFilters are used to filter the intents for which an Activity should be
        //! launched. It consists of an Action, Category and DataScheme specification.
        //! This command adds a DataScheme for the Action/Category specified in previous commands. 
        //!	\param	data SDataScheme (parsed via mkDataScheme...)
        ADD_FILTER_KEY = 14,

        //! Index the previous EXTRA_STRING, EXTRA_BYTEARRAY or EXTRA_INTARRAY command in a key:value
        //! based structure. By this command an EXTRA_STRING, EXTRA_BYTEARRAY or EXTRA_INTARRAY command(s)
        //! can be accessed by its key. Multiple calls to this methods will increment the property index.
        //!	\param	data SEXTRA_DEFINE_ARRAY (parsed via mkDataScheme...) 
        EXTRA_DEFINE_ARRAY = 15,

        //! Sets the action the Intent will refer to.
        //! \param data The Action.
        SET_INTENT_ACTION = 16,
        
        //! Sets the ComponentName the intent will point to.
        SET_COMPONENT_NAME = 17,

        //! Adds a category to the intent.
        ADD_INTENT_CATEGORY = 18,

        SET_DATA = 19,

        SHOW_TOAST = 20,

        //! Plays a system sound if called with no parameters. If started with the path of an audio-file,
        //! like e.g. /sdcard/media/ringtone.mp3 it will play the given sound.
        //! \param data The path to the audio file to be played
        PLAY_SOUND = 21
    }

    /// <summary>
    /// Provides basic information about a package installed on Android.
    /// </summary>
    public struct PackageInfo
    {
        public string Name;
        public string ApplicationLabel;
        public string Version;
        public int VersionCode;
    }

    //! ActivityResult status codes
    public enum ActivityResultCode
    {
        RESULT_OK = -1,			//! Indicates OK deliveration of the message
        RESULT_CANCELED = 0,	//! Indicates canceled deliveration
        RESULT_FIRST_USER = 1
    }

    /// <summary>
    /// The toast duration.
    /// </summary>
    public enum ToastDuration : byte
    {
      LENGTH_SHORT = 0,
      LENGTH_LONG = 1
    };

    public interface IAndroidServiceCommands : IAndroidServiceMacroCommands
    {
        void PlaySound();
        void PlaySound(string path);
        void ShowToast(string text, ToastDuration duration);
        void StartActivityForResult(ActivityFinishedDelegate onFinished, ActivityErrorDelegate onError);
        void GetInstalledUserApps(PackageListDelegate handler);
    }

    public interface IAndroidServiceMacroCommands
    {
        void AddFilterKey(string key);
        void PutExtra( string key, bool value ) ;
		void PutExtra( string key, byte value ) ;
		void PutExtra( string key, short value ) ;
		void PutExtra( string key, int value ) ;
		void PutExtra( string key, long value ) ;
		void PutExtra( string key, char value ) ;
		void PutExtra( string key, float value ) ;
		void PutExtra( string key, double value ) ;
		void PutExtra( string key, IList<byte> value ) ;
		void PutExtra(string key, string value);
        void PutExtra(string key, RemoteLargeString value);
        void PutExtra(string key, RemoteLargeByteArray value);

		void PutExtra( string key, IList<bool> value ) ;
		void PutExtra( string key, IList<char> value ) ;
		void PutExtra( string key, IList<short> value ) ;
		void PutExtra( string key, IList<int> value ) ;
		void PutExtra( string key, IList<long> value ) ;
		void PutExtra( string key, IList<float> value ) ;
		void PutExtra( string key, IList<double> value ) ;
		void PutExtra( string key, IList<string> value ) ;
        void SetIntentAction(string action);
        void AddIntentCategory(string category);
        void SetComponentName(ComponentName componentName);
        void SetPackage(string package);
        void SetData(Uri uri);
    }    
}
