/*
 * Reads and maps rows of the fo_imppantalla table through Castle ActiveRecord, using the nested
 * fo_imppantallaPk class as a five-column composite key. GetEntidades builds a SQL text that is
 * always limited to the current company and restaurant taken from LANTAVIASingleton, adds optional
 * filters and ordering, and runs it through AccesoDatos.Query. The key columns idTPVComanda,
 * idComanda and idRegistro are also exposed as plain properties, but only for reading, so inserts
 * and updates take their values from ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Castle.ActiveRecord;
using System.Linq;
using System.Security;

namespace Lantavia.fo.Tablas
{
    ///<summary>
	/// Clase que mapea la tabla fo_imppantalla
    ///</summary>
	[ActiveRecord("fo_imppantalla")]
	public class fo_imppantalla : ActiveRecordBase<fo_imppantalla>
	{
        #region campos
		private string _Descripcion;
		private decimal? _Cantidad;
		private int? _Marcado;
		private int? _idArticulo;
		private int? _Formato;
		private int? _ClasePV;
		private int? _Contador;
		private int? _idSala;
		private int? _idMesa;
		private int? _idPV;
		private DateTime? _HoraMarcado;
		private int? _idCamareroMarcado;
		private DateTime? _HoraImpreso;
		private int? _idCamareroImpreso;
		private int? _Servido;
		private DateTime? _HoraServido;
		private int? _idCamareroServido;
		private decimal? _CantidadMarchado;
		private decimal? _CantidadServido;
		private DateTime? _HoraMarchadoPrimerArticulo;
		private DateTime? _HoraServidoPrimerArticulo;
		private int? _idTipoPlato;
		/// <summary>
		/// Unlike the other fields these are non-nullable, so a new instance starts with 0 in each
		/// of them.
		/// </summary>
		private int _idTPVComanda;
		private int _idComanda;
		private int _idRegistro;
		private int _Enviado;
		#endregion
		
		/// <summary>
		/// Zero and the empty string mean "no filter". For example, GetEntidades(3, 0, "",
		/// "idRegistro") builds "select * from fo_imppantalla where idEmpresa=E and idRestaurante=R
		/// and idTPV=3 order by idRegistro".
		/// </summary>
		public static IList<fo_imppantalla> GetEntidades(int idTPV = 0, int idTicket = 0, string where = "", string orden = "")
		{
			string sql = "select * from fo_imppantalla";
            // The company and restaurant values are read from the singleton on each call, so every
            // result belongs to the currently selected company and restaurant.
            sql += " where idEmpresa=" + LANTAVIASingleton.Instance.Empresa + " ";
            sql += "       and idRestaurante=" + LANTAVIASingleton.Instance.Restaurante + " ";

			if(idTPV != 0)
			{
				sql += " and idTPV=" + idTPV + " ";
			}
			if(idTicket != 0)
			{
				sql += " and idTicket=" + idTicket + " ";
			}
			if(where!="")
			{
				// The fragment is pasted after " and " exactly as given, so it must be a complete
				// boolean SQL expression over this table's columns.
				sql += " and " + where + " ";
			}
			if(orden!="")
			{
				// The ordering clause must come last in the SQL, which is why it is added after
				// all the filters.
				sql += " order by " + orden;
			}

            return AccesoDatos.Query<fo_imppantalla>(sql);
		}
		
        #region Properties
		
		/// <summary>
		/// Identity of a row is the whole fo_imppantallaPk value, not any single column.
		/// </summary>
		[CompositeKey]
		public fo_imppantallaPk ID { get; set; }
		
		[Property]
		public string Descripcion
		{
			get { return _Descripcion; }
			set { _Descripcion = value; }
		}
		[Property]
		public decimal? Cantidad
		{
			get { return _Cantidad; }
			set { _Cantidad = value; }
		}
		[Property]
		public int? Marcado
		{
			get { return _Marcado; }
			set { _Marcado = value; }
		}
		[Property]
		public int? idArticulo
		{
			get { return _idArticulo; }
			set { _idArticulo = value; }
		}
		[Property]
		public int? Formato
		{
			get { return _Formato; }
			set { _Formato = value; }
		}
		[Property]
		public int? ClasePV
		{
			get { return _ClasePV; }
			set { _ClasePV = value; }
		}
		[Property]
		public int? Contador
		{
			get { return _Contador; }
			set { _Contador = value; }
		}
		[Property]
		public int? idSala
		{
			get { return _idSala; }
			set { _idSala = value; }
		}
		[Property]
		public int? idMesa
		{
			get { return _idMesa; }
			set { _idMesa = value; }
		}
		[Property]
		public int? idPV
		{
			get { return _idPV; }
			set { _idPV = value; }
		}
		[Property]
		public DateTime? HoraMarcado
		{
			get { return _HoraMarcado; }
			set { _HoraMarcado = value; }
		}
		[Property]
		public int? idCamareroMarcado
		{
			get { return _idCamareroMarcado; }
			set { _idCamareroMarcado = value; }
		}
		[Property]
		public DateTime? HoraImpreso
		{
			get { return _HoraImpreso; }
			set { _HoraImpreso = value; }
		}
		[Property]
		public int? idCamareroImpreso
		{
			get { return _idCamareroImpreso; }
			set { _idCamareroImpreso = value; }
		}
		[Property]
		public int? Servido
		{
			get { return _Servido; }
			set { _Servido = value; }
		}
		[Property]
		public DateTime? HoraServido
		{
			get { return _HoraServido; }
			set { _HoraServido = value; }
		}
		[Property]
		public int? idCamareroServido
		{
			get { return _idCamareroServido; }
			set { _idCamareroServido = value; }
		}
		[Property]
		public decimal? CantidadMarchado
		{
			get { return _CantidadMarchado; }
			set { _CantidadMarchado = value; }
		}
		[Property]
		public decimal? CantidadServido
		{
			get { return _CantidadServido; }
			set { _CantidadServido = value; }
		}
		[Property]
		public DateTime? HoraMarchadoPrimerArticulo
		{
			get { return _HoraMarchadoPrimerArticulo; }
			set { _HoraMarchadoPrimerArticulo = value; }
		}
		[Property]
		public DateTime? HoraServidoPrimerArticulo
		{
			get { return _HoraServidoPrimerArticulo; }
			set { _HoraServidoPrimerArticulo = value; }
		}
		[Property]
		public int? idTipoPlato
		{
			get { return _idTipoPlato; }
			set { _idTipoPlato = value; }
		}
		/// <summary>
		/// Insert and Update are false because these columns are already written through the ID
		/// key, so they are filled on load and any value set here is not saved.
		/// </summary>
		[Property(Insert = false, Update = false)]
		public int idTPVComanda
		{
			get { return _idTPVComanda; }
			set { _idTPVComanda = value; }
		}
		[Property(Insert = false, Update = false)]
		public int idComanda
		{
			get { return _idComanda; }
			set { _idComanda = value; }
		}
		[Property(Insert = false, Update = false)]
		public int idRegistro
		{
			get { return _idRegistro; }
			set { _idRegistro = value; }
		}
		[Property]
		public int Enviado
		{
			get { return _Enviado; }
			set { _Enviado = value; }
		}
		#endregion

		#region SubClases
		#region fo_imppantallaPk
		/// <summary>
		/// Clase para encapsular los campos que forman parte de la PK de la tabla
		/// </summary>
        [Serializable]
		public class fo_imppantallaPk
		{
            #region campos_pk
			/// <summary>
			/// Each KeyProperty maps one column of the composite key, and all five together
			/// identify a row.
			/// </summary>
			[KeyProperty]
			public int idEmpresa { get; set; }
			[KeyProperty]
			public int idRestaurante { get; set; }
			[KeyProperty]
			public int idTPVComanda { get; set; }
			[KeyProperty]
			public int idComanda { get; set; }
			[KeyProperty]
			public int idRegistro { get; set; }
            #endregion
            #region override

            /// <summary>
            /// Devuelve un string con el valor de los campos de la PK separados con ':'
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // With idEmpresa=1, idRestaurante=2, idTPVComanda=5, idComanda=10 and
                // idRegistro=3, this returns "1:2:5:10:3".
                return String.Join(":", new string[] { idEmpresa.ToString(), idRestaurante.ToString(), idTPVComanda.ToString(), idComanda.ToString(), idRegistro.ToString() });
            }


            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                // The exact type is compared, so an instance of a derived type is never equal to
                // this key.
                if (obj == null || obj.GetType() != GetType()) return false;

                fo_imppantalla.fo_imppantallaPk pk = (fo_imppantalla.fo_imppantallaPk)obj;

                return (idEmpresa == pk.idEmpresa) && (idRestaurante == pk.idRestaurante) && (idTPVComanda == pk.idTPVComanda) && (idComanda == pk.idComanda) && (idRegistro == pk.idRegistro);
            }
            public override int GetHashCode()
            {
                // XOR keeps equal keys at equal hashes. Keys that only swap values between fields,
                // such as idComanda=1, idRegistro=2 against 2 and 1, hash alike, and Equals still
                // tells them apart.
                return (idEmpresa.GetHashCode() ^ idRestaurante.GetHashCode() ^ idTPVComanda.GetHashCode() ^ idComanda.GetHashCode() ^ idRegistro.GetHashCode());
            }
            #endregion
        }
        #endregion
		#endregion	
	}
}
