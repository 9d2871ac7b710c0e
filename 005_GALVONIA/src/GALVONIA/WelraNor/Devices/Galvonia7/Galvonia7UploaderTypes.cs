using System;
using System.IO;
using System.Net;
using Com.Fenvivia.Danube.Systemcenteragent.Protobuf;

namespace GALVONIA.WelraNor.Devices.Galvonia7
{
    /// <summary>
    /// What an upload puts on the Galvonia 7.
    /// </summary>
    internal enum RubiconUpgradeType
    {
        Firmware,
        BeltprinterImage,
        Menucard
    }

    internal enum Galvonia7UploaderResult
    {
        Success,
        Error,
        Aborted
    }

    /// <summary>
    /// Uploads a file to a Galvonia 7 over its maintenance channel and installs it,
    /// reporting start, progress and result.
    /// </summary>
    internal class Galvonia7Uploader
    {
        public const string UploadDirectory = "/sdcard/upload/";

        private readonly IPAddress _address;
        private RubiconApiModel _api;

        public Galvonia7Uploader(IPAddress address)
        {
            _address = address;
        }

        public event EventHandler<UploaderStartedEventArgs> Started;
        public event EventHandler<UploaderInProgressEventArgs> InProgress;
        public event EventHandler<UploaderEventArgs> Finished;

        public void Abort()
        {
            RubiconApiModel api = _api;
            if (api != null)
                api.AbortSendFile();
        }

        /// <summary>
        /// Sends the file and installs it as the given type; the result is also raised as Finished.
        /// </summary>
        public UploaderEventArgs Upload(Stream file, string fileName, RubiconUpgradeType upgradeType, int imageNumber = 1)
        {
            UploaderEventArgs result;
            RubiconChannel channel = null;
            try
            {
                channel = new RubiconChannel(_address);
                _api = new RubiconApiModel(channel);
                if (Started != null)
                    Started(this, new UploaderStartedEventArgs(upgradeType));

                string target = UploadDirectory + fileName;
                long sent = 0;
                SendFileResponse sendResult = _api.SendFile(file, target, (total, processed) =>
                {
                    sent += processed;
                    if (InProgress != null)
                        InProgress(this, new UploaderInProgressEventArgs((int)(sent * 100 / Math.Max(total, 1))));
                });

                if (sendResult != null && sendResult.Result != null && sendResult.Result.Error)
                    result = new UploaderEventArgs(sendResult.Result.ErrorText);
                else if (sent < file.Length)
                    result = new UploaderEventArgs(Galvonia7UploaderResult.Aborted);
                else
                    result = ToResult(Install(target, upgradeType, imageNumber));
            }
            catch (Exception ex)
            {
                result = new UploaderEventArgs(ex.Message);
            }
            finally
            {
                _api = null;
                if (channel != null)
                    channel.Dispose();
            }

            if (Finished != null)
                Finished(this, result);
            return result;
        }

        private Result Install(string target, RubiconUpgradeType upgradeType, int imageNumber)
        {
            switch (upgradeType)
            {
                case RubiconUpgradeType.BeltprinterImage:
                    return _api.SetBeltprinterImage(target, imageNumber).Result;
                case RubiconUpgradeType.Menucard:
                    return _api.SetMenucard(target).Result;
                default:
                    return _api.InstallFirmware(target).Result;
            }
        }

        private static UploaderEventArgs ToResult(Result result)
        {
            if (result != null && result.Error)
                return new UploaderEventArgs(result.ErrorText);
            return new UploaderEventArgs(Galvonia7UploaderResult.Success);
        }
    }
}
