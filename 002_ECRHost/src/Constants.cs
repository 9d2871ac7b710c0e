namespace ECRHost
{
    public static class Constants
    {
        public const string DEF_LAST_REPLY = "";
        public const int DEF_LAST_ERROR = 0;
        public const string DEF_OK_REPLY = "OK";

        public const string DEF_LOCAL_IP = "127.0.0.1";
        public const int DEF_LOCAL_PORT = 9000;

        public const int DEF_CUSTOMDLL_CONNECTION_TYPE = 0;
        public const int DEF_CUSTOMDLL_ECRPORT = 9100;
        public const int DEF_MICRELEC_ECRPORT = 9101;

        public const int DEF_EPSONFP_ECRPORT = 80;
        public const string DEF_EPSON_USERNAME = "epson";
        public const string DEF_EPSON_PASSWORD = "";
    }
}
