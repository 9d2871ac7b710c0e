/*
 * Wait screen on a Hermes device, with a progress bar, a title and a description. Each setter
 * changes its control and then calls Device.Transmit to push the screen to the device. The title
 * and description setters transmit only when asked.
 */
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using System;

namespace GALVONIA.VO.App.SolFrontend {
	internal class dlgWait : Form {
		ProgressBar progressBar;
		Label lblTitulo;
		Label Label260;

		#region Creadora
		//Creadora de la clase
		public dlgWait(IHermesDevice device)
			: base(device) {
		}
		#endregion

		#region Gestión normal de eventos
		protected override void OnLoad() {

		}

		#endregion

		#region Métodos de ayuda
		/// <summary>
		/// Clamps the value to 0–100, so -5 shows 0 and 150 shows 100, then always transmits.
		/// </summary>
		public void setProcessBarValue(int value) {
			if (value < 0) value = 0;
			if (value > 100) value = 100;
			progressBar.Value = value;
			this.Device.Transmit();
		}

		public void hideProgressBar() {
			progressBar.Visible = false;
		}

		/// <summary>
		/// With enviar_al_mando false the text changes locally and appears on the next Transmit.
		/// </summary>
		public void setTitulo(String titulo, Boolean enviar_al_mando = false) {
			lblTitulo.Text = titulo;
			if (enviar_al_mando) this.Device.Transmit();
		}

		public void setDescription(String description, Boolean enviar_al_mando = false) {
			Label260.Text = description;
			if (enviar_al_mando) this.Device.Transmit();
		}

		#endregion

		#region Obligatorias por OBLIGACION
		protected override string GetResourceFormName() {
			return "dlgWait";
		}

		#endregion // Métodos importantes para la gestión interna del objeto
	}  // End class dlgWait
}  // End Namespace
