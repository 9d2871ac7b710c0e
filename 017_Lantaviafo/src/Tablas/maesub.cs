/*
 * Maps the maesub table through ActiveRecord, with a composite key of empresa and codigo, and adds
 * two lazily loaded lists selected by codigo. Modificadores loads the subfamily's modifiers.
 * ArticulosALaVentaSinModificadores filters articulo_generico rows with an SQL condition. Each
 * list is fetched on its first read and then kept for the life of the instance, so later database
 * changes are not seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;

namespace Lantavia.fo.Tablas
{

	[
	ActiveRecord("maesub")
	]
	public class maesub : ActiveRecordBase<maesub>
	{
		[Serializable]
		public class maesubPk
		{
			[KeyProperty]
			public int empresa { get; set; }

			[KeyProperty]
			public int codigo { get; set; }

			/// <summary>
			/// Gives for example 1:25 for empresa 1 and codigo 25.
			/// </summary>
			public override string ToString()
			{
				return String.Join(":", new String[] { empresa.ToString(), 
                    codigo.ToString() });
			}

			public override bool Equals(Object obj)
			{
				if (obj == this)
					return true;
				if ((obj == null) || (obj.GetType() != GetType()))
					return false;

				maesubPk e = (maesubPk)obj;
				return empresa == e.empresa && codigo == e.codigo;
			}

			public override int GetHashCode()
			{
				// XOR of both hashes. Swapped values collide, but Equals separates them.
				return empresa.GetHashCode() ^ codigo.GetHashCode();
			}
		}

		[CompositeKey]
		public maesubPk ID { get; set; }

		private string _obligatorio_modificador;
		[Property]
		public string obligatorio_modificador
		{
			get { return _obligatorio_modificador; }
			set { _obligatorio_modificador = value; }
		}

		private IList<Modificador> _modificadores;
		public IList<Modificador> Modificadores
		{
			get
			{
				// ID must already be set before the first read, because the lookup dereferences
				// ID.codigo.
				if (_modificadores == null) 
					_modificadores = Modificador.GetModificadoresSubfamilia(ID.codigo);
				return _modificadores;
			}
		}

		private IList<articulo_generico> _articulos_a_la_venta;
		public IList<articulo_generico> ArticulosALaVentaSinModificadores
		{
			get
			{
				// Reads ID.codigo, so ID must be set before the first access.
				if (_articulos_a_la_venta == null)
				{
					// Keeps articles of this subfamily that are not of Tipo_Articulo 'C' and that
					// appear in desglose. It excludes any article that has a modifier row with a
					// non-empty Descripcion and a TextoLibre other than 'S'; a null TextoLibre
					// counts as 'N'.
					string sqlWhere = "Subfamilia=" + ID.codigo + 
                        " and Tipo_Articulo != 'C' " +
                        "and idArticuloGenerico in (select d.idArticulo " +
                                                    "from desglose d) " +
                        "and idArticuloGenerico not in " +
                        "    (select idArticulo " +
                        "     from modificador " +
                        "     where isnull(TextoLibre,'N')!='S'  and Descripcion!='' " +
                        "     group by idArticulo)";

					_articulos_a_la_venta = articulo_generico.GetArticulosWhere(sqlWhere);
				}
				return _articulos_a_la_venta;
			}
		}
    }
}
