using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Utils.Implementation;
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Debugging;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.Hermes.Cryptography
{
    internal enum CryptographySubsystems
    {
        CryptographyService = 0,
        MSR,                        //Secured MSR
        RUBICON_MSR                 //For RealTimeRubiconApp; Unsecured MSR direct interface with Sol
    };

    internal enum MSRCommand : byte
        {
            BEGIN_READ = 1,
            AUTHENTICATE_HOST = 3,
            START_AUTH = 16,
            START_READ,
            STOP_READ,
            CANCEL_READ,
            CREATE_SESSION
        }

    internal enum MSREvent : byte
    {
        HHT_AUTHENTICATION = 2,
        HOST_AUTHENTICATION,
        READ_DATA,
        READ_ERROR,
        ENCRYPTED_SESSION_CREATED,
        ENCRYPTED_SESSION_INVALIDATED
    }

    internal enum CryptographyServiceCommand : byte
    {
        PUBLIC_KEY = 1,
        PRE_MASTER_SECRET = 3,
        PUBLIC_KEY_VAR = 4
    }

    internal enum CryptographyServiceEvent : byte
    {
        TEMP_KEY = 2,
        STORAGE_RESULT = 4,
        TEMP_KEY_VAR = 5
    }
    
    public interface ICryptography
    {
        IMSR MSR { get; }
        void InitiateMasterSecretRenewal(GALVONIA.WelraNor.SecureByteArray premasterSecret);

        event MasterSecretRenewalFinishedEventHandler MasterSecretRenewalFinished;
    }

    /// <summary> This enumeration represents a list of reasons which can lead to a certain result of the secure master secret rendering. </summary>
    public enum MasterSecretRenewalResult
    {
        /// <summary> Indicates a successful master secret renewal. </summary>
        Successfull = 0,
        /// <summary> Indicates that the master secret is not ready to trust. </summary>
        ClientNotTrusted = 1,
        /// <summary> Indicates that an error occured. </summary>
        ErrorOnClient = 2
    };

    /// <summary> This delegate type represents the method that will handle the <see cref="ICryptography.MasterSecretRenewalFinished"/> event.</summary>
    public delegate void MasterSecretRenewalFinishedEventHandler(object sender, MasterSecretRenewalFinishedEventArgs e);
}
