/*
 * Extends the cabticket ActiveRecord entity with the charging workflow of a ticket and with
 * helpers that forward ticket operations to the VB6 bridge. Cobrar records a payment subticket
 * with one row per payment method, books the charged quantity of each line and, when no unpaid
 * lines remain, closes the ticket, logs the movement, updates the table, generates commissions and
 * may create an invoice. It then renumbers the fiscal ticket, queues the ticket for sending,
 * exports it and prints it as configured. Most helpers build a dictionary of keys and pass it to
 * VB6.EjecutaInstruccionVB6; CambiarMesa moves the ticket to another table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;

namespace Lantavia.fo.Tablas
{
	public partial class cabticket : ActiveRecordBase<cabticket>
	{
		/// <summary>
		/// Cached ticket lines; Cobrar sets it to null after changing pagado in the database.
		/// </summary>
		IList<Tablas.linticket> _lineasTicket;

		/// <summary>
		/// A null Tarifa reads as group 0.
		/// </summary>
		public int	GrupoTarifas	{ get { return Tarifa.GetValueOrDefault( 0 ); } set { Tarifa = value; } }

		/// <summary>
		/// IVA is stored as an integer flag: true is saved as 1, and null or any value other than 1
		/// reads as false.
		/// </summary>
		public bool IVAIncluido { get { return IVA.GetValueOrDefault( 0 ) == 1; } set { IVA = value ? 1 : 0; } }

		/// <summary>
		/// A null idPV reads as point of sale 0.
		/// </summary>
		public int PuntoVenta	{ get { return idPV.GetValueOrDefault(0); } set { idPV = value; } }


		/// <summary>
		/// Takes the payment methods, the device serial number and optional per-line quantities,
		/// and returns the ticket loaded again from the database.
		/// </summary>
		public cabticket Cobrar( Tablas.camareros camarero, List<Tablas.formaspago> formas_pago, int galvoniaSnr, Dictionary<Tablas.linticket, decimal> lineasCobrarAgrupadasCantidad = null, decimal cambio = 0, decimal entrega = 0, enumMetodosPago metodoPago = enumMetodosPago.Junto, int idTransaccion = 0, bool blnForzarImpresionTicketCliente = false, Func<bool> getImprimirPorBlueetoothFunc = null, Func<string, bool> imprimeTicketPorBlueetoothFunc = null )
		{
			if( camarero == null )
				throw new ArgumentNullException( "camarero" );

			// Without an explicit selection, every pending line is charged for its full
			// outstanding amount.
			if( lineasCobrarAgrupadasCantidad == null )
			{
				IList<Tablas.linticket> lineasPendientes = GetLineasTicket( true );
				lineasCobrarAgrupadasCantidad = new Dictionary<Tablas.linticket, decimal>();
				foreach( Tablas.linticket linea in lineasPendientes )
					lineasCobrarAgrupadasCantidad.Add( linea, linea.Cantidad.GetValueOrDefault() - linea.pagado.GetValueOrDefault() );
			}

			// Set only when the ticket is closed below; later it decides whether time-based
			// billing is updated.
			bool blnCerrarTicket = false;

			int contadorFormasPago = 0;
			// Keeps the first payment method; that id is later passed to ImprimirTicketCobro.
			int idFormaCobroCanal = 0;
			//CREAMOS el objeto sql

			string sql = "";

			// Sacamos el subticket activo
			int idSubTicket = AccesoDatos.QueryScalar<int>(
				"select max(idSubTicket) as SubTicket from cabCobros where idTicket="
				+ ID.idTicket + "and idTPV=" + ID.idTPV, 0 ) + 1;

			// idSubTicket is the largest subticket already charged for this ticket plus one. After
			// subtickets 1 and 2 exist, this charge becomes subticket 3 and its header stores
			// change, amount tendered and payment mode.
			StoredProcedures.sp_addCabCobros( ID.idTicket, ID.idTPV, idSubTicket, cambio, entrega, AccesoDatos.ToInt( metodoPago ) );

			foreach( Tablas.formaspago forma in formas_pago )
			{
				// Payment rows are numbered 1, 2, 3… within the subticket, in the order of
				// formas_pago.
				contadorFormasPago++;
				StoredProcedures.sp_addCobros( ID.idTicket, ID.idTPV, idSubTicket, contadorFormasPago,
					forma.idFormaPago, forma.importe, LANTAVIASingleton.Instance.Parametros.Divisa, AccesoDatos.ToInt( LANTAVIASingleton.Instance.Parametros.TPVCobro ),
					LANTAVIASingleton.Instance.Parametros.SubSesion, 0, camarero.idCamarero, idTransaccion );

				if( idFormaCobroCanal == 0 )
				{
					idFormaCobroCanal = forma.idFormaPago;
				}
			}

			// pagamos lineas (líneas seleccionadas para todas aquellas formas de pago)
			lineasCobrarAgrupadasCantidad.ToList().ForEach( x =>
			{
				// The same line quantities are booked once for the whole subticket, whatever the
				// number of payment methods.
				Tablas.linticket lt = x.Key;
				var cantidad = x.Value;
				// The LinCobros row is inserted only for a non-deleted line whose Cantidad still
				// differs from Pagado. Running this insert before the pagado update matters,
				// because a line that the update makes fully paid would then fail this filter.
				sql =
				@"insert into LinCobros ( idLinea, idTicket, idTPV, idSubTicket, Cantidad ) 
					select idLinea, idTicket, idTPV, " + idSubTicket + ", " + SqlHelper.GetSqlValorFormateado( cantidad, "NULL", false ) + @"
					from linticket 
					where not isnull(Cantidad,0)=isnull(Pagado,0) 
					and idTicket=" + ID.idTicket + " and idTPV=" + ID.idTPV + @" and idLinea=" + lt.ID.idLinea + @"
					and linticket.borrado=0";

				AccesoDatos.ExecuteNonQuery( sql );

				// Adds the charged quantity to pagado, with null as 0; pagado null plus 2 gives 2.
				sql = "update linticket set pagado=isnull(pagado,0)+" + SqlHelper.GetSqlValorFormateado( cantidad, "NULL", false ) + @" 
					where idTicket=" + ID.idTicket + @"  and idTPV=" + ID.idTPV + @"  and idLinea=" + lt.ID.idLinea + @" ";

				AccesoDatos.ExecuteNonQuery( sql );
			} );

			//Estudiar si existen más LCS pendientes
			string strTipoDocumento = EstablecerTipoDocumento( galvoniaSnr );
			// Counts the non-deleted lines whose quantity still differs from the amount paid; 0
			// means the whole ticket is settled.
			int lineasPtesPorCobrar =
				AccesoDatos.QueryScalar<int>(
				@"select count(*) as n from linticket
					 where  idTicket=" + ID.idTicket + @" 
					 and idTPV=" + ID.idTPV + @"
					 and linticket.borrado=0  
					 and isnull(linticket.cantidad,0)<>isnull(linticket.pagado,0) "
				);

			// Si quedan líneas por cobrar, dejamos el ticket abierto para futuro cobro, sino se cierra el ticket
			if( lineasPtesPorCobrar == 0 )
			{
				// Closes the ticket and stamps it with the current session, the session date and
				// the waiter who charged it.
				AccesoDatos.ExecuteNonQuery(
					@"update cabticket 
						set cerrado=1,
						Sesion=" + LANTAVIASingleton.Instance.SesionActual + @",
						fecha=" + AccesoDatos.ToStringDateSQLFormat( LANTAVIASingleton.Instance.FechaSesionActual ) + @",
						idCamareroCobro=" + camarero.idCamarero + @" 
						where idTPV=" + ID.idTPV + @" 
						and idTicket=" + ID.idTicket );
				blnCerrarTicket = true;

				// The table is recorded in the ticket movement log as closed.
				InsertaMovimientoTicket( galvoniaSnr, tipos_movimientos_ticket.mesa_cerrada, ID.idTPV, ID.idTicket, idMesa, 0, camarero.idCamarero );

				// The remote table update is made only for table ids below 9996; it passes 0 for
				// ticket and TPV together with the ticket's sala and mesa.
				if( idMesa < 9996 ) //Según código original
					ActualizaMesaRemoto( 0, 0, idSala, idMesa, galvoniaSnr, camarero );

				// Commissions are generated for the ticket using its cash drawer and the charging
				// waiter.
				GeneraCobroComisiones( ID.idTPV, ID.idTicket, AccesoDatos.ToInt( idCajon ), camarero.idCamarero );

				// An invoice is created only when the document type for this ticket is "F".
				if( strTipoDocumento == "F" )
					CrearFactura( ID.idTPV, ID.idTicket );
			}

			//Numeración de tickets fiscales
			string strNumTicketFiscal = "";
			int intNumTicketFiscal = 0;
			// Runs on every charge, partial or final; the fiscal number returned by the bridge is
			// kept in numTicketFiscal on this instance.
			RenumeraTicketFiscal( ID.idTPV, ID.idTicket, ref intNumTicketFiscal, ref strNumTicketFiscal, strTipoDocumento, true, galvoniaSnr );
			numTicketFiscal = intNumTicketFiscal;

			// Adds the ticket to PteEnviar only if it is not already there, so repeated partial
			// charges leave a single row.
			TicketPteEnviar( ID.idTicket, ID.idTPV );

			//Actualizamos contadores
			ReasignaNumeracion( ID.idTicket, ID.idTPV, galvoniaSnr );

			// Revisamos el marcado de ticket por tiempo
			if( blnCerrarTicket )
				ActualizarFacturacionPorTiempo( ID.idTicket, ID.idTPV, galvoniaSnr );

			// export del ticket automatico
			ExportarTicket( ID.idTPV, ID.idTicket, galvoniaSnr, forzar: false, export_recetas: true, export_tablaschicas: true, dbBackOffice: true );


			//Impresión automática según configuración museo
			//####
			Hashtable impresion_bluetooth = null;
			// Asked through the optional callback; without one, bluetooth output stays off.
			bool getImprimirPorBlueetooth = false;

			if( null != getImprimirPorBlueetoothFunc )
			{
				getImprimirPorBlueetooth = getImprimirPorBlueetoothFunc();
			}

			// A forced print ignores the point-of-sale setting.
			if( blnForzarImpresionTicketCliente )
			{
				//Si tenemos valor en el campo imprimir ticket forzamos la impresión
				impresion_bluetooth = (Hashtable)ImprimirTicketCobro( galvoniaSnr, idFormaCobroCanal, idSubTicket, false, getImprimirPorBlueetooth );
			}
			else
			{
				bool imprimirAutomaticoTicket = false;
				// Point-of-sale setting: "S" or "P" always print, and "A" prints only if
				// TickImpreso is null or 0. Any other value skips automatic printing.
				string strImprimirTicket = AccesoDatos.QueryScalar<string>( "select ImprimirTicket from tb_pv where idPV=" + idPV );

				if( strImprimirTicket == "S" || strImprimirTicket == "P" )
				{
					//Parametro "S" o "P" imprimimos ticket siempre
					imprimirAutomaticoTicket = true;
				}
				else if( strImprimirTicket == "A" && ( TickImpreso == null || TickImpreso == 0 ) )
				{
					//Sólo si no ha sido impreso anteriormente con 
					//el parametro "A" imprimimos el ticket
					imprimirAutomaticoTicket = true;
				}

				if( imprimirAutomaticoTicket )
				{
					impresion_bluetooth = (Hashtable)ImprimirTicketCobro( galvoniaSnr, idFormaCobroCanal, idSubTicket, false, getImprimirPorBlueetooth );
				}
			}

			//REALIZAR IMPRESION EN BLUETOOTH (si proceso)
			if( getImprimirPorBlueetooth && null != imprimeTicketPorBlueetoothFunc && null != impresion_bluetooth )
			{
				// With bluetooth on, the bridge returns the ticket text under "Texto" instead of
				// printing, and that text is passed to the caller's callback. This happens only
				// when a print call was made and a callback was given.
				string ticketTexto = (string)impresion_bluetooth[ "Texto" ];

				imprimeTicketPorBlueetoothFunc( ticketTexto );
			}
			//#####

			this._lineasTicket = null;

			// The SQL updates above do not change this object's fields (cerrado, fecha,
			// idCamareroCobro), so the record is looked up again by idTPV and idTicket.
			cabticket ret = cabticket.Find( ID.idTPV, this.ID.idTicket );
			return ret;
		}

		/// <summary>
		/// ImprimirMensajeACocina
		/// </summary>
		/// <param name="idMensaje"></param>
		public void ImprimirMensajeACocina( int idMensaje, string mensaje, int camarero, int galvoniaSnr )
		{
			// Invocamos a vb6
			var elementos = new Dictionary<string, object>();
			// Every key is read by the VB6 bridge, which receives only this dictionary.
			elementos[ "idMensaje" ] = idMensaje;
			elementos[ "Mensaje" ] = mensaje;
			elementos[ "idTicket" ] = ID.idTicket;
			elementos[ "idTPV" ] = ID.idTPV;
			elementos[ "idPV" ] = idPV;
			elementos[ "idCamarero" ] = camarero;
			elementos[ "GalvoniaSnr" ] = galvoniaSnr;
			LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( elementos );
		}

		/// <summary>
		/// ImprimirTicketTotal
		/// Impresion TOTAL desde menú FrontOffice
		/// </summary>
		/// <returns></returns>
		public IDictionary ImprimirTicketTotal( int galvoniaSnr, bool imprimir_bluetooth, int idCamarero )
		{
			// When the PermitirTicketsA0 setting is 0, a ticket with no non-deleted lines cannot
			// be printed, and an exception is thrown instead.
			if( LANTAVIASingleton.Instance.Parametros.getValorInt( "PermitirTicketsA0", "SOFTWARE\\LANTAVIA\\FrontOffice" ) == 0 )
			{
				// Comprobamos la existencia de líneas
				string sql_tt = @"select count(*) as num_lineas from linticket where idTPV=" + this.ID.idTPV
					+ @" and idTicket=" + this.ID.idTicket + @" and borrado=0";

				if( AccesoDatos.QueryScalar<int>( sql_tt ) == 0 )
					throw new Exception( "Este ticket no tiene líneas, no puedes imprimirlo." );
			}


			var elementos = new Dictionary<string, object>();
			elementos[ "idTPV" ] = this.ID.idTPV;
			elementos[ "idTicket" ] = this.ID.idTicket;
			elementos[ "idCamarero" ] = idCamarero;
			elementos[ "GalvoniaSnr" ] = galvoniaSnr;

			// Requests the ticket text in the returned dictionary instead of a physical print;
			// Cobrar reads that text under "Texto".
			if( imprimir_bluetooth )
				elementos[ "DevolverTextoEnLugarImprimir" ] = true;

			return LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( elementos );
		}

		/// <summary>
		/// ImprimirTicketCobro
		/// Impresión PARCIAL desde menú [Cobrar]
		/// </summary>
		/// <param name="idFormaPago"></param>
		/// <param name="idSubTicket"></param>
		/// <param name="blnImprimirSiempre">Por defecto ticket de cobro, forzamos que imprima ticket final</param>
		/// <returns></returns>
		public IDictionary ImprimirTicketCobro( int galvoniaSnr, int idFormaPago, int idSubTicket = 1, bool blnImprimirSiempre = false, bool imprimir_bluetooth = false )
		{
			var elementos = new Dictionary<string, object>();

			elementos[ "idTPV" ] = ID.idTPV;
			elementos[ "idTicket" ] = ID.idTicket;
			elementos[ "GalvoniaSnr" ] = galvoniaSnr;
			// A ticket with no client sends idCliente 0.
			elementos[ "idCliente" ] = idCliente.GetValueOrDefault();
			elementos[ "idFormaPago" ] = idFormaPago;
			elementos[ "idSubTicket" ] = idSubTicket;
			elementos[ "imprimirSiempre" ] = blnImprimirSiempre;

			if( imprimir_bluetooth )
				elementos[ "DevolverTextoEnLugarImprimir" ] = true;

			return LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( elementos );
		}

		/// <summary>
		/// ActualizarFacturacionPorTiempo
		/// </summary>
		/// <param name="ticket"></param>
		/// <param name="tpv"></param>
		/// <param name="deviceSerialNumber"></param>
		void ActualizarFacturacionPorTiempo( int ticket, int tpv, int deviceSerialNumber )
		{
			// Called by Cobrar only after the ticket has been closed.
			var elementos = new Dictionary<string, object>();
			elementos[ "idTPV" ] = tpv;
			elementos[ "idTicket" ] = ticket;
			elementos[ "GalvoniaSnr" ] = deviceSerialNumber;

			var resultado = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( elementos );
		}

		/// <summary>
		/// ReasignaNumeracion
		/// </summary>
		/// <param name="ticket"></param>
		/// <param name="tpv"></param>
		/// <param name="deviceSerialNumber"></param>
		public void ReasignaNumeracion( int ticket, int tpv, int deviceSerialNumber )
		{
			var elementos = new Dictionary<string, object>();
			elementos[ "idTPV" ] = tpv;
			elementos[ "idTicket" ] = ticket;
			elementos[ "GalvoniaSnr" ] = deviceSerialNumber;

			var resultado = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( elementos );
		}

		/// <summary>
		/// TicketPteEnviar
		/// </summary>
		public void TicketPteEnviar( int ticket, int tpv )
		{
			//Si no está en la tabla se mete en ella para después realizar el traspaso
			int n = AccesoDatos.QueryScalar<int>( string.Format( "select count(*) as n from PteEnviar where idTicket={0} and idTPV={1}", ticket, tpv ) );
			// Checking before inserting keeps PteEnviar at one row per ticket and TPV.
			if( n == 0 )
			{
				AccesoDatos.ExecuteNonQuery( string.Format( "INSERT INTO PteEnviar (idTicket, idTPV) values ({0}, {1})", ticket, tpv ) );
			}
		}

		/// <summary>
		/// RenumeraTicketFiscal
		/// </summary>
		/// <param name="tpv"></param>
		/// <param name="ticket"></param>
		/// <param name="numTicketFiscal"></param>
		/// <param name="strNumTicketFiscal"></param>
		/// <param name="tipoDocumento"></param>
		/// <param name="ticketNoExportadoAun"></param>
		public bool RenumeraTicketFiscal( int tpv, int ticket,
			ref int numTicketFiscal, ref string strNumTicketFiscal,
			string tipoDocumento = "", bool ticketNoExportadoAun = false, int deviceSerialNumber = 0 )
		{
			// The current fiscal numbers are sent with the request. Each ref value is overwritten
			// only if the result holds that key; otherwise the caller's value is left as it was.
			var elementos = new Dictionary<string, object>();
			elementos[ "idTPV" ] = tpv;
			elementos[ "idTicket" ] = ticket;
			elementos[ "tipoDocumento" ] = tipoDocumento;
			elementos[ "numTicketFiscal" ] = numTicketFiscal;
			elementos[ "strNumTicketFiscal" ] = strNumTicketFiscal;
			elementos[ "ticketNoExportadoAun" ] = ticketNoExportadoAun;
			elementos[ "GalvoniaSnr" ] = deviceSerialNumber;

			var resultado = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( elementos );

			if( resultado.Contains( "numTicketFiscal" ) )
				numTicketFiscal = AccesoDatos.ToInt( resultado[ "numTicketFiscal" ] );
			if( resultado.Contains( "strNumTicketFiscal" ) )
				strNumTicketFiscal = resultado[ "strNumTicketFiscal" ].ToString();

			// The return value comes from the result's "ok" entry; Cobrar ignores it.
			return AccesoDatos.ToBoolean( resultado[ "ok" ] );
		}

		/// <summary>
		/// CrearFactura
		/// </summary>
		/// <param name="tpv"></param>
		/// <param name="ticket"></param>
		/// <param name="anulacion"></param>
		public void CrearFactura( int tpv, int ticket, bool anulacion = false )
		{
			// The name of the running method, read from the stack, is sent as the instruction name
			// together with the parameters.
			string strMetodo = new StackTrace().GetFrame( 0 ).GetMethod().Name;

			var elementos = new Dictionary<string, object>();
			elementos[ "idTPV" ] = tpv;
			elementos[ "idTicket" ] = ticket;
			// The anulacion flag is sent as text ("True"/"False"), not as a bool.
			elementos[ "anulacion" ] = anulacion.ToString();

			var resultado = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( strMetodo, elementos );
		}

		/// <summary>
		/// Forwards the ticket, drawer and waiter to the bridge under this method's own name;
		/// Cobrar calls it when it closes a ticket.
		/// </summary>
		private void GeneraCobroComisiones( int tpv, int ticket, int cajon, int camarero )
		{
			string strMetodo = new StackTrace().GetFrame( 0 ).GetMethod().Name;

			var elementos = new Dictionary<string, object>();
			elementos[ "idTPV" ] = tpv;
			elementos[ "idTicket" ] = ticket;
			elementos[ "idCajon" ] = cajon;
			elementos[ "idCamarero" ] = camarero;

			var resultado = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( strMetodo, elementos );
		}

		/// <summary>
		/// ActualizaMesaRemoto
		/// </summary>
		/// <param name="ticket"></param>
		/// <param name="tpv"></param>
		/// <param name="sala"></param>
		/// <param name="mesa"></param>
		/// <param name="deviceSerialNumber"></param>
		/// <param name="camarero"></param>
		private void ActualizaMesaRemoto( int ticket, int tpv, int sala, int mesa, int deviceSerialNumber, Tablas.camareros camarero )
		{
			// Sent under this method's own name, as in CrearFactura.
			string strMetodo = new StackTrace().GetFrame( 0 ).GetMethod().Name;

			var elementos = new Dictionary<string, object>();
			elementos[ "idTPV" ] = tpv;
			elementos[ "idTicket" ] = ticket;
			elementos[ "idSala" ] = sala;
			elementos[ "idMesa" ] = mesa;
			elementos[ "GalvoniaSnr" ] = deviceSerialNumber;
			elementos[ "idCamarero" ] = camarero.idCamarero;

			var resultado = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( strMetodo, elementos );
		}

		/// <summary>
		/// EstablecerTipoDocumento()
		/// Factura/Ticket
		/// </summary>
		/// <returns></returns>
		public string EstablecerTipoDocumento( int deviceSerialNumber )
		{
			// Asks the bridge for the document type of this ticket; Cobrar compares the answer
			// with "F".
			string strMetodo = new StackTrace().GetFrame( 0 ).GetMethod().Name;

			var elementos = new Dictionary<string, object>();
			elementos[ "idTPV" ] = ID.idTPV;
			elementos[ "idTicket" ] = ID.idTicket;
			elementos[ "GalvoniaSnr" ] = deviceSerialNumber;

			var resultado = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6( strMetodo, elementos );

			// A result without TipoDocumento yields "", which Cobrar treats as no invoice.
			if( resultado.Contains( "TipoDocumento" ) )
				return resultado[ "TipoDocumento" ].ToString();

			return "";
		}

		/// <summary>
		/// CambiarMesa
		/// </summary>
		/// <returns></returns>
		public bool CambiarMesa( int idMesaNueva, out string mensaje, int deviceSerialNumber = 0 )
		{
			// Moving to the same table succeeds without changing anything.
			mensaje = "";
			if( idMesaNueva == idMesa )
				return true;

			// comprobamos si está ocupada la orden (sólo activo válido en local)
			dynamic ocupacion = AccesoDatos.QueryDynamic( @"select count(*) as n From cabticket Where idMesa = " + idMesaNueva + @" and 
					(cerrado = 0 or cerrado=2) " );
			// The change is refused only when the query succeeds and finds an open ticket (cerrado
			// 0 or 2) on the target table. If the query fails, the move goes ahead.
			if( ocupacion.ok == true && ocupacion.n > 0 )
			{
				mensaje = "La mesa " + idMesaNueva + " está ocupada";
				return false;
			}

			int idSalaNueva = AccesoDatos.QueryScalar<int>( "select idSala from mesas where idMesa=" + idMesaNueva );

			// With central communication on, the back-office table row of the old table is cleared
			// (TPV and ticket 0) and the new one is assigned this ticket. This must run before
			// idSala and idMesa are overwritten, since the first update uses the old values.
			if( LANTAVIASingleton.Instance.ComCentral( deviceSerialNumber ) )
			{
				string sqlUpdateMesa = " update maemes set idTPV={0}, idTicket={1} \r\n" +
				" WHERE empresa={2} AND restaurante={3} AND sala={4} AND mesa={5}";

				AccesoDatos.ExecuteNonQuery( string.Format( sqlUpdateMesa, 0, 0, LANTAVIASingleton.Instance.Empresa, LANTAVIASingleton.Instance.Restaurante, idSala, idMesa ), AccesoDatos.ConnectionStringBackOffice );
				AccesoDatos.ExecuteNonQuery( string.Format( sqlUpdateMesa, ID.idTPV, ID.idTicket, LANTAVIASingleton.Instance.Empresa, LANTAVIASingleton.Instance.Restaurante, idSalaNueva, idMesaNueva ), AccesoDatos.ConnectionStringBackOffice );
			}

			// The old table id is kept for the movement log before the fields are replaced and
			// saved.
			int idMesaAntigua = idMesa;
			idSala = idSalaNueva;
			idMesa = idMesaNueva;
			Save();

			// The movement is logged with serial 99999 and waiter 0, not with deviceSerialNumber.
			InsertaMovimientoTicket( 99999, tipos_movimientos_ticket.mesa_cambiada, ID.idTPV, ID.idTicket, idMesaAntigua, idMesaNueva, 0 );

			// The export is forced, so the moved ticket is sent again with its new table.
			ExportarTicket( ID.idTPV, ID.idTicket, deviceSerialNumber, forzar: true, export_tablaschicas: false );

			return true;
		}
	}
}
