/*
 * Writes a menu dish's modifiers onto the menu order's ticket line: Execute passes OrderMenu's
 * LineaTicket to ModificadoresPlatoMenu.Graba with a null dish type. The bon and Plato properties
 * are not read here, and DoPrint writes nothing.
 */
using System.IO;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.POS.Kernel;
using Lantavia.fo.Tablas;
using Lantavia.fo;

namespace GALVONIA.VO.BusinessLayer.Commands
{
    internal class ModificaModificadoresPlatoMenuCommand : ICommand
    {
        public Bon bon {get;set;}
        public Order OrderMenu { get; set; }
        public Item Plato { get; set; }
        public ModificadoresPlato ModificadoresPlatoMenu { get; set; }



        public void DoPrint(StreamWriter printOutStream)
        {
            
        }

        public void Execute(object parameter)
        {
            linticket lin = OrderMenu.LineaTicket;
            ModificadoresPlatoMenu.Graba(lin, null);

        }
    }
}
