using System;
using Garverio.OLE.HotelAutomationWrap;

namespace MenuBrowserHost
{
    /// <summary>
    /// Base dei caricatori e del gestore ordini: tiene la connessione al server Hotel automation
    /// </summary>
    internal abstract class GeriConnector
    {
        private HotelAutomationObj _hotelAutomation;

        /// <summary>
        /// Connessione al server Hotel automation, aperta al primo uso
        /// </summary>
        protected HotelAutomationObj _MainHotelAutomation
        {
            get
            {
                if (_hotelAutomation == null || !_hotelAutomation.Connected)
                {
                    LoadConnectionManager();
                }
                return _hotelAutomation;
            }
        }

        protected void LoadConnectionManager()
        {
            if (_hotelAutomation != null && _hotelAutomation.Connected)
            {
                return;
            }
            _hotelAutomation = new HotelAutomationObj();
            _hotelAutomation.Connect();
        }

        protected void UnloadconnectionManager()
        {
            OLEUtils.DestroyHotelAutomationOleObject(_hotelAutomation);
            _hotelAutomation = null;
        }
    }
}
