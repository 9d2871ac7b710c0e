/*
 * Builds SQL INSERT text from entity objects by reflection, and exchanges JSON requests and
 * replies with a FrontOffice process over one persistent TCP socket. SqlHelper.GetSqlInsert
 * formats each property value through GetSqlValorFormateado and leaves out any value that formats
 * to an empty string. SocketsVB6.EnviaPeticion serializes a dictionary and hands the text to its
 * private overload, which connects through Conectar or EsperarHastaEstarConectado, sends the text
 * and reads until RespuestaCompleta accepts the JSON. The public flags _ocupado, _recibiendo and
 * _zombie carry shared state that marks an instance as busy, as queued behind a read, or as
 * failed. DiccionarioNET exposes a Hashtable to COM clients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Net.Sockets;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace Lantavia.fo
{
    public class SqlHelper
    {
        /// <summary>
        /// Turns a value into SQL literal text. Types not handled below (long, short, char, enums,
        /// Guid and others) fall through with an empty string. In GetSqlInsert that empty result
        /// makes the property disappear from the INSERT.
        /// </summary>
        public static string GetSqlValorFormateado(object valor, string literalNULL = "NULL", bool entreComillar = false)
        {
            string ret = "";
            // Any boxed number that reaches this branch is non-null. Replacing the comma keeps
            // decimals valid SQL under comma cultures: 3.5 printed as "3,5" becomes "3.5".
            if (valor is int || valor is float || valor is double || valor is decimal)
            {
                if (valor == null) ret = "0";
                else
                    ret = valor.ToString().Replace(",", ".");
            }
            else if (valor is bool)
            {
                if (valor == null) ret = "0";
                else
                    ret = ((bool)valor ? 1 : 0).ToString();
            }
            else if (valor is DateTime)
            {
                // Only the date part is kept. A DateTime with 14:30 as its time still gives
                // "2020-05-01"-style text and drops the time.
                ret = ((DateTime)valor).ToString("yyyy-MM-dd") ?? "";
            }
            else if (valor is String)
            {
                // Single quotes are doubled and backslashes doubled. For example, O'Neil becomes
                // O''Neil, and then 'O''Neil' once quoted.
                ret = ((String)valor).Replace("'", "''").Replace(@"\", @"\\");
            }
            else if (valor == null)
            {
                ret = literalNULL;
            }

            // A null value yields literalNULL unquoted, so NULL never becomes the string 'NULL'.
            if (valor != null)
            {
                if (entreComillar) ret = "'" + ret + "'";
            }
            return ret;
        }

        /// <summary>
        /// Reflects over ENTIDAD's public properties and pairs each column name with its formatted
        /// value, in property order. The table name comes from the type's ActiveRecord attribute.
        /// If that attribute is absent, the name is null and the text reads "INSERT INTO  (".
        /// </summary>
        public static string GetSqlInsert<ENTIDAD>(ENTIDAD entity)
        {
            string ret = "";
            System.Text.StringBuilder sbCampos = new System.Text.StringBuilder();
            System.Text.StringBuilder sbValues = new System.Text.StringBuilder();
            Dictionary<string, string> campos = new Dictionary<string, string>();

            Action<System.Reflection.PropertyInfo, object> concatenarPropiedad = (p, v) =>
            {
                // Names are unique within one INSERT. If a composite key's inner property and an
                // outer property share a name, the first one visited wins.
                if (campos.ContainsKey(p.Name)) return; //No permitimos añadir 2 veces una propiedad

                // Only strings and dates are quoted. Nulls come back as NULL and numbers and bools
                // come back bare.
                string valorStr = SqlHelper.GetSqlValorFormateado(v, "NULL", v is string || v is DateTime).Trim();
                // An empty result means the type was not recognised, so neither a column nor a
                // value is added. This keeps both lists the same length.
                if (valorStr.Length > 0)
                {
                    campos.Add(p.Name, valorStr);
                    if (sbValues.Length > 0) sbValues.Append(",");
                    sbValues.Append(valorStr);

                    if (sbCampos.Length > 0) sbCampos.Append(",");
                    sbCampos.Append(p.Name);
                }
            };

            object valor;
            Action<System.Reflection.PropertyInfo, object> concatenarClaveCompuesta = (p, v) =>
            {
                concatenarPropiedad(p, v);
            };

            var tipo = typeof(ENTIDAD);
            var propiedades = tipo.GetProperties();
            var tabla = tipo.GetCustomAttributes(false).OfType<Castle.ActiveRecord.ActiveRecordAttribute>().Select(x => x.Table).FirstOrDefault();
            foreach (var prop in propiedades)
            {
                valor = prop.GetValue(entity, null);
                object[] atributos = prop.GetCustomAttributes(false);

                // A composite key is flattened: each property of the key object becomes its own
                // column, instead of the key property itself.
                if (atributos.Where(x => x is Castle.ActiveRecord.CompositeKeyAttribute).Count() > 0)
                {
                    //Clave principal compuesta. Buscamos el atributo "CompositeKeyAttribute" y recorremos sus propiedades internas
                    foreach (var pInterno in valor.GetType().GetProperties())
                    {
                        object vInterno = pInterno.GetValue(valor, null);
                        concatenarClaveCompuesta(pInterno, vInterno);
                    }
                }
                else if (atributos.Where(x => x is Castle.ActiveRecord.PrimaryKeyAttribute).Count() > 0)
                {
                    //Clave principal
                    concatenarClaveCompuesta(prop, valor);
                }
                else
                {
                    concatenarPropiedad(prop, valor);
                }
            }

            // Columns and values were appended in lockstep, so position n in each list refers to
            // the same property.
            ret = "INSERT INTO " + tabla + " (" + sbCampos.ToString() + ") VALUES (" + sbValues.ToString() + ")";
            return ret;
        }
    }


    /// <summary>
    /// A client for one FrontOffice endpoint, with one Socket reused across requests.
    /// </summary>
    public class SocketsVB6
    {
        public Exception ex;
        /// <summary>
        /// Created once in Conectar and then reused. Each request sends on this same connection
        /// instead of opening a new one.
        /// </summary>
        private Socket socket = null;
        public IPEndPoint IP;
        /// <summary>
        /// True while a request is being read. Concurrent callers of EnviaPeticion poll it every
        /// 500 ms before sending.
        /// </summary>
        public bool _recibiendo = false;
        /// <summary>
        /// Set at the start of EnviaPeticion and cleared on normal return and on most failure
        /// paths.
        /// </summary>
        public bool _ocupado = false;
        public bool _esperar_hasta_estar_conectado = false;
        /// <summary>
        /// Set after a timeout or any connect, send or deserialize failure. Nothing in this class
        /// clears it again.
        /// </summary>
        public bool _zombie = false;

        //_tiene_comanderos_asignados, sirve para identificar que instancias tienen uno o más comanderos asignados en su
        //lugar de venta. Mientras alguno de sus comanderos está imprimiendo, no debemos reiniciar la instancia de FO
        //en caso de superar el timeout prefactura.
        public bool _tiene_comanderos_asignados = false;
        
        public string accion = "";
        public System.Collections.IDictionary param = null;
        /// <summary>
        /// Replaced in Conectar by the TimeoutReinicioFrontOfficeService parameter, in seconds
        /// times 1000, when that parameter is positive.
        /// </summary>
        long timeout_peticion_reinicio = 20000; //20 segundos
        /// <summary>
        /// Fixed at 20000 ms. A request slower than this marks the instance as a zombie even when
        /// it succeeds.
        /// </summary>
        long timeout_instancia_zombie = 20000; //20 segundos

        public bool estaOcupado()
        {
            return _ocupado;
        }

        /// <summary>
        /// Reports whether the given request equals the stored accion/param pair while the instance
        /// is busy. The caller's dictionary is modified: "accion" is written into it first, so that
        /// key counts in the Count comparison. Values are compared with Equals, key by key.
        /// </summary>
        public bool esMismaPeticion(string accion, System.Collections.IDictionary param)
        {
            if (!estaOcupado()) { return false; }
            if (this.accion == "") { return false; }
            if (this.param == null) { return false; }
            param["accion"] = accion;
            if (param["accion"].ToString() != this.accion) { return false; }
            if (param.Count != this.param.Count) { return false; }
            foreach (object key in param.Keys)
            {
                if (!param[key].Equals(this.param[key])) { return false; }
            }
            return true;
        }

        public SocketsVB6(int puerto = 8088, string ip = "127.0.0.1")
        {
            IP = new IPEndPoint(IPAddress.Parse(ip), puerto);
        }


        /// <summary>
        /// Completes an asynchronous Connect whose state object is the Socket itself.
        /// </summary>
        public static void ConnectCallback1(IAsyncResult ar)
        {
            Socket socket = (Socket)ar.AsyncState;
            socket.EndConnect(ar);
        }

        /// <summary>
        /// Retries Conectar every 5 seconds. A timeout of 0 means wait indefinitely. The elapsed
        /// time is checked only after each sleep, so a 100-second limit gives up after roughly 100
        /// to 105 seconds.
        /// </summary>
        public bool EsperarHastaEstarConectado(int segundosTimeout = 0)
        {
            System.Diagnostics.Stopwatch sp = System.Diagnostics.Stopwatch.StartNew();
            while (!Conectar())
            {
                if (LANTAVIASingleton.Instance._log != null) LANTAVIASingleton.Instance._log("Esperando conexión FrontOffice. No se ha podido abrir un socket. IP: " + IP.Address.ToString() + ", Puerto: " + IP.Port);
                System.Threading.Thread.Sleep(5000);
                 

                if (segundosTimeout > 0)
                    if (sp.Elapsed.TotalSeconds > segundosTimeout)
                        return false;
            }
            sp.Stop();
            
            return true;
        }

        /// <summary>
        /// Serializes param to JSON, sends it and returns the reply as a Hashtable. It throws when
        /// other instances are active. Otherwise it hands failures to _errorProvider, and may then
        /// return null. It also logs timing, flags zombies and calls action_reiniciar once the
        /// restart timeout is exceeded.
        /// </summary>
        public System.Collections.IDictionary EnviaPeticion(string accion, System.Collections.IDictionary param, Action action_reiniciar = null)
        {
            //Esto es para comprobar que no se produzcan 2 peticiones simultaneas
            _ocupado = true;

            // The action travels inside the JSON body under the "accion" key, and the caller's
            // dictionary keeps it afterwards.
            param["accion"] = accion;

            System.Collections.Hashtable rst = new System.Collections.Hashtable();

            if (LANTAVIASingleton.Instance._log != null && accion != "Log") 
            {                
                LANTAVIASingleton.Instance._log(this.IP.ToString() + " - " + accion);
            }

            System.Diagnostics.Stopwatch sp = System.Diagnostics.Stopwatch.StartNew();

            lock (this) // one request at a time on the socket, from the wait to the answer read
            {
            while (this._recibiendo)
            {
                if (LANTAVIASingleton.Instance._log != null && accion != "Log") LANTAVIASingleton.Instance._log(this.IP.ToString() + " - En cola: " + accion);
                System.Threading.Thread.Sleep(500);
            }
            this._recibiendo = true;

            string sendRawData = Newtonsoft.Json.JsonConvert.SerializeObject(param);
            // Calls the private overload. An empty reply (from a wait timeout) deserializes to
            // null and reaches the rst == null branch below.
            string recvRawData = EnviaPeticion(sendRawData);

            try
            {
                rst = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Hashtable>(recvRawData);
                this._recibiendo = false;
            }
            catch (Exception ex)
            {
                if (LANTAVIASingleton.Instance._log != null)
                {
                    LANTAVIASingleton.Instance._log(this.IP.ToString() + " - Error al desserializar la respuesta del FrontOffice (" + ex.Message + "):");
                    LANTAVIASingleton.Instance._log(recvRawData);
                }
                this._recibiendo = false;
                _ocupado = false;
                _zombie = true;
                if (LANTAVIASingleton.Instance.hayInstanciasActivas())
                {
                    // Exceptions propagate only while hayInstanciasActivas is true. Otherwise
                    // _errorProvider handles them, and if it is unset the exception is rethrown.
                    throw ex;
                }
                else
                {
                    if (LANTAVIASingleton.Instance._errorProvider == null) throw ex;
                    LANTAVIASingleton.Instance._errorProvider(this, ex);
                }
            }

            }

            if (rst != null && accion != "Log")
            {
                if (rst.ContainsKey("errorVB6") && LANTAVIASingleton.Instance._log != null) 
                {                   
                    LANTAVIASingleton.Instance._log(rst["errorVB6"].ToString());
                }
            }

            sp.Stop();

            // A request is logged when it takes over 300 ms, or on every request in installation
            // mode. Log requests themselves are never timed into the log.
            if ((sp.ElapsedMilliseconds > 300 || LANTAVIASingleton.Instance.ModoInstalacion) && accion != "Log")
            {
                if (LANTAVIASingleton.Instance._log != null)
                {
                    LANTAVIASingleton.Instance._log(this.IP.ToString() + " - " + sp.Elapsed.ToString() + " - EnviaPeticion: " + accion + " - Tiempo: " + sp.ElapsedMilliseconds + "ms");
                }
            }

            if (sp.ElapsedMilliseconds > this.timeout_instancia_zombie)
            {
                this._zombie = true;
            }

            // This runs after the lock is released and after the reply has been read. For example,
            // with the parameter set to 45, a 46-second request triggers the restart callback even
            // though a reply arrived.
            if (sp.ElapsedMilliseconds > this.timeout_peticion_reinicio)
            {
                if (action_reiniciar != null)
                {
                    if (LANTAVIASingleton.Instance._log != null)
                    {
                        LANTAVIASingleton.Instance._log("==== SE HA SUPERADO EL TIEMPO DE CONEXIÓN CON FRONTOFFICE. REINICIANDO... =====");
                    }
                    action_reiniciar();
                }
            }

            // A null rst means no JSON came back. The same throw-or-report rule as above applies,
            // and when reported, null is returned.
            if (rst == null)
            {
                Exception ex = new Exception("No se ha recibido respuesta del socket", new SocketException());
                _ocupado = false;
                this._zombie = true;
                if (LANTAVIASingleton.Instance.hayInstanciasActivas())
                {
                    throw ex;
                }
                else
                {
                    if (LANTAVIASingleton.Instance._errorProvider == null) throw ex;
                    LANTAVIASingleton.Instance._errorProvider(this, ex);
                }
            }

            this._ocupado = false;

            return rst;
        }

        /// <summary>
        /// Returns whether the shared socket is connected. It reloads the restart timeout from
        /// parameters on every call. A SocketException is only logged and yields false. Any other
        /// exception marks the instance as a zombie and then follows the throw-or-report rule.
        /// </summary>
        public bool Conectar()
        {
            this.ex = null;
            if (AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.GetValor("TimeoutReinicioFrontOfficeService", @"SOFTWARE\LANTAVIA\FrontOffice"), 0) > 0)
            {
                this.timeout_peticion_reinicio = AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.GetValor("TimeoutReinicioFrontOfficeService", @"SOFTWARE\LANTAVIA\FrontOffice"), 0) * 1000;
            }


            //Cambiamos el código para que use siempre la misma conexión... llamemosle "conexión persistente" :D
            //Hay problemas de memoria con la forma anterior (abrir y cerrar cada vez)
            if (socket == null) socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                // Connect is attempted only when the socket is not yet connected, so an open
                // connection is reused unchanged.
                if (!socket.Connected) socket.Connect(IP);
            }
            catch (SocketException exSock)
            {
                this.ex = exSock;
                if (LANTAVIASingleton.Instance._log != null) LANTAVIASingleton.Instance._log("Unable to connect to server.");
            }
            catch (Exception exTem)
            {
                this.ex = exTem;
                this._zombie = true;
                if (LANTAVIASingleton.Instance.hayInstanciasActivas())
                {
                    throw exTem;
                }
                else
                {
                    
                    LANTAVIASingleton.Instance._errorProvider(this, exTem);
                }
            }
            return this.socket.Connected;
        }

        /// <summary>
        /// Sends one framed request and returns the raw reply text. It returns "" if the wait for a
        /// connection times out, and throws if a direct connect fails.
        /// </summary>
        private string EnviaPeticion(string sendRawData)
        {
            //Prefijo con la finalidad de que, el socket del FrontOffice no cierre la conexión con la aplicación VB6 (esto es muy importante ya que en caso de que así se produjera
            //se crea una avalancha de conexiones y el Session por IP que usa el framework .Net de Microsoft, se desborda casi de forma instantánea)
            sendRawData = "conexion_persistente" + sendRawData;


            
            // A reply of 7000 bytes arrives in at least two reads, for example 5120 and then 1880.
            // Each read is appended to the MemoryStream.
            Byte[] bytesReceived = new Byte[5120];
            string recvRawData = "";

            if (_esperar_hasta_estar_conectado)
            {
                // Gives up after about 100 seconds of retries, returning an empty reply instead of
                // throwing.
                if (!EsperarHastaEstarConectado(100))
                {
                    return "";
                }
            }
            else
            {
                if (!this.Conectar())
                {
                    // Both flags are reset here because the public caller set them before this
                    // throw.
                    this._recibiendo = false;
                    this._ocupado = false;
                    throw new Exception("No se ha recibido respuesta del socket");
                }
            }

            try
            {
                socket.Send(System.Text.Encoding.UTF8.GetBytes(sendRawData));
                // The reply carries no length: a JSON object longer than the buffer, or split in
                // several segments, is read on until it is whole.
                MemoryStream recibido = new MemoryStream();
                int nRecibidos;
                do
                {
                    nRecibidos = socket.Receive(bytesReceived);
                    recibido.Write(bytesReceived, 0, nRecibidos);
                    // The whole accumulated stream is decoded again on each pass. A UTF-8
                    // character split across two reads is therefore decoded correctly once both
                    // halves are present.
                    recvRawData = System.Text.Encoding.UTF8.GetString(recibido.ToArray());
                } while (nRecibidos > 0 && recvRawData.TrimStart().StartsWith("{") && !RespuestaCompleta(recvRawData));
            }
            catch (Exception ex)
            {
                this._recibiendo = false;

                this.ex = ex;
                LANTAVIASingleton.Instance.Log("Error al enviar petición al socket " + this.IP.Port);
                        LANTAVIASingleton.Instance.Log("Desactivando instancia");


                this._zombie = true;
                if (LANTAVIASingleton.Instance.hayInstanciasActivas())
                {
                    // Any partial text already read is lost when the exception propagates. When it
                    // is reported instead, that partial text is returned.
                    throw ex;
                }
                else
                {
                    
                    LANTAVIASingleton.Instance._errorProvider(this, ex);
                }
            }


            return recvRawData;
        }

        /// <summary>
        /// Treats the text as complete exactly when Newtonsoft parses it without a
        /// JsonReaderException. Truncated JSON fails to parse and so requests another read. Other
        /// exception types are not caught and propagate.
        /// </summary>
        private static bool RespuestaCompleta(string recvRawData)
        {
            try
            {
                Newtonsoft.Json.Linq.JToken.Parse(recvRawData);
                return true;
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                return false;
            }
        }


    }

    /// <summary>
    /// AutoDual exposes a class interface with the Hashtable members and GetValue to COM callers
    /// through both IDispatch and a vtable.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DiccionarioNET : System.Collections.Hashtable
    {
        /// <summary>
        /// Returns the stored value for the key, even when that value is null. A missing key
        /// returns defaultValue. If no default is given, a missing key throws, so passing null as
        /// the default makes the key mandatory.
        /// </summary>
        public object GetValue(object key, object defaultValue = null)
        {
            if (this.ContainsKey(key))
            {
                return this[key];
            }
            else
            {
                if (defaultValue == null)
                    throw new Exception("No se ha establecido el valor de " + key);
                else
                    return defaultValue;
            }
        }
    }
}
