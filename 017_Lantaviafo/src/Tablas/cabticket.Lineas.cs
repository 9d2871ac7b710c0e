/*
 * Extends the ticket header record with rate lookup, line loading and creation, listing of open
 * tickets with reconciliation against a back-office database, lookup by identifier, and table
 * locking. Most methods build SQL text from the ticket's terminal and ticket numbers and run it
 * through AccesoDatos. That runs on the local connection, or on
 * AccesoDatos.ConnectionStringBackOffice when LANTAVIASingleton.Instance.ComCentral reports
 * central communication. LineasTicket caches the first GetLineasTicket result, and
 * AddNuevaLineaTicket appends to that cached list. GetTicketAbiertos and the numeric Find may call
 * ImportarTicket before querying locally, so the local read includes what was imported.
 */
using Castle.ActiveRecord;
using System;
using System.Collections.Generic;

using System.Linq;
using Lantavia.fo.Tablas;


namespace Lantavia.fo.Tablas
{
    public partial class cabticket : ActiveRecordBase<cabticket>
    {

        /// <summary>
        /// Tries fallbacks in order, each only while the rate is still 0: first the stored
        /// procedure for this ticket, point of sale and format. Next, the group's default rate when
        /// idFormato is 0, otherwise its rate for that format. Last, a group default again.
        /// Example: the procedure returns 0, GrupoTarifas is 0 and tb_pv gives group 3, so
        /// idFormato 5 reads form_tar for group 3 and format 5.
        /// </summary>
        public int BuscaTarifaFormatosPorTicket(int idFormato)
        {
            int tarifa = 0;

            tarifa = StoredProcedures.sp_BuscaTarifa(ID.idTicket, PuntoVenta, idFormato);
            if (tarifa == 0)
            {
                // The ticket's own group wins; the point of sale's group is used only when the
                // ticket has none.
                int grupotarifas = GrupoTarifas;
                if (grupotarifas == 0)
                {
                    grupotarifas = AccesoDatos.QueryScalar<int>("select tarifa from tb_pv where idPv=" + PuntoVenta, 0, "");
                }
                if (idFormato == 0)
                {
                    tarifa = AccesoDatos.QueryScalar<int>("select porDefecto from grupotarifas where Grupo=" + grupotarifas, 0, "");
                }
                else
                {
                    tarifa = AccesoDatos.QueryScalar<int>("select tarifa from form_tar where grupo_Tarifas=" + grupotarifas + " and formato=" + idFormato, 0, "");
                }
            }

            // This last step checks this.GrupoTarifas, not the local grupotarifas taken from
            // tb_pv. A ticket without a group therefore gets the default of the lowest-numbered
            // group.
            if (tarifa == 0)
            {
                if (this.GrupoTarifas == 0)
                {
                    tarifa = AccesoDatos.QueryScalar<int>("select top 1 GrupoTarifas.PorDefecto from GrupoTarifas order by GrupoTarifas.Grupo", 0, "");
                }
                else
                {
                    tarifa = AccesoDatos.QueryScalar<int>("select GrupoTarifas.PorDefecto from GrupoTarifas where GrupoTarifas.Grupo=" + GrupoTarifas, 0, "");

                }
            }


            return tarifa;
        }

        /// <summary>
        /// Sets only the article and the quantity (float cast to decimal), lets
        /// linticket.GetNuevaLineaTicket complete the line from this ticket, and appends the
        /// returned object. Reading LineasTicket here loads the unpaid lines on first use, so the
        /// list then holds those plus the new line.
        /// </summary>
        public linticket AddNuevaLineaTicket(int articulo, float cantidad)
        {

            linticket lin = new linticket();
            lin.idArticulo = articulo;
            lin.Cantidad = (decimal)cantidad;
            lin = linticket.GetNuevaLineaTicket(this, lin);
            LineasTicket.Add(lin);

            return lin;
        }

        /// <summary>
        /// The first get runs GetLineasTicket(true), so the cached list leaves out fully paid
        /// lines. Later gets return the same list until the setter replaces it; assigning null
        /// makes the next get reload.
        /// </summary>
        public IList<linticket> LineasTicket
        {
            get
            {
                if (_lineasTicket == null)
                    _lineasTicket = GetLineasTicket(true);
                return _lineasTicket;
            }
            set
            {
                _lineasTicket = value;
            }
        }


        public IList<linticket> GetLineasTicket(bool excluirLineasCobradas = true)
        {
            // Lines with zero quantity or marked deleted are always left out. The placeholders are
            // replaced as text with this ticket's terminal and ticket numbers.
            string consulta = @"select * from linticket l 
			 where idTicket={idTicket} 
			 and idTPV={idTPV} 
			 and Cantidad<>0 
			 and Borrado=0 
			 "; //Suprimir la línea en estado de subordinadas, para que no aparezca. Mientras el padre tendrá desde el principio cantidad 0.
            consulta = consulta.Replace("{idTPV}", ID.idTPV.ToString());
            consulta = consulta.Replace("{idTicket}", ID.idTicket.ToString());

            // Keeps lines whose paid amount differs from their quantity, with nulls counted as 0.
            // Example: quantity 2 and pagado 1 stays; quantity 2 and pagado 2 is dropped.
            if (excluirLineasCobradas)
                consulta += " and isnull(pagado,0) <> isnull(Cantidad,0) ";



            var retorno = AccesoDatos.Query<linticket>(consulta);


            return retorno;
        }

        public decimal GetImportePendienteCobro()
        {
            // Queries afresh instead of using the cached LineasTicket. An empty result sums to 0.
            return GetLineasTicket(true).Select(lin => lin.GetImportePendienteCobro()).Sum();
        }


        public static IList<cabticket> GetTicketAbiertos(int mesa = 0, bool importar = false, int deviceSerialNumber = 0)
        {
            string consulta = "";
            // This WHERE fragment (open tickets, and one table when mesa is not 0) is reused in
            // every query below. On the back office it is added as an extra join condition against
            // fo_cabticket.
            consulta = " c.Cerrado=0";
            if (mesa != 0)
                consulta += " and c.idMesa=" + mesa;

            if (importar)
            {
                // Imports each open back-office ticket whose last terminal is not this one, so the
                // local query below includes it. Any failure is logged and the local query still
                // runs.
                if (LANTAVIASingleton.Instance.ComCentral(deviceSerialNumber))
                {
                    try
                    {
                        var abiertosBS = AccesoDatos.QueryDynamicList("select c.idTPV, c.idTicket  from maemes " +
                                                              " inner join fo_cabticket c on c.idEmpresa=maemes.empresa and c.idRestaurante=maemes.restaurante and " +
                                                              "                              c.idTPV=maemes.idTPV and c.idTicket=maemes.idTicket and " + consulta +
                                                              " where maemes.empresa=" + LANTAVIASingleton.Instance.Empresa +
                                                              "      and maemes.restaurante=" + LANTAVIASingleton.Instance.Restaurante +
                                                              "      and maemes.idUltTPV!=" + LANTAVIASingleton.Instance.TPV
                                                              , AccesoDatos.ConnectionStringBackOffice);
                        foreach (var abierto in abiertosBS)
                        {
                            new cabticket().ImportarTicket(abierto.idTPV, abierto.idTicket, deviceSerialNumber);
                        }
                    }
                    catch (Exception ex)
                    {
                        LANTAVIASingleton.Instance._log("Error al buscar los tickets abiertos: " + ex.Message);
                    }
                }
            }
            // Because of the inner join with mesas, tickets whose room and table are not listed
            // there are not returned.
            var retorno = AccesoDatos.Query<cabticket>("select c.* from cabticket c" +
            " inner join mesas on c.idSala=mesas.idSala and c.idMesa=mesas.idMesa " +
            " where " + consulta);

            // Reconciliation runs whenever central communication is available, whether or not
            // importar is set.
            if (LANTAVIASingleton.Instance.ComCentral(deviceSerialNumber))
            {
                try
                {
                    if (LANTAVIASingleton.Instance._log != null)
                        LANTAVIASingleton.Instance._log("De los tickets abiertos en local, cerramos los que están cerrados en el servidor");
                    //Cerrar en local los tickets que tenga cerrados el back-office
                    string ticketsLocales = "";
                    foreach (var reg in retorno)
                    {
                        if (ticketsLocales != "")
                            ticketsLocales += ",";
                        // Builds a tuple list such as "(1,25),(2,7)" of the local open tickets, so
                        // the back office can report which of them it has closed.
                        ticketsLocales += "(" + reg.ID.idTPV + "," + reg.ID.idTicket + ")";
                    }

                    if (ticketsLocales != "")
                    {
                        string consultaCerrados = "select c.idTPV, c.idTicket from fo_cabticket c where c.idEmpresa=" + LANTAVIASingleton.Instance.Empresa +
                      "      and c.idRestaurante=" + LANTAVIASingleton.Instance.Restaurante +
                      "      and c.cerrado!=0 " +
                      "      and (idTPV, idTicket) in (" + ticketsLocales + ")";
                        var retor = AccesoDatos.QueryDynamicList(consultaCerrados, AccesoDatos.ConnectionStringBackOffice);
                        // Each ticket that is closed on the back office is closed locally, and the
                        // list is then queried again so those tickets drop out. After an error,
                        // the earlier result is returned.
                        foreach (var reg in retor)
                        {
                            string cerrar = "update cabticket set cerrado=1 where idTPV=" + reg.idTPV + " and idTicket=" + reg.idTicket;
                            LANTAVIASingleton.Instance._log("Cerrando ticket en local (" + reg.idTPV.ToString("000") + "-" + reg.idTicket.ToString("00000000") + ")");
                            AccesoDatos.ExecuteNonQuery(cerrar, "");
                        }
                        retorno = AccesoDatos.Query<cabticket>("select c.* from cabticket c" +
                        " inner join mesas on c.idSala=mesas.idSala and c.idMesa=mesas.idMesa " +
                        " where " + consulta);
                    }


                }
                catch (Exception ex)
                {
                    LANTAVIASingleton.Instance._log("Error al buscar los tickets abiertos en el servidor: " + ex.Message);
                }
            }
            return retorno;

        }

        /// <summary>
        /// Expects "idTPV:idTicket"; "3:120" finds terminal 3, ticket 120. A part that does not
        /// parse becomes 0, and a string with no colon throws at Split(...)[1]. Imports first
        /// through the default of the other overload.
        /// </summary>
        public static cabticket Find(string ID)
        {
            int idTPV = 0;
            int idTicket = 0;
            int.TryParse(ID.Split(':')[0], out idTPV);
            int.TryParse(ID.Split(':')[1], out idTicket);

            return cabticket.Find(idTPV, idTicket);


        }

        /// <summary>
        /// Imports the ticket first unless Importar is false, then reads it from local cabticket.
        /// Returns null when no row matches.
        /// </summary>
        public static cabticket Find(int idTPV, int idTicket, bool Importar = true, int deviceSerialNumber = 0)
        {
            if (Importar)
                new cabticket().ImportarTicket(idTPV, idTicket, deviceSerialNumber);

            string consulta = "select c.* from cabticket c where c.idTicket={idTicket} and c.idTPV={idTPV}";
            consulta = consulta.Replace("{idTPV}", idTPV.ToString());
            consulta = consulta.Replace("{idTicket}", idTicket.ToString());

            var retorno = AccesoDatos.Query<cabticket>(consulta);
            return retorno.FirstOrDefault();

        }

        /// <summary>
        /// Unless solo_en_servidor is set, stores the device's waiter on the local ticket and saves
        /// it. When solo_en_servidor is set, idCamareroBloq keeps its current value for the
        /// back-office write. With central communication, that write records this terminal, the
        /// waiter and the device serial as the lock on the maemes row for the ticket's room and
        /// table.
        /// </summary>
        public void BloquearTicket(int deviceSerialNumber, bool solo_en_servidor = false)
        {
            // Zero-padded label: terminal 7 and ticket 42 give "007-00000042".
            string desc = ID.idTPV.ToString("000") + "-" + ID.idTicket.ToString("00000000");
            LANTAVIASingleton.Instance.Log("BloquearTicket (" + desc + ")");
            if (!solo_en_servidor)
            {
                LANTAVIASingleton.Instance.Log("Bloqueando ticket");
                this.idCamareroBloq = GetCamareroComandero(deviceSerialNumber);
                base.Save();
            }
            if (LANTAVIASingleton.Instance.ComCentral())
            {
                // When idCamareroBloq converts to an empty string, SQL null is written instead.
                string consulta = "update maemes set idTPVLock=" + LANTAVIASingleton.Instance.TPV +
                  ",     idCamareroLock=" + (string.IsNullOrEmpty(Convert.ToString(idCamareroBloq)) ? "null" : Convert.ToString(idCamareroBloq)) +
                  ",     GalvoniaSNRLock='" + deviceSerialNumber.ToString() + "' where empresa=" + LANTAVIASingleton.Instance.Empresa + " and " +
                        "       restaurante=" + LANTAVIASingleton.Instance.Restaurante + " and " +
                        "       sala=" + idSala + " and mesa=" + idMesa;
                AccesoDatos.ExecuteNonQuery(consulta, AccesoDatos.ConnectionStringBackOffice);
            }
            LANTAVIASingleton.Instance.Log("Fin BloquearTicket");
        }


    }




}
