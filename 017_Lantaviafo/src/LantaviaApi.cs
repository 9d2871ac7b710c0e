/*
 * Keeps process-wide front-office state in a lazily created singleton. It holds configuration from
 * Parametros, builds the connection string and NHibernate settings for the local SQL Server, and
 * calls through the VB6 property to the front end for its back-office connection string, its
 * startup state and server connectivity. InicializarActiveRecord must run before any mapped type
 * or GetSesionScope is used, and later calls return at once. ComCentral tracks connectivity and
 * tells a registered handler only when it changes. Logging goes to the front end through AnadirLog
 * or to a delegate on a background task through Log, and CtrlError feeds both.
 */
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;
using Lantavia.fo.Tablas;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;

namespace Lantavia.fo
{
    public class LANTAVIASingleton
    {
        /// <summary>
        /// Set only at the end of a successful InicializarActiveRecord; if initialization throws,
        /// it stays false and the next call tries again.
        /// </summary>
        private bool _inicializado=false;
        public bool inicializado
        {
            get { return _inicializado; }
        }

        public bool ModoInstalacion = false;
        public bool ModoComandero { get; set; }

        /// <summary>
        /// The server used for SqlServer2005 mode "0", and for any value not listed, in both
        /// connection builders; modes "1" and "2" use the instance name from Parametros instead.
        /// </summary>
        public string IP_FrontOffice = "127.0.0.1";
        public string ruta_aplicacion = "";


        public Parametros Parametros { get; set; }
        public VB6 VB6 { get; set; }

        public LANTAVIASingleton()
        {
        }

        /// <summary>
        /// Reads its settings through Instance but takes the mode "0" server from this object's
        /// IP_FrontOffice. Modes "0" and unlisted values use a SQL login against IP_FrontOffice;
        /// "1" uses a SQL login against the named instance with us_english; "2" uses Windows
        /// authentication, so user and password are left out. For example, "3" falls to the default
        /// branch.
        /// </summary>
        public string getConnectionStringFront()
        {
            var cadena = "";

            switch (Instance.Parametros.SqlServer2005)
            {
                case "0":
                default:
                    cadena = "Driver={SQL Server};Server=" + IP_FrontOffice + ";Database=" + Instance.Parametros.SQLServerNombreBBDD + ";Uid=" + Instance.Parametros.SQLServerUser + "; Pwd=" + Instance.Parametros.SQLServerPassword + ";";
                    break;
                case "1":
                    cadena = "Driver={SQL Server};Server=" + Instance.Parametros.SQLServerExpressNombreInstancia + ";Database=" + Instance.Parametros.SQLServerNombreBBDD + ";UID=" + Instance.Parametros.SQLServerUser + "; PWD=" + Instance.Parametros.SQLServerPassword + ";LANGUAGE=us_english;";
                    break;
                case "2":
                    cadena = "Driver={SQL Server};Server=" + Instance.Parametros.SQLServerExpressNombreInstancia + ";Database=" + Instance.Parametros.SQLServerNombreBBDD + ";Persist Security Info=True;Trusted_Connection=yes;LANGUAGE=us_english;";
                    break;
            }

            return cadena;
        }

        #region PROPIEDADES ESTATICAS
        private static LANTAVIASingleton _instance;

        /// <summary>
        /// Created on first read together with a new Parametros. The setter replaces the shared
        /// object, and setting null makes the next read build a fresh one.
        /// </summary>
        public static LANTAVIASingleton Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LANTAVIASingleton();
                    _instance.Parametros = new Parametros();
                }

                return _instance;
            }
            set { LANTAVIASingleton._instance = value; }
        }
        #endregion

        /// <summary>
        /// Parsed from the Parametros text, with 0 passed as the fallback to AccesoDatos.ToInt;
        /// Restaurante and TPV follow the same pattern.
        /// </summary>
        public int Empresa
        {
            get
            {
                return AccesoDatos.ToInt(Parametros.EMPRESA, 0);
            }
        }

        public int Restaurante
        {
            get
            {
                return AccesoDatos.ToInt(Parametros.RESTAURANTE, 0);
            }
        }
        public int TPV
        {
            get
            {
                return AccesoDatos.ToInt(Parametros.TPV, 0);
            }
        }

        public DateTime FechaSesionActual
        {
            get
            {
                return Parametros.FechaActual;
            }
        }

        public int SesionActual
        {
            get
            {
                return Parametros.SesionActual;
            }
        }

        public string GetParametroServidor(string clave, string valorDefecto = "")
        {
            // Single quotes in the key are doubled so it stays inside the SQL literal, e.g. O'X
            // becomes 'O''X'. The query runs on the back-office connection, with valorDefecto
            // passed as the fallback.
            var sql = "select valor from config where clave='" + (clave ?? "").Replace("'", "''") + "'";
            var resultado = AccesoDatos.QueryScalar<string>(sql, valorDefecto, AccesoDatos.ConnectionStringBackOffice);
            return resultado;
        }

        /// <summary>
        /// Returns true as soon as one entry in VB6.SocketsVB6 has _zombie false, and false for an
        /// empty collection.
        /// </summary>
        public bool hayInstanciasActivas()
        {
            lock (VB6.SocketsVB6)
            foreach (SocketsVB6 SocketVB6 in VB6.SocketsVB6)
            {
                if (!SocketVB6._zombie)
                {
                    return true;
                }
            }
            return false;
        }

        public string IP_debug;

        /// <summary>
        /// Sends an empty instruction dictionary and reads "cadena_conexion" from the reply. A null
        /// reply gives an empty string; a reply without that key throws KeyNotFoundException.
        /// </summary>
        public string GetCadenaConexionBackOffice()
        {
            var ejecuta_instruccion = new Dictionary<string, object>();
            var r = Instance.VB6.EjecutaInstruccionVB6<Dictionary<string, object>>(ejecuta_instruccion);
            if (r == null) return "";
            var cadena = r["cadena_conexion"].ToString();
            return cadena;
        }

        /// <summary>
        /// Sends the same empty request and converts the reply's "ok" value, with false as the
        /// fallback; a null reply gives false.
        /// </summary>
        public bool FrontOfficeIniciando()
        {
            var ejecuta_instruccion = new Dictionary<string, object>();
            var r = Instance.VB6.EjecutaInstruccionVB6<Dictionary<string, object>>(ejecuta_instruccion);
            if (r == null) return false;
            var respuesta=AccesoDatos.ToBoolean(r["ok"], false);
            return respuesta;
        }


        /// <summary>
        /// Last known server connectivity. It starts true, so a first failed ComCentral call counts
        /// as a change and fires the handler.
        /// </summary>
        public bool conexion_servidor = true;

        private int? _punto_venta_comandero = null;




        public delegate void delegateCambioConexionServidorProvider(bool conexion_servidor);
        /// <summary>
        /// Called by ComCentral only when conexion_servidor changes, with the new value.
        /// </summary>
        public delegateCambioConexionServidorProvider _cambioConexionServidorProvider;

        /// <summary>
        /// Trace: with the state true, a reply with ok false calls the handler with false, clears
        /// the back-office connection string when IPAPACHE is not empty, sets the state false and
        /// returns false. A later ok true calls the handler with true and restores true. Repeated
        /// equal replies fire nothing, and a null reply returns false without touching the state or
        /// the handler.
        /// </summary>
        public bool ComCentral(int deviceSerialNumber=0)
        {
            var ejecuta_instruccion = new Dictionary<string, object>();
            ejecuta_instruccion["GalvoniaSnr"] = deviceSerialNumber;
            var r= Instance.VB6.EjecutaInstruccionVB6<Dictionary<string, object>>(ejecuta_instruccion);
            if (r == null) return false;
            var conexion = AccesoDatos.ToBoolean(r["ok"], false);
            if (conexion){
                if (!conexion_servidor){
                    if(_cambioConexionServidorProvider != null){
                        _cambioConexionServidorProvider(true);
                    }
                }
                conexion_servidor = true;
            }else{
                if(conexion_servidor){
                    if(_cambioConexionServidorProvider != null){
                        _cambioConexionServidorProvider(false);
                    }
                    if(Instance.Parametros.IPAPACHE!=""){
                        AccesoDatos.ConnectionStringBackOffice = null;
                    }
                }
                conexion_servidor = false;
            }
            return conexion_servidor;
        }


        public void AnadirLog(string texto, int idCamarero=-1)
        {
            // -1 stands for "use UltimoCamarero". The text and the id go to the front end as an
            // anonymous object under the "AnadirLog" instruction.
            if (idCamarero == -1) idCamarero = UltimoCamarero;
            var ejecuta_instruccion = new { texto, idCamarero };
            Instance.VB6.EjecutaInstruccionVB6(ejecuta_instruccion, "AnadirLog");
        }

        /// <summary>
        /// Each message is handed to the delegate on its own new task, so messages can arrive out
        /// of order and the caller never sees the delegate's exceptions. _log is read inside the
        /// task, not at call time.
        /// </summary>
        public void Log(string mensaje)
        {
            new System.Threading.Tasks.Task(() =>
            {

                if (_log != null) _log(mensaje);
            }).Start();
        }

        public delegate void delegadoLog(string textoLog);
        public delegadoLog _log;

        /// <summary>
        /// Sets ModoComandero. If any articulo_generico row has idArticuloGalvoniaSol null or 0, it
        /// renumbers every row and clears the data checksums; the elapsed time is logged either
        /// way.
        /// </summary>
        public void InicializarDatosComandero()
        {
            ModoComandero = true;

            var sw = new Stopwatch();
            sw.Start();

            dynamic cuantos_articulos = AccesoDatos.QueryDynamic("select count(*) as num from articulo_generico \r\n\t\t\t\twhere isnull(idArticuloGalvoniaSol,0) = 0", "");
            if (cuantos_articulos.num > 0)
            {
            
                Log("Generando códigos idArticuloGalvoniaSol");

                // For each row the UPDATE assigns @id + 1 to both the column and @id in one step,
                // numbering all rows 1, 2, 3 and so on, not only the rows that were zero. The
                // order is the one in which SQL Server processes the rows.
                AccesoDatos.ExecuteNonQuery(@"DECLARE  @id int SET @id = 0 UPDATE dbo.articulo_generico SET @id = idArticuloGalvoniaSol = @id + 1", "");
                ResetChecksums(true);
            }





            sw.Stop();

            Log(sw.Elapsed.ToString() + " - Iniciando datos comandero");
        }
        /// <summary>
        /// Returns at once when resetData is false. Otherwise it rewrites every *.chksum.txt file
        /// in ruta_aplicacion and blanks the line that follows each "CHKSUM for data" line.
        /// Example: "CHKSUM for data", "A1B2", "x" becomes "CHKSUM for data", "", "x".
        /// </summary>
        public void ResetChecksums(bool resetData)
        {
            bool resetRes = false;
            if (!resetData && !resetRes) return;

            if (String.IsNullOrEmpty(ruta_aplicacion))
            {
                // Stores the current directory in ruta_aplicacion, so later calls use it too.
                ruta_aplicacion = Directory.GetCurrentDirectory();
            }

            string PathAppOM = ruta_aplicacion;
            string[] checksum_files = Directory.GetFiles(PathAppOM, "*.chksum.txt");

            foreach (string checksumFN in checksum_files)
            {
                if (!File.Exists(checksumFN)) continue;

                List<string> contents = new List<string>();
                // The whole file is read into memory first because the writer below truncates it
                // on opening.
                using (StreamReader sr = new StreamReader(checksumFN))
                {
                    while (!sr.EndOfStream)
                    {
                        contents.Add(sr.ReadLine());
                    }
                    sr.Close();
                }

                using (StreamWriter sw = new StreamWriter(checksumFN, false))
                {
                    string prevString = "";
                    foreach (var str in contents)
                    {
                        // prevString holds the original preceding line, so the check depends on
                        // the file's content and not on what has been written.
                        if (resetData && prevString == "CHKSUM for data") sw.WriteLine("");
                        else if (resetRes && prevString == "CHKSUM for res") sw.WriteLine("");
                        else sw.WriteLine(str);

                        prevString = str;
                    }
                    sw.Flush();
                    sw.Close();
                }
            }
        }
        /// <summary>
        /// Builds the NHibernate settings from SqlServer2005 with the same three cases as
        /// getConnectionStringFront but in ADO.NET syntax: the 2000 dialect for mode "0" and the
        /// 2005 dialect for "1" and "2". It then registers the listed table types with ActiveRecord
        /// and logs the elapsed time.
        /// </summary>
        public void InicializarActiveRecord()
        {

            if (inicializado) return;

            var sw = new Stopwatch();
            sw.Start();

            IDictionary<string, string> properties = new Dictionary<string, string>();
            properties.Add("connection.driver_class", "NHibernate.Driver.SqlClientDriver");
            properties.Add("connection.provider", "NHibernate.Connection.DriverConnectionProvider");

            switch (Instance.Parametros.SqlServer2005)
            {
                case "0":
                default:
                    properties.Add("dialect", "NHibernate.Dialect.MsSql2000Dialect");
                    properties.Add("connection.connection_string", "Data Source=" + IP_FrontOffice + ";Initial Catalog=" + Instance.Parametros.SQLServerNombreBBDD + ";Uid=" + Instance.Parametros.SQLServerUser + "; Pwd=" + Instance.Parametros.SQLServerPassword + ";");
                    break;
                case "1":
                    properties.Add("dialect", "NHibernate.Dialect.MsSql2005Dialect");
                    properties.Add("connection.connection_string", "Data Source=" + Instance.Parametros.SQLServerExpressNombreInstancia + ";Initial Catalog=" + Instance.Parametros.SQLServerNombreBBDD + ";User ID=" + Instance.Parametros.SQLServerUser + "; Password=" + Instance.Parametros.SQLServerPassword + ";LANGUAGE=us_english;");
                    break;
                case "2":
                    properties.Add("dialect", "NHibernate.Dialect.MsSql2005Dialect");
                    properties.Add("connection.connection_string", "Data Source=" + Instance.Parametros.SQLServerExpressNombreInstancia + ";Initial Catalog=" + Instance.Parametros.SQLServerNombreBBDD + ";Persist Security Info=True;Trusted_Connection=yes;LANGUAGE=us_english;");
                    break;
            }


            properties.Add("proxyfactory.factory_class", "NHibernate.ByteCode.Castle.ProxyFactoryFactory, NHibernate.ByteCode.Castle");

            var source = new InPlaceConfigurationSource();
            // Schema checking stays off; turning it on compares every mapped type with the
            // database at startup.
            source.VerifyModelsAgainstDBSchema = false;//Activar solo para la depuración porque es muy lento.

            Log("Inicializando ActiveRecord. Base de datos local: " + Instance.Parametros.SQLServerNombreBBDD);
            // Settings registered under ActiveRecordBase apply to every type listed below.
            source.Add(typeof(ActiveRecordBase), properties);

            try
            {
            ActiveRecordStarter.Initialize(source, new Type[] { 
                typeof(camareros),
                typeof(grupos),
                typeof(articulo_generico),
                typeof(mesas), 
                typeof(desglose), 
                typeof(cabticket), 
                typeof(linticket), 
                typeof(formatos), 
                typeof(Modificador), 
                typeof(linModif), 
                typeof(TipoPlatos), 
                typeof(escandallos), 
                typeof(LimiteMenus), 
                typeof(linsubticket), 
                typeof(linsubticket_Desglose), 
                typeof(formaspago), 
                typeof(fo_imppantalla), 
                typeof(fo_macrogrupos), 
                typeof(tarifas) , 
                typeof(Impresoras), 
                typeof(GrupoTarifas)
           });
            }
            catch (Exception e)
            {
                // The exception reaches the caller and _inicializado stays false.
                throw e;
            }

            sw.Stop();

            Log(sw.Elapsed.ToString() + " - Iniciando ActiveRecord");

            _inicializado = true;
        }

        /// <summary>
        /// Needs InicializarActiveRecord to have run first. The caller owns the returned scope and
        /// ends the session by disposing it.
        /// </summary>
        public SessionScope GetSesionScope()
        {
       
            var s = new SessionScope();
            return s;

        }

        /// <summary>
        /// First looks for a row with comandero 'S' whose Snr matches the device. If that gives 0,
        /// it takes the first such row ordered by Snr, with a null or 0 Snr sorted last: rows with
        /// Snr 0, 5 and 12 give the row with 5. The result is 0 when no row fits.
        /// </summary>
        public int getPuntoVentaComandero(int deviceSerialNumber)
        {
            int idPV = 0;
            idPV = AccesoDatos.QueryScalar<int>(
                "select idPV from camareros where comandero='S' and Snr='" + deviceSerialNumber + "' "
                , 0);


            if (idPV == 0)
            {
                idPV = AccesoDatos.QueryScalar<int>(
                     "select idPV from camareros  where comandero='S' order by case when isnull(Snr,0)=0 then 999999999 else Snr end "
                , 0);

            }

            return idPV;

        }
        public delegadoErrorProvider _errorProvider;
        public delegate void delegadoErrorProvider(object sender, Exception e);
        /// <summary>
        /// Each logging step has its own empty catch, so a failure in the front-end log does not
        /// stop the local Log, and the method itself does not throw. The message, stack trace and
        /// inner message are sent as separate entries under UltimoCamarero.
        /// </summary>
        public void CtrlError(Exception ex)
        {


            try
            {
                AnadirLog(ex.Message);
                AnadirLog(ex.StackTrace);
                if (ex.InnerException != null)
                {
                    AnadirLog(ex.InnerException.Message);
                }
            }
            catch (Exception)
            {

            }

            try
            {
                Log(ex.Message);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The default id that AnadirLog uses when none is passed.
        /// </summary>
        public int UltimoCamarero = 0;
        public bool inIDE()
        {
            return Debugger.IsAttached;
        }

        public string getRutaImgsHTTP() {

            var url = ("http://");

            if (Parametros.IPAPACHE != "")
            {
                url += Parametros.IPAPACHE;
            }
            else {
                url += Parametros.IPSERVIDOR;
            }

            if (Parametros.GetValor("PuertoBackOffice", "SOFTWARE\\LANTAVIA\\FrontOffice") != "")
            {
                url += ":" + Parametros.GetValor("PuertoBackOffice", "SOFTWARE\\LANTAVIA\\FrontOffice");
            }

            url += Parametros.GetValor("RutaBackOffice", "SOFTWARE\\LANTAVIA\\FrontOffice") + "/imgs";

            return url;
        }
    }
}

namespace System
{
    public static class Helpers{
        /// <summary>
        /// Keeps at most tamano_maximo characters and returns shorter strings unchanged, e.g.
        /// "abcdef" with 3 gives "abc". Being in the System namespace, it is visible wherever
        /// System is imported.
        /// </summary>
        public static string LimitaTexto(this string strTexto, int tamano_maximo) {
            if (strTexto.Length > tamano_maximo) {
                return strTexto.Substring(0, tamano_maximo);
            }
            return strTexto;
        }

        public static int ToInt(this object valor, int valorDefecto = 0) { return Lantavia.fo.AccesoDatos.ToInt(valor, valorDefecto); }
        public static decimal ToDecimal(this object valor, decimal valorDefecto = 0) { return Lantavia.fo.AccesoDatos.ToDecimal(valor, valorDefecto); }
        public static bool ToBoolean(this object valor, bool valorDefecto = false) { return Lantavia.fo.AccesoDatos.ToBoolean(valor, valorDefecto); }
        public static decimal ToNumber(this object valor, bool entero = false) { return Lantavia.fo.AccesoDatos.ToNumber(valor, entero); }

    }
}
