using System.IO;

namespace GALVONIA.WelraNor.Devices.Rubicon
{
    internal interface IRubiconChannel
    {
        /// <summary>
        /// A stream for writing requests to the Rubicon device
        /// </summary>
        Stream GetRequestStream();

        /// <summary>
        /// A stream for reading responses from the Rubicon device
        /// </summary>
        Stream GetResponseStream();
    }
}
