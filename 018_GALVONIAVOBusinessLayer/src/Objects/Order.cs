/*
 * Wraps a ticket line as a point-of-sale order. Assigning LineaTicket copies the line's ID and its
 * unpaid quantity, and it looks up the item and clerk from the line's ids when they are not
 * already set. Orders builds the side orders once, from the line's breakdown rows, format
 * combinations and modifiers, then caches them in _orders and fills Combinaciones, which
 * AddFormatoLineaCommand later writes back into the line. Price and total read through to the
 * bound line. getAbreviaturaGrupoCocinaOTipoPlato derives a short kitchen label from a
 * front-office parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.POS.BusinessLayer;
using System.Collections.ObjectModel;
using Lantavia.fo;
using Lantavia.fo.Tablas;
using LANTAVIA.Objetos.Distribuido.MenuRetail;
using GALVONIA.VO.BusinessLayer.Actions;
using GALVONIA.VO.BusinessLayer.Objects;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    public abstract class Order : OrderImplementationLANTAVIA, IOrder
    {
        internal Order(IMasterData masterData)
            : base(masterData)
        {
            IActionFactory factory = ActionFactory.GetFactory();
            this.Actions = factory.CreateOrderActions(this);
        }

        public Order()
        {
            IActionFactory factory = ActionFactory.GetFactory();
            this.Actions = factory.CreateOrderActions(this);
        }

        /// <summary>
        /// Combinaciones que se han de insertar en la BD al cocinar -- no son modifiers
        /// seleccionados, sino artículos hijos elegidos en la composición.
        /// Son artículos incluidos en el menú,
        /// es una lista de ParametersImplementation de PlavisEntidades.Core.eTPVParametroType
        /// </summary>
       
        public List<object> Combinaciones { get; set; }

        /// <summary>
        /// getAbreviaturaGrupoCocinaOTipoPlato reads these only when no line is bound and the value
        /// is non-zero.
        /// </summary>
        public int? TipoPlatoNuevo { get; set; }
        public int? GrupoCocinaNuevo { get; set; }


        private linticket _lineaTicket;
        public linticket LineaTicket
        {
            get { return _lineaTicket; }
            set { 
                // value must not be null, because its ID is read immediately.
                _lineaTicket = value;
                ID = _lineaTicket.ID.ToString();

                // Item and Clerk are looked up only when unset, so values assigned before binding
                // the line take priority.
                if (Item == null) Item = MapeableGalvoniaObjectFromLANTAVIAObject<Item, articulo_generico>.TryFind(value.idArticulo);
                if (Clerk == null)
                {
                    // A failed clerk lookup is logged and leaves Clerk unset instead of aborting
                    // the binding.
                    try
                    {
                        Clerk = MapeableGalvoniaObjectFromLANTAVIAObject<Clerk, camareros>.TryFind(value.idCamareroCreacion);
                    }
                    catch (Exception ex)
                    {
                        LANTAVIASingleton.Instance.Log(ex.Message);
                    }
                }

                // Quantity is the unpaid remainder: Cantidad 3 with pagado 1 gives 2. A null on
                // either side counts as 0.
                Quantity = Convert.ToSingle(value.Cantidad.GetValueOrDefault() - value.pagado.GetValueOrDefault());
            }
        }

        private Decimal? _precio;
        public Decimal? Precio
        {
            get {
                // With a line bound, the line's price wins and _precio is ignored, with a null
                // price read as 0. The setter writes both, so the value survives whether or not a
                // line is bound.
                if (_lineaTicket != null) return _lineaTicket.Precio.GetValueOrDefault();
                else return _precio;
            }
            set
            {
                if (_lineaTicket != null) _lineaTicket.Precio = value;
                _precio = value;
            }
        }

        public decimal GetTotal()
        {
            // Requires LineaTicket to be set. The unpaid quantity times the price gives the total,
            // for example (3 - 1) * 2.50 = 5.00.
            decimal total = (AccesoDatos.ToDecimal(LineaTicket.Cantidad, 0m) - (AccesoDatos.ToDecimal(LineaTicket.pagado, 0m))) * (AccesoDatos.ToDecimal(LineaTicket.Precio,0m));
            // When the ticket header's IVA is 0, the line's IVA percentage is added: 5.00 with IVA
            // 10 becomes 5.50.
            if (LineaTicket.CabTicket.IVA==0)
            {
                total += (total * AccesoDatos.ToDecimal(LineaTicket.IVA) / 100);
            }
            return total;
        }

        /// <summary>
        /// Removes the side order only from the cached list. If Orders has not been built yet,
        /// nothing happens.
        /// </summary>
        public void RemoveSideOrder(ISideOrder sideOrder)
        {
            if (this._orders != null)
                this._orders.Remove(sideOrder);
        }

        /// <summary>
        /// null means the side orders have not been built. Orders fills this once and reuses it on
        /// later reads.
        /// </summary>
        private List<IOrder> _orders = null;

        public ReadOnlyCollection<IOrder> Orders
        {
            get
            {
                // Each read wraps the same cached list in a new read-only view.
                if (_orders != null) return new ReadOnlyCollection<IOrder>(_orders);
                _orders = new List<IOrder>();

                // un ítem es un artículo genérico, de los que cuelgan los reales
                Action<Item, float, decimal, string> Add = (Item itm, float cant, decimal aumto, String textoLibre) =>
                {
                    // Each side order is created through the item's actions for this order's
                    // clerk. A result other than OK skips the entry silently. The cast below
                    // assumes the created side order is a SideOrder.
                    GALVONIA.POS.BusinessLayer.Generic.ActionResult<ISideOrder> result = this.Item.Actions.CreateSideOrder(this.Clerk);

                    if (result.State == ActionResult.ActionState.OK)
                    {
                        result.Data.Item = itm;
                        result.Data.ID = itm.ID.ToString();

                        result.Data.Parent = this;
                        result.Data.Quantity = cant;
                        ((SideOrder)result.Data).AumentoPrecio = aumto;
                        ((SideOrder)result.Data).TextoLibre = textoLibre;

                        _orders.Add(result.Data);
                    }
                };

                try
                {
                    // Reading Orders before LineaTicket is set caches an empty list, and the
                    // LineaTicket setter does not clear it.
                    if (_lineaTicket != null)
                    {
                        List<linsubticket_Desglose> listComposicion = _lineaTicket.GetLinSubTicket_Desglose();

                        // Breakdown rows take precedence. Format combinations and modifiers are
                        // read only when the line has no breakdown rows.
                        if (listComposicion.Count > 0)
                        {
                            foreach (linsubticket_Desglose composicion in listComposicion)
                            {
                                // Each breakdown row's item is found by a PLU built from the menu
                                // article and the child article. The row's quantity is used, with
                                // no price increase.
                                string plu = Objects.Item.generaPLU_ArticuloMenu(AccesoDatos.ToInt(_lineaTicket.idArticulo), composicion.ID.idArticuloGenerico);
                                Item itm = (Item)MasterData.GetItem(plu);
                                        
                                Add(itm, AccesoDatos.ToFloat(composicion.Cantidad), 0, "");
                            }
                        }
                        else
                        {
                            // A format of 0 or null means the line has no format, so only
                            // modifiers are added.
                            if (AccesoDatos.ToInt(_lineaTicket.formato) != 0)
                            {
                                formatos form = null;
                                try
                                {
                                    // The format is looked up for this article first, then with
                                    // article 0 as a fallback. A lookup error is reported and
                                    // treated as no format.
                                    form = formatos.GetFormato(AccesoDatos.ToInt(_lineaTicket.formato), AccesoDatos.ToInt(_lineaTicket.idArticulo));
                                    if (form == null) form = formatos.GetFormato(AccesoDatos.ToInt(_lineaTicket.formato), 0);

                                }
                                catch (Exception ex)
                                {
                                    LANTAVIASingleton.Instance.CtrlError(ex);
                                }
                                if (form != null)
                                {
                                    // Combinaciones is reset only when a format is found;
                                    // otherwise it keeps its earlier value.
                                    Combinaciones = new List<object>();
                                    // Only formats marked "S" read the sub-lines. Each sub-line's
                                    // child article is matched to the first combination returned,
                                    // and sub-lines with no match are skipped.
                                    if (form.PuedeCombinarse == "S")
                                    {
                                        foreach (linsubticket plato in _lineaTicket.GetLinSubTicket())
                                        {
                                            
                                            dynamic o = articulo_generico.GetCombinaciones(_lineaTicket.idArticulo.GetValueOrDefault(),0, plato.ID.idArticuloGenerico.ToString()).ToList().FirstOrDefault();
                                            if (o == null) continue;
                                            o.AumentoPrecio = plato.AumentoPrecio.GetValueOrDefault();
                                            o.Item = (Item)MasterData.GetItem(plato.ID.idArticuloGenerico.ToString());
                                            
                                            Add(o.Item,1,plato.AumentoPrecio.GetValueOrDefault(),"");
                                            
                                            Combinaciones.Add(o);

                                        }
                                    }
                                    // When no combination was produced, the format's own item
                                    // becomes the single side order, with quantity 1.
                                    if (Combinaciones.Count==0)
                                    {
                                        // si no recuperamos nada de combinaciones es que era de un solo artículo.
                                        Item itm = (Item)this.MasterData.GetItem(form.ID.ToString());
                                        Add(itm, 1, 0, "");
                        
                                    }
            
                                }
                            }
                            // Each modifier becomes a side order with quantity 1, no price
                            // increase, and its description as free text. Null modifiers are
                            // skipped.
                            foreach (linModif modif in _lineaTicket.GetLinModif())
                            {
                                Modificador modificador = modif.Modificador;

                                if (modificador != null)
                                {
                                    Item item = (Item)this.MasterData.GetItem(modificador.ID.ToString());
                                    Add(item, 1, 0, modif.Descripcion);

                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After an error, the partial list is returned once and the cache is cleared,
                    // so the next read rebuilds everything from scratch.
                    LANTAVIASingleton.Instance.CtrlError(ex);
                    List<IOrder> parcial = _orders;
                    _orders = null;
                    return new ReadOnlyCollection<IOrder>(parcial);
                }

                return new ReadOnlyCollection<IOrder>(_orders);
            }
        }

        protected IMasterData MasterData
        {
            get { return _masterData; }
        }


        /// <summary>
        /// The SeleccionPreviaTipoPlato parameter selects the source: 1 uses the dish type, 2 uses
        /// the kitchen group, and anything else returns "". The label is the description's first
        /// three characters in upper case, padded to four, so "Entrantes" becomes "ENT ". Failed
        /// lookups are swallowed and leave "".
        /// </summary>
        public string getAbreviaturaGrupoCocinaOTipoPlato()
        {
	       string abrTipoPlato = "";
		   linticket lTicket = LineaTicket ;
			
				 // si el parámetro COM.SeleccionPreviaTipoPlato == 1, coger el tipo de plato del art. genérico y convertir a abreviatura (de 3 caracteres mayúsculas).
	        if (AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.GetValor("SeleccionPreviaTipoPlato", "SOFTWARE\\LANTAVIA\\FrontOffice"),0) == 1)
		    {
                int? idTipoPlato = 0;
                // primero el de linGenericos que son los que van en casa
                if (lTicket != null) idTipoPlato = LineaTicket.Tipo_Plato;
                else if (TipoPlatoNuevo != null && TipoPlatoNuevo != 0) idTipoPlato = TipoPlatoNuevo;
                else
                {
                    if (this.Item != null)
                    {
                        try { idTipoPlato = ((Item)this.Item).getTipoPlato().idTipoPlato; }
                        catch (Exception) { }
                    }
                }
                if (idTipoPlato!=0 && idTipoPlato!=null)
                {
                    try { abrTipoPlato = new string(TipoPlatos.getTipoPlato((int)idTipoPlato).Descripcion.Take(3).ToArray()).ToUpper().PadRight(4); }
                    catch (Exception) { }
                }
		    }
		    else if (AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.GetValor("SeleccionPreviaTipoPlato", "SOFTWARE\\LANTAVIA\\FrontOffice"),0) == 2)
		    {
                int? idGrupoCocina = 0;
                if (lTicket != null) idGrupoCocina = LineaTicket.GrupoCocina;
                else if (GrupoCocinaNuevo != null && GrupoCocinaNuevo != 0) idGrupoCocina = GrupoCocinaNuevo;
                else
                {
                    if (this.Item != null)
                    {
                        // The item's own kitchen group is preferred. When it is null, the group of
                        // the item's dish type is used.
                        idGrupoCocina = ((Item)this.Item).GrupoCocina;
                        if (idGrupoCocina == null)
                        {
                            try { idGrupoCocina = ((Item)this.Item).getTipoPlato().GrupoCocina; }
                            catch (Exception) { }
                        }
                    }
                }
		        // si el parámetro COM.SeleccionPreviaTipoPlato == 2, coger el grupo de cocina y convertir a abreviatura (de 3 caracteres mayúsculas).
                if (idGrupoCocina != null && idGrupoCocina != 0)
                {
                    try { abrTipoPlato = new string(GruposCocina.getGrupoCocina((int)idGrupoCocina).Descripcion.Take(3).ToArray()).ToUpper().PadRight(4); }
                    catch (Exception) { }
                }
		    }
    return abrTipoPlato;
    }
    
    }
}
