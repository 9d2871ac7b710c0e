/*
 * Maps the camareros table through ActiveRecord and adds static lookups that run raw SQL through
 * AccesoDatos. A row whose Comandero column is 'S' is treated as a comandero device. The general
 * waiter list leaves these rows out, while the serial-number lookup and the cached
 * bluetooth-printer check select only them. Another method writes the logged-in waiter id into the
 * back-office maecam table, but only when the singleton reports ComCentral.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using static Lantavia.fo.LANTAVIASingleton;

namespace Lantavia.fo.Tablas
{

	// Clase para gestionar la tabla de camareros
	[
		ActiveRecord("camareros")
	]
	public class camareros : ActiveRecordBase<camareros>
	{

		/// <summary>
		/// Concatenates the integer id into the query. Returns the first matching row, or null when
		/// none matches.
		/// </summary>
		public static camareros GetCamarero(int idCamarero)
		{
			string sqlCmTexto = "select * from camareros where idCamarero=" + idCamarero;
			return AccesoDatos.Query<camareros>(sqlCmTexto, "", false).FirstOrDefault();
		}

		/// <summary>
		/// Returns waiters sorted by Descripcion, skipping rows whose Comandero is 'S'. A null
		/// Comandero is read as empty, so that row is included.
		/// </summary>
		public static IList<camareros> GetCamareros()
		{
			// Obtener la lista de camareros

            // No cargo los comanderos.
			string sqlCmTexto = "select * " +
				"from camareros " +
				"where isnull(Comandero,'') <> 'S' " +
				"order by Descripcion";
            return AccesoDatos.Query<camareros>(sqlCmTexto, "", false);
        }

        /// <summary>
        /// Sets GalvoniaIdCamareroLogueado on every maecam row that matches the singleton's current
        /// Empresa and Restaurante and whose Snr equals the serial number as text. It runs on the
        /// back-office connection string, not the default connection.
        /// </summary>
        public static void actualizaIdCamareroLogueado(int deviceSerialNumber, int idCamareroLogueado)
        {
            // When ComCentral() returns false, the method writes nothing.
            if (Instance.ComCentral())
            {
                string SQLTextoBack = "update maecam " +
                    "set GalvoniaIdCamareroLogueado = " + idCamareroLogueado + " where " +
                    "       empresa = " + Instance.Empresa + " and " +
                    "       restaurante = " + Instance.Restaurante + " and " +
                    "       Snr='" + deviceSerialNumber + "'";

                AccesoDatos.ExecuteNonQuery(SQLTextoBack, Instance.GetCadenaConexionBackOffice());
            }
        }


        /// <summary>
        /// Finds a comandero row (Comandero 'S') whose snr matches the serial number quoted as
        /// text. Returns null if none matches.
        /// </summary>
        public static camareros GetCamareroGalvonia(int SerialNumber)
        {
            string sqlCmTexto = "select * " +
                "from camareros where isnull(Comandero,'') = 'S' and snr='" + SerialNumber + "'";
            return AccesoDatos.Query<camareros>(sqlCmTexto, "", false).FirstOrDefault();
        }

        /// <summary>
        /// Cache for hayComanderosConImpresoraBluetooth; null means the database has not been
        /// queried yet.
        /// </summary>
        static bool? hay_comanderos_con_impresora_bluetooth = null;
        public static bool hayComanderosConImpresoraBluetooth()
        {
            // The count runs once per process. Later calls reuse the stored result, even if the
            // table has changed since then.
            if (!hay_comanderos_con_impresora_bluetooth.HasValue)
            {
                string sqlCmTexto = "select count(*) from camareros where isnull(Comandero,'') = 'S' " +
                    "and comandero_impresora_bluetooth='S'";
                hay_comanderos_con_impresora_bluetooth = AccesoDatos.QueryScalar<Int32>(sqlCmTexto, 0, "") != 0;
            }
            return hay_comanderos_con_impresora_bluetooth.Value;
        }

        private int _idCamarero;
        /// <summary>
        /// The database generates the native key when the row is inserted.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Native)]
        public int idCamarero
        {
            get { return _idCamarero; }
            set { _idCamarero = value; }
        }

        private string _Descripcion;
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

         private string _Imagen;
         [Property]
         public string Imagen
         {
             get { return _Imagen; }
             set { _Imagen = value; }
         }

        private string _Password;
        [Property]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        private Nullable<int> _idPV;
        [Property]
        public Nullable<int> idPV
        {
            get { return _idPV; }
            set { _idPV = value; }
        }

        /// <summary>
        /// The value 'S' marks the row as a comandero. The static queries above treat null as
        /// empty, which means not a comandero.
        /// </summary>
        private string _Comandero;
        [Property]
        public string Comandero
        {
            get { return _Comandero; }
            set { _Comandero = value; }
        }
        
        /// <summary>
        /// Serial number that GetCamareroGalvonia matches.
        /// </summary>
        private Nullable<int> _Snr;
        [Property]
        public Nullable<int> Snr
        {
            get { return _Snr; }
            set { _Snr = value; }
        }

        private Nullable<int> _Autorizacion;
        [Property]
        public Nullable<int> Autorizacion
        {
            get { return _Autorizacion; }
            set { _Autorizacion = value; }
        }

        private string _NumeroTarjeta;
        [Property]
        public string NumeroTarjeta
        {
            get { return _NumeroTarjeta; }
            set { _NumeroTarjeta = value; }
        }

        private Nullable<double> _Cambio;
        [Property]
        public Nullable<double> Cambio
        {
            get { return _Cambio; }
            set { _Cambio = value; }
        }

        private Nullable<int> _Idioma;
        [Property]
        public Nullable<int> Idioma
        {
            get { return _Idioma; }
            set { _Idioma = value; }
        }

        private string _comandero_impresora_bluetooth;
        [Property]
        public string comandero_impresora_bluetooth
        {
            get { return _comandero_impresora_bluetooth; }
            set { _comandero_impresora_bluetooth = value; }
        }

        private string _VenderSinLlegada;
        [Property]
        public string VenderSinLlegada
        {
            get { return _VenderSinLlegada; }
            set { _VenderSinLlegada = value; }
        }

        private Nullable<int> _idCajon;
        [Property]
        public Nullable<int> idCajon
        {
            get { return _idCajon; }
            set { _idCajon = value; }
        }

        private string _FotoGrande;
        [Property]
        public string FotoGrande
        {
            get { return _FotoGrande; }
            set { _FotoGrande = value; }
        }

	}
}
