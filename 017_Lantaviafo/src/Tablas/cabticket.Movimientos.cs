/*
 * Unlocks every open ticket still locked by the waiter linked to a handheld device. The waiter id
 * is resolved first, open tickets locked by it are queried, and each one is logged, sent to
 * kitchen printing and then unlocked. When no waiter is registered for the device, its serial
 * number is used as the waiter id.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;

namespace Lantavia.fo.Tablas
{
    public partial class cabticket : ActiveRecordBase<cabticket>
    {
        public static void InsertaMovimientoTicket(int comandero, string tipo_movimiento, int idTPV, int idTicket, int idMesa, int idMesaDestino = 0, int idCamarero = 0)
        {            
            
        }
       
        public static void desbloquearMesas(int deviceSerialNumber)
        {
            int camarero = GetCamareroComandero(deviceSerialNumber);
            // Only open tickets (cerrado=0) whose lock belongs to this waiter are selected.
            string sComandeToUnlock = "select idTPV, idTicket from cabticket where cerrado=0 and idCamareroBloq = " + camarero;
            IEnumerable<dynamic> icComandas = AccesoDatos.QueryDynamicList(sComandeToUnlock, "");
            foreach (dynamic comanda in icComandas)
            {
                string texto = "Desbloqueado el ticket " + comanda.idTPV + "-" + comanda.idTicket + " que se había quedado bloqueado por el Galvonia " + deviceSerialNumber;
                LANTAVIASingleton.Instance.Log(texto);
                cabticket cabeceraTicket = Find(comanda.idTPV, comanda.idTicket, false);
                // The kitchen print runs before the unlock, passing the resolved waiter id and the
                // device serial.
                cabeceraTicket.ImprimirCocina("volviendo_a_mapa_mesas", camarero, deviceSerialNumber);
                cabeceraTicket.DesBloquearTicket(deviceSerialNumber, false);
                LANTAVIASingleton.Instance.AnadirLog(texto, -1);
            }
        }

        private static int GetCamareroComandero(int deviceSerialNumber)
        {
            int camerero = AccesoDatos.QueryScalar<int>("select idCamarero from camareros where comandero='S' and Snr='" + deviceSerialNumber + "'", 0, "");
            // If the lookup yields 0, the serial stands in as the waiter id: serial 57 with no
            // matching row returns 57.
            if (camerero == 0) camerero = deviceSerialNumber;
            return camerero;
        }
    }

}
