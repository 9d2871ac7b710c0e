/*
 * Maps the CabticketObserv table to objects holding one free-text note per ticket, keyed by
 * terminal and ticket numbers and persisted through ActiveRecordBase.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Objeto de persistencia de datos de la tabla: CabticketObserv
	/// </summary>
	[ActiveRecord("CabticketObserv")]
	public class CabticketObserv : ActiveRecordBase<CabticketObserv>
	{
 	
  		#region DeclaracionDeVariables
 
		/// <summary>
		/// Plain ints, 0 on a new instance; nothing here stops two rows from holding the same pair.
		/// </summary>
		private int _idTPV;
		private int _idTicket;
		private string _Observ;
		#endregion

		#region Propiedades

 		[Property]
		public int idTPV
		{
			get { return _idTPV; }
	 		set { _idTPV=value; }
		}
 
 		[Property]
		public int idTicket
		{
			get { return _idTicket; }
	 		set { _idTicket=value; }
		}
 
 		[Property]
		public string Observ
		{
			get { return _Observ; }
	 		set { _Observ=value; }
		}
		#endregion
	}
}
