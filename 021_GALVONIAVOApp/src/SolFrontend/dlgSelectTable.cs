using System.Collections.Generic;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.App.SolFrontend.Logic;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.WelraNor.Hermes.Forms;
using System;
using GALVONIA.WelraNor.Hermes;

namespace GALVONIA.VO.App.SolFrontend {
	internal class dlgSelectTable : BusinessForm , IFormLista {
		Label _lblHeader;
		Label _lblTarget;
		List _lstTables;
		Panel Panel133;
		Button Button134;
		ToggleButton ToggleButton135;
		ToggleButton ToggleButton136;
		Button Button137;

		public IClerk Clerk {
			get;
			set;
		}

		public IHermesDevice Device {
			get;
			set;
		}

		public Object Tag {
			get;
			set;
		}

		public List Lista{
			get { return _lstTables; }
		}

		public Button BotonAceptar {
			get { return Button137; }
		}

		public Button BotonCancelar {
			get { return Button134; }
		}

		public List<Object> ElementosSeleccionados {
			get;
			set;
		}

		//Instancias de esta clase
		private static Dictionary<IHermesDevice, dlgSelectTable> instancias = new Dictionary<IHermesDevice, dlgSelectTable>();


		/// <summary>
		/// Retorna si existe una instancia para el dispositivo.
		/// </summary>
		/// <param name="device"></param>
		/// <returns></returns>
		public static bool estaInstanciaCargada(IHermesDevice device) {
			return instancias.ContainsKey(device);
		}

		/// <summary>
		/// Obtiene la instancia actual en base al dispositivo. Si existe y se le indica que se cree de nuevo la destruira primero.
		/// Si no existe la creará.
		/// </summary>
		/// <param name="device"></param>
		/// <param name="destruye_instancia_si_existe"></param>
		/// <returns></returns>
		public static dlgSelectTable getInstancia(IHermesDevice device, bool destruye_instancia_si_existe = false) {
			if (instancias.ContainsKey(device)) {
				if (destruye_instancia_si_existe) {
					instancias[device].Destroy();
				}
			}
			if (!instancias.ContainsKey(device)) {
				instancias.Add(device, new dlgSelectTable(device));
			}

			return instancias[device];
		}

		/// <summary>
		/// Elimina una instancia (muy importante para evitar efectos extraños)
		/// </summary>
		/// <param name="device"></param>
		public static void eliminaInstancia(IHermesDevice device) {
			if (instancias.ContainsKey(device)) {
				instancias.Remove(device);
			}
		}

		public override void Destroy() {
			eliminaInstancia(Device);
			base.Destroy();
		}

		public void Init(IClerk clerk, string headerText, string targetText) {
			this.Clerk = clerk;
			_lblHeader.Text		= headerText;
			_lblTarget.Text		= targetText;
			Tag					= null;
		}

		//Creadora de la clase
		public dlgSelectTable(IHermesDevice device) : base(device) {
			Button134.Enabled = true;
			Button137.Enabled = true;
			this.Device = device;
		}

		//Obliga a retornar la url del xml de este objeto
		protected override string GetResourceFormName() {
			return "dlgSelectTable";
		}

		event EventHandler IFormLista.Destroying {
			add { base.Destroying += value; }
			remove { base.Destroying -= value; }
		}
	}  // End class dlgSelectTable
}  // End Namespace
