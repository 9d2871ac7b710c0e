/*
 * Maps one row of the "linticket" table, a ticket line, as an ActiveRecord entity keyed by TPV,
 * ticket and line number, and gathers the operations done on that line: reading and writing its
 * sub-lines, kitchen breakdown rows and modifiers, pricing it and deciding whether it may be
 * deleted. Most reads build SQL from the three key values of ID and go through AccesoDatos, while
 * inserts go through StoredProcedures and some decisions are handed to the VB6 layer as a
 * dictionary of named values. The header (CabTicket) and the article (Articulo) are loaded lazily
 * and cached on the instance, so ID and idArticulo must be set before either is read. A new line
 * is built with GetNuevaLineaTicket, which numbers it, fills defaults and prices it through
 * CalcularPrecio, but does not insert it.
 */
using Disponibilidad;
using LANTAVIAInfoBox;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;

#pragma warning disable 1591

namespace Lantavia.fo.Tablas
{
    ///<summary>
    /// Clase que gestiona las tablas "linticket"
    ///</summary>
    ///<remarks>
    ///NOTA: Las clases basadas en tablas de Lantavia deben de iniciarse con minúsculas para ser coherentes con las clases VB6, A MENOS que el objetivo sea crear una clase Factory, en ese caso también se debe de empezar por mayúsculas.
    ///</remarks>
    [ActiveRecord("linticket")]
    public class linticket : ActiveRecordBase<linticket>
    {
        /// <summary>
        /// Returns the sub-lines of this line as untyped objects, delegating to the stored
        /// procedure with the line's ticket, TPV and line number.
        /// </summary>
        public List<object> GetSubLineas()
        {
            return StoredProcedures.sp_ListSubTicket(
                this.ID.idTicket,
                this.ID.idTPV,
                this.ID.idLinea);
        }

        /// <summary>
        /// Each optional filter left null is simply not added to the WHERE clause, so calling with
        /// no arguments returns every breakdown row of this line.
        /// </summary>
        public List<linsubticket_Desglose> GetLinSubTicket_Desglose(
        int? idArticuloGenerico = null,
        int? idGrupo = null,
        int? artRefMenu = null,
        int? tipoPlato = null
        )
        {
            // The base query always restricts to this line's composite key; the optional filters
            // below are appended as extra AND conditions.
            string sq = @"select * from linsubticket_Desglose " +
                                " where idLinea=" + ID.idLinea +
                                " and idTicket=" + ID.idTicket +
                                " and idTPV=" + ID.idTPV;
            if (idArticuloGenerico.HasValue)
                sq += " and idArticuloGenerico=" + idArticuloGenerico;
            if (idGrupo.HasValue)
                sq += " and idGrupo=" + idGrupo;
            if (artRefMenu.HasValue)
                sq += " and ArtRefMenu=" + artRefMenu;
            if (tipoPlato.HasValue)
                sq += " and Tipo_Plato=" + tipoPlato;
            return AccesoDatos.Query<linsubticket_Desglose>(sq, "", false);
        }

        /// <summary>
        /// Same pattern as GetLinSubTicket_Desglose but on linsubticket, with only the article and
        /// menu-reference filters available.
        /// </summary>
        public List<linsubticket> GetLinSubTicket(
            int? idArticuloGenerico = null,
            int? ArtRefMenu = null)
        {
            string sq = @"select * from linsubticket " +
                " where idLinea=" + ID.idLinea +
                " and idTicket=" + ID.idTicket +
                " and idTPV=" + ID.idTPV;
            if (idArticuloGenerico.HasValue)
                sq += " and idArticuloGenerico=" + idArticuloGenerico;
            if (ArtRefMenu.HasValue)
                sq += " and ArtRefMenu=" + ArtRefMenu;
            return AccesoDatos.Query<linsubticket>(sq, "", false);
        }

        /// <summary>
        /// Reads every linmodif row attached to this line, filtered only by the line's composite
        /// key.
        /// </summary>
        public List<linModif> GetLinModif()
        {
            string sq = @"select * from linmodif " +
                " where idTicket=" + ID.idTicket +
                " and idTPV=" + ID.idTPV +
                " and idLinea=" + ID.idLinea;
            return AccesoDatos.Query<linModif>(sq, "", false);
        }

        /// <summary>
        /// Devuelve el importe pendiente de cobrar
        /// </summary>
        /// <returns></returns>
        public decimal GetImportePendienteCobro()
        {
            // Example: Cantidad 3, pagado 1, Precio 2.5 gives (3 - 1) * 2.5 = 5; any null field
            // counts as 0, so a line with no price yields 0.
            decimal r = ((this.Cantidad ?? 0) - (this.pagado ?? 0)) * (this.Precio ?? 0);
            return r;
        }

        /// <summary>
        /// Borra el modificador pasado por parámetro
        /// </summary>
        /// <param name="modificador"></param>
        /// <returns></returns>
        public linticket BorraModificador(
            Modificador modificador,
            bool borrarLinSubTicket = true)
        {
            // Only the first linmodif row matching this line and the modifier's id is taken; if
            // there is none, nothing is deleted and the method goes on.
            linModif linModif = linModif.GetLinModif(
                idTicket: this.ID.idTicket,
                idTPV: this.ID.idTPV,
                idLinea: this.ID.idLinea,
                idModificador: modificador.ID.idModificador).FirstOrDefault();

            if (linModif != null)
                linModif.Delete();

            // With borrarLinSubTicket set, every sub-line whose generic article equals this line's
            // own article is deleted, not only those tied to the modifier.
            if (borrarLinSubTicket)
            {
                List<linsubticket> LinSubTicket =
                    this.GetLinSubTicket(idArticuloGenerico: this.idArticulo.ToInt());
                foreach (linsubticket lin in LinSubTicket)
                    lin.Delete();
            }

            // Returns the same instance so calls can be chained.
            return this;
        }

        /// <summary>
        /// Inserta un modificador para la línea
        /// </summary>
        /// <param name="modificador"></param>
        /// <param name="idSubLinea">Id de modificador Grupo?</param>
        /// <param name="idGrupo"></param>
        /// <param name="_idArticulo"></param>
        /// <param name="artRefMenu"></param>
        /// <param name="_idTipoPlato"></param>
        /// <returns></returns>
        public linticket InsertaModificador(
            Modificador modificador,
            int idSubLinea = 0,
            int idGrupo = 0,
            int idOrden = 0,
            int? _idArticulo = null,
            int artRefMenu = 0,
            int _idTipoPlato = 0,
            string _descripcion = "",
            int _idGrupoModificadores = 0)
        {
            // A missing article defaults to the line's own article (0 if that is also null), and
            // an empty description defaults to the modifier's description.
            if (!_idArticulo.HasValue) _idArticulo = this.idArticulo ?? 0;
            if (String.IsNullOrEmpty(_descripcion)) _descripcion = modificador.Descripcion;

            StoredProcedures.sp_InsertLinModif(
                this.ID.idTicket,
                this.ID.idTPV,
                this.ID.idLinea,
                idSubLinea,
                _idArticulo ?? 0,
                artRefMenu,
                modificador.ID.idModificador,
                idOrden,
                _descripcion,
                idGrupo,
                _idTipoPlato,
                (_idGrupoModificadores == 0 ? modificador.ID.idGrupo : _idGrupoModificadores)
                );

            // After the linmodif row is inserted, the VB6 layer is asked to add any articles tied
            // to the modifier, using the same artRefMenu.
            this.AnadirArtAsociadoModificador(modificador, artRefMenu);

            return this;
        }

        /// <summary>
        /// Se analiza si el modificador está asociado a artículos. Si es así se actualiza la tabla INSUBTICKET, y la tabla linsubticket_desglose
        /// </summary>
        /// <param name="modificador"></param>
        public void AnadirArtAsociadoModificador(Modificador modificador, int artRefMenu = 0, bool actualizarLinea = true)
        {
            // The VB6 call receives the line key, the menu reference, the modifier id and the
            // actualizarLinea flag as named entries; the work on the sub-ticket tables happens
            // there.
            Dictionary<string, object> entrada = new Dictionary<string, object>();
            entrada["idTPV"] = ID.idTPV;
            entrada["idTicket"] = ID.idTicket;
            entrada["idLinea"] = ID.idLinea;
            entrada["ArtRefMenu"] = artRefMenu;
            entrada["idModificador"] = modificador.ID.idModificador;
            entrada["actualizarLinea"] = actualizarLinea;
            IDictionary rVB6 = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6(entrada);
        }

        /// <summary>
        /// Returns true only when both local parameter checks pass and the VB6 layer answers with a
        /// true "ok"; on refusal the reason is written into mensaje_usuario.
        /// </summary>
        public bool PermitirBorrarLinea(
            ref string mensaje_usuario,
            int idCamarero)
        {
            // Only the value "0" activates this check, and then any non-null, non-zero TickImpreso
            // on the header blocks the line.
            string permModifTicketImpreso = LANTAVIASingleton.Instance.Parametros.GetValor("PermModifTicketImpreso", @"SOFTWARE\LANTAVIA\FrontOffice");
            if (permModifTicketImpreso == "0")
            {
                if (this.CabTicket.TickImpreso != null && this.CabTicket.TickImpreso != 0)
                {
                    mensaje_usuario = "No puedes borrar ni modificar la línea desde el comandero, porque ya se ha impreso el ticket del cliente.";
                    return false;
                }
            }

            // Unless this parameter is exactly "1", a line already printed at the till (Impreso)
            // or in the kitchen (ImpresoCocina) cannot be deleted.
            string galvoniaModifTicketsImp = LANTAVIASingleton.Instance.Parametros.GetValor("GalvoniaModifTicketsImpresos", @"SOFTWARE\LANTAVIA\FrontOffice");

            if (galvoniaModifTicketsImp != "1")
            {
                if (this.Impreso.ToInt() != 0 ||
                    this.ImpresoCocina.ToDecimal() != 0)
                {
                    mensaje_usuario = "No puede borrar ni modificar la línea desde el comandero. Ya ha sido impresa.";
                    return false;
                }
            }

            // The final decision belongs to the VB6 layer, which receives the line key and the
            // waiter id.
            Dictionary<string, object> entrada = new Dictionary<string, object>();
            entrada["idTPV"] = ID.idTPV;
            entrada["idTicket"] = ID.idTicket;
            entrada["idLinea"] = ID.idLinea;
            entrada["idCamarero"] = idCamarero;
            var ret = LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6(entrada);
            // A message returned by VB6 overwrites mensaje_usuario even when the answer is a
            // permission.
            if (ret.Contains("mensaje_usuario"))
            {
                mensaje_usuario = ret["mensaje_usuario"].ToString();
            }
            // A missing "ok" entry is treated as a refusal.
            if (ret.Contains("ok"))
                return ret["ok"].ToBoolean();
            else
                return false;
        }

        /// <summary>
        /// Inserta la línea de combinación para éste artículo
        /// </summary>
        /// <param name="idArticuloCombinado"></param>
        /// <param name="aumentoPrecio"></param>
        public void InsertaCombinacion(int idArticuloCombinado, decimal aumentoPrecio)
        {
            // The combination is added as a sub-line with quantity 1, article type 0, no dish type
            // and menu reference 0, carrying the price increase given.
            StoredProcedures.sp_AddSubLinTicket(
                idLinea: this.ID.idLinea,
                idTicket: this.ID.idTicket,
                idTPV: this.ID.idTPV,
                idArticuloGenerico: idArticuloCombinado,
                AumentoPrecio: aumentoPrecio,
                TipoArticulo: 0,
                idTipoPlato: null,
                ArtRefMenu: 0,
                Cantidad: 1);
        }

        /// <summary>
        /// Adds a sub-line through the stored procedure and, by default, a group-0 kitchen
        /// breakdown row for the same article when none with quantity exists yet.
        /// </summary>
        public void AddSubLinTicket(
            int idArticuloGenerico,
            decimal cantidad,
            int idTipoPlato,
            decimal aumentoPrecio,
            bool crearDesgloseGrupoCero = true,
            decimal aumentoPrecioOriginal = 0,
            int? GrupoCocina = null)
        {
            decimal _cantidad = cantidad;

            //Si está activada ésta opción básica, se están pidiendo por marcha atrás (Cantidad negativa)
            if (AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.GetValor("NuevoSistemaMenus",
                    @"SOFTWARE\LANTAVIA\FrontOffice"), 0) == 1)
                if (this.Cantidad < 0)
                    _cantidad = cantidad * -1;

            StoredProcedures.sp_AddSubLinTicket(
                this.ID.idLinea,
                this.ID.idTicket,
                this.ID.idTPV,
                idArticuloGenerico,
                aumentoPrecio,
                0,
                0,
                idTipoPlato,
                0,
                _cantidad,
                null,
                null,
                false,
                aumentoPrecio,
                0,
                GrupoCocina);

            // The sum of Cantidad over existing breakdown rows for this article falls back to 0,
            // and only then is a breakdown row created, so calling twice for the same article does
            // not add a second group-0 row.
            if (crearDesgloseGrupoCero)
            {
                string sqComp = string.Format(@"select sum(Cantidad) from linsubticket_desglose 
                 where idTPV={0} and idTicket={1} and idLinea={2} and idArticuloGenerico={3}", this.ID.idTPV,
                    this.ID.idTicket, this.ID.idLinea, idArticuloGenerico);
                if (AccesoDatos.QueryScalar<decimal>(sqComp, 0.0M) == 0)
                    AddSubLinTicket_desglose(
                        _idArticuloGenerico: idArticuloGenerico,
                        _tipoPlato: idTipoPlato,
                        _idGrupo: 0,
                        cant: _cantidad);
            }
        }

        /// <summary>
        /// Replaces rather than adds: the breakdown row found for the same line, article, dish type
        /// and group (menu reference 0) is deleted before the new one is inserted.
        /// </summary>
        public void AddSubLinTicket_desglose(
            int _idArticuloGenerico,
            int _tipoPlato,
            int _idGrupo,
            decimal cant,
            int? _GrupoCocina = null,
            int? _orden = null)
        {
            linsubticket_Desglose linD = linsubticket_Desglose.GetLinSubTicket_Desglose(
                _idLinea: this.ID.idLinea,
                _idTicket: this.ID.idTicket,
                _idTPV: this.ID.idTPV,
                _idArticuloGenerico: _idArticuloGenerico,
                _artRefMenu: 0,
                _tipoPlato: _tipoPlato,
                _idGrupo: _idGrupo);
            // The lookup returns a single row, so at most one existing row is removed here.
            if (linD != null) linD.Delete();

            StoredProcedures.sp_AddSubLinTicket_Desglose(
                idLinea: this.ID.idLinea,
                idTicket: this.ID.idTicket,
                idTPV: this.ID.idTPV,
                idArticuloGenerico: _idArticuloGenerico,
                ArtRefMenu:0,
                idTipoPlato:_tipoPlato,
                Cantidad:cant,
                idGrupo:_idGrupo,
                GrupoCocina: _GrupoCocina,
                orden: _orden);
        }

        /// <summary>
        /// Walks the sub-lines of the dish's generic article, subtracting the requested quantity
        /// from them in turn until it is used up.
        /// </summary>
        public void BorraPlatoMenu(escandallos escandallo, decimal cantidad)
        {
            //Aquí debemos de borrar todas las líneas de cocina con el artículo y restar la cantidad, 
            //si llega a 0 se borra la línea
            List<linsubticket> LinSubTicket =
                    this.GetLinSubTicket(
                        idArticuloGenerico: escandallo.ID.idArticuloGenerico);


            // pendiente holds how much of the requested quantity is still left to remove after
            // each sub-line.
            decimal pendiente = cantidad;
            foreach (linsubticket lin in LinSubTicket)
            {
                decimal restado = pendiente;
                pendiente -= lin.Cantidad ?? 0;
                // Example: removing 1 from a sub-line of 2 sets restado 1, pendiente -1 and
                // Cantidad 1, and the loop stops.
                lin.Cantidad = lin.Cantidad - restado;

                // The new quantity is passed to CambiaCantidad, which is what persists it for the
                // sub-line.
                lin.CambiaCantidad(lin.Cantidad ?? 0);
                if (pendiente <= 0) break;
            }
        }

        /// <summary>
        /// Calcula el precio de la línea y algunos aspectos relacionados con éste
        /// </summary>
        /// <param name="precio_forzado"></param>
        public void CalcularPrecio(
            decimal? precio_forzado = null
            )
        {
            // IVA is kept as a percentage, so this divisor turns it into a fraction.
            int numDecimales = 100;
            bool esPlatoCombinado = this.Articulo.TipoCombinado == "B";

            // With no format set, the article's default format is taken first, then the lowest
            // idFormato; 0 if the article has none.
            if (this.formato.GetValueOrDefault() == 0)
            {
                this.formato = AccesoDatos.QueryScalar<int>(
                    @"select idFormato from formatos where idArticulo=" +
                    this.Articulo.idArticuloGenerico + " order by FormatoDefecto desc, idFormato", 0);
            }

            this.Tarifa = this.CabTicket.BuscaTarifaFormatosPorTicket(this.formato ?? 0);

            dynamic precioIVA = AccesoDatos.QueryDynamic(
                @"select precio, porcentaje from tarifas where idArticulo=" +
                this.Articulo.idArticuloGenerico + " and tarifa=" + this.Tarifa);

            // Without a tariff row, Precio is left as it was and IVA is replaced only when the
            // header's tariff group has a non-zero VAT.
            if (!precioIVA.ok)
            {
                decimal iva = AccesoDatos.QueryScalar<decimal>(@"select isnull(IVA,0) as IVA from GrupoTarifas where Grupo=" +
                this.CabTicket.GrupoTarifas);
                if (iva != 0) this.IVA = iva;
            }
            else
            {
                this.Precio = precioIVA.precio;
                this.IVA = precioIVA.porcentaje;
            }

            // A forced price replaces the tariff price but is still increased below by the
            // sub-lines.
            if (precio_forzado != null)
                this.Precio = precio_forzado;

            //Se suma el aumento de precio de los subticket sobre el precio del artículo
            foreach (linsubticket lin_sub in this.GetLinSubTicket())
            {
                // Each sub-line adds its price increase times its own quantity, e.g. a base of 10
                // with one sub-line of 0.5 x 2 gives 11.
                this.Precio = this.Precio + (lin_sub.AumentoPrecio * lin_sub.Cantidad);
            }

            // Invitation and discount are reset on every recalculation.
            this.PrecioInvitar = 0;
            this.Descuento = 0;

            // With VAT included in the price the amount is just Precio x Cantidad.
            if (this.CabTicket.IVAIncluido)
            {
                this.ImporteConIva = this.Precio * this.Cantidad;
            }
            else
            {
                // Example without VAT included: Precio 10, Cantidad 2, IVA 10 gives 20 + 200 / 100
                // = 22.
                this.ImporteConIva = this.Precio * this.Cantidad + (this.Precio * this.Cantidad * this.IVA) / numDecimales;
            }

            this.PrBasCombi = this.ImporteConIva;
            this.PrecioUnitario = this.Precio;

        }


        #region Propiedades

        /// <summary>
        /// Set to true by GetNuevaLineaTicket; it is not a mapped column.
        /// </summary>
        public bool EsLineaNueva { get; set; }

        /// <summary>
        /// Cached header; filled either by the setter or on first read of CabTicket.
        /// </summary>
        cabticket _cabTicket;
        public cabticket CabTicket
        {
            get
            {
                // Looked up by TPV and ticket from the key only once, so ID must be set before the
                // first read.
                if (_cabTicket == null)
                    this._cabTicket = cabticket.Find(this.ID.idTPV, this.ID.idTicket);
                return this._cabTicket;
            }
            set
            {
                // Lets the caller share an already loaded header, as GetNuevaLineaTicket does.
                this._cabTicket = value;
            }
        }

        /// <summary>
        /// Cached article, loaded on first read of Articulo and not refreshed if idArticulo changes
        /// afterwards.
        /// </summary>
        articulo_generico _articulo;
        public articulo_generico Articulo
        {
            get
            {
                if (_articulo == null)
                {
                    // A null or zero idArticulo raises an exception instead of returning null.
                    if (this.idArticulo.GetValueOrDefault(0) == 0)
                        throw new Exception("Error al crear línea: No se ha especificado idArticulo");
                    // TryFind returning null, because no such article exists, also ends in an
                    // exception with the article id in the message.
                    _articulo = articulo_generico.TryFind(this.idArticulo.GetValueOrDefault());
                    if (_articulo == null)
                        throw new Exception("Error al crear línea: No se ha encontrado el artículo " + (this.idArticulo.GetValueOrDefault(0)) + ". Revise que el artículo existe y no está de baja.");
                }
                return _articulo;
            }
        }

        /// <summary>
        /// Composite primary key made of TPV, ticket and line number; see linticketPk.
        /// </summary>
        [CompositeKey]
        public linticketPk ID { get; set; }

        [Property]
        public int? idArticulo { get; set; }

        [Property]
        public decimal? Cantidad { get; set; }

        [Property]
        public decimal? Precio { get; set; }

        [Property]
        public decimal? PrecioSinDto { get; set; }

        [Property]
        public decimal? Descuento { get; set; }

        [Property]
        public int? Borrado { get; set; }

        [Property]
        public decimal? pagado { get; set; }

        [Property]
        public decimal? IVA { get; set; }

        [Property]
        public decimal? ImporteConIva { get; set; }

        [Property]
        public decimal? ImporteConIvaSinDto { get; set; }

        [Property]
        public decimal? PrBasCombi { get; set; }

        [Property]
        public decimal? PrBasCombiSinDto { get; set; }

        [Property]
        public decimal? PrecioInvitar { get; set; }

        [Property]
        public decimal? PrecioInvitarSinDto { get; set; }

        [Property]
        public int? Oferta { get; set; }

        [Property]
        public int? Tipo_Plato { get; set; }

        [Property]
        public int? GrupoCocina { get; set; }

        [Property]
        public int? Impreso { get; set; }

        [Property]
        public string Descripcion { get; set; }

        [Property]
        public decimal? Peso { get; set; }

        [Property]
        public int? formato { get; set; }

        [Property]
        public int? Tarifa { get; set; }

        [Property]
        public decimal? ImpresoCocina { get; set; }

        [Property]
        public int? FormaPago { get; set; }

        [Property]
        public int? NumTickEntrada { get; set; }

        [Property]
        public int? PermitirBorrar { get; set; }

        [Property]
        public decimal? ImporteOriginal { get; set; }

        [Property]
        public decimal? PrecioOriginal { get; set; }

        [Property]
        public int? RestarStock { get; set; }

        [Property]
        public decimal? ImporteEntrada { get; set; }

        [Property]
        public int? DosXUno { get; set; }

        [Property]
        public int? idRappel { get; set; }

        [Property]
        public int? BorradoCocina { get; set; }

        [Property]
        public int? Marca { get; set; }

        [Property]
        public int? BorradoMenu { get; set; }

        [Property]
        public int? CamBorradoCocina { get; set; }

        [Property]
        public int? idVendedor { get; set; }

        [Property]
        public string CodBarras { get; set; }

        [Property]
        public int? DevolucionPlato { get; set; }

        [Property]
        public int? BorradoAuto { get; set; }

        [Property]
        public int? ComisionLiquidada { get; set; }

        [Property]
        public int? idLineaAsociada { get; set; }

        [Property]
        public DateTime? HoraImpresionCocina { get; set; }

        [Property]
        public DateTime? FechaLinea { get; set; }

        [Property]
        public int? idHabitacion { get; set; }

        [Property]
        public int? NoImprimir { get; set; }

        [Property]
        public int? idSurtidor { get; set; }

        [Property]
        public int? ServidoCocina { get; set; }

        [Property]
        public int? idArticuloPadre { get; set; }

        [Property]
        public DateTime? HoraCreacion { get; set; }

        [Property]
        public int? idCamareroCreacion { get; set; }

        [Property]
        public int? idTPVCreacion { get; set; }

        [Property]
        public int? NumSerieComandero { get; set; }

        [Property]
        public int? BarraLibre { get; set; }

        [Property]
        public int? idTPVOriginal { get; set; }

        [Property]
        public int? idTicketOriginal { get; set; }

        [Property]
        public int? idCamareroBorrado { get; set; }

        [Property]
        public DateTime? HoraBorrado { get; set; }

        [Property]
        public int? idLineaAgrupacion { get; set; }

        [Property]
        public decimal? ImporteComision { get; set; }

        [Property]
        public int? idTipoBono { get; set; }

        [Property]
        public string TipoOperacionBono { get; set; }

        [Property]
        public int? linea_automatica { get; set; }

        [Property]
        public decimal? PrecioUnitario { get; set; }

        [Property]
        public string CodigoAccesoWifi { get; set; }

        [Property]
        public decimal? dto_general_linea_sin_oferta { get; set; }

        [Property]
        public int? idPV { get; set; }

        #endregion

        #region Metodos estaticos

        /// <summary>
        /// Crea un objeto linticket con los datos de línea mínimos necesarios (no se hace el insert; se tiene que hacer persistente usando Create())
        /// </summary>
        /// <param name="cab"></param>
        /// <param name="lin"></param>
        /// <returns></returns>
        public static linticket GetNuevaLineaTicket(cabticket cab, linticket lin)
        {
            if (lin == null)
                throw new Exception("Objeto linticket no instanciado");

            if (lin.idArticulo == null || lin.idArticulo == 0)
                throw new Exception("no se ha especificado un artículo");
            if (lin.Cantidad == 0)
                throw new Exception("no se ha especificado la cantidad");

            // A fresh key is built from the header's TPV and ticket, replacing any key the line
            // had.
            lin.ID = new linticketPk();
            lin.EsLineaNueva = true;
            lin.CabTicket = cab;
            lin.ID.idTPV = lin.CabTicket.ID.idTPV;
            lin.ID.idTicket = lin.CabTicket.ID.idTicket;

            lin.ID.idLinea = 0;
            if (lin.CabTicket.LineasTicket.Count > 0)
                lin.ID.idLinea = lin.CabTicket.LineasTicket.Max(x => x.ID.idLinea);
            lin.ID.idLinea++;

            // Dish type and VAT come from the article; the Articulo read here throws if the
            // article is missing.
            lin.Tipo_Plato = lin.Articulo.Tipo_Plato;
            lin.Descripcion = "";
            lin.IVA = lin.Articulo.IVA;
            // Pricing needs the header and article set above, and it may overwrite the IVA just
            // copied from the article.
            lin.CalcularPrecio();

            lin.Oferta = 0;
            lin.Borrado = 0;
            lin.PrecioInvitar = 0;
            lin.Peso = 0;
            lin.FormaPago = 0;
            lin.idPV = cab.idPV;

            // The parent article is copied only when the article has a non-zero one.
            if (lin.Articulo.idArticuloPadre.GetValueOrDefault(0) != 0)
                lin.idArticuloPadre = lin.Articulo.idArticuloPadre;

            lin.HoraCreacion = DateTime.Now;
            // A waiter already set by the caller is kept; otherwise the header's waiter is used.
            if (lin.idCamareroCreacion.GetValueOrDefault(0) == 0)
                lin.idCamareroCreacion = lin.CabTicket.idCamarero;

            // The creating TPV and the original TPV and ticket all start as this header's own key.
            lin.idTPVCreacion = lin.CabTicket.ID.idTPV;
            lin.idTPVOriginal = lin.CabTicket.ID.idTPV;
            lin.idTicketOriginal = lin.CabTicket.ID.idTicket;

            lin.NumSerieComandero = 0;

            return lin;
        }

        /// <summary>
        /// Devuelve la linea de ticket del TPV, Idticket, Idlinea pasado como parámetros
        /// </summary>
        /// <param name="idTPV"></param>
        /// <param name="idTicket"></param>
        /// <param name="idLinea"></param>
        /// <returns></returns>
        public static linticket GetLinTicket(int idTPV, int idTicket, int idLinea)
        {
            // Returns the matching line or null when no row has that key.
            string sq = "select * from linticket" +
                   " where idTPV=" + idTPV +
                   " and idTicket=" + idTicket +
                   " and idLinea=" + idLinea;
            linticket lt = AccesoDatos.Query<linticket>(sq, "", false).FirstOrDefault();
            return lt;
        }

        /// <summary>
        /// Returns the lines of the same ticket whose idLineaAsociada points to this line.
        /// </summary>
        public List<linticket> GetLinTicketAsociadas()
        {
            List<linticket> LineasTicketAsociados = new List<linticket>();
            // A line without a key, or with line number 0, has nothing associated with it and gets
            // an empty list without loading the header.
            if (this.ID == null)
                return LineasTicketAsociados;
            else if (this.ID.idLinea == 0)
                return LineasTicketAsociados;

            LineasTicketAsociados = this.CabTicket.LineasTicket.Where(x => x.idLineaAsociada ==
                ID.idLinea).ToList();
            return LineasTicketAsociados;
        }

        #endregion

        #region Tipos anidados 
        /// <summary>
        /// PK linticket
        /// </summary>
        [Serializable]
        public class linticketPk
        {
            [KeyProperty]
            public int idTPV { get; set; }
            [KeyProperty]
            public int idTicket { get; set; }
            [KeyProperty]
            public int idLinea { get; set; }

            public override string ToString()
            {
                return string.Join(":", new string[] { idTPV.ToString(), idTicket.ToString(), idLinea.ToString() });
            }

            /// <summary>
            /// Two keys are equal only when they are the same runtime type and all three parts
            /// match.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == this)
                {
                    return true;
                }
                if ((obj == null) || (obj.GetType() != GetType()))
                {
                    return false;
                }
                linticketPk _linticket = (linticketPk)obj;
                return ((idTPV == _linticket.idTPV) && (idTicket == _linticket.idTicket) && (idLinea == _linticket.idLinea));

            }

            /// <summary>
            /// Only TPV and ticket enter the hash, so equal keys always hash alike and all lines of
            /// one ticket share a hash value.
            /// </summary>
            public override int GetHashCode()
            {
                return ((idTPV.GetHashCode() ^ idTicket.GetHashCode()));
            }
        }
        #endregion
    }
}
