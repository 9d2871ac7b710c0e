#region Using Directives

using Castle.ActiveRecord;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Diagnostics;


#endregion

namespace Lantavia.fo.Tablas
{
    public partial class cabticket : ActiveRecordBase<cabticket>
    {
        #region Métodos


        public void saveTicket(int deviceSerialNumber, bool solo_grabar_cabticket = false)
        {
            if (solo_grabar_cabticket == true)
            {
                base.Save();
            }
            else
            {

                //Primero hay que grabar las lineas del ticket, pues esperamos que en cabticket aparezca la suma bien sumada.
                int contadorLinea = 0;

                foreach (linticket lt in LineasTicket)
                {
                    if (lt.EsLineaNueva)
                    {
                        if (contadorLinea == 0)
                            contadorLinea = AccesoDatos.QueryScalar<int>(
                                "select max(idLinea) from linticket where idTPV=" + ID.idTPV + " and idTicket=" + ID.idTicket);

                        contadorLinea++;
                        lt.ID.idLinea = contadorLinea;

                        TickImpreso = 0;
                        lt.EsLineaNueva = false;
                    }

                    lt.Save();
                }

                foreach (linticket lt in LineasTicket)
                {
                    if (lt.Borrado == 1)
                    {
                        foreach (linticket lt_ in lt.GetLinTicketAsociadas())
                        {
                            lt_.Borrado = 1;
                            lt_.Save();
                        }
                    }
                }

                base.Save();

                if (exportarAlGrabar)
                {
                    ExportarTicket(this.ID.idTPV, this.ID.idTicket, deviceSerialNumber, true, false, liberarMesaAlExportar);
                }
            }
        }


        public override void Save()
        {
            saveTicket(0);
        }

        /// <summary>
        /// Lanza las impresoras de cocina del ticket
        /// </summary>
        /// <param name="evento">Tipo de evento que se imprime</param>
        public void ImprimirCocina(string evento, int _idCamarero, int galvoniaSnr)
        {            
            Dictionary<string, object> ps = new Dictionary<string, object>();

            ps["idTPV"] = ID.idTPV;
            ps["idTicket"] = ID.idTicket;
            ps["idCamarero"] = _idCamarero;
            ps["evento"] = evento;
            //-------------------
            //este parámetro no lo usa VB, pero C# lo necesita
            ps["GalvoniaSnr"] = galvoniaSnr;
            //-------------------
            if (AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.GetValor("GalvoniaUsarSiemprePVSecundario", @"SOFTWARE\LANTAVIA\FrontOffice"), 0) == 1)
            {
                ps["forzar_usar_pv_secundario"] = "S";
            }
            //------------------

            //No importamos nada, porque ya se ha hecho cuando se ha generado el ticket
            LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6(ps);

            _lineasTicket = null;
        }

        /// <summary>
        /// Importar el ticket idTPV-IdTicket a la aplicación FO.
        /// </summary>
        /// <param name="idTPV">Punto de venta</param>
        /// <param name="idTicket">Ticket</param>
        public void ImportarTicket(int idTPV, int idTicket,int deviceSerialNumber)
        {
            string methodName = new StackTrace().GetFrame(0).GetMethod().Name;
            Dictionary<string, object> ps = new Dictionary<string, object>();

            ps["idTPV"] = idTPV;
            ps["idTicket"] = idTicket;
            //-------------------
            //este parámetro no lo usa VB, pero C# lo necesita
            ps["GalvoniaSnr"] = deviceSerialNumber;
            //-------------------
            LANTAVIASingleton.Instance.Log("Importando ticket " + idTPV.ToString("000") + "-" + idTicket.ToString("00000000"));
            LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6(methodName, ps);
            LANTAVIASingleton.Instance.Log("Fin Importando ticket " + idTPV.ToString("000") + "-" + idTicket.ToString("00000000"));
        }

        /// <summary>
        /// Exporta el ticket idTPV-Ticket a Back Office.
        /// </summary>
        /// <param name="idTPV">Punto de Venta</param>
        /// <param name="idTicket">Número de Ticket</param>
        public void ExportarTicket(int idTPV, int idTicket, int deviceSerialNumber, bool async = false, bool restar_stock = false, bool liberar_mesa = true, bool exporta_aunque_este_cerrado = false, bool forzar = false, bool export_recetas = false, bool export_tablaschicas = true, bool dbBackOffice = true)
        {
            string strTicket = idTPV.ToString("000") + "-" + idTicket.ToString("00000000");

            if (!exporta_aunque_este_cerrado && !forzar)
            {
                //la mesa ya estaba cerrada y no había nada que cobrar
                //el cobrarTicket devuelve el ticket original cerrado por el servidor, 
                //que devolvería error si le ponemos algo mas         
                string q = "select cerrado from fo_cabticket where idEmpresa=" + LANTAVIASingleton.Instance.Empresa
                          +" and       idRestaurante=" + LANTAVIASingleton.Instance.Restaurante
                          +" and       idTPV=" + idTPV
                          +" and       idTicket=" + idTicket;

                if (AccesoDatos.QueryScalar<int>(q, 0, AccesoDatos.ConnectionStringBackOffice) == 1)
                {                                        
                    LANTAVIASingleton.Instance.Log("Ticket " + strTicket + " cerrado en el servidor. SNR: " + deviceSerialNumber);
                    LANTAVIASingleton.Instance.Log(q);
                    throw new Exception("¡Este ticket (" + strTicket + ") ya está cerrado en el servidor! Apaga y enciende de nuevo el terminal, por favor.");
                }  
            }

            Dictionary<string, object> ps = new Dictionary<string, object>();

            ps["idTPV"] = idTPV;
            ps["idTicket"] = idTicket;
            ps["restar_stock"] = restar_stock;
            //-------------------
            //este parámetro no lo usa VB, pero C# lo necesita
            ps["GalvoniaSnr"] = deviceSerialNumber;
            ps["liberar_mesa"] = liberar_mesa ? "S" : "N";
            ps["export_recetas"] = export_recetas ? "S" : "N";
            ps["export_tablaschicas"] = export_tablaschicas ? "S" : "N";
            ps["dbBackOffice"] = dbBackOffice ? "S" : "N";
            //-------------------

            LANTAVIASingleton.Instance.Log("Exportando ticket " + strTicket);

            LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6(ps);
            
            LANTAVIASingleton.Instance.Log("Fin Exportando ticket " + strTicket);
        }

        public bool VerifTicketLock(int idSala, int idMesa, out string mensaje, int deviceSerialNumber, int idCamarero = 0)
        {
            Dictionary<string, object> ps = new Dictionary<string, object>();

            ps["idSala"] = idSala;
            ps["idMesa"] = idMesa;
            //-------------------
            //este parámetro no lo usa VB, pero C# lo necesita
            ps["GalvoniaSnr"] = deviceSerialNumber;
            ps["idCamarero"] = idCamarero;
            //-------------------
            IDictionary dicts = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6(ps);
            mensaje = "";

            if (dicts == null)
                return false;

            if (dicts.Contains("mensaje"))
                mensaje = dicts["mensaje"].ToString();

            if  (dicts.Contains("ok"))
            if (AccesoDatos.ToBoolean( dicts["ok"],false) )
                return true;

            return false;
        }

        /// <summary>
        /// Función para buscar grupo de tarifas 
        /// </summary>
        /// <param name="idPV">Algun parámetro</param>
        /// <returns>int</returns>
        public int BuscaGrupoTarifas(int idPV, out int idGrupoTarifa)
        {
            int tarifa = 0;
            int tarifaFestivo = 0;
            idGrupoTarifa = 0;

            //Independientemente del grupo de tarifas que se haya seleccionado para el PV y si es día festivo o no,  
            //puede haber intervalos de horas en el que otras tarifas sean las adecuadas.
            //Por tanto:
            //1. Obtenemos la hora actual
            //2. Buscamos qué grupo de tarifas tiene rangos que encajan con esa hora

            //3. si no hay resultados en los pasos anteriores entonces buscamos el grupo de tarifas para la PV.

            string q = "select tarifa, TarifaFestivos, Grupo from tb_pv inner join grupotarifas on tb_pv.tarifa=grupotarifas.Grupo where idPv=" + idPV;

            dynamic r1 = AccesoDatos.QueryDynamic(q);

            if (r1.ok)
            {
                tarifa = (int)r1.tarifa;
                tarifaFestivo = (int)r1.TarifaFestivos;
                idGrupoTarifa = (int)r1.Grupo;
            }

            //los dias de la semana en base de datos son de 1 a 7, y C# empieza en domingo, que nos da el valor de 0, lo que cambiamos al final de la semana
            int diaDeLaSemana = (int)DateTime.Today.DayOfWeek;
            if (diaDeLaSemana == 0)
            {
                diaDeLaSemana = 7;
            }
            if (tarifaFestivo != 0)
            {
                //vemos si el dia es festivo
                q = "select Festivo from Calendario where Fecha=" + AccesoDatos.ToStringDateSQLFormat(LANTAVIASingleton.Instance.FechaSesionActual, true, "-");

                r1 = AccesoDatos.QueryDynamic(q);
                if (r1.ok == true)
                {
                    if (r1.Festivo == "S")
                    {
                        tarifa = tarifaFestivo;
                        idGrupoTarifa = tarifaFestivo;
                        diaDeLaSemana = 8;
                    }
                }
            }

            //buscar grupo en rango de horas
            q = "select PorDefecto, Grupo From grupotarifas left join grupotarifashoras on grupotarifas.grupo=grupotarifashoras.grupotarifa"
                + " where diasemana=" + diaDeLaSemana + " and HoraInicio<=" + DateTime.Now.ToString("HHmm") + "      and HoraFin>=" + DateTime.Now.ToString("HHmm")
                + " and       (pv=" + idPV + " or pv=0) order by pv desc";

            dynamic r2 = AccesoDatos.QueryDynamic(q);
            if (r2.ok == true)
            {
                tarifa = (int)r2.PorDefecto;
                idGrupoTarifa = (int)r2.Grupo;
            }

            if (idGrupoTarifa == 0)
            {
                q = "select tarifa, Grupo from tb_pv inner join grupotarifas on tb_pv.tarifa=grupotarifas.Grupo where idPv=" + idPV;

                r1 = AccesoDatos.QueryDynamic(q);
                if (r1.ok)
                {
                    tarifa = (int)r1.tarifa;
                    idGrupoTarifa = (int)r1.Grupo;
                }
            }

            return tarifa;
        }


        #endregion //Métodos
    }
}
