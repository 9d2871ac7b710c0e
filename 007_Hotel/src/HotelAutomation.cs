/*
 * L'interfaccia della coclass HotelAutomation (ProgId "Hotel.HotelAutomation"), l'interfaccia
 * degli eventi che tlbimp genera per IHotelAutomationEvents e, per l'EventProvider di
 * Interop.Hotel.cs, gli accessori degli eventi e il Finalize che i suoi metodi add_/remove_ e
 * Dispose presuppongono.
 */
namespace Hotel
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("A3EE413C-855D-4377-91D0-965635CB5795")]
    public interface HotelAutomation : IHotelAutomation, IHotelAutomationEvents_Event
    {
    }

    [ComVisible(false), TypeLibType((short)16), ComEventInterface(typeof(IHotelAutomationEvents), typeof(IHotelAutomationEvents_EventProvider))]
    public interface IHotelAutomationEvents_Event
    {
        event IHotelAutomationEvents_OnMessageEventHandler OnMessage;
        event IHotelAutomationEvents_OnQuitEventHandler OnQuit;
        event IHotelAutomationEvents_OnForceRefreshEventHandler OnForceRefresh;
        event IHotelAutomationEvents_OnGloryDashboardMessageEventHandler OnGloryDashboardMessage;
        event IHotelAutomationEvents_OnCentralinoAsportoEventHandler OnCentralinoAsporto;
    }

    internal sealed partial class IHotelAutomationEvents_EventProvider
    {
        event IHotelAutomationEvents_OnMessageEventHandler IHotelAutomationEvents_Event.OnMessage { add { add_OnMessage(value); } remove { remove_OnMessage(value); } }
        event IHotelAutomationEvents_OnQuitEventHandler IHotelAutomationEvents_Event.OnQuit { add { add_OnQuit(value); } remove { remove_OnQuit(value); } }
        event IHotelAutomationEvents_OnForceRefreshEventHandler IHotelAutomationEvents_Event.OnForceRefresh { add { add_OnForceRefresh(value); } remove { remove_OnForceRefresh(value); } }
        event IHotelAutomationEvents_OnGloryDashboardMessageEventHandler IHotelAutomationEvents_Event.OnGloryDashboardMessage { add { add_OnGloryDashboardMessage(value); } remove { remove_OnGloryDashboardMessage(value); } }
        event IHotelAutomationEvents_OnCentralinoAsportoEventHandler IHotelAutomationEvents_Event.OnCentralinoAsporto { add { add_OnCentralinoAsporto(value); } remove { remove_OnCentralinoAsporto(value); } }

        /// <summary>
        /// Unadvise every helper still registered and release the connection point, as the last
        /// remove_ does.
        /// </summary>
        private void Finalize() {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint != null)) {
                    foreach (IHotelAutomationEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (Exception) {
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }
}
