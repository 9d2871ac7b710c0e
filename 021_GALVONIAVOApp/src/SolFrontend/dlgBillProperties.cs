/*
 * Declares a device-bound BusinessForm whose only behaviour is returning "dlgBillProperties" as
 * the name of its resource layout; its OnLoad body is empty.
 */
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.VO.App.SolFrontend.HermesAdapter;
using GALVONIA.VO.App.SolFrontend.Logic;

namespace GALVONIA.VO.App.SolFrontend
{
    class dlgBillProperties : BusinessForm
    {
        private Label _lblHeader;

        public dlgBillProperties(IHermesDevice device)
            : base(device)
        {
        }

        protected void OnLoad()
        {
        }

        protected override string GetResourceFormName()
        {
            return "dlgBillProperties";
        }
    }
}
