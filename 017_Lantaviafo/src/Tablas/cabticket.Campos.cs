/*
 * Maps the cabticket table through Castle ActiveRecord as a ticket header identified by a
 * composite key of terminal and ticket number, with one property per column, most of them
 * nullable. Beyond the mapping, it releases a ticket's waiter lock and re-exports the ticket. It
 * also clears the matching table lock in the back-office database when the central link answers.
 * Changing the tariff group saves the header and reprices every unpaid line. The nested key class
 * supplies the value equality and hashing that an NHibernate composite key depends on.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using Castle.ActiveRecord.Framework;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using Lantavia.fo.General.Clases;
using System.Security.Cryptography;
using Lantavia.fo.General;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("cabticket")]
    public partial class cabticket : ActiveRecordBase<cabticket>
    {
        #region campos

        /// <summary>
        /// Holds three movement-type labels whose string values equal their own field names.
        /// </summary>
        private static class tipos_movimientos_ticket
        {
            public static string mesa_abierta = "mesa_abierta";
            public static string mesa_cambiada = "mesa_cambiada";
            public static string mesa_cerrada = "mesa_cerrada";
        }

        /// <summary>
        /// Composite primary key of a ticket, made of the terminal id plus the ticket number within
        /// that terminal, both marked as key columns.
        /// </summary>
        [Serializable]
        public class cabticketPk
        {
            [KeyProperty]
            public int idTPV { get; set; }

            [KeyProperty]
            public int idTicket { get; set; }

            public override string ToString()
            {
                // Builds "idTPV:idTicket", so terminal 3 with ticket 125 gives "3:125"; the
                // record's own ToString reuses this text.
                return String.Join(":", new[] { idTPV.ToString(), idTicket.ToString() });
            }

            public override bool Equals(object obj)
            {
                // The same reference short-circuits straight to equal.
                if (obj == this) return true;

                // Requires the exact same runtime type, so a subclass instance with equal ids does
                // not count as equal.
                if (obj == null || obj.GetType() != GetType()) return false;

                cabticketPk other = (cabticketPk)obj;

                return (idTPV == other.idTPV) && (idTicket == other.idTicket);
            }

            public override int GetHashCode()
            {
                // XOR of both ids makes equal keys hash alike, e.g. 3 ^ 125 = 126. Swapped pairs
                // such as (5,9) and (9,5) share a hash, but Equals still tells them apart.
                return idTPV.GetHashCode() ^ idTicket.GetHashCode();
            }
        }

        /// <summary>
        /// Primary key mapped from the two key columns declared in cabticketPk.
        /// </summary>
        [CompositeKey]
        public cabticketPk ID { get; set; }

        [Property]
        public Int32? intTipoTicket { get; set; }

        [Property]
        public Int32? idCliente { get; set; }

        [Property]
        public DateTime? Fecha { get; set; }

        /// <summary>
        /// idMesa, like idSala, is non-nullable, unlike most columns; DesBloquearTicket writes both
        /// directly into its SQL text.
        /// </summary>
        [Property]
        public Int32 idMesa { get; set; }

        [Property]
        public Int32? Estado { get; set; }

        [Property]
        public Int32? idEmpresa { get; set; }

        [Property]
        public Int32? idRestaurante { get; set; }

        [Property]
        public Int32 idSala { get; set; }

        [Property]
        public Int32? idPV { get; set; }

        [Property]
        public Int32? idDivisa { get; set; }

        [Property]
        public Int32? Cerrado { get; set; }

        [Property]
        public Int32? idFormaPago { get; set; }

        [Property]
        public Int32? idTipoPago { get; set; }

        [Property]
        public Int32? idCamarero { get; set; }

        [Property]
        public Int32? Sesion { get; set; }

        [Property]
        public Int32? IVA { get; set; }

        [Property]
        public Int32? Tarifa { get; set; }

        [Property]
        public DateTime? Hora { get; set; }

        [Property]
        public Int32? idCamareroCobro { get; set; }

        [Property]
        public Decimal? BasIva1 { get; set; }

        [Property]
        public Decimal? BasIva2 { get; set; }

        [Property]
        public Decimal? BasIva3 { get; set; }

        [Property]
        public Int32? Paxs { get; set; }

        [Property]
        public Decimal? Dto { get; set; }

        [Property]
        public Int32? Prueba { get; set; }

        [Property]
        public Int32? idHabitacion { get; set; }

        [Property]
        public Int32? TickImpreso { get; set; }

        [Property]
        public Int32? idUnTicket { get; set; }

        [Property]
        public Int32? idUnTPV { get; set; }

        [Property]
        public Int32? idUnCerrado { get; set; }

        [Property]
        public Int32? StockRestado { get; set; }

        [Property]
        public Int32? NumIVA { get; set; }

        [Property]
        public Int32? RepIVA { get; set; }

        [Property]
        public Int32? Repet { get; set; }

        [Property]
        public String tarjeta { get; set; }

        [Property]
        public Int32? actPuntos { get; set; }

        [Property]
        public Int32? Entrada { get; set; }

        [Property]
        public Int32? ImpDto { get; set; }

        [Property]
        public Int32? idSesionReal { get; set; }

        [Property]
        public String idFechaReal { get; set; }

        [Property]
        public Int32? idSubSesionReal { get; set; }

        [Property]
        public Int32? idCamareroBloq { get; set; }

        [Property]
        public String DescTicket { get; set; }

        [Property]
        public Int32? Anulado { get; set; }

        [Property]
        public Int32? idTicketElim { get; set; }

        [Property]
        public Int32? idTPVElim { get; set; }

        [Property]
        public Int32? idTPVCobro { get; set; }

        [Property]
        public Int32? idCajon { get; set; }

        [Property]
        public Int32? oficina { get; set; }

        [Property]
        public Int32? ImpresoCierre { get; set; }

        [Property]
        public Int32? ImpresoTotal { get; set; }

        [Property]
        public Int32? idioma { get; set; }

        [Property]
        public Int32? idMesaOriginal { get; set; }

        [Property]
        public String HoraSeleccion { get; set; }

        [Property]
        public Int32? NumFactura { get; set; }

        [Property]
        public Decimal? PromTarjChip { get; set; }

        [Property]
        public Int32? idVendedor { get; set; }

        [Property]
        public Int32? dtoPersonal { get; set; }

        [Property]
        public Int32? idCamareroAnul { get; set; }

        [Property]
        public Int32? GtoPersonal { get; set; }

        [Property]
        public Int32? idTipoVIP { get; set; }

        [Property]
        public Int32? idFactResumen { get; set; }

        [Property]
        public Int32? TieneEntregas { get; set; }

        [Property]
        public Int32? idCamareroImprimir { get; set; }

        [Property]
        public Int32? idPresupuesto { get; set; }

        [Property]
        public Int32? idPersonal { get; set; }

        [Property]
        public Int32? NoCobrarIva { get; set; }

        [Property]
        public String TextoTicket { get; set; }

        [Property]
        public String TipoDocumento { get; set; }

        [Property]
        public String ExportadoAENA { get; set; }

        [Property]
        public DateTime? fecha_reserva { get; set; }

        [Property]
        public String Hash { get; set; }

        [Property]
        public Int32? VersionFirma { get; set; }

        [Property]
        public Decimal? dto_general_linea_sin_oferta { get; set; }

        [Property]
        public Int32? numTicketFiscal { get; set; }

        [Property]
        public Int32? SerieFactura { get; set; }

        /// <summary>
        /// These three switches are plain fields without [Property], so they are not mapped to
        /// columns and start as true on every new instance.
        /// </summary>
        public bool cerrarTicketSiNoTieneLineas = true;
        public bool exportarAlGrabar = true;
        public bool liberarMesaAlExportar = true;

        #endregion

        /// <summary>
        /// Releases the waiter lock on this ticket, then the table lock this terminal holds in the
        /// back-office database. exporta_aunque_este_cerrado is only passed on to ExportarTicket.
        /// </summary>
        public void DesBloquearTicket(int deviceSerialNumber, bool exporta_aunque_este_cerrado = false)
        {
            LANTAVIASingleton.Instance.Log("Desbloqueando ticket");
           
            // A null idCamareroBloq also passes this test, because a lifted comparison of null
            // with 0 is not equal, so null is reset to 0 as well.
            if (idCamareroBloq != 0)
            {
                idCamareroBloq = 0;
                // Saving before exporting means the stored row already shows no lock when
                // ExportarTicket runs.
                Save();

                this.ExportarTicket(ID.idTPV, ID.idTicket, deviceSerialNumber, true, false, true, exporta_aunque_este_cerrado);
            }

            // This step runs whether or not the ticket itself was locked, but only when
            // ComCentral(0) returns true.
            if ( LANTAVIASingleton.Instance.ComCentral(0))
            {
                // The idTPVLock condition limits the update to a lock held by this terminal, so a
                // table locked from another TPV stays locked. The ids are concatenated directly
                // into the statement text.
                string CadSQL = "update maemes set idTPVLock=0, idCamareroLock=null, GalvoniaSNRLock=null where empresa=" + LANTAVIASingleton.Instance.Empresa + " and       restaurante=" + LANTAVIASingleton.Instance.Restaurante + " and       sala=" + idSala + " and mesa=" + idMesa + " and       idTPVLock=" + LANTAVIASingleton.Instance.TPV;

                AccesoDatos.ExecuteNonQuery(CadSQL, AccesoDatos.ConnectionStringBackOffice);
            }
        }

        /// <summary>
        /// Sets both GrupoTarifas and Tarifa to the given group and persists the header before
        /// repricing the lines.
        /// </summary>
        public void cambiaGrupoTarifasYRecalculaPrecios(int grupo_tarifas)
        {
            this.GrupoTarifas = grupo_tarifas;
            this.Tarifa = grupo_tarifas;
            this.Save();

            foreach (var linea in this.LineasTicket)
            {
                // Only lines whose pagado converts to zero, with 0 as ToFloat's fallback, are
                // repriced; a line with any paid amount keeps its current price.
                if (AccesoDatos.ToFloat(linea.pagado, 0f) == 0)
                {
                    linea.CalcularPrecio();
                }
            }
        }

        public override string ToString()
        {
            // A new record with no key yet falls back to the default type name instead of failing
            // on a null ID.
            if (this.ID == null) return base.ToString();

            return this.ID.ToString();
        }

    }
}
