/*
 * Adds a menu to a ticket, or replaces one already on it, as a new ticket line with sub-lines for
 * each chosen dish. Execute checks its inputs, casts them to the concrete Bon and Order types and,
 * when editing, finds the ticket line of the menu being replaced. It then creates the new line and
 * hands both lines to addMenu. For each dish, addMenu writes a sub-line, then either a plain
 * breakdown or the dish's modifiers, and, when a supplement article is configured, a priced
 * supplement line. Kitchen-printed flags are carried over from the replaced lines. Execute must
 * run first, because it sets the ticket field that addLineaTicketSuplemento uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Commands;
using Lantavia;
using Lantavia.fo;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.POS.Kernel;
using Lantavia.fo.Tablas;
using Castle.ActiveRecord;



namespace GALVONIA.VO.BusinessLayer.Commands
{
    public class AddLineaMenuCommand : IAddOrderToBonCmd
    {

        /// <summary>
        /// Set by Execute and read by addLineaTicketSuplemento, so supplement lines are added to
        /// the same ticket as the menu line.
        /// </summary>
        cabticket ticket;

        /// <summary>
        /// The constructor is internal, so code outside this assembly obtains instances through
        /// this factory.
        /// </summary>
        public static AddLineaMenuCommand GetCommand()
        {
            AddLineaMenuCommand cmd = new AddLineaMenuCommand();
            return cmd;
        }
        internal AddLineaMenuCommand() { }

        #region ICommand Members

        public IBon Receiver { get; set; }

        public IOrder Order { get; set; }

        /// <summary>
        /// For each dish type, the chosen dishes and their quantities; addMenu skips dishes whose
        /// quantity is 0.
        /// </summary>
        public Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>> Platos { get; set; }

        /// <summary>
        /// The menu's dishes before editing, grouped by dish type; addMenu looks entries up by dish
        /// type ID.
        /// </summary>
        public Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>> PlatosIniciales { get; set; }

        /// <summary>
        /// Matched to dishes by item ID; when a dish's entry has modifiers, they are written in
        /// place of the plain breakdown.
        /// </summary>
        public Dictionary<Item, ModificadoresPlato> ModificadoresPlatosMenu { get; set; }

        /// <summary>
        /// When set and it has a ticket line, this is the menu being edited; its line is marked
        /// deleted and its quantity set to 0.
        /// </summary>
        public IBonOrder OrderOriginal { get; set; }
        
        public void Execute(object parameter)
        {
            if (Order == null)
                throw new Exception("No se ha establecido Order en AddLineaCommand");
            if (Receiver == null)
                throw new Exception("No se ha establecido Receiver en AddLineaCommand");
            if (Platos == null)
                throw new ArgumentNullException("Platos");
            if (ModificadoresPlatosMenu == null)
                throw new ArgumentNullException("ModificadoresPlatosMenu");
            // These casts throw InvalidCastException if the interfaces are backed by other types;
            // a null OrderOriginal casts to null.
            Bon bon = (Bon)Receiver;
            Order order = (Order)Order;
            Order orderOriginal = (Order)OrderOriginal;
            if (bon.Ticket == null)
                throw new ArgumentNullException("( Bon )Receiver.Ticket");
            
            this.ticket = bon.Ticket;
            if (this.ticket == null)
                this.ticket = cabticket.Find(bon.ID.ToString());

            linticket linticketOriginal = null;

            //Si estámos modificando un menú (en lugar de añadir uno nuevo) marcamos 
            //y quitamos en la lista de Bones el menú anterior
            if (orderOriginal != null && orderOriginal.LineaTicket!=null)
            {   
                // Lines are matched by comparing IDs as strings; if several lines match, the last
                // one is kept.
                foreach (Lantavia.fo.Tablas.linticket lin in this.ticket.LineasTicket)
                {
                    if(lin.ID.ToString() == orderOriginal.ID.ToString())
                        linticketOriginal = lin;
                }
            }

            // The new line is created from the item's PLU, converted with ToInt using 0 as its
            // second argument, and from the order's quantity.
            linticket linNueva = this.ticket.AddNuevaLineaTicket(Lantavia.fo.AccesoDatos.ToInt(order.Item.PLU,0), order.Quantity);
            addMenu(bon,order,orderOriginal, linticketOriginal, linNueva);
            decimal? precio = order.Precio;
            
            //Marcamos la línea como actualizada, si no, si sale es réplica de ticket  resurrecta Fase1_Datos-> Internal_Datos.Delete sobre la línea del menú
            // y ya no podrá sacarse en Fase 2
            order.Actions.CommitOrder();
            // order.LineaTicket was pointed at the new line inside addMenu, so this price is
            // applied to the new menu line.
            order.LineaTicket.CalcularPrecio(precio);
        }

        private void addMenu(Bon bon, Order order, Order orderOriginal, Lantavia.fo.Tablas.linticket linOriginal, Lantavia.fo.Tablas.linticket linNueva)
        {
            bool hayOrderOriginal = linOriginal != null;
            // Assigned before the loops because every sub-line and breakdown below is added
            // through order.LineaTicket.
            order.LineaTicket = linNueva;
           
            // When this parameter is 0, no supplement lines are made and a dish's price increase
            // stays on its own sub-line.
            int idArticuloSuplemento = Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("CodSuplementoMenus", "SOFTWARE\\LANTAVIA\\FrontOffice"),0);

            // Editing case: the new line keeps the old description, and the old line is flagged as
            // deleted with the ticket's waiter and the current time.
            if (hayOrderOriginal)
            {
                linNueva.Descripcion = linOriginal.Descripcion;
                //Marcamos y quitamos el menú anterior
                linOriginal.Borrado=1;
                linOriginal.BorradoAuto=1;
                linOriginal.CamBorradoCocina = bon.Ticket.idCamarero;
                linOriginal.idCamareroBorrado = bon.Ticket.idCamarero;
                linOriginal.HoraBorrado = DateTime.Now;
                orderOriginal.Quantity = 0;

            }

            // añadir las lineas y los ingredientes en cocina y desgloses
            foreach (var p in this.Platos)
            {
                ItemGroupTipoPlatoMenu tipoPlato = p.Key;
                var ps = p.Value;

                foreach (var platoMenu in ps)
                {
                    
                    Item plato = platoMenu.Key;
                    decimal cantidad = platoMenu.Value;
                    if (cantidad == 0)
                        continue;

                    // The first modifier entry whose item ID matches the dish, or null if there is
                    // none.
                    ModificadoresPlato modificadoresPl = ModificadoresPlatosMenu.ToList().Where(x => x.Key.ID == plato.ID).Select(x => x.Value).FirstOrDefault();
                    
                    //Sacamos el suplemento anterior, nos hará falta si cambiamos de plato
                    Dictionary<Item, decimal> dicItemCantidadInicial = PlatosIniciales.Where(pi => pi.Key.ID == tipoPlato.ID).Select(pi => pi.Value).FirstOrDefault();
                    decimal cantidadOriginal = 0;
                    if (dicItemCantidadInicial != null)
                        cantidadOriginal = dicItemCantidadInicial.Where(x => x.Key.GetIdArticuloLANTAVIA() == plato.GetIdArticuloLANTAVIA()).Select(x => x.Value).FirstOrDefault();
                 

                    decimal aumentoPrecio = plato.Escandallo.AumentoPrecio.GetValueOrDefault();
                    // Example: a dish with AumentoPrecio 2.50 and a supplement article configured
                    // gets 0 as the increase on its sub-line, plus a separate supplement line
                    // priced at 2.50; with no supplement article, the sub-line carries 2.50 and no
                    // supplement line is added.
                    if (aumentoPrecio != 0 && idArticuloSuplemento != 0)
                    {
                        //En todas las lineas de subticket se guarda aumento de precio a 0 (en la de suplemento ya se guarda el aumento de precio)
                        aumentoPrecio = 0;
                    }

                    order.LineaTicket.AddSubLinTicket(plato.Escandallo.ID.idArticuloGenerico, cantidad, 0, aumentoPrecio
                        ,false,plato.Escandallo.AumentoPrecio.GetValueOrDefault(),plato.GrupoCocina);


                    // Re-read because the variable may have been set to 0 above for the sub-line
                    // call.
                    aumentoPrecio = plato.Escandallo.AumentoPrecio.GetValueOrDefault();
                    if (aumentoPrecio != 0 && idArticuloSuplemento != 0)
                    {
                        addLineaTicketSuplemento(cantidad, plato.Escandallo.ID.idArticuloGenerico, aumentoPrecio, order.LineaTicket, linOriginal);
                    }
                    
                    // Without modifiers, a plain breakdown is written with the dish type and the
                    // dish's position; otherwise Graba writes the modifiers against the dish type.
                    bool hayModificadoresPlato = false;
                    if (modificadoresPl != null)
                        hayModificadoresPlato = modificadoresPl.HayModificadores();

                    if (!hayModificadoresPlato)
                        order.LineaTicket.AddSubLinTicket_desglose(plato.Escandallo.ID.idArticuloGenerico, tipoPlato.TipoPlato.idTipoPlato, 0, cantidad, null, plato.Escandallo.Posicion);
                    else
                    {
                        modificadoresPl.Graba(order.LineaTicket, tipoPlato.TipoPlato.idTipoPlato);
                    }
                }
                // Runs once per dish type, after that type's dishes; it does nothing when no line
                // is being replaced.
                MarcaImpresoCocina(linOriginal,linNueva);
            }

        }

        //si se ha impreso alguna linea de cocina de las que han sido modificadas
        //en la linea nueva se marca impresoCocina=1 y en la linea anterior se marca borradoCocina = 1
        //ademas, cuando se hace ImprimirBon se tiene en cuenta este estado

        private static void MarcaImpresoCocina(linticket linOriginal, linticket linNueva) 
        {
            // For each sub-line of the new line, finds the original line's sub-line with the same
            // TPV, ticket, article and menu reference, copies its ImpresoCocina, and sets
            // BorradoCocina on the original, saving both.
            if (linOriginal == null)
                return;
            List<linsubticket> currentLinSubticketList;
            // All sub-lines of the new line are re-read on each call, so sub-lines from dish types
            // already handled are processed again.
            currentLinSubticketList = Lantavia.fo.Tablas.linsubticket.GetLinSubTickets(linNueva.ID.idTPV, linNueva.ID.idTicket, linNueva.ID.idLinea, null);
         
            foreach (linsubticket lc in currentLinSubticketList)
            {
                linsubticket lcOr = linsubticket.GetLinSubTicket(linOriginal.ID.idLinea, lc.ID.idTPV, lc.ID.idTicket, lc.ID.idArticuloGenerico, lc.ID.ArtRefMenu);
                if (lcOr != null)
                {
                    lc.ImpresoCocina = lcOr.ImpresoCocina;
                    lc.Save();


                    lcOr.BorradoCocina = 1;
                    lcOr.Save();
                }

                // Breakdowns are matched in the same way, with the dish type also part of the
                // lookup.
                List<linsubticket_Desglose> linsubticket_dsgloses = lc.GetLinSubTicket_Desglose(null);
                foreach (linsubticket_Desglose d in linsubticket_dsgloses)
                {
                    linsubticket_Desglose dOr = linsubticket_Desglose.GetLinSubTicket_Desglose(linOriginal.ID.idLinea, d.ID.idTicket, d.ID.idTPV, d.ID.idArticuloGenerico, d.ID.ArtRefMenu,d.ID.Tipo_Plato,null);
                    if (dOr != null)
                    {
                        d.ImpresoCocina = dOr.ImpresoCocina;
                        d.Save();


                        dOr.BorradoCocina = 1;
                        dOr.Save();
                    }
                    
                }
            }
            


            
        }

        /// <summary>
        /// Adds a supplement line for one dish, linked to the menu line through idLineaAsociada and
        /// priced at the dish's increase. Its description is the supplement's description followed
        /// by the product's description in parentheses.
        /// </summary>
        private void addLineaTicketSuplemento(decimal cantidad, int idArticulo, decimal precio, linticket lineaMenu, linticket linMenuOriginal)
        {
            int idArticuloSuplemento = Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("CodSuplementoMenus", "SOFTWARE\\LANTAVIA\\FrontOffice"), 0);
            // Returns without adding anything when no supplement article code is configured.
            if (idArticuloSuplemento == 0)
                return;

            bool hayOrderOriginal = linMenuOriginal != null;

            Lantavia.fo.Tablas.articulo_generico asuplemento = Lantavia.fo.Tablas.articulo_generico.Find(idArticuloSuplemento);
            Lantavia.fo.Tablas.articulo_generico aproducto = Lantavia.fo.Tablas.articulo_generico.Find(idArticulo);

            // The quantity is converted to float to match AddNuevaLineaTicket.
            linticket lineaSuplemento = this.ticket.AddNuevaLineaTicket(asuplemento.idArticuloGenerico, (float)cantidad);
            lineaSuplemento.Descripcion = asuplemento.Descripcion + " (" + aproducto.Descripcion + ")";

            lineaSuplemento.idLineaAsociada = lineaMenu.ID.idLinea;
            lineaSuplemento.PermitirBorrar = 1;
            lineaSuplemento.CalcularPrecio(precio);

            if (hayOrderOriginal)
            {//Bucamos la línea de suplemento en la línea de ticket original que corresponda

                // When editing, the old supplement line is found among the original menu line's
                // associated lines by identical description, and its kitchen-printed flag is
                // copied to the new line.
                List<linticket> lineasAsociadas = linMenuOriginal.GetLinTicketAsociadas();
                linticket lineaSupAnterior = lineasAsociadas.Where(x => x.Descripcion == lineaSuplemento.Descripcion).FirstOrDefault();
                if (lineaSupAnterior != null)
                {
                    lineaSuplemento.ImpresoCocina = lineaSupAnterior.ImpresoCocina;
                    
                }

            }
        }

        /// <summary>
        /// Writes nothing to the stream.
        /// </summary>
        public void DoPrint(StreamWriter printOutStream)
        {
            
        }

        #endregion
    }
}
