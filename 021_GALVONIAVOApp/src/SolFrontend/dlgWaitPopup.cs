/*
 * Popup wait screen with only a title label. It is built from the "dlgWaitPopup" resource form,
 * and its OnLoad does nothing.
 */
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes;

namespace GALVONIA.VO.App.SolFrontend
{
	internal class dlgWaitPopup : PopupForm
	{
		Label lblTitulo;

		#region Creadora
		//Creadora de la clase
		public dlgWaitPopup(IHermesDevice device)
			: base(device) {
		}
		#endregion

		#region Gestión normal de eventos
		protected override void OnLoad() {

		}

		#endregion

		#region Obligatorias por OBLIGACION
		protected override string GetResourceFormName() {
			return "dlgWaitPopup";
		}

		#endregion // Métodos importantes para la gestión interna del objeto
	}  // End class dlgWaitPopup
}  // End Namespace
