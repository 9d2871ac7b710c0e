/*
 * Maps linsubticket rows, keyed by idTicket, idTPV, idLinea, idArticuloGenerico and ArtRefMenu.
 * Each row has breakdown rows in linsubticket_Desglose that are fetched by matching all five key
 * values. Quantity changes and deletion are pushed to those breakdown rows before the row itself
 * is saved or removed. Static helpers build SQL to load the rows of one ticket line.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("linsubticket")]
    public class linsubticket : ActiveRecordBase<linsubticket>
    {
        /// <summary>
        /// Identity of the row; the same five values also select its breakdown rows.
        /// </summary>
        [CompositeKey]
        public linsubticketPk ID { get; set; }
        
        /// <summary>
        /// Selects breakdown rows that share all five key values of this row; when idGrupo is
        /// given, only that group's rows are returned.
        /// </summary>
        public List<linsubticket_Desglose> GetLinSubTicket_Desglose(int? idGrupo=null)
        {
            string sql = "select * from linsubticket_Desglose " +
			 " where idLinea=" + ID.idLinea +
			 " and idTicket=" + ID.idTicket +
			 " and idTPV=" + ID.idTPV  +
			 " and idArticuloGenerico=" + ID.idArticuloGenerico +
             " and ArtRefMenu=" + ID.ArtRefMenu;
            // A null idGrupo leaves this filter off, which is how CambiaCantidad and Delete reach
            // the rows of every group.
            if(idGrupo.HasValue)
                sql+=" and idGrupo = " + idGrupo;
            return AccesoDatos.Query<linsubticket_Desglose>(sql, "", false);
        }
        /// <summary>
        /// Writes the same quantity to every breakdown row, saving each one, then to this row; with
        /// no breakdown rows, only this row changes.
        /// </summary>
        public void CambiaCantidad(decimal cantidad)
        {
            foreach(var ld in GetLinSubTicket_Desglose())
            {
                ld.Cantidad = cantidad;
                ld.Save();
            }
            // This row is set and saved after the loop, so if a breakdown save throws, this row
            // keeps its old quantity.
            Cantidad = cantidad;
            Save();
        }

    /// <summary>
    /// Removes the breakdown rows first so that none are left behind for a row that no longer
    /// exists, then deletes the row itself.
    /// </summary>
    public override void Delete()
    {
        // Iterates a copy of the query result while each row is deleted.
        foreach(var ld in GetLinSubTicket_Desglose().ToList())
        {
        ld.Delete();
        }
        base.Delete();
    }

        /// <summary>
        /// The argument order here is idTPV, idTicket, idLinea, unlike GetLinSubTicket below, which
        /// takes idLinea first; swapping them still compiles.
        /// </summary>
        public static List<linsubticket> GetLinSubTickets(int _idTPV, int _idTicket,
                                                                                        int _idLinea, int? _idArticuloGenerico = null)
        {
            string sql = "select * from linsubticket " +
                         " where idLinea=" + _idLinea +
                         " and idTicket=" + _idTicket +
                         " and idTPV=" + _idTPV;
            // Without idArticuloGenerico, every linsubticket row of the line is returned.
            if (_idArticuloGenerico != null)
                sql += " and idArticuloGenerico=" + _idArticuloGenerico;

            return AccesoDatos.Query<linsubticket>(sql, "", false);
        }

        /// <summary>
        /// Filters on the full key, so at most one row is expected; returns null when none matches.
        /// </summary>
        public static linsubticket GetLinSubTicket(
            int _idLinea, int _idTPV, int _idTicket, int _idArticuloGenerico, int _artRefMenu)
        {
            string sql = "select * from LinSubTicket " +
                         " where idLinea=" + _idLinea +
                         " and idTicket=" + _idTicket +
                         " and idTPV=" + _idTPV +
                         " and idArticuloGenerico=" + _idArticuloGenerico +
                         " and ArtRefMenu=" + _artRefMenu;

            return AccesoDatos.Query<linsubticket>(sql, "", false).FirstOrDefault();
        }

        private decimal? _AumentoPrecio;
        [Property()]
        public decimal? AumentoPrecio
        {
            get { return _AumentoPrecio; }
            set { _AumentoPrecio = value; }
        }

        private decimal? _PrecioSinDto;
        [Property()]
        public decimal? PrecioSinDto
        {
            get { return _PrecioSinDto; }
            set { _PrecioSinDto = value; }
        }

        private int? _TipoArticulo;
        [Property()]
        public int? TipoArticulo
        {
            get { return _TipoArticulo; }
            set { _TipoArticulo = value; }
        }

        private int? _Tipo_Plato;
        [Property()]
        public int? Tipo_Plato
        {
            get { return _Tipo_Plato; }
            set { _Tipo_Plato = value; }
        }

        private int? _Impreso;
        [Property()]
        public int? Impreso
        {
            get { return _Impreso; }
            set { _Impreso = value; }
        }

        private int? _Bocadillo;
        [Property()]
        public int? Bocadillo
        {
            get { return _Bocadillo; }
            set { _Bocadillo = value; }
        }

        private int? _ImpresoCocina;
        [Property()]
        public int? ImpresoCocina
        {
            get { return _ImpresoCocina; }
            set { _ImpresoCocina = value; }
        }

        private decimal? _Cantidad;
        [Property()]
        public decimal? Cantidad
        {
            get { return _Cantidad; }
            set { _Cantidad = value; }
        }

        private int? _BorradoCocina;
        [Property()]
        public int? BorradoCocina
        {
            get { return _BorradoCocina; }
            set { _BorradoCocina = value; }
        }

        private string _CodBarras;
        [Property()]
        public string CodBarras
        {
            get { return _CodBarras; }
            set { _CodBarras = value; }
        }
        private int? _Formato;
        [Property()]
        public int? Formato
        {
            get { return _Formato; }
            set { _Formato = value; }
        }

        private int? _EsModificador;
        [Property()]
        public int? EsModificador
        {
            get { return _EsModificador; }
            set { _EsModificador = value; }
        }
        private decimal? _AumentoPrecioOriginal;
        [Property()]
        public decimal? AumentoPrecioOriginal
        {
            get { return _AumentoPrecioOriginal; }
            set { _AumentoPrecioOriginal = value; }
        }
        private int? _marca;
        [Property()]
        public int? marca
        {
            get { return _marca; }
            set { _marca = value; }
        }

        /// <summary>
        /// Composite key value; all five parts take part in Equals.
        /// </summary>
        [Serializable]
        public class linsubticketPk
        {
            public override string ToString()
            {
                // The order is idTicket, idTPV, idLinea, idArticuloGenerico, ArtRefMenu, for
                // example linsubticket:5:1:3:100:0.
                return string.Join(":", new[] { "linsubticket",
                    idTicket.ToString(),
                    idTPV.ToString(),
                    idLinea.ToString(),
                    idArticuloGenerico.ToString(),
                    ArtRefMenu.ToString()});
            }

            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if ((obj == null) || (obj.GetType() != GetType())) return false;
                linsubticketPk p = (linsubticketPk)obj;

                return ((idTicket == p.idTicket) &&
                        (idTPV == p.idTPV) && (idLinea == p.idLinea) &&
                        (idArticuloGenerico == p.idArticuloGenerico) &&
                        (ArtRefMenu == p.ArtRefMenu));
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // XOR of the five hashes: equal keys always hash alike, while keys with
                    // swapped values can collide without being equal.
                    return idTicket.GetHashCode() ^
                           idTPV.GetHashCode() ^
                           idLinea.GetHashCode() ^
                           idArticuloGenerico.GetHashCode() ^
                           ArtRefMenu.GetHashCode();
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
        }
    }
}
