/*
 * Reads a mobile number from QR code text that holds base64 gzip-compressed JSON. The text is
 * unpacked by StringsUtils.DecodeBase64Gzip, deserialized into MyMobileRootObject, and its
 * MobileNumber returned. Any failure, including bad base64 or a null result, shows a message box
 * and returns an empty string.
 */
using System.Windows.Forms;
using Garverio.Mobile.Metadata;
using Newtonsoft.Json;

namespace Garverio.Mobile.Utilities
{
    public static class MyMobileCard
    {
        public static string ExtractMobileNumber(string qrCodeData)
        {
            try
            {
                var resultText = StringsUtils.DecodeBase64Gzip(qrCodeData);
                MyMobileRootObject configurationData = JsonConvert.DeserializeObject<MyMobileRootObject>(resultText);
                return configurationData.MobileNumber;
            }
            catch (System.Exception)
            {
                MessageBox.Show("Errore durante la lettura dei dati.");
                return "";
            }
        }
    }
}
