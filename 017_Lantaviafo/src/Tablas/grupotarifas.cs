/*
 * Maps the GrupoTarifas table through ActiveRecord, with a native integer Grupo key and nullable
 * columns for the default flag, Escandallo, IVA, tariff type and whether offers apply.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.Tablas
{
	// Clase para gestionar la tabla de grupos de tarifas
	[
		ActiveRecord("GrupoTarifas")
	]
	public class GrupoTarifas : ActiveRecordBase<GrupoTarifas>
	{
		private int _Grupo;
		/// <summary>
		/// The database generates Grupo when the row is inserted.
		/// </summary>
		[PrimaryKey(PrimaryKeyType.Native)]
		public int Grupo
		{
			get { return _Grupo; }
			set { _Grupo = value; }
		}

		private Nullable<int> _PorDefecto;
		[Property]
		public Nullable<int> PorDefecto
		{
			get { return _PorDefecto; }
			set { _PorDefecto = value; }
		}

		private string _Descripcion;
		[Property]
		public string Descripcion
		{
			get { return _Descripcion; }
			set { _Descripcion = value; }
		}

		private Nullable<int> _Escandallo;
		[Property]
		public Nullable<int> Escandallo
		{
			get { return _Escandallo; }
			set { _Escandallo = value; }
		}

		/// <summary>
		/// IVA is held as a nullable decimal. A null value means the column is empty, not zero.
		/// </summary>
		private Nullable<decimal> _IVA;
		[Property]
		public Nullable<decimal> IVA
		{
			get { return _IVA; }
			set { _IVA = value; }
		}

		private string _tipo_tarifa;
		[Property]
		public string tipo_tarifa 
		{
			get { return _tipo_tarifa; }
			set { _tipo_tarifa = value; }
		}
        private string _aplicar_ofertas;
        [Property]
        public string aplicar_ofertas
        {
            get { return _aplicar_ofertas; }
            set { _aplicar_ofertas = value; }
        }
	}
}
