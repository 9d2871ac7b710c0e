/*
 * Maps CajonCamarero rows, each linking a waiter to a cash drawer with an optional date and a
 * nullable enviar value, read and written only through the inherited ActiveRecordBase members.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Objeto de persistencia de datos de la tabla: CajonCamarero
	/// </summary>
	[ActiveRecord("CajonCamarero")]
	public class CajonCamarero : ActiveRecordBase<CajonCamarero>
	{
 	
  		#region DeclaracionDeVariables
 
		/// <summary>
		/// Plain int, 0 until set, while the drawer id is nullable, so a row can name a waiter with
		/// no drawer.
		/// </summary>
		private int _idCamarero;
		private Nullable<DateTime> _fecha;
		private Nullable<int> _idCajon;
		/// <summary>
		/// Nullable int rather than bool, so callers decide what each stored number means.
		/// </summary>
		private Nullable<int> _enviar;
		#endregion

		#region Propiedades

 		[Property]
		public int idCamarero
		{
			get { return _idCamarero; }
	 		set { _idCamarero=value; }
		}
 
 		[Property]
		public Nullable<DateTime> fecha
		{
			get { return _fecha; }
	 		set { _fecha=value; }
		}
 
 		[Property]
		public Nullable<int> idCajon
		{
			get { return _idCajon; }
	 		set { _idCajon=value; }
		}
 
 		[Property]
		public Nullable<int> enviar
		{
			get { return _enviar; }
	 		set { _enviar=value; }
		}
		#endregion
	}
}
