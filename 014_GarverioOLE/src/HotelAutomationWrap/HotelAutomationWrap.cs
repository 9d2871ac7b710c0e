/*
 * Wraps a Hotel automation COM server behind managed classes. HotelAutomationObj creates the
 * server from its ProgId, falling back to the regasm registry entries when the runtime has no COM
 * support. It relays the server's quit event and exposes parameters, table, order and message
 * operations, plus password lookups through query helpers. The other wrappers each hold one
 * server-side object (table, bill, bill line, map, zone, destination list or destination), forward
 * calls and properties to it, and release it in their finalizer through Marshal.ReleaseComObject
 * when it is a COM object. Connect must run before any member that touches the server instance.
 * OLEUtils builds simple SQL strings and tears wrappers down by closing or releasing them, then
 * forcing a collection.
 */
using Garverio.OLE.Cryptography;
using Garverio.OLE.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Garverio.OLE.HotelAutomationWrap
{

    /// <summary>
    /// Static helpers for building SQL text and tearing wrappers down; none of them keeps state
    /// between calls.
    /// </summary>
    public static class OLEUtils
    {

        public static void FinalizeOLEObject(BaseOLEObject baseOleObj)
        {

        }

        /// <summary>
        /// Prefixes the table's SELECT to the clause from BuildSQLParams. Conditions are inserted
        /// as given, so each must be a complete SQL predicate with its own quoting. Example:
        /// ("TAVOLI", "CODICE = 5", "LOCKEDBY IS NULL") gives "SELECT * FROM TAVOLI WHERE CODICE =
        /// 5 AND LOCKEDBY IS NULL ".
        /// </summary>
        public static string BuildSelectSQL(string tableName, params string[] conditions)
        {
            return String.Format("SELECT * FROM {0} ", tableName) + BuildSQLParams(conditions);
        }

        /// <summary>
        /// Same as BuildSelectSQL but builds a DELETE. With an empty array no WHERE clause is
        /// added, so the statement targets every row of the table.
        /// </summary>
        public static string BuildDeleteSQL(string tableName, string[] conditions)
        {
            return String.Format("DELETE FROM {0} ", tableName) + BuildSQLParams(conditions);
        }

        /// <summary>
        /// Joins conditions as "WHERE c0 AND c1 ...", each followed by a space. An empty array
        /// yields "" and a null array throws from Count().
        /// </summary>
        public static string BuildSQLParams(string[] conditions)
        {


            string sql = "";

            for (int i = 0; i < conditions.Count(); i++)
            {

                // The first condition opens the WHERE clause and every later one is chained with
                // AND, so any OR logic has to be written inside a single condition.
                if (i == 0)
                {

                    sql += "WHERE ";

                }
                else
                {

                    sql += "AND ";

                }
                sql += String.Format("{0} ", conditions[i]);

            }

            return sql;

        }

        /// <summary>
        /// Reads the object's generation before Close, then forces a collection of generations 0
        /// through that one. The catch swallows every exception, including one thrown by Close, so
        /// callers never learn whether teardown failed.
        /// </summary>
        public static void DestroyBillOleObject(ContoObj billObj)
        {

            try
            {

                if (billObj == null)
                {
                    return;
                }

                var currentGeneration = GC.GetGeneration(billObj);
                billObj.Close();
                billObj = null;

                GC.Collect(currentGeneration);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Releases the server reference first, which also detaches the OnConnect and OnQuit
        /// handlers, then collects the wrapper's generation. Failures are written to the console
        /// instead of being rethrown.
        /// </summary>
        public static void DestroyHotelAutomationOleObject(HotelAutomationObj hotelAutomationObj)
        {

            try
            {

                if (hotelAutomationObj == null)
                {
                    return;
                }

                hotelAutomationObj.ReleaseComObject();
                var currentGeneration = GC.GetGeneration(hotelAutomationObj);
                hotelAutomationObj = null;
                
                GC.Collect(currentGeneration);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Close ends the table on the server via Chiudi and drops the reference. Any exception is
        /// swallowed by the empty catch, such as Close on a wrapper already closed, whose reference
        /// is null.
        /// </summary>
        public static void DestroyTableOleObject(TableObj tableObj)
        {

            try
            {

                if (tableObj == null)
                {
                    return;
                }

                var currentGeneration = GC.GetGeneration(tableObj);
                tableObj.Close();
                tableObj = null;

                GC.Collect(currentGeneration);
            }
            catch
            {

            }
        }

    }

    /// <summary>
    /// Common base of every wrapper here and the parameter type OLEUtils.FinalizeOLEObject accepts;
    /// the protected constructor means only subclasses create instances.
    /// </summary>
    public abstract class BaseOLEObject
    {
        protected BaseOLEObject()
        {
        }
    }

    /// <summary>
    /// Owns the server instance. Every wrapper built from a HotelAutomationObj reads its object
    /// from HotelAutomationInstance, so Connect must have succeeded before those wrappers are
    /// constructed.
    /// </summary>
    public class HotelAutomationObj : BaseOLEObject
    {

        public delegate void ConnectEvent(object sender);
        public delegate void QuitEvent(object sender);

        /// <summary>
        /// Null until Connect and again after ReleaseComObject; members that use it without a try
        /// block throw NullReferenceException in those states.
        /// </summary>
        private Hotel.HotelAutomation _haInstance;
        /// <summary>
        /// Set to true only by Connect; nothing in this class sets it back to false, release
        /// included.
        /// </summary>
        private Boolean _connected;

        public event ConnectEvent OnConnect;
        public event QuitEvent OnQuit;

        public HotelAutomationObj()
        {
            _connected = false;
        }

        /// <summary>
        /// Finalizer backstop in case the owner never called ReleaseComObject. A second release is
        /// harmless because the instance is already null by then.
        /// </summary>
        ~HotelAutomationObj()
        {
            ReleaseComObject();
        }

        /// <summary>
        /// Handlers are cleared before the release so this wrapper invokes no subscriber
        /// afterwards. The IsComObject check skips the release when the instance is a plain managed
        /// object, as happens with the registry fallback in Connect, where the server class is
        /// loaded from an assembly.
        /// </summary>
        public void ReleaseComObject()
        {
            OnConnect = null;
            OnQuit = null;

            if (_haInstance != null && Marshal.IsComObject(_haInstance))
            {
                Marshal.ReleaseComObject(_haInstance);
            }

            _haInstance = null;

        }

        /// <summary>
        /// ProgId used by Connect both for the COM lookup and for the registry fallback.
        /// </summary>
        public const string HOTEL_PROGID = "Hotel.HotelAutomation";

        /// <summary>
        /// Crea il server Hotel automation dal suo ProgId, aggancia OnQuit e notifica OnConnect
        /// </summary>
        public bool Connect()
        {
            Type haType;

            try
            {
                // With throwOnError true an unknown ProgId raises an exception instead of
                // returning null. Only NotImplementedException is caught, so other lookup failures
                // propagate to the caller.
                haType = Type.GetTypeFromProgID(HOTEL_PROGID, true);
            }
            catch (NotImplementedException)
            {
                // Mono non ha COM: la classe del server si legge dalla registrazione (regasm) del ProgId
                haType = GetRegisteredServerType(HOTEL_PROGID);
            }

            // The quit handler is attached before OnConnect fires, so a handler that subscribes to
            // OnQuit from inside OnConnect already receives relayed quit notifications.
            _haInstance = (Hotel.HotelAutomation)Activator.CreateInstance(haType);
            _haInstance.OnQuit += _haInstance_OnQuit;
            _connected = true;

            // Only handlers subscribed before Connect is called see this notification.
            if (OnConnect != null)
            {
                OnConnect(this);
            }

            // Always true at this point; a failed lookup or creation surfaces as an exception
            // rather than as false.
            return _connected;
        }

        /// <summary>
        /// Resolves a ProgId the way a regasm registration records it. HKCR\&lt;progId&gt;\CLSID
        /// holds the class id, and HKCR\CLSID\&lt;id&gt;\InprocServer32 holds CodeBase, the
        /// assembly path, and Class, the type name.
        /// </summary>
        private static Type GetRegisteredServerType(string progId)
        {
            using (RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey(progId + "\\CLSID"))
            using (RegistryKey serverKey = clsidKey == null ? null : Registry.ClassesRoot.OpenSubKey("CLSID\\" + clsidKey.GetValue("") + "\\InprocServer32"))
            {
                // A missing ProgId key and a missing InprocServer32 key both end here, as a
                // COMException carrying the class-not-registered HRESULT.
                if (serverKey == null)
                {
                    throw new COMException(String.Format("Classe non registrata: {0}", progId), unchecked((int)0x80040154));
                }

                // Loads the assembly from its CodeBase path and returns the named type; because
                // throwOnError is true, a missing type throws TypeLoadException.
                return Assembly.LoadFrom((string)serverKey.GetValue("CodeBase")).GetType((string)serverKey.GetValue("Class"), true);
            }
        }

        /// <summary>
        /// Relays the server's quit notification with the wrapper, not the server object, as
        /// sender.
        /// </summary>
        private void _haInstance_OnQuit()
        {
            if (OnQuit != null)
            {
                OnQuit(this);
            }
        }

        public bool Connected
        {
            get { return _connected; }
        }


        /// <summary>
        /// Raw server object for wrappers and for callers that need members not wrapped here; null
        /// before Connect.
        /// </summary>
        public Hotel.HotelAutomation HotelAutomationInstance
        {
            get { return _haInstance; }
        }

        /// <summary>
        /// Asks the server for the terminal list by the enum member's name. The reply is split on
        /// NUL characters, since new Char[1] holds a single '\0'. Example: "P1\0P2\0\0" gives P1,
        /// P2 and two empty pieces, which are dropped. Kept entries are not trimmed; only blank
        /// ones are skipped. Any exception, such as a call before Connect, returns an empty list
        /// instead of propagating.
        /// </summary>
        public List<string> AllowedTerminals(GeriTerminalType termType)
        {

            try
            {

                string[] palms = _haInstance.get_Palmari(termType.ToString()).Split(new Char[1]);
                var palmsList = new List<string>();

                for (int i = 0; i < palms.Count(); i++)
                {
                    if (palms[i].Trim() != "" && !palms[i].StartsWith("\0", StringComparison.Ordinal))
                    {
                        palmsList.Add(palms[i]);
                    }
                }

                return palmsList;
            }
            catch
            {

                return new List<string>();
            }
        }

        /// <summary>
        /// Each call builds a new wrapper over the server's destination collection.
        /// </summary>
        public DestinationsObj GetDestinations()
        {
            return new DestinationsObj(this);
        }

        /// <summary>
        /// The destination type is cast to the server enum by numeric value, so GeriDestinationType
        /// must keep the same numbering. The last server argument is always false.
        /// </summary>
        public void SendMessage(GeriDestinationType destType, int id, int idFrom, string messageContent, bool isFax)
        {
            _haInstance.SendMessage((Hotel.TipoDestMessaggio)destType, id, idFrom, messageContent, isFax, false);
        }

        #region Environment getters

        /// <summary>
        /// Environment getters read server properties directly, without a try, so they throw when
        /// not connected.
        /// </summary>
        public string GetCurrentCompanyDBName()
        {
            return _haInstance.Azienda;
        }

        public string GetCurrentUserName()
        {
            return _haInstance.Utente;
        }

        public DateTime GetCurrentDate()
        {
            return _haInstance.DataCorrente;
        }

        public int GetCurrentCoverCharge()
        {
            return _haInstance.CopertoCorrente;
        }

        public int GetDefaultPriceList(int tableId)
        {
            return _haInstance.get_ListinoDefault(tableId);
        }
        #endregion

        #region Encrypted data getters

        /// <summary>
        /// Looks up the connected user's stored password in the configuration database and decodes
        /// it with DecryptShl. Single quotes in the user name are doubled for the SQL literal, so
        /// O'Neil becomes 'O''Neil', and a null name matches ''. A missing field reaches DecryptShl
        /// as "". FinalizeOLEObject runs in finally whether Open or decoding throws, and the
        /// exception still propagates.
        /// </summary>
        public string GetCurrentUserPassword()
        {

            GenericOLEQuery query = new GenericOLEQuery(this, HotelDBType.Config, String.Format("SELECT PASSWD FROM UTENTI WHERE USERNAME = '{0}' ", (_haInstance.Utente ?? "").Replace("'", "''")));

            try
            {

                query.Open();

                return SimpleEncrypter.DecryptShl(query.GetFieldValue("PASSWD", ""));
            }
            finally
            {
                OLEUtils.FinalizeOLEObject(query);
            }
        }

        /// <summary>
        /// Same lookup as GetCurrentUserPassword, but against the AZIENDE row named after the
        /// current company.
        /// </summary>
        public string GetCurrentCompanyDBPassword()
        {

            GenericOLEQuery query = new GenericOLEQuery(this, HotelDBType.Config, String.Format("SELECT PASSWD FROM AZIENDE WHERE NOME = '{0}' ", (_haInstance.Azienda ?? "").Replace("'", "''")));

            try
            {

                query.Open();

                return SimpleEncrypter.DecryptShl(query.GetFieldValue("PASSWD", ""));
            }
            finally
            {
                OLEUtils.FinalizeOLEObject(query);
            }
        }

        #endregion

        #region Tables section

        /// <summary>
        /// Clears only the lock; the table keeps any link to a master table.
        /// </summary>
        public void UnlockTable(int tableId)
        {
            UnlockTable(tableId, false);
        }

        public void UnlockTable(int tableId, bool unlink)
        {

            if (unlink)
            {

                // The unlink path runs two updates in order. The first clears the table's own lock
                // and master link. The second detaches every table that names this one as master:
                // for tableId 7, rows with TAVPRINC = 7 get NULL. If the first Execute throws, the
                // second never runs.
                ExecuteOLEQuery sqlExecutor = new ExecuteOLEQuery(this, String.Format("UPDATE TAVOLI SET LOCKEDBY = NULL, TAVPRINC = NULL WHERE CODICE = {0} ", tableId));

                try
                {

                    sqlExecutor.Execute();
                }
                finally
                {
                    OLEUtils.FinalizeOLEObject(sqlExecutor);
                }

                sqlExecutor = new ExecuteOLEQuery(this, String.Format("UPDATE TAVOLI SET TAVPRINC = NULL WHERE TAVPRINC = {0} ", tableId));

                try
                {

                    sqlExecutor.Execute();
                }
                finally
                {
                    OLEUtils.FinalizeOLEObject(sqlExecutor);
                }
            }
            else
            {

                // Each executor is finalized in its own finally, even when Execute throws.
                ExecuteOLEQuery sqlExecutor = new ExecuteOLEQuery(this, String.Format("UPDATE TAVOLI SET LOCKEDBY = NULL WHERE CODICE = {0} ", tableId));

                try
                {

                    sqlExecutor.Execute();
                }
                finally
                {
                    OLEUtils.FinalizeOLEObject(sqlExecutor);
                }

            }
        }

        /// <summary>
        /// Azzera il tavolo corrente ma non lo chiude
        /// </summary>
        public void FreeTable(int tableId)
        {

            try
            {

                // The table is opened before Azzera. Its leading true and false match the
                // free-table and send-orders flags of TableObj.Reset, so the table is freed
                // without sending orders. Chiudi is not called.
                var table = _haInstance.get_Tavolo(tableId);
                var currentGeneration = GC.GetGeneration(table);

                table.Apri();
                table.Azzera(true, false, -1, "", false, "");

                GC.Collect(currentGeneration);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is the localized
                // ERR_FREE_TABLE text with the original message in {0}; only that message is
                // carried over.
                throw new Exception(String.Format(ResourcesData.ERR_FREE_TABLE, ex.Message));
            }
        }

        /// <summary>
        /// The shorter overload calls the server with moveToBillRef false and an empty billRef.
        /// Both overloads wrap failures in ERR_MOVE_TABLE, the same way FreeTable does.
        /// </summary>
        public void MoveTable(int origin, int destination, bool moveToBillRef, string billRef)
        {
            try
            {
                _haInstance.SpostaTavolo(origin, destination, moveToBillRef, billRef);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(ResourcesData.ERR_MOVE_TABLE, ex.Message));
            }
        }

        public void MoveTable(int origin, int destination)
        {
            try
            {
                _haInstance.SpostaTavolo(origin, destination, false, "");
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(ResourcesData.ERR_MOVE_TABLE, ex.Message));
            }
        }

        /// <summary>
        /// Links tableId to masterId on the server; failures are rewrapped with the ERR_LINK_TABLES
        /// text.
        /// </summary>
        public void LinkTables(int masterId, int tableId)
        {

            try
            {
                _haInstance.CollegaTavolo(masterId, tableId);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(ResourcesData.ERR_LINK_TABLES, ex.Message));
            }
        }

        /// <summary>
        /// Failures are rewrapped with the ERR_UNLINK_TABLES text.
        /// </summary>
        public void UnlinkTable(int tableId)
        {
            try
            {
                _haInstance.ScollegaTavolo(tableId);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(ResourcesData.ERR_UNLINK_TABLES, ex.Message));
            }
        }
        #endregion

        #region Orders section

        /// <summary>
        /// The fourth server argument is always 0; the shorter overload passes moveToBillRef false
        /// and an empty billRef.
        /// </summary>
        public void MoveOrder(int orderId, int destination, int destSequence, bool moveToBillRef, string billRef)
        {

            try
            {
                _haInstance.SpostaPiatto(orderId, destination, destSequence, 0, moveToBillRef, billRef);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(ResourcesData.ERR_MOVE_ORDER, ex.Message));
            }
        }

        public void MoveOrder(int orderId, int destination, int destSequence)
        {

            try
            {
                _haInstance.SpostaPiatto(orderId, destination, destSequence, 0, false, "");
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(ResourcesData.ERR_MOVE_ORDER, ex.Message));
            }
        }

        #endregion

        #region DB File Loaders

        /// <summary>
        /// Convenience overloads: a failed read returns "" instead of throwing.
        /// </summary>
        public string GetDBFile(string fileName)
        {
            return GetDBFile(fileName, "");
        }

        public string GetDBFileEx(string fileName)
        {
            return GetDBFileEx(fileName, "");
        }

        /// <summary>
        /// Returns defValue on any exception, so a missing file and a lost connection look the same
        /// to the caller.
        /// </summary>
        public string GetDBFile(string fileName, string defValue)
        {

            try
            {
                return _haInstance.get_DBFile(fileName);
            }
            catch
            {

                return defValue;
            }
        }

        /// <summary>
        /// Same as GetDBFile but reads the hex form through get_DBFileHex.
        /// </summary>
        public string GetDBFileEx(string fileName, string defValue)
        {

            try
            {
                string dbFileHex = _haInstance.get_DBFileHex(fileName);

                return dbFileHex;
            }
            catch
            {

                return defValue;
            }
        }

        #endregion

        #region Parameter getters

        public Boolean GetHABoolParameter(string paramName)
        {

            return GetHABoolParameter(paramName, false);
        }

        /// <summary>
        /// True only when the trimmed, upper-cased value equals "SI": " si " gives true, while
        /// "yes" or "1" give false. Only an exception returns defValue, and a null value throws at
        /// Trim, so it also falls back to defValue.
        /// </summary>
        public Boolean GetHABoolParameter(string paramName, Boolean defValue)
        {

            try
            {

                return _haInstance.get_ValParametro(paramName).Trim().ToUpper() == "SI";
            }
            catch
            {

                return defValue;
            }
        }

        /// <summary>
        /// Alias of GetHAStringParameter.
        /// </summary>
        public string GetParameter(string paramName, string defValue)
        {
            return GetHAStringParameter(paramName, defValue);
        }

        public string GetHAStringParameter(string paramName)
        {

            return GetHAStringParameter(paramName, "");
        }

        /// <summary>
        /// Returns the trimmed value. A null value or any exception gives defValue, while an empty
        /// string is returned as "".
        /// </summary>
        public string GetHAStringParameter(string paramName, string defValue)
        {

            try
            {
                string value = _haInstance.get_ValParametro(paramName);

                if (value != null)
                {
                    return value.Trim();
                }

                return defValue;
            }
            catch
            {

                return defValue;
            }
        }

        public int GetHAIntParameter(string paramName)
        {
            return GetHAIntParameter(paramName, 0);
        }

        /// <summary>
        /// Reads the string with the "" default, so a missing or failing parameter fails TryParse
        /// and yields defValue. " 42 " parses to 42 after trimming, while "4.5" or "abc" give
        /// defValue.
        /// </summary>
        public int GetHAIntParameter(string paramName, int defValue)
        {

            int ret = 0;

            if (!Int32.TryParse(GetHAStringParameter(paramName), out ret))
            {
                ret = defValue;
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Returns -1 on any failure, including a call before Connect.
        /// </summary>
        public int GetTableZone(int tableId)
        {
            try
            {
               return _haInstance.Mappa.GetZonaOggetto(tableId);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Wraps the server map and returns null on failure, so callers must check the result
        /// before calling GetMapZoneList.
        /// </summary>
        public MapObj GetMapObject() {

            try
            {
                return new MapObj(_haInstance.Mappa);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the map as text, or "" on failure.
        /// </summary>
        public string GetMapObjectString() {

            try
            {
                return _haInstance.MappaToStr;
            }
            catch
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Read-only view of one destination, created by DestinationsObj.GetItem; Tipo is cast to
    /// GeriDestinationType by numeric value.
    /// </summary>
    public class DestinationObj : BaseOLEObject
    {

        private Hotel.Destinazione _haDestination;

        public DestinationObj(Hotel.Destinazione haDestination)
        {
            _haDestination = haDestination;
        }

        public int GetId()
        {
            return _haDestination.Id;
        }

        public string GetDescription()
        {
            return _haDestination.descrizione;
        }

        public GeriDestinationType GetDestinationType()
        {
            return (GeriDestinationType)_haDestination.Tipo;
        }

        /// <summary>
        /// Releases the destination's COM reference when the wrapper is collected; the release is
        /// skipped if the field is null or not a COM object.
        /// </summary>
        ~DestinationObj()
        {

            if (_haDestination != null && Marshal.IsComObject(_haDestination))
            {
                Marshal.ReleaseComObject(_haDestination);
            }

            _haDestination = null;

        }
    }

    /// <summary>
    /// View of one map zone, created by MapObj.GetMapZoneList.
    /// </summary>
    public class MapZoneObj : BaseOLEObject
    {

        private Hotel.Zona _haZona;

        public MapZoneObj(Hotel.Zona haZona)
        {
            _haZona = haZona;
        }

        public int GetId()
        {
            return _haZona.Id;
        }

        public string GetDescription()
        {
            return _haZona.descrizione;
        }


        ~MapZoneObj()
        {

            if (_haZona != null && Marshal.IsComObject(_haZona))
            {
                Marshal.ReleaseComObject(_haZona);
            }

            _haZona = null;

        }
    }

    /// <summary>
    /// Owns the server map obtained through HotelAutomationObj.GetMapObject.
    /// </summary>
    public class MapObj : BaseOLEObject
    {

        private Hotel.Mappa _haMappa;

        public MapObj(Hotel.Mappa haMappa)
        {
            _haMappa = haMappa;
        }

        /// <summary>
        /// Wraps zones 0 through CountZone - 1 using the map's indexer, so a count of 0 gives an
        /// empty list. Each MapZoneObj releases its own zone when it is collected.
        /// </summary>
        public List<MapZoneObj> GetMapZoneList()
        {
            var count = _haMappa.CountZone;

            var ret = new List<MapZoneObj>();

            for (int i = 0; i < count; i++)
            {
                ret.Add(new MapZoneObj(_haMappa[i]));
            }

            return ret;
        }

        ~MapObj()
        {

            if (_haMappa != null && Marshal.IsComObject(_haMappa))
            {
                Marshal.ReleaseComObject(_haMappa);
            }

            _haMappa = null;

        }
    }

    /// <summary>
    /// The constructor throws NullReferenceException when the HotelAutomationObj is not connected,
    /// because HotelAutomationInstance is null.
    /// </summary>
    public class DestinationsObj : BaseOLEObject
    {

        private Hotel.Destinazioni _haDestinations;

        public DestinationsObj(HotelAutomationObj hotelAutomationObj)
        {
            _haDestinations = hotelAutomationObj.HotelAutomationInstance.Destinazioni;
        }

        public int GetCount()
        {
            return _haDestinations.Count;
        }

        /// <summary>
        /// The index goes to the server collection unchanged, and each call returns a new
        /// DestinationObj.
        /// </summary>
        public DestinationObj GetItem(int index)
        {
            return new DestinationObj(_haDestinations[index]);
        }

        ~DestinationsObj()
        {

            if (_haDestinations != null && Marshal.IsComObject(_haDestinations))
            {
                Marshal.ReleaseComObject(_haDestinations);
            }

            _haDestinations = null;

        }
    }

    /// <summary>
    /// Wraps one table fetched by id at construction. Members forward to it until Close drops the
    /// reference; after that they throw NullReferenceException.
    /// </summary>
    public class TableObj : BaseOLEObject
    {

        private Hotel.Tavolo _haTable;

        public TableObj(HotelAutomationObj hotelAutomationObj, int tableId)
        {
            _haTable = hotelAutomationObj.HotelAutomationInstance.get_Tavolo(tableId);
        }

        public void Open()
        {
            _haTable.Apri();
        }

        /// <summary>
        /// The trailing zero and empty arguments are fixed defaults for server parameters not
        /// exposed here.
        /// </summary>
        public void AddPlate(int Id, int Piatto, string Descr,Double Quant, int Seq, decimal Prezzo, PrintLineType TipoStampa, string Card, int IdPoolMenu, Boolean IsCompPMix, string RifConto, string ImgData)
        {
            _haTable.AggiungiPiatto(Id, Piatto, Descr, Quant, Seq, Prezzo, (Hotel.TipoStampaComanda)TipoStampa, Card, IdPoolMenu, IsCompPMix, RifConto, ImgData,0,0,0,"",0,0,0);
        }

        /// <summary>
        /// A positive card number becomes its decimal text and anything else becomes an empty card:
        /// 15 gives "15", while 0 or -3 give "".
        /// </summary>
        public void AddPlate(int Id, int Piatto, string Descr, Double Quant, int Seq, decimal Prezzo, PrintLineType TipoStampa, int Card, int IdPoolMenu, Boolean IsCompPMix, string RifConto, string ImgData)
        {
            AddPlate(Id, Piatto, Descr, Quant, Seq, Prezzo, TipoStampa, Card > 0 ? Card.ToString() : "", IdPoolMenu, IsCompPMix, RifConto, ImgData);
        }

        public void AddReservation(int idTavolo)
        {
            _haTable.AggiungiTavPre(idTavolo);
        }

        public void OpenReservation()
        {
            _haTable.ApriPrenotaz(false, 0, Hotel.TipoPagPrenotaz.TPP_Tutto);
        }

        public void Reset(bool liberaTavolo, bool inviaComande)
        {
            _haTable.Azzera(liberaTavolo, inviaComande, -1, "", false, "");
        }

        public void DeleteObsoleteReservations(int DaOre)
        {
            _haTable.CancellaPrenotazioniScadute(DaOre);
        }

        public void Confirm()
        {
            _haTable.Conferma();
        }

        public void CheckMessagesReport(int idDest)
        {
            _haTable.ControllaReportMessaggi(idDest);
        }

        /// <summary>
        /// Adds a movement through the server table's parameterized indexer and returns the integer
        /// it yields; the trailing arguments are fixed defaults.
        /// </summary>
        public int AddTableMov(int Piatto, string Descr, Double Quant, int Seq, decimal Prezzo, PrintLineType TipoStampa, string Card, int IdPoolMenu)
        {
            return _haTable[Piatto, Descr, Quant, Seq, Prezzo, (Hotel.TipoStampaComanda)TipoStampa, Card, IdPoolMenu,0,0,0,"",0];
        }

        public void ImportMovCard(string tCode)
        {
            _haTable.ImportaMovCard(tCode);
        }

        public void ReprintLines(int daSeq, int aSeq, int idDest)
        {
            _haTable.RistampaComande(daSeq, aSeq, idDest, true);
        }

        /// <summary>
        /// Reports only whether the wrapper still holds the table, which stays true until Close;
        /// the server is not queried.
        /// </summary>
        public bool IsOpen() {

            return _haTable != null;
        }

        /// <summary>
        /// Chiudi runs before the reference is cleared, so if Chiudi throws the reference stays
        /// set.
        /// </summary>
        public void Close() {

            _haTable.Chiudi();
            _haTable = null;
        }

        /// <summary>
        /// StepSeq and AvanzaSeq both map to the server's AvanzaSeq property.
        /// </summary>
        public bool StepSeq
        {
            get { return _haTable.AvanzaSeq; }
            set { _haTable.AvanzaSeq = value; }
        }

        public int Cameriere
        {
            get { return _haTable.Cameriere; }
            set { _haTable.Cameriere = value; }
        }

        public int CodCli
        {
            get { return _haTable.CodCli; }
            set { _haTable.CodCli = value; }
        }

        public int Codice
        {
            get { return _haTable.codice; }
        }

        public int Colore
        {
            get { return _haTable.Colore; }
            set { _haTable.Colore = value; }
        }

        public DateTime DataFine
        {
            get { return _haTable.DataFine; }
            set { _haTable.DataFine = value; }
        }

        public DateTime DataInizio
        {
            get { return _haTable.DataInizio; }
            set { _haTable.DataInizio = value; }
        }

        public int Listino
        {
            get { return _haTable.Listino; }
            set { _haTable.Listino = value; }
        }

        public string Note
        {
            get { return _haTable.Note; }
            set { _haTable.Note = value; }
        }

        public int Persone
        {
            get { return _haTable.Persone; }
            set { _haTable.Persone = value; }
        }

        public int ProgrSeq
        {
            get { return _haTable.ProgrSeq; }
        }

        public int Seq
        {
            get { return _haTable.Seq; }
        }

        /// <summary>
        /// Cast between the two enums by numeric value in both directions.
        /// </summary>
        public GeriReservationType Tipo
        {
            get { return (GeriReservationType)_haTable.Tipo; }
            set { _haTable.Tipo = (Hotel.TipoPrenotaz)value; }
        }

        public Boolean AvanzaSeq
        {
            get { return _haTable.AvanzaSeq; }
            set { _haTable.AvanzaSeq = value; }
        }

        /// <summary>
        /// Releases the table's COM reference unless Close already cleared it.
        /// </summary>
        ~TableObj()
        {

            if (_haTable != null && Marshal.IsComObject(_haTable))
            {
                Marshal.ReleaseComObject(_haTable);
            }

            _haTable = null;

        }
    }

    /// <summary>
    /// Read-only view of one bill line, created by ContoObj.GetLineAt.
    /// </summary>
    public class OrderLine : BaseOLEObject
    {

        private Hotel.LineaConto _haLineaConto;

        public OrderLine(Hotel.LineaConto haLineaConto)
        {
            _haLineaConto = haLineaConto;
        }

        public string Card
        {
            get { return _haLineaConto.Card; }
        }

        public string Description
        {
            get { return _haLineaConto.descrizione; }
        }

        public int Id
        {
            get { return _haLineaConto.Id; }
        }

        public int IdLinkedMov
        {
            get { return _haLineaConto.IdMovColleg; }
        }

        public Boolean IsCompPMix
        {
            get { return _haLineaConto.IsCompPMix; }
        }

        public Boolean NoDiscount
        {
            get { return _haLineaConto.NoSconto; }
        }

        public Boolean NoService
        {
            get { return _haLineaConto.NoServizio; }
        }

        public int PlateId
        {
            get { return _haLineaConto.Piatto; }
        }

        public decimal Price
        {
            get { return _haLineaConto.Prezzo; }
        }

        public Double Amount
        {
            get { return _haLineaConto.Quant; }
        }

        public string RefBill
        {
            get { return _haLineaConto.RifConto; }
        }

        public string MeasurementUnit
        {
            get { return _haLineaConto.UnMis; }
        }

        ~OrderLine()
        {

            if (_haLineaConto != null && Marshal.IsComObject(_haLineaConto))
            {
                Marshal.ReleaseComObject(_haLineaConto);
            }

            _haLineaConto = null;

        }
    }

    /// <summary>
    /// Bill wrapper over the server's Conto object, read once at construction; IdCompany,
    /// IdCustomer and NoPrint are write-only.
    /// </summary>
    public class ContoObj : BaseOLEObject
    {

        private Hotel.Conto _haConto;

        public ContoObj(HotelAutomationObj hotelAutomationObj)
        {
            _haConto = hotelAutomationObj.HotelAutomationInstance.Conto;
        }

        public void AddMealVoucher(int Id, int Quant)
        {
            _haConto.AddBuoniPasto(Id, Quant, 0, false);
        }

        /// <summary>
        /// Returns the server's integer result; the trailing arguments are fixed defaults.
        /// </summary>
        public int AddLine(int Id, int Piatto, string descrizione, Double Quant, decimal Prezzo, int IdMovColleg, Boolean IsCompPMix,  string RifConto)
        {
            return _haConto.AddLinea(Id, Piatto, descrizione, Quant, Prezzo, IdMovColleg, IsCompPMix, RifConto, 0, 0, 0, "", 0);
        }

        public int AddLineDescription(string descrizione)
        {
            return _haConto.AddLineaDescr( descrizione);
        }

        public void ClearLines()
        {
            _haConto.ClearLinee();
        }

        public void ClearLinesDescription()
        {
            _haConto.ClearLineeDescr();
        }

        public void Confirm(Boolean complete)
        {
            _haConto.Conferma(complete);
        }

        public string CheckTaxCode(string CodFisc)
        {
            return _haConto.get_CheckCF(CodFisc);
        }

        public string CheckVAT(string PartIva)
        {
            return _haConto.get_CheckPIVA(PartIva);
        }

        /// <summary>
        /// Each call wraps the line at Index in a new OrderLine, and Index goes to the server
        /// unchanged.
        /// </summary>
        public OrderLine GetLineAt(int Index)
        {
            return new OrderLine(_haConto[Index]);
        }

        public void RemoveLineAt(int Index)
        {
            _haConto.RemoveLinea(Index);
        }

        public void EditLineAt(int Index, Double Amount)
        {
            _haConto.ModificaLinea(Index, Amount);
        }

        public void SetCompany(int Id, string RagSoc, string Indirizzo,string Cap, string Citta, string Provincia, string Nazione, string PartIva, string CodFisc, string Telefono, string EMailPEC, string CodDestPA)
        {
            _haConto.SetAgenzia(Id, RagSoc, Indirizzo, Cap, Citta, Provincia, Nazione, PartIva, CodFisc, Telefono,EMailPEC, CodDestPA);
        }

        /// <summary>
        /// The four trailing server arguments are always false, false, false and "".
        /// </summary>
        public void SetCustomer(int Id, string Cognome, string nome, string Indirizzo, string Cap, string Citta, string Provincia, string Nazione, string PartIva, string CodFisc, string Telefono, string Cellulare, int Tessera, string Sesso)
        {
            _haConto.SetCliente(Id, Cognome, nome, Indirizzo, Cap, Citta, Provincia, Nazione, PartIva, CodFisc, Telefono, Cellulare, Tessera, Sesso, false, false, false, "");
        }

        public void TrasfRoom(int CodPre, int CodCam, int CentroRic)
        {
            _haConto.TrasfCam(CodPre, CodCam, CentroRic,0, "");
        }

        public void TrasfLounge(int CodPre, int CodSala, int CentroRic, int VoceAddeb)
        {
            _haConto.TrasfSala(CodPre, CodSala, CentroRic, VoceAddeb);
        }

        public void TrasfTable(int CodTavDest)
        {
            _haConto.TrasfTav(CodTavDest);
        }

        /// <summary>
        /// Reads the server's Stampa property and returns its integer value.
        /// </summary>
        public int Print()
        {
            return _haConto.Stampa;
        }

        public string Card
        {
            get { return _haConto.Card; }
            set { _haConto.Card = value; }
        }

        public string TaxCode
        {
            get { return _haConto.CodiceFiscale; }
            set { _haConto.CodiceFiscale = value; }
        }

        public int LinesCount
        {
            get
            {
                return _haConto.CountLinee;
            }
        }

        public DateTime DocDate
        {
            get { return _haConto.DataDoc; }
            set { _haConto.DataDoc = value; }
        }

        public string DutchTreatData
        {
            get { return _haConto.DatiContoRomMan; }
            set { _haConto.DatiContoRomMan = value; }
        }

        public int Destination
        {
            get { return _haConto.Destinazione; }
            set { _haConto.Destinazione = value; }
        }

        public Boolean IsHeadedDocument
        {
            set { _haConto.DocIntestato = value; }
            get { return _haConto.DocIntestato; }
        }

        public int IdCompany
        {
            set { _haConto.IdAgenzia = value; }
        }

        public int IdCcr
        {
            get { return _haConto.IdCcr; }
            set { _haConto.IdCcr = value; }
        }

        public int IdCustomer
        {
            set { _haConto.IdCliente = value; }
        }

        public decimal CardAmount
        {
            get { return _haConto.ImpCard; }
            set { _haConto.ImpCard = value; }
        }

        public decimal CcrAmount
        {
            get { return _haConto.ImpCcr; }
            set { _haConto.ImpCcr = value; }
        }

        public decimal PaidAmount
        {
            get { return _haConto.ImpPagato; }
            set { _haConto.ImpPagato = value; }
        }

        public decimal CashPaidAmount
        {
            get { return _haConto.ImpPagatoContanti; }
            set { _haConto.ImpPagatoContanti = value; }
        }

        public decimal SuspendedAmount
        {
            get { return _haConto.ImpSospeso; }
            set { _haConto.ImpSospeso = value; }
        }

        public string DiscountReason
        {
            get { return _haConto.MotivazioneSconto; }
            set { _haConto.MotivazioneSconto = value; }
        }

        public Boolean NoPrint
        {
            set { _haConto.NonStampare = value; }
        }

        public string Notes
        {
            get { return _haConto.Note; }
            set { _haConto.Note = value; }
        }

        public int DocId
        {
            get { return _haConto.NumDoc; }
        }

        public int InvoiceCount
        {
            get { return _haConto.NumFatture; }
            set { _haConto.NumFatture = value; }
        }

        public int ProformaCount
        {
            get { return _haConto.NumProforme; }
            set { _haConto.NumProforme = value; }
        }

        public int ReceiptCount
        {
            get { return _haConto.NumRicevute; }
            set { _haConto.NumRicevute = value; }
        }

        public int TillReceiptCount
        {
            get { return _haConto.NumScontrini; }
            set { _haConto.NumScontrini = value; }
        }

        public string VAT
        {
            get { return _haConto.PartitaIVA; }
            set { _haConto.PartitaIVA = value; }
        }

        public Boolean Regroup
        {
            get { return _haConto.Raggruppa; }
            set { _haConto.Raggruppa = value; }
        }

        public Boolean RegroupCategory
        {
            get { return _haConto.RaggruppaCategoria; }
            set { _haConto.RaggruppaCategoria = value; }
        }

        public decimal Discount
        {
            get { return _haConto.Sconto; }
        }

        public int TableId
        {
            get { return _haConto.Tavolo; }
            set { _haConto.Tavolo = value; }
        }

        public int EcrHostDest
        {
            get { return _haConto.EcrHostDest; }
            set { _haConto.EcrHostDest = value; }
        }

        /// <summary>
        /// Cast between the two enums by numeric value in both directions.
        /// </summary>
        public GeriDocumentType DocType
        {
            get { return (GeriDocumentType)_haConto.TipoDoc; }
            set { _haConto.TipoDoc = (Hotel.TipoDocumento)value; }
        }

        public decimal MealVoucherTotalAmount
        {
            get { return _haConto.TotaleBuoniPasto; }
        }

        public decimal BillTotal
        {
            get { return _haConto.TotaleConto; }
        }

        public int DiscountVoice
        {
            get { return _haConto.VoceSconto; }
            set { _haConto.VoceSconto = value; }
        }




        /// <summary>
        /// Only drops the reference; unlike TableObj.Close, it makes no server call.
        /// </summary>
        public void Close() {

            _haConto = null;
        }

        /// <summary>
        /// Releases the bill's COM reference unless Close already cleared it.
        /// </summary>
        ~ContoObj()
        {

            if (_haConto != null && Marshal.IsComObject(_haConto))
            {
                Marshal.ReleaseComObject(_haConto);
            }

            _haConto = null;

        }
    }
}
