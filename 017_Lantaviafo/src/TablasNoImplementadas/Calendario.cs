/*
 * Maps the Calendario table, one row per date with a Festivo text value, through ActiveRecordBase.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Objeto de persistencia de datos de la tabla: Calendario
	/// </summary>
	[ActiveRecord("Calendario")]
	public class Calendario : ActiveRecordBase<Calendario>
	{
 	
  		#region DeclaracionDeVariables
 
		/// <summary>
		/// Non-nullable DateTime, so a new instance holds DateTime.MinValue until set, and a time
		/// part given by a caller is stored along with the date.
		/// </summary>
		private DateTime _Fecha;
		private string _Festivo;
		#endregion

		#region Propiedades

 		[Property]
		public DateTime Fecha
		{
			get { return _Fecha; }
	 		set { _Fecha=value; }
		}
 
 		[Property]
		public string Festivo
		{
			get { return _Festivo; }
	 		set { _Festivo=value; }
		}
		#endregion
	}
}
