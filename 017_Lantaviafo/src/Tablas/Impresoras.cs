/*
 * Maps the Impresoras table through Castle ActiveRecord, with a native primary key and one mapped
 * property for each column. A static property counts the rows whose TipoImpresora is 1, treating
 * null as 0, and caches whether any such row exists.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using static Lantavia.fo.LANTAVIASingleton;

namespace Lantavia.fo.Tablas
{
	// Clase para gestionar la tabla de Impresoras
	[
	ActiveRecord("Impresoras")
	]
	public class Impresoras : ActiveRecordBase<Impresoras>
	{
		private static Nullable<bool> _HayPantallasCocina = null;

		public static bool HayPantallasCocina
		{
			get
			{
				// The count query runs only on the first read in the process. Later reads return
				// the cached answer, even if the table has changed since then.
				if (!_HayPantallasCocina.HasValue)
				{
					string sqlCmTexto = "select count(*) from " +
						"Impresoras " +
						"where isnull(TipoImpresora,0)=1";
					_HayPantallasCocina = AccesoDatos.QueryScalar<Int32>(sqlCmTexto, 0, "") != 0;
				}
				return _HayPantallasCocina.Value;
			}
			set 
			{ 
		
			}
		}

		private int _idImpresora;
		/// <summary>
		/// The database generates the native key when the row is inserted.
		/// </summary>
		[PrimaryKey(PrimaryKeyType.Native)]
		public int idImpresora
		{
			get { return _idImpresora; }
			set { _idImpresora = value; }
		}

		private Nullable<int> _NumTickets;
		[Property]
		public Nullable<int> NumTickets
		{
			get { return _NumTickets; }
			set { _NumTickets = value; }
		}

		private string _Descripcion;
		[Property]
		public string Descripcion
		{
			get { return _Descripcion; }
			set { _Descripcion = value; }
		}

		private Nullable<int> _TipoImpresora;
		[Property]
		public Nullable<int> TipoImpresora
		{
			get { return _TipoImpresora; }
			set { _TipoImpresora = value; }
		}

		private string _imprimir_un_ticket_por_plato;
		[Property]
		public string imprimir_un_ticket_por_plato
		{
			get { return _imprimir_un_ticket_por_plato; }
			set { _imprimir_un_ticket_por_plato = value; }
		}
    }
}
