/*
 * Maps the formatos table, keyed by article and format identifiers. Every lookup is answered from
 * a static array that FindAll fills with one query on its first call and returns on each later
 * call. Find, TryFind, GetFormato and getFormatosArticulo all go through FindAll and filter that
 * array in memory, so after the first load no lookup here touches the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using System.Transactions;
using Lantavia.Controllers.Tactil.Home;
using Lantavia.Controllers.Tactil.ViewModels;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("formatos")]
	public class formatos : ActiveRecordBase<formatos>
	{
        /// <summary>
        /// Private and set only by FindAll, so once loaded it stays as is and rows added to the
        /// table later are not seen.
        /// </summary>
        private static formatos[] _formatos = null;

        private formatos.formatosPk _ID;

		#region propias
		[Serializable()]
		public class formatosPk
		{
            [KeyProperty()]
            public int idArticulo { get; set; }

            [KeyProperty()]
			public int idFormato { get; set; }

            public override bool Equals(object obj)
            {
                if (obj == (object)this)
                {
                    return true;
                }
                if ((obj == null) || (obj.GetType() != this.GetType()))
                {
                    return false;
                }
                else
                {
                    formatosPk m = (formatosPk)obj;
                    return this.idArticulo == m.idArticulo && this.idFormato == m.idFormato;
                }
            }

            public override int GetHashCode()
            {
                // Keys that are equal under Equals hash alike, so the key works in hashed
                // collections; a key of 3 and 5 shares its hash with one of 5 and 3 but is still
                // unequal to it.
                return idArticulo.GetHashCode() ^ idFormato.GetHashCode();
            }

            public override string ToString()
            {
                // Example: idArticulo 7 and idFormato 2 give formato:7:2.
                return String.Join(":", new string[] { "formato", idArticulo.ToString(), idFormato.ToString() });
            }
		}


		#endregion
		

		/// <summary>
		/// Array con todos los objetos de la tabla <see cref="formatos"/> . Si esta inicializado se sirve de el si no inicializa uno
		/// </summary>
		/// <returns>Objetos con todos los registros de la tabla</returns>
		new public static formatos[] FindAll ()
		{
            if (_formatos != null) return _formatos;
			string sql = string.Format ("select formatos.* from formatos ");
            _formatos = AccesoDatos.Query<formatos>(sql, "", false).ToArray();
            return _formatos;
		}
		

		/// <summary>
		/// Busca un registro dado su clave primaria.
		/// </summary>
		/// <param name="ID">Clave primaria del registro.</param>
		/// <returns>El regitro encontrado.</returns>
		new public static formatos Find (formatos.formatosPk ID) {
            // First throws when no cached row has both key parts, and also when ID is null;
            // TryFind returns null in those cases.
            formatos A = FindAll().Where(f => f._ID.idArticulo == ID.idArticulo && f.ID.idFormato == ID.idFormato).First();
            return A;
		}

        public static formatos TryFind(formatos.formatosPk ID)
        {
            try
            {
                return Find(ID);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static formatos GetFormato(int idFormato, int idArticulo=0)
        {
            IEnumerable<formatos> formatos;
            // An idArticulo of 0 means any article: for idFormato 2 the first row with that format
            // is returned, in the order the query loaded them; with idArticulo 7 only the row
            // keyed 7 and 2 qualifies, and no match gives null.
            if(idArticulo==0)
            {
                formatos = FindAll().Where(f => f.ID.idFormato == idFormato);
                
            }
            else
            {
                formatos = FindAll().Where(f => f._ID.idArticulo == idArticulo && f.ID.idFormato == idFormato);
            }
            return formatos.FirstOrDefault();
        }

        public static List<formatos> getFormatosArticulo(int idArticulo)
        {
            // An article without formats gives an empty list, not null.
            IEnumerable<formatos> formatos = FindAll().Where(f => f.ID.idArticulo == idArticulo);
            return formatos.ToList();
        }
		#region campos
		[CompositeKey]
		public formatos.formatosPk ID { get { return _ID; } set { _ID = value; } }
		
		[Property] 
		public string Descripcion { get; set; }
		
		[Property] 
		public string foto { get; set; }
		
		[Property] 
		public decimal? Capacidad { get; set; }
		
		[Property] 
		public decimal? CantidadBase { get; set; }
		
		[Property] 
		public string PuedeCombinarse { get; set; }
		
		[Property] 
		public string FormatoDefecto { get; set; }
		
		[Property] 
		public string Medida { get; set; }
		
		[Property] 
		public int? ClasePv { get; set; }
		
		[Property] 
		public string ObligatorioVendedor { get; set; }
		
		[Property] 
		public string TicketIdentificativo { get; set; }
		
		[Property] 
		public string PermitirHappyHour { get; set; }
		#endregion
	}
}
