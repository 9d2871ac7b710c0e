/*
 * A COM-visible bridge that forwards named actions, each an "accion" string plus a parameter
 * dictionary, to a pool of SocketsVB6 connections. The constructor registers the instance on the
 * singleton and creates a default socket and an empty pool. addSocketVB6 admits a socket only
 * after a successful Ping. EjecutaInstruccionVB6 chooses a socket while holding a lock on the
 * pool, marks it busy, and sends after releasing the lock. When no socket is found, it runs the
 * restart callback and then raises OnNETEvent or logs, or it throws if no callback is set. Other
 * overloads take the action name from the calling method, and an async variant runs the call on a
 * Task.
 */
using System;

using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Lantavia.fo
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IWatchEventsNET))]
    [ComVisible(true)]
    public class VB6 : IVB6
    {

        /// <summary>
        /// Set through setCallbackReiniciarPrograma; it is called when no usable socket exists and
        /// is passed along with each send. While it is null, the no-socket case throws.
        /// </summary>
        Action action_reiniciar = null;
        public VB6()
        {
			// Registers this object on the singleton, so each new VB6 replaces the previous
			// registration.
			LANTAVIASingleton.Instance.VB6 = this;

            // Both properties are null in a new object, so these checks create a local socket on
            // port 8088 and an empty pool; the selection logic only walks SocketsVB6, so this
            // socket takes part only if it is also added to the pool.
            if (SocketVB6 == null) {
				SocketVB6 = new SocketsVB6(8088, "127.0.0.1");
            }

            if (SocketsVB6 == null)
            {
				SocketsVB6 = new System.Collections.ArrayList();
            }
        }

        public bool addSocketVB6(SocketsVB6 socket){
            try
            {
                Dictionary<string, object> param_test = new Dictionary<string, object>();
                socket._esperar_hasta_estar_conectado = false;
                // The socket joins the pool only if the Ping reply has an "ok" that converts to
                // true; a null reply, a false "ok", or any exception is logged and returns false.
                IDictionary resultado = socket.EnviaPeticion("Ping", param_test, null);
                if (resultado == null) throw new Exception("No se ha recibido respuesta del FrontOffice");
                if (AccesoDatos.ToBoolean(resultado["ok"], false)) {
                    lock (SocketsVB6)
                    {
                        SocketsVB6.Add(socket);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                LANTAVIASingleton.Instance.Log("ERROR: No se puede conectar con FrontOffice en " + socket.IP.ToString() + ": " + e.Message);
            }

            return false;
        }

        
        /// <summary>
        /// Handles calls from the COM side: "Prueba" returns true and any other action returns
        /// false. A null param throws, a null resultado is replaced by a new dictionary, and
        /// exceptions are logged and rethrown.
        /// </summary>
        virtual public bool EjecutaInstruccionDotNET(string accion, DiccionarioNET param, ref DiccionarioNET resultado) {
            if (param == null) throw new Exception("No se ha inicializado el objeto param");
            bool respuesta = true;

            try
            {
                if (resultado == null) resultado = new DiccionarioNET();
                switch (accion)
                {
                    case "Prueba":
                        
                        break;

                    default:
                        respuesta = false;
                        break;
                }
                return respuesta;
            }
            catch (Exception e)
            {
                Log(e.Message);
                Log(e.StackTrace);
                throw e;
            }
        }
     
        
        public void EjecutaInstruccionVB6Async(IDictionary param, Action<IDictionary> callback=null)
        {
            // Frame 1 of the stack trace is the calling method, so its name becomes the action; a
            // caller named AbrirMesa would send accion "AbrirMesa".
            string accion = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name;
            EjecutaInstruccionVB6Async(accion, param, callback);
        }

        public void EjecutaInstruccionVB6Async(string accion, IDictionary param, Action<IDictionary> callback = null)
        {
            if (LANTAVIASingleton.Instance._log != null && accion != "Log")
                LANTAVIASingleton.Instance._log("Async " + accion);
            
            // The lambda captures result and the continuation reads it after the task ends, so
            // callback receives the reply; on a fault, the error is logged and callback is not
            // called.
            IDictionary result = new Hashtable();
            Task task = new Task (() => {
                result = EjecutaInstruccionVB6(accion, param);

            });
            task.Start();
            task.ContinueWith( (x) => { 
                if (x.IsFaulted)
                {
                    LANTAVIASingleton.Instance.Log("ERROR: Async " + accion + ": " + x.Exception.GetBaseException().Message);
                    return;
                }
                if (callback != null) callback(result);
            });
        }

        public IDictionary EjecutaInstruccionVB6<T>(T param, string accion = "")
        {
            // An empty accion means the caller's method name is used; param is turned into a
            // dictionary by AccesoDatos.ToDictionary.
            if (accion == "") accion = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name;
            return EjecutaInstruccionVB6(accion, AccesoDatos.ToDictionary<T>(param));
        }

        public IDictionary EjecutaInstruccionVB6(IDictionary param)
        {
            string accion = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name;
            return EjecutaInstruccionVB6(accion, param);
        }



        public IDictionary EjecutaInstruccionVB6(string accion, IDictionary param) {


            // respuesta is returned only on the path without a socket; param_dot_net is a copy
            // made up front for OnNETEvent.
            DiccionarioNET respuesta = new DiccionarioNET();
            DiccionarioNET param_dot_net = ToDiccionarioNET(param);
      
			SocketsVB6 socket = null;

            // The whole choice of socket happens under this lock, so two threads cannot claim the
            // same idle socket; the send itself happens after the lock is released.
            lock (SocketsVB6)
            {
				int galvoniaSnr = 0;
				if (param.Contains("GalvoniaSnr"))
                {
					// The value is unboxed as int, so a GalvoniaSnr stored as another type, such
					// as long, throws InvalidCastException.
					galvoniaSnr = (int)param["GalvoniaSnr"];
				}
				
				if (galvoniaSnr != 0) {
                    try
                    {
                        // A socket already assigned to this GalvoniaSnr is reused; if it is now a
                        // zombie, the entry is removed so a new socket can be assigned below.
                        if (SocketsByGalvoniaSnr.ContainsKey(galvoniaSnr))
                        {
                            socket = SocketsByGalvoniaSnr[galvoniaSnr];
                            if (socket._zombie)
                            {
                                SocketsByGalvoniaSnr.Remove(galvoniaSnr);
                                socket = null;
                            }
                        }
                    }
                    catch (Exception e_)
                    {
                        LANTAVIASingleton.Instance.Log("Error al buscar la instancia para el galvonia " + galvoniaSnr + ": " + e_.Message);
                    }
                }

				if (socket == null) {
					// Next choice: a live, busy socket whose current request matches this action
					// and these parameters.
					foreach( SocketsVB6 socket_aux in SocketsVB6 )
					{
						if (!socket_aux._zombie && socket_aux.estaOcupado()) { 
							if (socket_aux.esMismaPeticion(accion, param))
							{
                                if (accion != "Log") LANTAVIASingleton.Instance.Log("Reaprovecho socket " + socket_aux.IP.Port);
								socket = socket_aux;
								break;
							}
						}
					}
				}

				// For a GalvoniaSnr with no socket yet, the first live, idle socket without
				// comanderos assigned is claimed and recorded, so later calls with that number go
				// to it.
				if (socket == null && galvoniaSnr !=0 ) {
					foreach( SocketsVB6 socket_aux in SocketsVB6 )
					{
						if (!socket_aux._zombie && !socket_aux._tiene_comanderos_asignados && !socket_aux.estaOcupado()) { 
							
							socket = socket_aux;
							socket._tiene_comanderos_asignados = true;
							SocketsByGalvoniaSnr.Add(galvoniaSnr, socket);
                            LANTAVIASingleton.Instance.Log("Asignada instancia " + socket.IP.Port + " al Galvonia " + galvoniaSnr);
							break;
						}
					}
					
					
				}			

				if (socket == null) {
					foreach( SocketsVB6 socket_aux in SocketsVB6 )
					{
						// Otherwise, the first live, idle socket is used.
						if (!socket_aux._zombie && !socket_aux.estaOcupado()) { 
                            if (accion != "Log") LANTAVIASingleton.Instance.Log("Uso socket libre " + socket_aux.IP.Port);
							socket = socket_aux;
							break;
						}
					}
				}

				if (socket == null ) {
					if (SocketVB6 != null) { 
						// Last resort, reached only when SocketVB6 is set: this loop has no break,
						// so it ends holding the last non-zombie socket in the pool, even if that
						// socket is busy.
						foreach( SocketsVB6 socket_aux in SocketsVB6 )
						{
							if (!socket_aux._zombie) { 
                                if (accion != "Log") LANTAVIASingleton.Instance.Log("Todos están ocupados, uso socket principal " + SocketVB6.IP.Port);
								socket = socket_aux;
							}
						}
					}
				}
				
				if (socket == null) {
                    // With no socket, the restart callback runs and execution carries on to the
                    // event or log branch below; without a callback, the call throws.
                    if (action_reiniciar != null) {
                        action_reiniciar();
                    } else {
                        throw new Exception("No hay ninguna instancia disponible");
                    }
                }
                else
                {

					// The socket is marked busy and given accion and param before the lock is
					// released, so other threads see it as taken and esMismaPeticion can compare
					// against it; param also gains an "accion" key here.
					socket._ocupado = true;
				
					param["accion"] = accion;
					socket.accion = accion;
					socket.param = param;
				}
			}
				
				
            if (socket != null) 
			{
				return socket.EnviaPeticion(accion, param, action_reiniciar);
			}
			else {
                // With no socket and no COM subscriber, the call is only logged as
                // "accion(key:value, ...)", and calls whose action is "Log" are skipped; with a
                // subscriber, OnNETEvent receives the copied parameters and can fill respuesta by
                // reference.
                if (OnNETEvent == null)
                {
					if (accion != "Log") {
						string param_txt = "";
						foreach( object param_key in param.Keys )
						{
							if (param_txt != "") param_txt+=", ";
							param_txt+=param_key+":"+param[param_key];
						}
						Console.ForegroundColor = ConsoleColor.DarkGreen;
						if (LANTAVIASingleton.Instance._log != null)
                            LANTAVIASingleton.Instance._log("EjecutaInstruccionVB6: " + accion + "(" + param_txt + ")");
						Console.ForegroundColor = ConsoleColor.White;
					}
                }
                else OnNETEvent(accion, param_dot_net, ref respuesta);

                return respuesta;
			}
                
        }
				
				
		/// <summary>
		/// Writes the text to the console and then sends it as a "Log" action.
		/// </summary>
		public void Log(string log) {
			Console.WriteLine(log);
			DiccionarioNET p_param_VB = new DiccionarioNET();
			p_param_VB.Add("Log", log);
			IDictionary RespuestaVB = this.EjecutaInstruccionVB6("Log", p_param_VB);
		}
		
		/// <summary>
		/// Sends mensaje and error as an "error" action and discards the reply.
		/// </summary>
		public void TrhowErrorVB6(string mensaje, string error) {
			DiccionarioNET p_param_VB = new DiccionarioNET();
			p_param_VB.Add("mensaje", mensaje);
			p_param_VB.Add("error", error);
			IDictionary RespuestaVB = this.EjecutaInstruccionVB6("error", p_param_VB);
		}

        private DiccionarioNET ToDiccionarioNET(IDictionary dict)
        {
            DiccionarioNET retVal = new DiccionarioNET();
            // Copies each key and its value reference into a new DiccionarioNET.
            foreach (object key in dict.Keys)
                retVal.Add(key, dict[key]);
            return retVal;
        }

        public event COMVB6Delegate OnNETEvent;
        public SocketsVB6 SocketVB6 { get; set; }

        public void setCallbackReiniciarPrograma(Action callback) {
            action_reiniciar = callback;
        }

        public ArrayList SocketsVB6 { get; set; }

        /// <summary>
        /// Maps each GalvoniaSnr to its assigned socket; EjecutaInstruccionVB6 reads and changes it
        /// only while holding the lock on SocketsVB6.
        /// </summary>
        public Dictionary<int,SocketsVB6> SocketsByGalvoniaSnr = new Dictionary<int, SocketsVB6>();
	}
}
