/*
 * Subscribes managed delegates to the automation server's COM event connection point and relays
 * each event the server fires to them. The first add_ call runs Init to find the connection point.
 * Every add_ call then creates its own IHotelAutomationEvents_SinkHelper holding exactly one
 * delegate and registers it with Advise, so there is one helper per subscription. A remove_ call
 * finds the first helper whose matching delegate equals the handler and calls Unadvise on its
 * cookie. When that was the last helper, remove_ releases the connection point so the next add_
 * starts over with Init. The provider instance itself is the lock for all of this shared state.
 */
namespace Hotel {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;


    /// <summary>
    /// The server calls back on this object. With ClassInterfaceType.None, COM sees only the events
    /// interface it implements. It receives every event, but the provider fills only one delegate
    /// field per instance, so each helper forwards a single kind of event and ignores the rest.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IHotelAutomationEvents_SinkHelper : IHotelAutomationEvents {

        /// <summary>
        /// These fields are public so the provider can set them after Advise. In each instance at
        /// most one of the five is non-null.
        /// </summary>
        public IHotelAutomationEvents_OnMessageEventHandler m_OnMessageDelegate;

        public IHotelAutomationEvents_OnQuitEventHandler m_OnQuitDelegate;

        public IHotelAutomationEvents_OnForceRefreshEventHandler m_OnForceRefreshDelegate;

        public IHotelAutomationEvents_OnGloryDashboardMessageEventHandler m_OnGloryDashboardMessageDelegate;

        public IHotelAutomationEvents_OnCentralinoAsportoEventHandler m_OnCentralinoAsportoDelegate;

        /// <summary>
        /// This holds the cookie returned by IConnectionPoint.Advise. remove_ passes it back to
        /// Unadvise, so it must be stored on the helper before the helper is listed.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// response is passed by ref, so whatever the handler assigns flows back to the server as
        /// its reply. With no handler the method returns at once and the server's value is left as
        /// it was.
        /// </summary>
        public void OnMessage(System.DateTime date, int value1, TipoDestMessaggio recipientType, int value2, 
                string message, ref string response, bool option1, bool option2) {
            if ((this.m_OnMessageDelegate != null)) {
                this.m_OnMessageDelegate(date, value1, recipientType, value2, message, ref response, option1, option2);
                return;
            }
        }

        /// <summary>
        /// OnQuit and OnForceRefresh carry no data. If the delegate is null, the call from the
        /// server simply does nothing.
        /// </summary>
        public void OnQuit() {
            if ((this.m_OnQuitDelegate != null)) {
                this.m_OnQuitDelegate();
                return;
            }
        }

        public void OnForceRefresh() {
            if ((this.m_OnForceRefreshDelegate != null)) {
                this.m_OnForceRefreshDelegate();
                return;
            }
        }

        /// <summary>
        /// The four integers and the text go to the dashboard handler unchanged and in the same
        /// order.
        /// </summary>
        public void OnGloryDashboardMessage(int value1, int value2, int value3, int value4, string message) {
            if ((this.m_OnGloryDashboardMessageDelegate != null)) {
                this.m_OnGloryDashboardMessageDelegate(value1, value2, value3, value4, message);
                return;
            }
        }

        /// <summary>
        /// Both strings are forwarded as received. The helper does no null or empty check on them.
        /// </summary>
        public void OnCentralinoAsporto(string value1, string value2) {
            if ((this.m_OnCentralinoAsportoDelegate != null)) {
                this.m_OnCentralinoAsportoDelegate(value1, value2);
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only this assembly creates helpers. The cookie stays 0
        /// and all delegates stay null until the provider registers the helper and fills one field.
        /// </summary>
        internal IHotelAutomationEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnMessageDelegate = null;
            this.m_OnQuitDelegate = null;
            this.m_OnForceRefreshDelegate = null;
            this.m_OnGloryDashboardMessageDelegate = null;
            this.m_OnCentralinoAsportoDelegate = null;
        }
    }

    internal sealed partial class IHotelAutomationEvents_EventProvider : 
            IHotelAutomationEvents_Event, IDisposable {

        /// <summary>
        /// This is set in the constructor and never replaced. It is used only by Init to look up
        /// the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer 
                m_ConnectionPointContainer;

        /// <summary>
        /// The helper list is null before the first add_ and again after the last removal. Being
        /// null is what makes remove_ a no-op.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// A null value means "not connected". Every add_ tests it to decide whether Init must run
        /// first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint 
                m_ConnectionPoint;

        /// <summary>
        /// Init is called only under the lock and only when m_ConnectionPoint is null. It therefore
        /// both connects and starts a fresh, empty helper list after a full teardown. If the
        /// container has no matching point, FindConnectionPoint throws a COMException and the add_
        /// that triggered it registers nothing.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // This identifier must match the outgoing interface the server exposes. Change it only
            // together with the events interface it belongs to.
            System.Guid eventsIid = new System.Guid(0x73BD51E4, 0x97F6, 0x4D85, 0xA2, 
                    0x96, 0x2A, 0x55, 0x2D, 0x2E, 0x4C, 0xC0);
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out connectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call registers a separate sink, even for a handler already added. For example,
        /// adding the same delegate twice makes it run twice per message and needs two
        /// remove_OnMessage calls to undo.
        /// </summary>
        public void add_OnMessage(IHotelAutomationEvents_OnMessageEventHandler 
                handler) {
            IHotelAutomationEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                // lockTaken lets the finally block call Exit only if Enter really acquired the
                // lock, even if Enter is interrupted by an exception.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new IHotelAutomationEvents_SinkHelper();
                cookie = 0;
                // If Advise throws, the helper is never added to the list, so no half-registered
                // entry remains for remove_ to find.
                this.m_ConnectionPoint.Advise(((object)(sinkHelper)), out cookie);
                // The cookie is kept on the helper. It is the only handle Unadvise accepts later.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnMessageDelegate = handler;
                // The list keeps the helper reachable for removal and for the count that decides
                // teardown.
                this.m_aEventSinkHelpers.Add(((object)(sinkHelper)));
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The scan runs in registration order and undoes only the first helper whose message
        /// delegate equals handler, so each call removes one registration. An unknown handler, a
        /// null handler or a never-used provider leaves everything unchanged.
        /// </summary>
        public void remove_OnMessage(IHotelAutomationEvents_OnMessageEventHandler 
                handler) {
            int count;
            int index;
            IHotelAutomationEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    // count is taken before RemoveAt. The loop always breaks right after a
                    // removal, so the shifted indexes are never visited.
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((IHotelAutomationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnMessageDelegate != null) 
                                    && sinkHelper.m_OnMessageDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before removal. With 3 helpers it is 3, so the
                            // code breaks and keeps the connection for the other two. With 1
                            // helper it is 1, so the code falls through and tears down.
                            if ((count > 1)) {
                                break;
                            }
                            // Releasing the connection point and nulling both fields returns the
                            // provider to its initial state. The next add_ calls Init again, and
                            // until then every remove_ exits at the null check.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// This follows the same steps as add_OnMessage, but only the quit delegate is set on the
        /// new helper.
        /// </summary>
        public void add_OnQuit(IHotelAutomationEvents_OnQuitEventHandler handler) {
            IHotelAutomationEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new IHotelAutomationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(((object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnQuitDelegate = handler;
                this.m_aEventSinkHelpers.Add(((object)(sinkHelper)));
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The match compares only m_OnQuitDelegate, so a quit handler can never remove a helper
        /// registered for another event.
        /// </summary>
        public void remove_OnQuit(IHotelAutomationEvents_OnQuitEventHandler handler) {
            int count;
            int index;
            IHotelAutomationEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((IHotelAutomationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnQuitDelegate != null) 
                                    && sinkHelper.m_OnQuitDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// This registers a forced-refresh sink. A repeated add gives a repeated call per refresh.
        /// </summary>
        public void add_OnForceRefresh(IHotelAutomationEvents_OnForceRefreshEventHandler 
                handler) {
            IHotelAutomationEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new IHotelAutomationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(((object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnForceRefreshDelegate = handler;
                this.m_aEventSinkHelpers.Add(((object)(sinkHelper)));
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// This removes one forced-refresh registration. Removing the last helper of any kind also
        /// drops the connection point.
        /// </summary>
        public void remove_OnForceRefresh(IHotelAutomationEvents_OnForceRefreshEventHandler 
                handler) {
            int count;
            int index;
            IHotelAutomationEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((IHotelAutomationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnForceRefreshDelegate != null) 
                                    && sinkHelper.m_OnForceRefreshDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The new helper forwards only dashboard messages. Its other delegate fields stay null.
        /// </summary>
        public void add_OnGloryDashboardMessage(IHotelAutomationEvents_OnGloryDashboardMessageEventHandler 
                handler) {
            IHotelAutomationEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new IHotelAutomationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(((object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnGloryDashboardMessageDelegate = handler;
                this.m_aEventSinkHelpers.Add(((object)(sinkHelper)));
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The equality check is on the dashboard delegate only. Other helpers in the list are
        /// skipped even if they hold the same target object.
        /// </summary>
        public void remove_OnGloryDashboardMessage(IHotelAutomationEvents_OnGloryDashboardMessageEventHandler 
                handler) {
            int count;
            int index;
            IHotelAutomationEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((IHotelAutomationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnGloryDashboardMessageDelegate != null) 
                                    && sinkHelper.m_OnGloryDashboardMessageDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// This registers a sink for the OnCentralinoAsporto event. It takes the same lock as every
        /// other add_ and remove_, so the list and connection point never change concurrently.
        /// </summary>
        public void add_OnCentralinoAsporto(IHotelAutomationEvents_OnCentralinoAsportoEventHandler 
                handler) {
            IHotelAutomationEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new IHotelAutomationEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(((object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnCentralinoAsportoDelegate = handler;
                this.m_aEventSinkHelpers.Add(((object)(sinkHelper)));
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// This removes the first OnCentralinoAsporto registration that equals handler, and tears
        /// down the connection when it was the only helper left.
        /// </summary>
        public void remove_OnCentralinoAsporto(IHotelAutomationEvents_OnCentralinoAsportoEventHandler 
                handler) {
            int count;
            int index;
            IHotelAutomationEvents_SinkHelper sinkHelper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        sinkHelper = ((IHotelAutomationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_OnCentralinoAsportoDelegate != null) 
                                    && sinkHelper.m_OnCentralinoAsportoDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The constructor only stores the container. No server call happens until the first add_.
        /// The cast throws InvalidCastException when container_ does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public IHotelAutomationEvents_EventProvider(object container_) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container_));
        }

        /// <summary>
        /// Dispose runs Finalize directly and then calls SuppressFinalize, so the garbage collector
        /// does not run it a second time.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
