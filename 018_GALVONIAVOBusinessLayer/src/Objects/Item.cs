/*
 * Turns Lantavia generic-article records into point-of-sale items and builds the full list of
 * items the terminal shows. FindAll walks the master-data item groups and collects their leaf
 * items into a dictionary keyed by item ID. It then creates extra items for format, modifier, menu
 * and 'varios' groups, giving each a fresh ID above the highest one collected, linking it to its
 * group and adding it to the dictionary, and finally flattens the dictionary into an array. The
 * PLU string holds the link back to the Lantavia article, either as a plain number or as "menu:X,
 * escandallo:Y", and GetArticuloGenerico and GetIdArticuloLANTAVIA decode it. Several properties
 * load the backing article on demand through GetArticuloGenerico and keep it in LantaviaObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Actions;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    /// <summary>
    /// Items built from an articulo_generico record have their ID, name and PLU copied from it.
    /// Items created inside FindAll are filled in by hand and may stand for formats, modifiers or
    /// menu dishes rather than real articles.
    /// </summary>
    public class Item : 
        MapeableGalvoniaObjectFromLANTAVIAObject<Item, Lantavia.fo.Tablas.articulo_generico>,
        IMapeableObjectFromLantaviaObject<Lantavia.fo.Tablas.articulo_generico>, IItem, IItemOrGroup
    {
        /// <summary>
        /// Cache for the Formatos property, filled on its first read and never cleared in this
        /// class.
        /// </summary>
        private Lantavia.fo.Tablas.formatos[] _formatos;

        public object Tag { get; set; }

        protected override void CargandoObjetoLANTAVIA(Lantavia.fo.Tablas.articulo_generico lantaviaObject)
        {
            base.CargandoObjetoLANTAVIA(lantaviaObject);

            // The PLU is set to the generic article id as text, so GetIdArticuloLANTAVIA can later
            // read the id straight back from it.
            ID = lantaviaObject.idArticuloGalvoniaSol;
            _name = lantaviaObject.Descripcion;
            _plu = lantaviaObject.idArticuloGenerico.ToString();
        }

        public Lantavia.fo.Tablas.articulo_generico GetArticuloGenerico()
        {
            if (LantaviaObject == null)
            {
                // LantaviaObject is null in this branch, so reading PLU already makes the getter
                // store "" in a null _plu before the string is parsed below.
                if (PLU == null)
                    _plu = "";
                // Buscamos la relación en la escritura del PLU
                int idPlato = Lantavia.fo.AccesoDatos.ToInt(_plu, 0);
                // A PLU that doesn't yield a nonzero number is resolved next from the attached
                // dish, then from the menu-encoded PLU form.
                if (idPlato == 0)
                {
                    if (Escandallo != null)
                    {
                        idPlato = Escandallo.ID.idArticuloGenerico;
                    }
                    else if (_plu.Contains("menu:") && _plu.Contains("escandallo:"))
                    {
                        // For a PLU such as "menu:5, escandallo:12", Split(',')[1] is "
                        // escandallo:12", the dish part, which is passed through ToStringNumber
                        // and ToInt to get the dish article id.
                        idPlato = Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.AccesoDatos.ToStringNumber(_plu.Split(',')[1], "N2"), 0);
                    }
                }

                Lantavia.fo.Tablas.articulo_generico rv = Lantavia.fo.Tablas.articulo_generico.Find(idPlato);
                if (rv == null)
                {
                    rv = new Lantavia.fo.Tablas.articulo_generico();
                    rv.idArticuloGalvoniaSol = ID;
                    rv.Descripcion = _name;
                    rv.idArticuloGenerico = 0;
                    return rv;
                }
                else
                    return rv;
            }
            else
                return LantaviaObject;
        }

        /// <summary>
        /// Resolves the Lantavia article id in this order: a numeric PLU, the nonzero id of the
        /// backing article (loaded if absent), the attached dish, the dish part of a menu PLU, the
        /// text after the first colon of any other "a:b" PLU, and finally 0.
        /// </summary>
        public int GetIdArticuloLANTAVIA()
        {
            if (_plu == null)
                _plu = "";
            // Buscamos la relación en la escritura del PLU
            if (Lantavia.fo.AccesoDatos.ToInt(_plu, 0) != 0)
                return Lantavia.fo.AccesoDatos.ToInt(_plu, 0);
            else
            {
                if (LantaviaObject == null)
                {
                    Lantavia.fo.Tablas.articulo_generico arti = GetArticuloGenerico();
                    if (arti.idArticuloGenerico != 0)
                        return arti.idArticuloGenerico;
                }
                else
                {
                    if (LantaviaObject.idArticuloGenerico != 0)
                        return LantaviaObject.idArticuloGenerico;
                }
                if (Escandallo != null)
                {
                    return Escandallo.ID.idArticuloGenerico;
                }
                else if (_plu.Contains("menu:") && _plu.Contains("escandallo:"))
                {
                    return Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.AccesoDatos.ToStringNumber(_plu.Split(',')[1], "N2"), 0);
                }
                else
                {
                    if (_plu.Contains(":"))
                    {
                        // For example, a PLU of "x:7" splits into ["x", "7"], and 7 is returned.
                        string[] partes = _plu.Split(':');
                        if (partes.Count() >= 2)
                            return Lantavia.fo.AccesoDatos.ToInt(partes[1], 0);
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Flattens a group tree depth-first in ElementosGrupo order, keeping duplicates. Every
        /// element that is not an ItemGroup is cast to Item.
        /// </summary>
        static IEnumerable<Item> getArticulosDeGrupo(ItemGroup grupo)
        {
            List<Item> items = new List<Item>();

            foreach (IItemOrGroup item in grupo.ElementosGrupo)
            {
                if (item is ItemGroup)
                {
                    items.AddRange(getArticulosDeGrupo((ItemGroup)item));
                }
                else
                {
                    items.Add((Item)item);
                }
            }
            return items;
        }

        /// <summary>
        /// Método que devuelve un array con todos los artículos que
        /// deberían estar visibles en el TPV
        /// </summary>
        public static Item[] FindAll()
        {
            Lantavia.fo.LANTAVIASingleton.Instance.Log("Item.FindAll");
            // Each ID maps to every Item object found with that ID, so an article placed in
            // several groups keeps all its instances, and all of them reach the final array.
            Dictionary<int, IList<IItemOrGroup>> todosLosItemsDic = new Dictionary<int, IList<IItemOrGroup>>();
            Item[] rv;
            //Cargamos todos los grupos que son de tipo grupo
            var grupos = BusinessFacade.Instance.MasterData.GetObjects<ItemGroup>();

            // If master data returns no group collection, the result is an empty array and not
            // null.
            if (grupos == null)
                return new List<Item>().ToArray();

            var gruposReales = grupos.Where(x => x.Value != null && x.Value.Items != null)
                .Select(x => x.Value);
            //Por cada uno incluimos sus items en el array de todos los items
            foreach (ItemGroup grupoReal in gruposReales)
            {
                // Nested groups are flattened, so only leaf items, never groups, enter the
                // dictionary.
                foreach (IItemOrGroup item in grupoReal.ElementosGrupo)
                {

                    if (item is ItemGroup)
                    {
                        foreach (Item il in getArticulosDeGrupo((ItemGroup)item))
                        {

                            //Controlamos si ya existe en el caso de que por error esté en varios grupos.
                            if (!todosLosItemsDic.ContainsKey(il.ID))
                            {
                                todosLosItemsDic.Add(il.ID, new List<IItemOrGroup>());
                            }
                            todosLosItemsDic[il.ID].Add(il);
                        }
                    }
                    else
                    {
                        //Controlamos si ya existe en el caso de que por error esté en varios grupos.
                        if (!todosLosItemsDic.ContainsKey(item.ID))
                        {
                            todosLosItemsDic.Add(item.ID, new List<IItemOrGroup>());
                        }
                        todosLosItemsDic[item.ID].Add(item);
                    }

                }
            }


            // Averiguamos cuál es el id más alto
            int maxId = 0;
            // Generated items take IDs counting up from the highest loaded ID, so they can't
            // collide with real ones: with loaded IDs 3, 10 and 42, the first generated item gets
            // 43. With nothing loaded, the count starts at 1.
            if (todosLosItemsDic.Count > 0)
                maxId = todosLosItemsDic.Max(x => x.Key);

            // Cargamos los formatos. Como a éstos sólo se puede acceder a 
            // través del grupo de formatos, los cargamos aparte
            Lantavia.fo.LANTAVIASingleton.Instance.Log("Item.FindAll: Cargando formatos");

            var grupoFormatosItems = grupos.Where(x => x.Value is ItemGroupFormatos)
                .Select(x => x.Value as ItemGroupFormatos);

            foreach (ItemGroupFormatos itemGroupFormatos in grupoFormatosItems)
            {
                // Format items are generated only for articles that were already collected from
                // some group. Other format groups are skipped.
                if (!todosLosItemsDic.ContainsKey(itemGroupFormatos.Articulo_GrupoFormatos.idArticuloGalvoniaSol))
                {
                    continue;
                }
                // Every instance of the article is linked to the format group and flagged as
                // needing a format, but the format items are generated only once per group, on the
                // first instance.
                bool primero = true;
                foreach (Item item in todosLosItemsDic[itemGroupFormatos.Articulo_GrupoFormatos.idArticuloGalvoniaSol])
                {
                    item._formatosItemGroup = itemGroupFormatos;
                    item._formatosNeeded = true;
                    Lantavia.fo.Tablas.articulo_generico formatos = itemGroupFormatos.Articulo_GrupoFormatos;
                    if (formatos == null)
                        continue;
                    if (primero)
                    {
                        IList<Lantavia.fo.Tablas.formatos> formp = formatos.Formatos;
                        if (formp == null)
                        {
                            // This skips the primero = false step below, so the next instance of
                            // the same article tries to generate the formats again.
                            continue;
                        }
                        // Each format becomes a zero-priced item whose PLU is the format ID,
                        // linked both ways to the format group.
                        foreach (Lantavia.fo.Tablas.formatos formato in formp)
                        {
                            maxId++;
                            Item itemgenerado = new Item();
                            itemgenerado.ID = maxId;
                            itemgenerado.Name = formato.Descripcion;
                            itemgenerado.PLU = formato.ID.ToString();
                            itemgenerado.Formato = formato;
                            itemgenerado.Price = 0;
                            itemgenerado.ParentGroups.Add(itemGroupFormatos);
                            itemGroupFormatos.AddItem(itemgenerado);
                            if (!todosLosItemsDic.ContainsKey(itemgenerado.ID))
                            {
                                todosLosItemsDic.Add(itemgenerado.ID, new List<IItemOrGroup>());
                            }
                            todosLosItemsDic[itemgenerado.ID].Add(itemgenerado);
                        }
                    }
                    primero = false;
                }
            }

            Lantavia.fo.LANTAVIASingleton.Instance.Log("Item.FindAll: Cargando modificadores");
            // Cargamos los modificadores. Como a éstos sólo se puede acceder a 
            // través del grupo de modificadores, los cargamos aparte
            var grupoModificadoresItems = grupos.Where(x => x.Value is ItemGroupModificadores)
                .Select(x => (ItemGroupModificadores)x.Value);

            foreach (ItemGroupModificadores itemGroupModificadores in grupoModificadoresItems)
            {
                IList<Lantavia.fo.Tablas.Modificador> modificadores = null;
                // A modifier group with no owning article uses the generic modifier list fetched
                // with the fixed key below.
                if (itemGroupModificadores.Articulo_Modificadores == null)
                {
                    // Modificadores "genéricos"
                    modificadores = Lantavia.fo.Tablas.Modificador
                        .GetModificadores(99999999);
                }
                else
                {
                    Item item;
                    int idArticuloGalvoniaSol = itemGroupModificadores.Articulo_Modificadores.idArticuloGalvoniaSol;

                    if (todosLosItemsDic.ContainsKey(idArticuloGalvoniaSol))
                    {
                        // When the owning article is already collected, only its first instance is
                        // linked to this modifier group.
                        item = (Item)todosLosItemsDic[idArticuloGalvoniaSol].First();
                    }
                    else
                    {
                        // Otherwise a placeholder item is created with the article's real ID, not
                        // a generated one, and is placed in the modifier group itself.
                        item = new Item();
                        item.ID = idArticuloGalvoniaSol;
                        item.Name = itemGroupModificadores.Articulo_Modificadores.Descripcion;
                        item.PLU = itemGroupModificadores.Articulo_Modificadores.idArticuloGenerico.ToString();
                        item.Price = 0;
                        item.ParentGroups.Add(itemGroupModificadores);
                        itemGroupModificadores.AddItem(item);
                        if (!todosLosItemsDic.ContainsKey(idArticuloGalvoniaSol))
                        {
                            todosLosItemsDic.Add(idArticuloGalvoniaSol, new List<IItemOrGroup>());
                        }
                        todosLosItemsDic[idArticuloGalvoniaSol].Add(item);
                    }

                    item.ModificadoresItemGroup = itemGroupModificadores;
                    item._modificadoresNeeded = false;
                    // The field is set to false first, but this property setter then overwrites
                    // it. The final value is true only when the article's ObligatorioModificador
                    // is "S".
                    item.ModificadoresNeeded = (itemGroupModificadores.Articulo_Modificadores.ObligatorioModificador == "S");
                    modificadores = itemGroupModificadores.Articulo_Modificadores.Modificadores;
                }
                if (modificadores == null)
                {
                    continue;
                }
                // Each modifier becomes a zero-priced item with a fresh ID, and its PLU is the
                // modifier ID.
                foreach (Lantavia.fo.Tablas.Modificador modificador in modificadores)
                {
                    maxId++;
                    Item item = new Item();
                    item.ID = maxId;
                    item.Name = modificador.Descripcion;

                    item.PLU = modificador.ID.ToString();
                    item.Modificador = modificador;
                    item.Price = 0;
                    item.ParentGroups.Add(itemGroupModificadores);
                    itemGroupModificadores.AddItem(item);
                    if (!todosLosItemsDic.ContainsKey(item.ID))
                    {
                        todosLosItemsDic.Add(item.ID, new List<IItemOrGroup>());
                    }
                    todosLosItemsDic[item.ID].Add(item);
                }
            }


            // Cargamos los menús
            Lantavia.fo.LANTAVIASingleton.Instance.Log("Item.FindAll: Cargando menús");
            var grupoMenus = grupos.Where(x => x.Value is ItemGroupMenu)
                   .Select(x => (ItemGroupMenu)x.Value);

            Lantavia.fo.LANTAVIASingleton.Instance.Log("Item.FindAll: " + grupoMenus.Count().ToString() + " menús encontrados");

            foreach (ItemGroupMenu itemGroupMenu in grupoMenus)
            {
                // Menu groups whose menu article was not collected are skipped.
                if (!todosLosItemsDic.ContainsKey(itemGroupMenu.Articulo_Menu.idArticuloGalvoniaSol))
                {
                    continue;
                }
                bool primeroMenu = true;
                foreach (Item item in todosLosItemsDic[itemGroupMenu.Articulo_Menu.idArticuloGalvoniaSol])
                {
                    item.Menu = itemGroupMenu;
                    Lantavia.fo.Tablas.articulo_generico menu = itemGroupMenu.Articulo_Menu;
                    // Every instance gets the Menu link, but the dishes are generated only once,
                    // for the first instance, after the menu article has passed its null check.
                    if (menu == null || !primeroMenu)
                        continue;
                    primeroMenu = false;
                    Lantavia.fo.LANTAVIASingleton.Instance.Log("Cargando grupo menú " + itemGroupMenu.Name
                        + ", tipos plato:" + itemGroupMenu.TiposPlato.Count);
                    // An exception aborts the rest of this menu's dishes and is only logged.
                    // Dishes added before the failure stay in their groups and in the dictionary.
                    try
                    {
                        foreach (ItemGroupTipoPlatoMenu tpMenu in itemGroupMenu.TiposPlato)
                        {
                            // Dishes are fetched for each dish type, using the menu's generic
                            // article id together with that type's id.
                            IList<Lantavia.fo.Tablas.escandallos> platos = Lantavia.fo.Tablas.escandallos
                                .GetPlatosMenu(menu.idArticuloGenerico, tpMenu.TipoPlato.idTipoPlato);
                            if (platos == null)
                            {
                                continue;
                            }
                            foreach (Lantavia.fo.Tablas.escandallos plato in platos)
                            {
                                Lantavia.fo.Tablas.articulo_generico articuloPlato = plato.GetArticuloGenerico();
                                if (articuloPlato == null)
                                {
                                    continue;
                                }

                                Item itemEncontrado  = null;
                                // Modifier groups were linked in the step above, so a dish whose
                                // article is also a regular item inherits that item's modifier
                                // group. The required flag comes from the dish's own article.
                                if (todosLosItemsDic.ContainsKey(articuloPlato.idArticuloGalvoniaSol))
                                    itemEncontrado = (Item)todosLosItemsDic[articuloPlato.idArticuloGalvoniaSol].First();
                                maxId++;
                                Item item2 = new Item();
                                item2.ID = maxId;
                                item2.Name = articuloPlato.Descripcion;
                                // For menu article 5 and dish article 12 this gives "menu:5,
                                // escandallo:12", which GetArticuloGenerico and
                                // GetIdArticuloLANTAVIA decode. Both prefer the Escandallo set on
                                // the next line.
                                item2.PLU = generaPLU_ArticuloMenu(itemGroupMenu.Articulo_Menu.idArticuloGenerico, articuloPlato.idArticuloGenerico);
                                item2.Escandallo = plato;
                                item2.Price = 0;
                                if (itemEncontrado != null)
                                {
                                    item2.ModificadoresItemGroup = itemEncontrado.ModificadoresItemGroup;
                                    item2.ModificadoresNeeded = (articuloPlato.ObligatorioModificador == "S");
                                }
                                item2.ParentGroups.Add(tpMenu);
                                tpMenu.AddItem(item2);
                                if (!todosLosItemsDic.ContainsKey(item2.ID))
                                {
                                    todosLosItemsDic.Add(item2.ID, new List<IItemOrGroup>());
                                }
                                todosLosItemsDic[item2.ID].Add(item2);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Lantavia.fo.LANTAVIASingleton.Instance.Log("===== ERROR AL GENERAR EL MENÚ ======\n\nError:\n"
                            + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace.ToString());
                    }

                }
            }

            // Cargamos el grupo 'varios'
            Lantavia.fo.LANTAVIASingleton.Instance.Log("Item.FindAll: Cargando grupo varios");
            var grupoVarios = grupos.Where(x => x.Value is ItemGroupVarios)
                .Select(x => x.Value as ItemGroupVarios);
            foreach (ItemGroupVarios gposVarios in grupoVarios)
            {
                // Metemos en este grupo, todos los artículos combinados
                // que no están incluidos en grupos
                foreach (Lantavia.fo.Tablas.articulo_generico articulo in Lantavia.fo.Tablas.articulo_generico.GetArticulosCombinadosNoIncluidosEnGrupos())
                {
                    maxId++;
                    Item item = new Item();
                    item.ID = maxId;
                    item.Name = articulo.Descripcion;
                    item.PLU = articulo.idArticuloGenerico.ToString();
                    item.ParentGroups.Add(gposVarios);
                    gposVarios.AddItem(item);
                    if (!todosLosItemsDic.ContainsKey(item.ID))
                    {
                        todosLosItemsDic.Add(item.ID, new List<IItemOrGroup>());
                    }
                    todosLosItemsDic[item.ID].Add(item);
                }
            }

            Lantavia.fo.LANTAVIASingleton.Instance.Log("Item.FindAll: Generando items");
            List<Item> todosLosItems = new List<Item>();
            //Aplanamos la lista
            foreach (var itemsGenericoEntrada in todosLosItemsDic)
            {
                foreach (var itemEntrada in itemsGenericoEntrada.Value)
                {
                    todosLosItems.Add((Item)itemEntrada);
                }
            }

            Lantavia.fo.LANTAVIASingleton.Instance.Log("Item.FindAll: end");
            rv = todosLosItems.ToArray();
            return rv;
        }

        /// <summary>
        /// Builds the menu-dish PLU format that the decoding in GetArticuloGenerico and
        /// GetIdArticuloLANTAVIA relies on: the dish id must come after the first comma.
        /// </summary>
        public static String generaPLU_ArticuloMenu(int idArticuloMenu, int idArticuloPlatoMenu)
        {
            return "menu:" + idArticuloMenu + ", escandallo:" + idArticuloPlatoMenu;
        }



        public ItemGroupMenu Menu { get; set; }


        public Lantavia.fo.Tablas.formatos[] Formatos
        {
            get
            {
                // The first read loads and stores the backing article if needed, then caches its
                // formats. Later reads return the cache.
                if (_formatos == null)
                {
                    if (LantaviaObject == null)
                    {
                        this.LantaviaObject = this.GetArticuloGenerico();
                    }
                    _formatos = LantaviaObject.Formatos.ToArray();
                }
                // An article with no formats yields null rather than an empty array.
                if (_formatos.Count() == 0)
                    return null;
                return _formatos;
            }
        }

        public Lantavia.fo.Tablas.formatos Formato { get; set; }

        public Lantavia.fo.Tablas.Modificador Modificador { get; set; }

        public Lantavia.fo.Tablas.escandallos Escandallo { get; set; }

        public bool SolicitarTexto
        {
            get
            {
                if (Modificador != null)
                {
                    // Only modifier items can ask for free text, and only when their modifier's
                    // TextoLibre is "S".
                    return (this.Modificador.TextoLibre == "S");
                }
                return false;
            }
        }

        public bool SolicitaPrecio
        {
            get
            {
                if (LantaviaObject == null)
                {
                    this.LantaviaObject = this.GetArticuloGenerico();
                }
                // A null SolPrecio counts as not asking for a price.
                return (this.LantaviaObject.SolPrecio.GetValueOrDefault() == 1);
            }
        }

        public string TipoCombinado
        {
            get
            {
                if (LantaviaObject == null)
                {
                    this.LantaviaObject = this.GetArticuloGenerico();
                }
                return LantaviaObject.TipoCombinado;
            }
        }

        #region Propiedades
        int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        string _plu;
        [Castle.ActiveRecord.PropertyAttribute]
        public string PLU
        {
            get
            {
                // A null PLU falls back to the backing article's id as text, or to "" when there
                // is no article, and is stored. It is not recomputed if LantaviaObject is assigned
                // later.
                if (_plu == null)
                {
                    if (LantaviaObject == null)
                        _plu = "";
                    else
                        _plu = LantaviaObject.idArticuloGenerico.ToString();
                }
                return _plu;
            }
            set { _plu = value; }
        }
        string _name;
        [Castle.ActiveRecord.PropertyAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        decimal _price;
        [Castle.ActiveRecord.PropertyAttribute]
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }

        ItemGroup _modificadoresItemGroup = null;

        IList<ItemGroup> _parentGroups;
        public IList<ItemGroup> ParentGroups
        {
            get
            {
                if (_parentGroups == null)
                    _parentGroups = new List<ItemGroup>();
                return _parentGroups;
            }
            set { _parentGroups = value; }
        }

        ItemGroup _formatosItemGroup;
        public ItemGroup FormatosItemGroup
        {
            get { return _formatosItemGroup; }
            set { _formatosItemGroup = value; }
        }

        bool _formatosNeeded;
        public bool FormatosNeeded
        {
            get
            {
                // The stored flag counts only while a format group is linked. FindAll sets both
                // together.
                if (_formatosItemGroup == null)
                    return false;
                return _formatosNeeded;
            }
            set { _formatosNeeded = value; }
        }

        public ItemGroup ModificadoresItemGroup
        {
            get { return _modificadoresItemGroup; }
            set { _modificadoresItemGroup = value; }
        }

        bool _modificadoresNeeded;
        public bool ModificadoresNeeded
        {
            get
            {
                // With no modifier group linked this always reports false, even though FindAll may
                // have set the flag.
                if (_modificadoresItemGroup == null)
                    return false;
                return _modificadoresNeeded;
            }
            set { _modificadoresNeeded = value; }
        }

        IItemActions _actions = null;
        public IItemActions Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }
        #endregion

        public Item()
        {

            // The parameterless constructor gets its actions from the factory. The IItemActions
            // overload uses the caller's actions instead.
            IActionFactory factory = ActionFactory.GetFactory();
            Actions = factory.CreateItemActions(this);

        }

        public Item(IItemActions itemActions)
        {
            Actions = itemActions;
        }

        public Item(Lantavia.fo.Tablas.articulo_generico articuloLANTAVIA)
            : this()
        {
            // The factory constructor runs first, so the actions exist before the article's fields
            // are copied in.
            CargandoObjetoLANTAVIA(articuloLANTAVIA);
        }

        public override string ToString()
        {
            // An item with PLU "12" and name "Soup" prints as "12 - Soup".
            return PLU + " - " + Name;
        }

        #region IItem Members
        int? _GrupoCocina = null;
        public int? GrupoCocina
        {
            get { return _GrupoCocina; }
            set { _GrupoCocina = value; }
        }
        #endregion

        public Lantavia.fo.Tablas.TipoPlatos getTipoPlato()
        {
            // Unlike the properties above, this reads LantaviaObject directly without loading it,
            // so it needs the backing article to be set already. An article without a dish type
            // throws.
            var tipoPlato = LantaviaObject.Tipo_Plato;
            if (!tipoPlato.HasValue)
            {
                throw new Exception("Este artículo no tiene tipo de plato (" + ID + ")");
            }
            return Lantavia.fo.Tablas.TipoPlatos.getTipoPlato(tipoPlato.Value);
        }
    }
}
