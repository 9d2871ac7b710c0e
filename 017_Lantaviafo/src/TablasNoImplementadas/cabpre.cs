/*
 * Maps each row of the cabpre table to one in-memory object through Castle ActiveRecord, with one
 * private field and one mapped property per column and no logic of its own. Loading, saving and
 * querying come from the inherited ActiveRecordBase<cabpre> static and instance members, which
 * read and write the properties declared under Propiedades. Nothing here computes or checks
 * totals, limits or menu slots, so every rule linking these columns lives in the callers. Each
 * [Property] gives no column name, so the property name is the column name, and renaming a
 * property changes the column it targets.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Objeto de persistencia de datos de la tabla: cabpre
	/// </summary>
	[ActiveRecord("cabpre")]
	public class cabpre : ActiveRecordBase<cabpre>
	{
 	
  		#region DeclaracionDeVariables
 
		/// <summary>
		/// The three ids are plain ints, so a new instance holds 0 in each until a caller sets
		/// them; nothing in this class assigns or generates them.
		/// </summary>
		private int _idPresupuesto;
		private int _idEmpresa;
		private int _idRestaurante;
		/// <summary>
		/// Nullable, so a row can be saved with no client at all; null is written as SQL NULL
		/// rather than 0.
		/// </summary>
		private Nullable<int> _idCliente;
		private Nullable<int> _pax;
		/// <summary>
		/// Importe is a double while every other amount here is decimal; C# has no implicit
		/// conversion between the two, so combining Importe with ImportePVP or the menu amounts
		/// needs an explicit cast, and double cannot hold every decimal value exactly.
		/// </summary>
		private Nullable<double> _Importe;
		private string _Tipo;
		private string _Estado;
		private Nullable<DateTime> _Fecha;
		/// <summary>
		/// Ten independent limit slots, each paired by its number with the tipo_limite string of
		/// the same number; no member here checks that a slot's amount and type are filled
		/// together, so a slot with an amount and a null type is stored as is.
		/// </summary>
		private Nullable<decimal> _Limite1;
		private Nullable<decimal> _Limite2;
		private Nullable<decimal> _Limite3;
		private Nullable<decimal> _Limite4;
		private Nullable<decimal> _Limite5;
		private Nullable<decimal> _Limite6;
		private Nullable<decimal> _Limite7;
		private Nullable<decimal> _Limite8;
		private Nullable<decimal> _Limite9;
		private Nullable<decimal> _Limite10;
		private string _tipo_limite1;
		private string _tipo_limite2;
		private string _tipo_limite3;
		private string _tipo_limite4;
		private string _tipo_limite5;
		private string _tipo_limite6;
		private string _tipo_limite7;
		private string _tipo_limite8;
		private string _tipo_limite9;
		private string _tipo_limite10;
		/// <summary>
		/// Both display switches are free strings, not bool, so any flag encoding is the callers'
		/// convention and any text is accepted and stored.
		/// </summary>
		private string _MostrarCantidades;
		private string _MostrarDto;
		private Nullable<decimal> _Dto;
		private Nullable<decimal> _ImportePVP;
		/// <summary>
		/// Five menu slots share one numbering across tipo_menu, pax_tipo_menu, importe_tipo_menu,
		/// tipo_importe_tipo_menu, pax_extras_tipo_menu, importe_forzado_tipo_menu and
		/// mismo_menu_otro; slot 3, for example, is only coherent if callers read and write all
		/// columns ending in 3 together, since no member ties them.
		/// </summary>
		private Nullable<int> _tipo_menu1;
		private Nullable<int> _tipo_menu2;
		private Nullable<int> _tipo_menu3;
		private Nullable<int> _tipo_menu4;
		private Nullable<int> _tipo_menu5;
		private Nullable<int> _pax_tipo_menu1;
		private Nullable<int> _pax_tipo_menu2;
		private Nullable<int> _pax_tipo_menu3;
		private Nullable<int> _pax_tipo_menu4;
		private Nullable<int> _pax_tipo_menu5;
		private Nullable<decimal> _importe_tipo_menu1;
		private Nullable<decimal> _importe_tipo_menu2;
		private Nullable<decimal> _importe_tipo_menu3;
		private Nullable<decimal> _importe_tipo_menu4;
		private Nullable<decimal> _importe_tipo_menu5;
		private string _tipo_importe_tipo_menu1;
		private string _tipo_importe_tipo_menu2;
		private string _tipo_importe_tipo_menu3;
		private string _tipo_importe_tipo_menu4;
		private string _tipo_importe_tipo_menu5;
		/// <summary>
		/// The per-slot extras and forced-amount columns are strings, unlike the int pax_extras, so
		/// reading them as numbers or flags requires the caller to parse the text.
		/// </summary>
		private string _pax_extras_tipo_menu1;
		private string _pax_extras_tipo_menu2;
		private string _pax_extras_tipo_menu3;
		private string _pax_extras_tipo_menu4;
		private string _pax_extras_tipo_menu5;
		private string _importe_forzado_tipo_menu1;
		private string _importe_forzado_tipo_menu2;
		private string _importe_forzado_tipo_menu3;
		private string _importe_forzado_tipo_menu4;
		private string _importe_forzado_tipo_menu5;
		private string _nombre1;
		private string _nombre2;
		private string _nif;
		private string _direccion;
		private string _direccion2;
		private string _telf1;
		private string _telf2;
		private Nullable<int> _horario;
		/// <summary>
		/// Start and end hours are kept as text, so no time parsing or validation happens here, and
		/// comparing them as strings orders by character rather than by time.
		/// </summary>
		private string _hora_ini;
		private string _hora_fin;
		private Nullable<int> _sala;
		/// <summary>
		/// Postal codes are strings, so leading zeros are kept, while each poblacion is a nullable
		/// int; the second address set mirrors the first and is not filled from it.
		/// </summary>
		private string _cp;
		private Nullable<int> _poblacion;
		private string _cp2;
		private Nullable<int> _poblacion2;
		private string _telf_novio;
		private string _telf_novia;
		private Nullable<int> _estructura;
		/// <summary>
		/// Stored as a string rather than a bool, so the values that mean approved are decided by
		/// callers.
		/// </summary>
		private string _aprobado;
		private Nullable<int> _pax_extras;
		private Nullable<decimal> _importe_extras;
		/// <summary>
		/// The total is stored, not computed here from menu amounts, extras or Dto, so it changes
		/// only when a caller sets it and can drift from its parts if one of them is edited alone.
		/// </summary>
		private Nullable<decimal> _importe_total_presupuesto;
		private Nullable<int> _mismo_menu_otro1;
		private Nullable<int> _mismo_menu_otro2;
		private Nullable<int> _mismo_menu_otro3;
		private Nullable<int> _mismo_menu_otro4;
		private Nullable<int> _mismo_menu_otro5;
		#endregion

		#region Propiedades

 		/// <summary>
 		/// Every property below is a plain pass-through to its field: the setter stores the value
 		/// unchanged with no null or range check, and the change is written only on the next save.
 		/// </summary>
 		[Property]
		public int idPresupuesto
		{
			get { return _idPresupuesto; }
	 		set { _idPresupuesto=value; }
		}
 
 		[Property]
		public int idEmpresa
		{
			get { return _idEmpresa; }
	 		set { _idEmpresa=value; }
		}
 
 		[Property]
		public int idRestaurante
		{
			get { return _idRestaurante; }
	 		set { _idRestaurante=value; }
		}
 
 		[Property]
		public Nullable<int> idCliente
		{
			get { return _idCliente; }
	 		set { _idCliente=value; }
		}
 
 		/// <summary>
 		/// The overall pax is independent of pax_tipo_menu1 to pax_tipo_menu5; this class never
 		/// sums the slots into it.
 		/// </summary>
 		[Property]
		public Nullable<int> pax
		{
			get { return _pax; }
	 		set { _pax=value; }
		}
 
 		[Property]
		public Nullable<double> Importe
		{
			get { return _Importe; }
	 		set { _Importe=value; }
		}
 
 		[Property]
		public string Tipo
		{
			get { return _Tipo; }
	 		set { _Tipo=value; }
		}
 
 		[Property]
		public string Estado
		{
			get { return _Estado; }
	 		set { _Estado=value; }
		}
 
 		[Property]
		public Nullable<DateTime> Fecha
		{
			get { return _Fecha; }
	 		set { _Fecha=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite1
		{
			get { return _Limite1; }
	 		set { _Limite1=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite2
		{
			get { return _Limite2; }
	 		set { _Limite2=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite3
		{
			get { return _Limite3; }
	 		set { _Limite3=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite4
		{
			get { return _Limite4; }
	 		set { _Limite4=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite5
		{
			get { return _Limite5; }
	 		set { _Limite5=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite6
		{
			get { return _Limite6; }
	 		set { _Limite6=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite7
		{
			get { return _Limite7; }
	 		set { _Limite7=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite8
		{
			get { return _Limite8; }
	 		set { _Limite8=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite9
		{
			get { return _Limite9; }
	 		set { _Limite9=value; }
		}
 
 		[Property]
		public Nullable<decimal> Limite10
		{
			get { return _Limite10; }
	 		set { _Limite10=value; }
		}
 
 		[Property]
		public string tipo_limite1
		{
			get { return _tipo_limite1; }
	 		set { _tipo_limite1=value; }
		}
 
 		[Property]
		public string tipo_limite2
		{
			get { return _tipo_limite2; }
	 		set { _tipo_limite2=value; }
		}
 
 		[Property]
		public string tipo_limite3
		{
			get { return _tipo_limite3; }
	 		set { _tipo_limite3=value; }
		}
 
 		[Property]
		public string tipo_limite4
		{
			get { return _tipo_limite4; }
	 		set { _tipo_limite4=value; }
		}
 
 		[Property]
		public string tipo_limite5
		{
			get { return _tipo_limite5; }
	 		set { _tipo_limite5=value; }
		}
 
 		[Property]
		public string tipo_limite6
		{
			get { return _tipo_limite6; }
	 		set { _tipo_limite6=value; }
		}
 
 		[Property]
		public string tipo_limite7
		{
			get { return _tipo_limite7; }
	 		set { _tipo_limite7=value; }
		}
 
 		[Property]
		public string tipo_limite8
		{
			get { return _tipo_limite8; }
	 		set { _tipo_limite8=value; }
		}
 
 		[Property]
		public string tipo_limite9
		{
			get { return _tipo_limite9; }
	 		set { _tipo_limite9=value; }
		}
 
 		[Property]
		public string tipo_limite10
		{
			get { return _tipo_limite10; }
	 		set { _tipo_limite10=value; }
		}
 
 		[Property]
		public string MostrarCantidades
		{
			get { return _MostrarCantidades; }
	 		set { _MostrarCantidades=value; }
		}
 
 		[Property]
		public string MostrarDto
		{
			get { return _MostrarDto; }
	 		set { _MostrarDto=value; }
		}
 
 		/// <summary>
 		/// No range check, and nothing here applies the discount to Importe, ImportePVP or the menu
 		/// amounts.
 		/// </summary>
 		[Property]
		public Nullable<decimal> Dto
		{
			get { return _Dto; }
	 		set { _Dto=value; }
		}
 
 		[Property]
		public Nullable<decimal> ImportePVP
		{
			get { return _ImportePVP; }
	 		set { _ImportePVP=value; }
		}
 
 		/// <summary>
 		/// First of the five menu-slot properties; a null value is the only empty marker this class
 		/// can express for a slot.
 		/// </summary>
 		[Property]
		public Nullable<int> tipo_menu1
		{
			get { return _tipo_menu1; }
	 		set { _tipo_menu1=value; }
		}
 
 		[Property]
		public Nullable<int> tipo_menu2
		{
			get { return _tipo_menu2; }
	 		set { _tipo_menu2=value; }
		}
 
 		[Property]
		public Nullable<int> tipo_menu3
		{
			get { return _tipo_menu3; }
	 		set { _tipo_menu3=value; }
		}
 
 		[Property]
		public Nullable<int> tipo_menu4
		{
			get { return _tipo_menu4; }
	 		set { _tipo_menu4=value; }
		}
 
 		[Property]
		public Nullable<int> tipo_menu5
		{
			get { return _tipo_menu5; }
	 		set { _tipo_menu5=value; }
		}
 
 		[Property]
		public Nullable<int> pax_tipo_menu1
		{
			get { return _pax_tipo_menu1; }
	 		set { _pax_tipo_menu1=value; }
		}
 
 		[Property]
		public Nullable<int> pax_tipo_menu2
		{
			get { return _pax_tipo_menu2; }
	 		set { _pax_tipo_menu2=value; }
		}
 
 		[Property]
		public Nullable<int> pax_tipo_menu3
		{
			get { return _pax_tipo_menu3; }
	 		set { _pax_tipo_menu3=value; }
		}
 
 		[Property]
		public Nullable<int> pax_tipo_menu4
		{
			get { return _pax_tipo_menu4; }
	 		set { _pax_tipo_menu4=value; }
		}
 
 		[Property]
		public Nullable<int> pax_tipo_menu5
		{
			get { return _pax_tipo_menu5; }
	 		set { _pax_tipo_menu5=value; }
		}
 
 		[Property]
		public Nullable<decimal> importe_tipo_menu1
		{
			get { return _importe_tipo_menu1; }
	 		set { _importe_tipo_menu1=value; }
		}
 
 		[Property]
		public Nullable<decimal> importe_tipo_menu2
		{
			get { return _importe_tipo_menu2; }
	 		set { _importe_tipo_menu2=value; }
		}
 
 		[Property]
		public Nullable<decimal> importe_tipo_menu3
		{
			get { return _importe_tipo_menu3; }
	 		set { _importe_tipo_menu3=value; }
		}
 
 		[Property]
		public Nullable<decimal> importe_tipo_menu4
		{
			get { return _importe_tipo_menu4; }
	 		set { _importe_tipo_menu4=value; }
		}
 
 		[Property]
		public Nullable<decimal> importe_tipo_menu5
		{
			get { return _importe_tipo_menu5; }
	 		set { _importe_tipo_menu5=value; }
		}
 
 		[Property]
		public string tipo_importe_tipo_menu1
		{
			get { return _tipo_importe_tipo_menu1; }
	 		set { _tipo_importe_tipo_menu1=value; }
		}
 
 		[Property]
		public string tipo_importe_tipo_menu2
		{
			get { return _tipo_importe_tipo_menu2; }
	 		set { _tipo_importe_tipo_menu2=value; }
		}
 
 		[Property]
		public string tipo_importe_tipo_menu3
		{
			get { return _tipo_importe_tipo_menu3; }
	 		set { _tipo_importe_tipo_menu3=value; }
		}
 
 		[Property]
		public string tipo_importe_tipo_menu4
		{
			get { return _tipo_importe_tipo_menu4; }
	 		set { _tipo_importe_tipo_menu4=value; }
		}
 
 		[Property]
		public string tipo_importe_tipo_menu5
		{
			get { return _tipo_importe_tipo_menu5; }
	 		set { _tipo_importe_tipo_menu5=value; }
		}
 
 		[Property]
		public string pax_extras_tipo_menu1
		{
			get { return _pax_extras_tipo_menu1; }
	 		set { _pax_extras_tipo_menu1=value; }
		}
 
 		[Property]
		public string pax_extras_tipo_menu2
		{
			get { return _pax_extras_tipo_menu2; }
	 		set { _pax_extras_tipo_menu2=value; }
		}
 
 		[Property]
		public string pax_extras_tipo_menu3
		{
			get { return _pax_extras_tipo_menu3; }
	 		set { _pax_extras_tipo_menu3=value; }
		}
 
 		[Property]
		public string pax_extras_tipo_menu4
		{
			get { return _pax_extras_tipo_menu4; }
	 		set { _pax_extras_tipo_menu4=value; }
		}
 
 		[Property]
		public string pax_extras_tipo_menu5
		{
			get { return _pax_extras_tipo_menu5; }
	 		set { _pax_extras_tipo_menu5=value; }
		}
 
 		[Property]
		public string importe_forzado_tipo_menu1
		{
			get { return _importe_forzado_tipo_menu1; }
	 		set { _importe_forzado_tipo_menu1=value; }
		}
 
 		[Property]
		public string importe_forzado_tipo_menu2
		{
			get { return _importe_forzado_tipo_menu2; }
	 		set { _importe_forzado_tipo_menu2=value; }
		}
 
 		[Property]
		public string importe_forzado_tipo_menu3
		{
			get { return _importe_forzado_tipo_menu3; }
	 		set { _importe_forzado_tipo_menu3=value; }
		}
 
 		[Property]
		public string importe_forzado_tipo_menu4
		{
			get { return _importe_forzado_tipo_menu4; }
	 		set { _importe_forzado_tipo_menu4=value; }
		}
 
 		[Property]
		public string importe_forzado_tipo_menu5
		{
			get { return _importe_forzado_tipo_menu5; }
	 		set { _importe_forzado_tipo_menu5=value; }
		}
 
 		[Property]
		public string nombre1
		{
			get { return _nombre1; }
	 		set { _nombre1=value; }
		}
 
 		[Property]
		public string nombre2
		{
			get { return _nombre2; }
	 		set { _nombre2=value; }
		}
 
 		[Property]
		public string nif
		{
			get { return _nif; }
	 		set { _nif=value; }
		}
 
 		[Property]
		public string direccion
		{
			get { return _direccion; }
	 		set { _direccion=value; }
		}
 
 		[Property]
		public string direccion2
		{
			get { return _direccion2; }
	 		set { _direccion2=value; }
		}
 
 		[Property]
		public string telf1
		{
			get { return _telf1; }
	 		set { _telf1=value; }
		}
 
 		[Property]
		public string telf2
		{
			get { return _telf2; }
	 		set { _telf2=value; }
		}
 
 		[Property]
		public Nullable<int> horario
		{
			get { return _horario; }
	 		set { _horario=value; }
		}
 
 		[Property]
		public string hora_ini
		{
			get { return _hora_ini; }
	 		set { _hora_ini=value; }
		}
 
 		[Property]
		public string hora_fin
		{
			get { return _hora_fin; }
	 		set { _hora_fin=value; }
		}
 
 		[Property]
		public Nullable<int> sala
		{
			get { return _sala; }
	 		set { _sala=value; }
		}
 
 		[Property]
		public string cp
		{
			get { return _cp; }
	 		set { _cp=value; }
		}
 
 		[Property]
		public Nullable<int> poblacion
		{
			get { return _poblacion; }
	 		set { _poblacion=value; }
		}
 
 		[Property]
		public string cp2
		{
			get { return _cp2; }
	 		set { _cp2=value; }
		}
 
 		[Property]
		public Nullable<int> poblacion2
		{
			get { return _poblacion2; }
	 		set { _poblacion2=value; }
		}
 
 		[Property]
		public string telf_novio
		{
			get { return _telf_novio; }
	 		set { _telf_novio=value; }
		}
 
 		[Property]
		public string telf_novia
		{
			get { return _telf_novia; }
	 		set { _telf_novia=value; }
		}
 
 		[Property]
		public Nullable<int> estructura
		{
			get { return _estructura; }
	 		set { _estructura=value; }
		}
 
 		[Property]
		public string aprobado
		{
			get { return _aprobado; }
	 		set { _aprobado=value; }
		}
 
 		/// <summary>
 		/// Unlike the per-slot extras strings, this count is a nullable int and can be used in
 		/// arithmetic directly once its null case is handled.
 		/// </summary>
 		[Property]
		public Nullable<int> pax_extras
		{
			get { return _pax_extras; }
	 		set { _pax_extras=value; }
		}
 
 		[Property]
		public Nullable<decimal> importe_extras
		{
			get { return _importe_extras; }
	 		set { _importe_extras=value; }
		}
 
 		[Property]
		public Nullable<decimal> importe_total_presupuesto
		{
			get { return _importe_total_presupuesto; }
	 		set { _importe_total_presupuesto=value; }
		}
 
 		/// <summary>
 		/// Last slot-numbered group; each mismo_menu_otro value is stored independently of the
 		/// tipo_menu with the same number.
 		/// </summary>
 		[Property]
		public Nullable<int> mismo_menu_otro1
		{
			get { return _mismo_menu_otro1; }
	 		set { _mismo_menu_otro1=value; }
		}
 
 		[Property]
		public Nullable<int> mismo_menu_otro2
		{
			get { return _mismo_menu_otro2; }
	 		set { _mismo_menu_otro2=value; }
		}
 
 		[Property]
		public Nullable<int> mismo_menu_otro3
		{
			get { return _mismo_menu_otro3; }
	 		set { _mismo_menu_otro3=value; }
		}
 
 		[Property]
		public Nullable<int> mismo_menu_otro4
		{
			get { return _mismo_menu_otro4; }
	 		set { _mismo_menu_otro4=value; }
		}
 
 		[Property]
		public Nullable<int> mismo_menu_otro5
		{
			get { return _mismo_menu_otro5; }
	 		set { _mismo_menu_otro5=value; }
		}
		#endregion
	}
}
