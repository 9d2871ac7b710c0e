/*
 * Maps linsubticket_Desglose rows, keyed by a linsubticket's five ids plus Tipo_Plato, idGrupo and
 * Orden. Two static loaders build SQL from the line, ticket and idTPV. One adds each optional
 * filter only when given and returns every match. The other always filters on ArtRefMenu and
 * Tipo_Plato and returns the first row or null. The nested key class supplies equality and
 * hashing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("linsubticket_Desglose")]
    public class linsubticket_Desglose : ActiveRecordBase<linsubticket_Desglose>
    {
        /// <summary>
        /// Besides the parent row's five ids, the key carries Tipo_Plato, idGrupo and Orden, so one
        /// parent can own several breakdown rows.
        /// </summary>
        [CompositeKey]
        public linsubticket_DesglosePk ID { get; set; }

        private decimal? _Cantidad;
        [Property()]
        public decimal? Cantidad
        {
            get { return _Cantidad; }
            set { _Cantidad = value; }
        }

        private int? _ImpresoCocina;
        [Property()]
        public int? ImpresoCocina
        {
            get { return _ImpresoCocina; }
            set { _ImpresoCocina = value; }
        }

        private int? _BorradoCocina;
        [Property()]
        public int? BorradoCocina
        {
            get { return _BorradoCocina; }
            set { _BorradoCocina = value; }
        }
        private int? _ServidoCocina;
        [Property()]
        public int? ServidoCocina
        {
            get { return _ServidoCocina; }
            set { _ServidoCocina = value; }
        }
        

        private int? _marca;
        [Property()]
        public int? marca
        {
            get { return _marca; }
            set { _marca = value; }
        }

        /// <summary>
        /// Each null argument drops its condition, so passing only the three required ids returns
        /// all breakdown rows of that line across articles, ArtRefMenu, dish types and groups.
        /// </summary>
        public static List<linsubticket_Desglose> GetLinSubTicket_Desgloses(int _idLinea, int _idTicket, int _idTPV, int? _idArticuloGenerico = null,
                                                                                        int? _artRefMenu = null, int? _tipoPlato = null, int? _idGrupo = null)
        {
            string sql = "select * from LinSubTicket_Desglose " +
                         " where idLinea=" + _idLinea +
                         " and idTicket=" + _idTicket +
                         " and idTPV=" + _idTPV;
            if (_idArticuloGenerico != null)
                sql += " and idArticuloGenerico=" + _idArticuloGenerico;
            if (_artRefMenu != null)
                sql += " and ArtRefMenu=" + _artRefMenu;
            if (_tipoPlato != null)
                sql += " and Tipo_Plato=" + _tipoPlato;
            if (_idGrupo != null)
                sql += " and idGrupo=" + _idGrupo;

            return AccesoDatos.Query<linsubticket_Desglose>(sql, "", false);
        }

        /// <summary>
        /// Unlike the list loader, this method always filters on ArtRefMenu and Tipo_Plato: leaving
        /// them at their default matches 0, not any value. Only idGrupo is optional.
        /// </summary>
        public static linsubticket_Desglose GetLinSubTicket_Desglose(
            int _idLinea, int _idTicket, int _idTPV, int _idArticuloGenerico,
            int _artRefMenu = 0, int _tipoPlato = 0, int? _idGrupo = null
            )
        {
            string sql = "select * from LinSubTicket_Desglose " +
                         " where idLinea=" + _idLinea +
                         " and idTicket=" + _idTicket +
                         " and idTPV=" + _idTPV +
                         " and idArticuloGenerico=" + _idArticuloGenerico +
                         " and ArtRefMenu=" + _artRefMenu +
                         " and Tipo_Plato=" + _tipoPlato;
            if (_idGrupo != null)
                sql += " and idGrupo=" + _idGrupo;



            // Orden is not filtered, so when several rows differ only in Orden this returns
            // whichever row the query yields first, or null when there is none.
            return AccesoDatos.Query<linsubticket_Desglose>(sql, "", false).FirstOrDefault();
        }
        

        /// <summary>
        /// Composite key value; Equals compares all eight parts, including Orden.
        /// </summary>
        [Serializable]
        public class linsubticket_DesglosePk
        {
            public override string ToString()
            {
                // Lists seven parts and leaves out Orden, for example
                // linsubticket_Desglose:5:1:3:100:0:2:1, so keys that differ only in Orden print
                // alike.
                return string.Join(":", new[] { "linsubticket_Desglose",
                    idTicket.ToString(),
                    idTPV.ToString(),
                    idLinea.ToString(),
                    idArticuloGenerico.ToString(),
                    ArtRefMenu.ToString(),
                    Tipo_Plato.ToString(),
					idGrupo.ToString()});
            }

            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if ((obj == null) || (obj.GetType() != GetType())) return false;
                linsubticket_DesglosePk p = (linsubticket_DesglosePk)obj;

                return ((idTicket == p.idTicket) &&
                        (idTPV == p.idTPV) && (idLinea == p.idLinea) &&
                        (idArticuloGenerico == p.idArticuloGenerico) &&
                        (ArtRefMenu == p.ArtRefMenu) && (Tipo_Plato == p.Tipo_Plato) && 
						(idGrupo == p.idGrupo) && (Orden == p.Orden));
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // Hashes seven parts without Orden; keys that differ only in Orden share a
                    // hash, but Equals still tells them apart, so equal keys always hash alike.
                    return idTicket.GetHashCode() ^
                           idTPV.GetHashCode() ^
                           idLinea.GetHashCode() ^
                           idArticuloGenerico.GetHashCode() ^
                           ArtRefMenu.GetHashCode() ^
                           Tipo_Plato.GetHashCode() ^
						   idGrupo.GetHashCode();
                }
            }

            [KeyProperty]
            public int idTicket { get; set; }
            [KeyProperty]
            public int idTPV { get; set; }
            [KeyProperty]
            public int idLinea { get; set; }
            [KeyProperty]
            public int idArticuloGenerico { get; set; }
            [KeyProperty]
            public int ArtRefMenu { get; set; }
            [KeyProperty]
            public int Tipo_Plato { get; set; }
            [KeyProperty]
            public int idGrupo { get; set; }
			[KeyProperty]
			public int Orden { get; set; }
		}
    }
}
