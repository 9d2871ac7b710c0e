/*
 * Maps the Cajones table, one row per cash drawer holding its id and name, through
 * ActiveRecordBase.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Objeto de persistencia de datos de la tabla: Cajones
	/// </summary>
	[ActiveRecord("Cajones")]
	public class Cajones : ActiveRecordBase<Cajones>
	{
 	
  		#region DeclaracionDeVariables
 
		/// <summary>
		/// Plain int, 0 on a new instance; the name is free text and not checked for duplicates.
		/// </summary>
		private int _idCajon;
		private string _Nombre;
		#endregion

		#region Propiedades

 		[Property]
		public int idCajon
		{
			get { return _idCajon; }
	 		set { _idCajon=value; }
		}
 
 		[Property]
		public string Nombre
		{
			get { return _Nombre; }
	 		set { _Nombre=value; }
		}
		#endregion
	}
}
