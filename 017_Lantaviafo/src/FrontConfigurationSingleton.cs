using Lantavia.fo;

namespace LANTAVIA.Front
{
    /// <summary>
    /// Configuración del front office: los mismos Parametros que LANTAVIASingleton.
    /// </summary>
    public class FrontConfigurationSingleton
    {
        private static FrontConfigurationSingleton _instance;

        public static FrontConfigurationSingleton Instance
        {
            get
            {
                if (_instance == null) _instance = new FrontConfigurationSingleton();
                return _instance;
            }
        }

        public Parametros Parametros
        {
            get { return LANTAVIASingleton.Instance.Parametros; }
        }
    }
}
