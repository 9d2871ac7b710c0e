/*
 * Methods on cabticket that keep a table's open ticket in step between the local database and the
 * central back office, whose work mostly happens when ComCentral(deviceSerialNumber) is true.
 * EstaMesaOcupada decides whether a table is occupied by checking local open tickets, then
 * back-office ones, checking locks with VerifTicketLock and pulling tickets in with
 * ImportarTicket. ActualizaMesaComandero and ActualizaMesaRemoto record the locking waiter and
 * selection time locally and in the back-office fo_cabticket and maemes tables. The other methods
 * add automatic articles, ask the VB6 bridge for a ticket number, and look up a time-of-day
 * discount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Linq.Expressions;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;

namespace Lantavia.fo.Tablas
{
  public partial class cabticket : ActiveRecordBase<cabticket>
  {
    /// <summary>
    /// Returns true for an occupied table. With a local open ticket (cerrado 0 or 2), it returns
    /// true when the central is unreachable or still has that ticket open. Without one, it returns
    /// false when there is no central connection or no open back-office ticket. A locked table or a
    /// failed lock check throws instead of returning.
    /// </summary>
    public static bool EstaMesaOcupada(int mesa, int sala,int deviceSerialNumber)
    {
        //si en la central está cerrado el ticket, lo cerramos aqui
        cabticket cab = AccesoDatos.Query<cabticket>("select cabticket.*" +
                "From cabticket " +
                "Where idMesa = " + mesa + " And idSala=" + sala + " and       (cerrado = 0 or cerrado=2) ", "", false).FirstOrDefault();
        if (cab != null)
        {
          if (LANTAVIASingleton.Instance.ComCentral(deviceSerialNumber))
          {
            dynamic i = AccesoDatos.QueryDynamic("select cerrado from fo_cabticket " +
                            " where idEmpresa=" + LANTAVIASingleton.Instance.Empresa + " and idRestaurante=" + LANTAVIASingleton.Instance.Restaurante
                            + " and idTPV=" + cab.ID.idTPV + " and idTicket=" + cab.ID.idTicket, AccesoDatos.ConnectionStringBackOffice);

            // If the back-office lookup fails, the table is reported as occupied rather than free.
            if (!i.ok)
            {
              return true;
            }

            // The ticket is closed centrally but still open locally. It is re-imported, and
            // control then falls through to the back-office search below instead of returning.
            if (i.cerrado == 1)
            {
              // A nonzero idCamareroBloq stops the call with an exception naming that waiter.
              if (cab.idCamareroBloq.GetValueOrDefault(0) != 0) throw new Exception("Esta mesa está bloqueada por el camarero " + AccesoDatos.QueryScalar<string>("select Descripcion from camareros where idCamarero=" + cab.idCamareroBloq.GetValueOrDefault(0)));
              //esta ocupada. ¿el ticket es mio? actualizo datos.
              string txterr = "";
              if (!new cabticket().VerifTicketLock(sala, mesa, out txterr, deviceSerialNumber))
              {
                throw new Exception(txterr);
              }
              cab.ImportarTicket(cab.ID.idTPV, cab.ID.idTicket, deviceSerialNumber);
            }
            else
            {
              return true;
            }
          }
          else
          {
            return true;
          }
        }

        if (LANTAVIASingleton.Instance.ComCentral(deviceSerialNumber))
        {
          string txterr = "";
          if (!new cabticket().VerifTicketLock(sala, mesa, out txterr, deviceSerialNumber))
          {
            throw new Exception(txterr);
          }

          //hay que importar el ticket del servidor y cerrarlo aqui
          var o = AccesoDatos.QueryDynamicList("SELECT fo_cabticket.idTPV, fo_cabticket.idTicket FROM fo_cabticket " +
             "  INNER JOIN maemes ON maemes.empresa=fo_cabticket.idEmpresa AND maemes.restaurante=fo_cabticket.idRestaurante " +
             "AND maemes.sala=fo_cabticket.idSala AND maemes.mesa=fo_cabticket.idMesa " +
             " WHERE fo_cabticket.idEmpresa=" + LANTAVIASingleton.Instance.Empresa + " AND fo_cabticket.idRestaurante=" + LANTAVIASingleton.Instance.Restaurante +
             " AND maemes.sala = " + sala + " AND maemes.mesa = " + mesa + " AND fo_cabticket.Cerrado in (0,2) ", AccesoDatos.ConnectionStringBackOffice);
          // No open back-office ticket for this sala and mesa means the table is free.
          if (o.Count() == 0) return false;
          foreach (dynamic i in o)
          {
            // The lock is read from the local copy of each back-office ticket, and defaults to 0
            // when there is no local row.
            int camareroBloq=AccesoDatos.QueryScalar<int>("select cabticket.idCamareroBloq From cabticket " +
                          "Where idTPV=" + i.idTPV + " and idTicket=" + i.idTicket, 0);
            if(camareroBloq!=0) throw new Exception("Esta mesa está bloqueada por el camarero " + AccesoDatos.QueryScalar<string>("select Descripcion from camareros where idCamarero=" + camareroBloq));
            (new cabticket()).ImportarTicket(i.idTPV, i.idTicket, deviceSerialNumber);
          }              
          return true;                           
        }
        else
        {
          return false;
        }
    }
    
    /// <summary>
    /// Stores the locking waiter and selection time on the local row and mirrors them on this
    /// object. Only HoraSeleccion is pushed to the back office. A back-office failure is logged,
    /// not thrown, so the local lock stays in place.
    /// </summary>
    public void ActualizaMesaComandero(int camareroComandero,int deviceSerialNumber)
    {
      AccesoDatos.ExecuteNonQuery("update cabticket set idCamareroBloq=" + camareroComandero + 
        ",     HoraSeleccion='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
        "  where idTPV=" + ID.idTPV + " and idTicket=" + ID.idTicket);
      this.idCamareroBloq = camareroComandero;
      
      this.HoraSeleccion=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
      
      if (LANTAVIASingleton.Instance.ComCentral(deviceSerialNumber))
      {
        try
        {
          AccesoDatos.ExecuteNonQuery("update fo_cabticket set HoraSeleccion='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + 
          "' where idTicket=" + ID.idTicket + " and idTPV=" + ID.idTPV +
                  "      and idEmpresa=" + LANTAVIASingleton.Instance.Parametros.EMPRESA +
                  "      and idRestaurante=" + LANTAVIASingleton.Instance.Parametros.RESTAURANTE,
                  AccesoDatos.ConnectionStringBackOffice);
        }
        catch (Exception ex)
        {
          LANTAVIASingleton.Instance._log("Error al grabar la hora del ticket: " + ex.Message);
        } 
      }
    }
    
    public void ActualizaMesaRemoto(int deviceSerialNumber,int idCamarero)
    {
      int idTPV = 0;
      // Without a central connection, maemes is left untouched.
      if (!LANTAVIASingleton.Instance.ComCentral(deviceSerialNumber)) return;  
      // idTPVlock and idUltTPV get the configured TPV only when both ticket ids are set. For
      // example, idTicket 0 writes 0 to both while still writing idTicket 0 to the table.
      if (ID.idTicket == 0 || ID.idTPV == 0)
        idTPV = 0;
      else idTPV = AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.TPV,0);
      try
      {
        AccesoDatos.ExecuteNonQuery("update maemes set " +
            "idTicket=" + ID.idTicket + ", idTPV=" + ID.idTPV + ",     " +
            "idTPVlock=" + idTPV + ", idUltTPV=" + idTPV + ",     " +
            "idCamareroLock=" + idCamarero + ", GalvoniaSNRLock='" + deviceSerialNumber + "' " +
            "where empresa=" + LANTAVIASingleton.Instance.Parametros.EMPRESA + " and restaurante=" + LANTAVIASingleton.Instance.Parametros.RESTAURANTE +
                  "      and sala=" + idSala + " and mesa=" + idMesa,
                  AccesoDatos.ConnectionStringBackOffice);
      }
      catch (Exception ex)
      {
        // Errors are logged and swallowed, so callers continue even if maemes was not updated.
        LANTAVIASingleton.Instance._log("Error al grabar la hora del ticket: " + ex.Message);
      }
    }
    
    /// <summary>
    /// Adds one ticket line for each automatic article configured for this ticket's idPV, and does
    /// nothing when none are configured.
    /// </summary>
    public void AnadeArticulosAutomaticos()
    {
      var articulosAnadir = AccesoDatos.QueryDynamicList("SELECT idArticulo,Cantidad " +
        " FROM Art_Automaticos " +
        " INNER JOIN articulo_generico on " +
        "Art_Automaticos.idArticulo=articulo_generico.idArticuloGenerico " +
        " WHERE idPV=" + idPV,"");
      if (articulosAnadir.Count() == 0) return;
        foreach (dynamic t in articulosAnadir)
        {
          // The quantity is multiplied by Paxs when the MultCantPacks registry value is "1" and
          // Paxs is nonzero. For example, Cantidad 2 with Paxs 4 adds 8.
          float cant = (float)t.Cantidad;
          int idArticulo = (int)t.idArticulo;
          //Multiplicamos la cantidad por Paxs si el parámetro MultCantPacks=1        
          if (LANTAVIASingleton.Instance.Parametros.GetValor("MultCantPacks", @"SOFTWARE\LANTAVIA\FrontOffice") == "1"
              && Paxs.GetValueOrDefault(0)!=0) cant=cant * Paxs.Value;
          AddNuevaLineaTicket(idArticulo, cant);
        }
    }
    
    public int BuscaTicketServer(int idTicket,int deviceSerialNumber)
    {
      // The command sent to VB6 is this method's own name, "BuscaTicketServer", taken from the
      // current stack frame.
      string comando = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name;
      var inParams = new Dictionary<string, object>();
      inParams["idTicket"] = idTicket;
      inParams["GalvoniaSnr"] = deviceSerialNumber;      
      IDictionary result = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6(comando, inParams);
      // int.Parse throws if the result lacks idTicket or holds a non-numeric value.
      return int.Parse(result["idTicket"].ToString());
    }
    
    public decimal BuscaDescuentosHoras()
    {
      int diaSemana = (int)DateTime.Today.DayOfWeek;
      // DayOfWeek counts Sunday as 0, so adding 1 gives Sunday 1 through Saturday 7.
      diaSemana ++;
      // The time is compared as an HHmm number, so 14:05 becomes 1405. Ordering by idTPV
      // descending makes a row for this terminal win over a generic idTPV 0 row. The result is 0
      // when no row matches.
      decimal outRes=AccesoDatos.QueryScalar<decimal>("select Porcentaje From desc_horas " +
                        "where diasemana=" + diaSemana + " and HoraInicio<=" + DateTime.Now.ToString("HHmm") +
                        " and HoraFin>=" + DateTime.Now.ToString("HHmm") +  " and       (idTPV=" + ID.idTPV + " or idTPV=0) order by idTPV desc ", 0m, "");
      return outRes;
    }
  }


}
