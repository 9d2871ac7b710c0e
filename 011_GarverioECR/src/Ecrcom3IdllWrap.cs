namespace Garverio.ECR.Ecrcom3IdllWrap
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Funzioni esportate da Ecr3iDLL.dll (protocollo XON/XOFF su rete).
    /// </summary>
    public static class Ecrcom3IdllImport
    {
        private const string DLL_NAME = "Ecr3iDLL.dll";

        [DllImport(DLL_NAME, CharSet = CharSet.Ansi)]
        public static extern int ecr_conn_xonxoff_ntw(string ip);

        [DllImport(DLL_NAME)]
        public static extern int ecr_disc_xonxoff_ntw(int socketId);

        [DllImport(DLL_NAME, CharSet = CharSet.Ansi)]
        public static extern int ecr_send_xonxoff_ntw(int socketId, string command);

        [DllImport(DLL_NAME)]
        public static extern int ecr_recv_xonxoff_ntw(int socketId, byte[] buffer, int bufferLength, int secondsTimeout);

        [DllImport(DLL_NAME, CharSet = CharSet.Ansi)]
        public static extern int ecr_get_ver(StringBuilder version);
    }
}
