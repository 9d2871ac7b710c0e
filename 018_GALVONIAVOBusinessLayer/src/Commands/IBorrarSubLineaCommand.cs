/*
 * Adds an order link and a settable Bon to the POS sub-order cancel contract.
 */
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Objects;
using Bon = GALVONIA.VO.BusinessLayer.Objects.Bon;

namespace GALVONIA.VO.BusinessLayer.Commands
{
    public interface IBorrarSubLineaCommand : ICancelSubOrder, IHasOrder
    {       
        /// <summary>
        /// The alias makes this the VO-layer Bon class, matching the add command.
        /// </summary>
        Bon bon { get; set; }
    }
}
