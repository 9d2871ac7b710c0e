/*
 * Opens a table for a handheld device, or hands back the ticket already open on it, and reports
 * the outcome through a bool plus a message for the user. It checks that the session is open and
 * fills a new ticket from the shared parameters of LANTAVIASingleton. It then resolves the point
 * of sale and room from the table and checks the lock through VerifTicketLock. When the device
 * talks to a central server, it syncs local open tickets with the back office, then follows any
 * join to another ticket. Finally it either creates, numbers and saves a new ticket, or returns
 * the existing open one unless another waiter holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Newtonsoft.Json;
using Lantavia.fo.Funciones;

namespace Lantavia.fo.Tablas
{
    public partial class cabticket: ActiveRecordBase<cabticket>
    {
        /// <summary>
        /// Marca una mesa de un sala como abierta utilizando el código de empresa y de restaurante . Devuelve la clase tiquet correspondiente a la mesa 
        /// </summary>
        /// <param name="mesa">Número de mesa</param>
        /// <param name="idCamarero">Camarero que ha abierto la mesa</param>
        /// <param name="ticket">Clase ticket mesa abierta</param>
        /// <param name="mensaje_usuario">Cadena con el motivo del error en caso de que la mesa no se pueda abrir</param>
        /// <param name="paxs">Número de clientes</param>
        /// <param name="blnSoloSiEstaAbierta">Se indica "true" si queremos que se nos devuelva la mesa únicamente si la encuentra como "abierta", si no es así retorna false</param>
        /// <param name="desc_ticket">Descripción del ticket</param>
        /// <param name="grupo_tarifas">Indicamos la el número de tarifas que vamos a asignar al ticket mesa. Si lo dejamos a "0", se utilizará la tarifa por defecto de la configuración</param>
        public static bool AbrirMesa(int mesa, int idCamarero, out cabticket ticket, out string mensaje_usuario,
                                     int deviceSerialNumber, bool blnSoloSiEstaAbierta = false, int paxs = 0, string desc_ticket = "",
                                     int grupo_tarifas = 0)
        {
            // Both out parameters are assigned before any check, so every early return leaves a
            // non-null ticket (a fresh object with an empty key) and a message.
            mensaje_usuario = "";
            ticket = new cabticket();
            ticket.ID = new cabticketPk();

            ticket.idMesa = mesa;
            ticket.idCamarero = idCamarero;

            // A value of zero means the session is closed; this is checked before any database
            // access.
            if (LANTAVIASingleton.Instance.Parametros.SesionAbierta == 0)
            {
                mensaje_usuario = "El programa FrontOffice esta apagado. Enciéndalo, por favor";
                return false;
            }

            ticket.idEmpresa = AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.EMPRESA);
            ticket.idRestaurante = AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.RESTAURANTE);
            ticket.Fecha = LANTAVIASingleton.Instance.Parametros.FechaActual;
            ticket.Sesion = LANTAVIASingleton.Instance.Parametros.SesionActual;
            // idFechaReal is the machine clock as eight digits (year, month, day), independent of
            // the business date taken from Parametros.FechaActual.
            ticket.idFechaReal= System.DateTime.Now.ToString("yyyyMMdd");
            ticket.idSala = AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.SalaComanderos);
            // A zero point of sale means the device has none assigned and is rejected here. Both
            // branches below overwrite idPV with the table's own value, so this value only serves
            // as a gate.
            ticket.idPV = LANTAVIASingleton.Instance.getPuntoVentaComandero(deviceSerialNumber);


            if (ticket.idPV == 0)
            {
                mensaje_usuario = "Debe definir el punto de venta del comandero (Camarero definido como comandero)";
                return false;
            }

            // With the parameter at "0", the point of sale comes from mesas and the room from
            // tb_pv through that point of sale. Otherwise both come straight from mesas. A zero
            // scalar is treated as "not found".
            if (LANTAVIASingleton.Instance.Parametros.GalvoniaTodasMesas == "0")
            {
                int idPV = AccesoDatos.QueryScalar<int>("select idPV from mesas where idMesa = " + ticket.idMesa);
                if (idPV == 0)
                {
                    mensaje_usuario = "La mesa seleccionada no existe";
                    return false;
                }
                ticket.idPV = idPV;
                ticket.idSala = AccesoDatos.QueryScalar<int>("select sala from tb_pv where idPV=" + ticket.idPV);
                if (ticket.idSala == 0)
                {
                    mensaje_usuario = "No se encuentra la sala del Punto de Venta seleccionado";
                    return false;
                }

            }
            else
            {
                dynamic resultado_busqueda = AccesoDatos.QueryDynamic("select idPV, idSala from mesas where idMesa = " + ticket.idMesa);
                // ok is false when the table has no row in mesas.
                if (resultado_busqueda.ok)
                {
                    ticket.idPV = resultado_busqueda.idPV;
                    ticket.idSala = resultado_busqueda.idSala;
                }
                else
                {
                    mensaje_usuario = "La mesa seleccionada no existe";
                    return false;
                }

            }
             
            
            // VerifTicketLock fills mensaje_usuario itself, so a failure is returned without
            // overwriting its message.
            if (!ticket.VerifTicketLock(ticket.idSala, ticket.idMesa, out mensaje_usuario, deviceSerialNumber, idCamarero))
                return false;

            // For each local ticket still open (cerrado 0 or 2) on this table and room, the
            // back-office fo_cabticket row is read. A ticket closed there is closed locally, and a
            // ticket the server has on another table or room is moved to match. Any exception is
            // only logged, so opening the table continues.
            if (LANTAVIASingleton.Instance.ComCentral(deviceSerialNumber))
            {
                try
                {
                    IEnumerable<object> d =
                        AccesoDatos.QueryDynamicList("select idTicket,idTPV From cabticket " +
                        "Where idMesa = " + ticket.idMesa + " And idSala=" + ticket.idSala + " and       (cerrado = 0 or cerrado=2) ");
                    foreach (dynamic reg in d)
                    {
                        // These defaults leave a ticket absent from the server untouched by both
                        // updates below.
                        reg.cerrado = false;
                        reg.esta_en_servidor = false;

                        string instrucion_busqueda_dynamic = ("select cerrado, idMesa, idSala" +
                                                              " from fo_cabticket where idEmpresa=" + LANTAVIASingleton.Instance.Empresa +
                                                              " and idRestaurante=" + LANTAVIASingleton.Instance.Restaurante + " and idTicket=" +
                                                              reg.idTicket + " and idTPV=" + reg.idTPV);
                        dynamic r = AccesoDatos.QueryDynamic(instrucion_busqueda_dynamic, AccesoDatos.ConnectionStringBackOffice);
                        if (r.ok)
                        {
                            // Only 0 and 2 count as open, so a server value of 1 marks the local
                            // ticket closed, while 2 leaves it open.
                            reg.cerrado = !(r.cerrado == 0 || r.cerrado == 2);
                            reg.mesa = r.idMesa;
                            reg.sala = r.idSala;
                            reg.esta_en_servidor = true;
                        }

                        if (reg.cerrado)
                        {
                            AccesoDatos.ExecuteNonQuery("update cabticket set cerrado=1 where idTicket=" + reg.idTicket + " and idTPV=" + reg.idTPV);
                        }
                        else if (reg.esta_en_servidor)
                        {
                            // The move runs only when table or room differ, so a ticket already in
                            // place causes no update.
                            if (reg.mesa != ticket.idMesa || reg.sala != ticket.idSala)
                            {
                                AccesoDatos.ExecuteNonQuery("update cabticket  set idMesa=" + reg.mesa + ", " +
                                    "    idSala=" + reg.sala + " " + " where idTicket=" + reg.idTicket + " and idTPV=" + reg.idTPV);
                            }
                        }
                    }

                }
                catch (Exception err)
                {
                    LANTAVIASingleton.Instance._log("Error al comprobar si el ticket estaba cerrado en el servidor: " + err.Message);
                }
            }



            // An open ticket here with a nonzero idunticket and null iduncerrado is joined to
            // another ticket. The table and room are switched to that target ticket's, so the
            // lookup below finds the target rather than the joined one.
            dynamic prioridad = AccesoDatos.QueryDynamic("select cbtick.idMesa,cbtick.idSala " +
                " From cabticket  inner join cabticket as cbTick on cabTicket.idunticket=cbtick.idTicket and cabticket.iduntpv=cbtick.idtpv " +
                " where cabticket.idMesa = " + ticket.idMesa + " and cabticket.idSala=" + ticket.idSala + " And Not cabticket.idunticket = 0 And cabticket.iduncerrado Is Null ");
            if (prioridad.ok)
            {
                ticket.idSala = prioridad.idSala;
                ticket.idMesa = prioridad.idMesa;
            }

            // The same comandero waiter is used for the lock comparison and for
            // ActualizaMesaComandero in both branches.
            int camareroComandero = GetCamareroComandero(deviceSerialNumber);

            // Only the first open ticket for the table and room is used.
            cabticket cbticket =
            AccesoDatos.Query<cabticket>("select cabticket.*" +
                                          "From cabticket" +
                                          " Where idMesa = " + ticket.idMesa + " And idSala=" + ticket.idSala + " and       (cerrado = 0 or cerrado=2) ").FirstOrDefault();
            if (cbticket == null)
            {
                // With blnSoloSiEstaAbierta set, a table with no open ticket is refused instead of
                // being created.
                if (blnSoloSiEstaAbierta)
                {
                    mensaje_usuario = "Esta mesa está cerrada";
                    return false;
                }
                // A group of zero is replaced by the one BuscaGrupoTarifas finds for the point of
                // sale.
                if (grupo_tarifas == 0)
                    ticket.BuscaGrupoTarifas(ticket.idPV.GetValueOrDefault(), out grupo_tarifas);

                decimal dto = ticket.BuscaDescuentosHoras();

                // IVA becomes 0 only when the default tariff's iva column is exactly "N". Any
                // other value, including no row, gives 1.
                if (AccesoDatos.QueryScalar<string>("select tarifas.iva from tarifas" +
                                                    "    inner join GrupoTarifas on GrupoTarifas.PorDefecto=tarifas.tarifa" +
                                                    " where GrupoTarifas.Grupo=" + grupo_tarifas) == "N")
                {
                    ticket.IVA = 0;
                }
                else
                {
                    ticket.IVA = 1;
                }

                ticket.Tarifa = grupo_tarifas;
                ticket.ID.idTPV = AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.TPV);

                // The next number is the highest idTicket below 1000000 for this terminal plus
                // one. For example, a maximum of 457 gives 458.
                ticket.ID.idTicket = AccesoDatos.QueryScalar<int>("select max(idticket) as nroTicket from cabticket " +
                                                                   " where idTPV=" + ticket.ID.idTPV + " and idTicket<1000000");
                ticket.ID.idTicket++;

                // The first save stores the number before the server is asked. If the server
                // reports a higher one, the local row is deleted and saved again under it. For
                // example, local 458 and server 460 give 460, while an equal or lower server value
                // keeps 458.
                ticket.saveTicket(deviceSerialNumber);
                //revisamos si el ticket lo tiene el server
                int id_ticket = ticket.BuscaTicketServer(ticket.ID.idTicket, deviceSerialNumber);
                if (id_ticket > ticket.ID.idTicket)
                {
                    ticket.Delete();
                    ticket.ID.idTicket = id_ticket;
                    ticket.saveTicket(deviceSerialNumber);
                }
                // The remaining fields are filled after numbering and persisted by the second save
                // below.
                ticket.Cerrado = 0;
                ticket.BasIva3 = LANTAVIASingleton.Instance.Parametros.SubSesion;

                ticket.Hora = System.DateTime.Now;
                ticket.idCamarero = idCamarero;
                ticket.idCamareroCobro = idCamarero;
                ticket.Paxs = paxs;
                ticket.DescTicket = desc_ticket;
                ticket.idDivisa = LANTAVIASingleton.Instance.Parametros.Divisa;

                ticket.Prueba = 0;

                ticket.idSesionReal = LANTAVIASingleton.Instance.Parametros.SesionActual;
                ticket.idSubSesionReal = LANTAVIASingleton.Instance.Parametros.SubSesion;

                ticket.Dto = dto;

                //añadimos los articulos automaticos
                ticket.AnadeArticulosAutomaticos();

                ticket.liberarMesaAlExportar = false;

                // After the final save, the remote and device table views are updated, and a
                // mesa_abierta movement is recorded with the final ticket number.
                ticket.saveTicket(deviceSerialNumber, false);
                ticket.ActualizaMesaRemoto(deviceSerialNumber, idCamarero);
                ticket.ActualizaMesaComandero(camareroComandero, deviceSerialNumber);
                InsertaMovimientoTicket(deviceSerialNumber, tipos_movimientos_ticket.mesa_abierta, ticket.ID.idTPV,
                                        ticket.ID.idTicket, ticket.idMesa, 0, idCamarero);
            }
            else
            {
                // The table is refused only when idCamareroBloq is nonzero and differs from this
                // device's comandero waiter. For example, a lock held by 7 against comandero 3 is
                // refused, while a lock held by 3 or 0 lets the ticket through.
                if (cbticket.idCamareroBloq.GetValueOrDefault(0) != camareroComandero && cbticket.idCamareroBloq.GetValueOrDefault(0) != 0)
                {
                    mensaje_usuario = "La mesa seleccionada está siendo utilizada por el camarero " + cbticket.idCamareroBloq +
                                      " (" +
                                      AccesoDatos.QueryScalar<string>("select Descripcion from camareros where idCamarero=" +
                                                                      cbticket.idCamareroBloq) + ")";
                    // This check passes 0 rather than deviceSerialNumber. When the back office
                    // finds a non-empty logged user for the locking waiter, the message is
                    // replaced by one naming the device serial and that user.
                    if (LANTAVIASingleton.Instance.ComCentral(0))
                    {
                        string instruccion = "select cam_bloq.usuario, maecam.Snr from maecam " +
                                             "inner join maecam cam_bloq on maecam.empresa=cam_bloq.empresa and " +
                                             "                              maecam.restaurante=cam_bloq.restaurante and " +
                                             "                              maecam.GalvoniaIdCamareroLogueado=cam_bloq.codigo" +
                                             " where maecam.empresa=" + LANTAVIASingleton.Instance.Empresa +
                                             " and       maecam.restaurante=" + LANTAVIASingleton.Instance.Restaurante + " and       maecam.codigo=" +
                                             cbticket.idCamareroBloq;

                        dynamic r = AccesoDatos.QueryDynamic(instruccion, LANTAVIASingleton.Instance.GetCadenaConexionBackOffice());
                        if (r.ok)
                        {
                            if (r.usuario != "")
                            {
                                mensaje_usuario = "La mesa seleccionada está siendo utilizada en el comandero " + r.Snr + ", que está usando " + r.usuario;
                            }
                        }
                    }
                    return false;
                }
                else
                {
                    // The stored ticket replaces the fresh object, so paxs, desc_ticket and
                    // grupo_tarifas have no effect on an already open table.
                    ticket = cbticket;
                    ticket.ActualizaMesaComandero(camareroComandero, deviceSerialNumber);
                }
            }
            // True is returned both for a newly created ticket and for an existing one handed
            // back.
            return true;
        }



}
}
