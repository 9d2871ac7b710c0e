/*
 * Defines a plain command that also carries an order and a settable Bon.
 */
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Objects;
using GALVONIA.VO.BusinessLayer.Objects;
using Bon = GALVONIA.VO.BusinessLayer.Objects.Bon;

namespace GALVONIA.VO.BusinessLayer.Commands
{
    public interface IModificaLineaCommand : ICommand,IHasOrder
    {
        /// <summary>
        /// Fully qualified as the POS IBon interface, unlike the other two commands, which use the
        /// VO Bon class; it also avoids clashing with the Bon alias.
        /// </summary>
        GALVONIA.POS.BusinessLayer.IBon Bon { get; set; }
    }
}
