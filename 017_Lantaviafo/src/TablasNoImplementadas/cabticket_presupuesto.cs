/*
 * Maps one row of cabticket_presupuesto per point-of-sale ticket through Castle ActiveRecord,
 * holding an optional quote link, event start and end times with the waiters who opened and closed
 * the event, and open-bar state and counters. Rows are read and written only through the inherited
 * ActiveRecordBase members, and the properties are plain pass-throughs, so ordering of times and
 * any counter limit are left to the callers.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Objeto de persistencia de datos de la tabla: cabticket_presupuesto
	/// </summary>
	[ActiveRecord("cabticket_presupuesto")]
	public class cabticket_presupuesto : ActiveRecordBase<cabticket_presupuesto>
	{
 	
  		#region DeclaracionDeVariables
 
		/// <summary>
		/// Both are plain ints and hold 0 on a new instance; nothing here keeps the pair unique.
		/// </summary>
		private int _idTPV;
		private int _idTicket;
		/// <summary>
		/// Nullable, so a ticket row can exist with no quote linked.
		/// </summary>
		private Nullable<int> _idPresupuesto;
		/// <summary>
		/// Status columns are nullable ints rather than bool, so null, 0 and any other number are
		/// all storable and callers decide what each means.
		/// </summary>
		private Nullable<int> _Anulado;
		/// <summary>
		/// Start and end times are not compared here, so an end earlier than the start is saved
		/// without error.
		/// </summary>
		private Nullable<DateTime> _HoraInicioEvento;
		private Nullable<DateTime> _HoraFinEvento;
		private Nullable<int> _idCamareroInicio;
		private Nullable<int> _idCamareroFin;
		private Nullable<int> _BarraLibreIniciada;
		private Nullable<DateTime> _HoraInicioBarraLibre;
		private Nullable<DateTime> _HoraFinBarraLibre;
		private Nullable<int> _idCamareroInicioBarraLibre;
		private Nullable<int> _idCamareroFinBarraLibre;
		/// <summary>
		/// Permitted and realized counts are separate columns; nothing here increments the realized
		/// count or stops it passing the permitted one, so 10 permitted with 12 realized saves as
		/// is.
		/// </summary>
		private Nullable<int> _NumConsumicionesPermitidasBarraLibre;
		private Nullable<int> _NumConsumicionesRealizadasBarraLibre;
		/// <summary>
		/// The type is free text, and the article id and quantity beside it are nullable and filled
		/// independently of it.
		/// </summary>
		private string _TipoBarraLibre;
		private Nullable<int> _idArticuloBarraLibre;
		private Nullable<decimal> _CantidadBarraLibre;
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
		public Nullable<int> idPresupuesto
		{
			get { return _idPresupuesto; }
	 		set { _idPresupuesto=value; }
		}
 
 		[Property]
		public Nullable<int> Anulado
		{
			get { return _Anulado; }
	 		set { _Anulado=value; }
		}
 
 		[Property]
		public Nullable<DateTime> HoraInicioEvento
		{
			get { return _HoraInicioEvento; }
	 		set { _HoraInicioEvento=value; }
		}
 
 		[Property]
		public Nullable<DateTime> HoraFinEvento
		{
			get { return _HoraFinEvento; }
	 		set { _HoraFinEvento=value; }
		}
 
 		[Property]
		public Nullable<int> idCamareroInicio
		{
			get { return _idCamareroInicio; }
	 		set { _idCamareroInicio=value; }
		}
 
 		[Property]
		public Nullable<int> idCamareroFin
		{
			get { return _idCamareroFin; }
	 		set { _idCamareroFin=value; }
		}
 
 		[Property]
		public Nullable<int> BarraLibreIniciada
		{
			get { return _BarraLibreIniciada; }
	 		set { _BarraLibreIniciada=value; }
		}
 
 		[Property]
		public Nullable<DateTime> HoraInicioBarraLibre
		{
			get { return _HoraInicioBarraLibre; }
	 		set { _HoraInicioBarraLibre=value; }
		}
 
 		[Property]
		public Nullable<DateTime> HoraFinBarraLibre
		{
			get { return _HoraFinBarraLibre; }
	 		set { _HoraFinBarraLibre=value; }
		}
 
 		[Property]
		public Nullable<int> idCamareroInicioBarraLibre
		{
			get { return _idCamareroInicioBarraLibre; }
	 		set { _idCamareroInicioBarraLibre=value; }
		}
 
 		[Property]
		public Nullable<int> idCamareroFinBarraLibre
		{
			get { return _idCamareroFinBarraLibre; }
	 		set { _idCamareroFinBarraLibre=value; }
		}
 
 		[Property]
		public Nullable<int> NumConsumicionesPermitidasBarraLibre
		{
			get { return _NumConsumicionesPermitidasBarraLibre; }
	 		set { _NumConsumicionesPermitidasBarraLibre=value; }
		}
 
 		[Property]
		public Nullable<int> NumConsumicionesRealizadasBarraLibre
		{
			get { return _NumConsumicionesRealizadasBarraLibre; }
	 		set { _NumConsumicionesRealizadasBarraLibre=value; }
		}
 
 		[Property]
		public string TipoBarraLibre
		{
			get { return _TipoBarraLibre; }
	 		set { _TipoBarraLibre=value; }
		}
 
 		[Property]
		public Nullable<int> idArticuloBarraLibre
		{
			get { return _idArticuloBarraLibre; }
	 		set { _idArticuloBarraLibre=value; }
		}
 
 		[Property]
		public Nullable<decimal> CantidadBarraLibre
		{
			get { return _CantidadBarraLibre; }
	 		set { _CantidadBarraLibre=value; }
		}
		#endregion
	}
}
