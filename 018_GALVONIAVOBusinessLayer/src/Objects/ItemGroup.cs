/*
 * Builds the product groups the terminal shows as keys, from the Lantavia `grupos` rows and from
 * articles that need their own key pages. The loading hook copies a row's id and description, then
 * walks the row's elements: articles become `Item` objects and nested rows become `ItemGroup`
 * objects, kept in one mixed, ordered list. `FindAll` returns the real groups first. It then adds
 * synthetic groups for formats, modifiers, menus and their dish types, one shared "Modificadores"
 * group and one "Varios" group, numbering them upward from the highest real id. A failure in one
 * group is logged and that group skipped, while a failure in the main query ends the search with
 * whatever was already built.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Castle.ActiveRecord;

using GALVONIA.Runtime.Serialization;
using GALVONIA.POS.BusinessLayer;
using Lantavia.fo;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    /// <summary>
    /// Para el cliente esta clase representa grupos de productos que se muestran organizados en teclas en el terminal.
    /// </summary>
    public class ItemGroup : MapeableGalvoniaObjectFromLANTAVIAObject<ItemGroup, grupos>, IMapeableObjectFromLantaviaObject<grupos>, IItemGroup, IItemOrGroup
    {        
        #region Atributos

        private int _id;
        private string _name;        
        private ItemGroupType _groupType;
        private IList<ItemGroup> _parentGroups = null;
        private IList<ItemGroup> _childGroups = null;
        private IList<IItem> _items = null;
        /// <summary>
        /// Items and nested groups in the order `getElementosGrupo` returned them; this private
        /// list is only filled by the loading hook below, so it stays empty for groups whose fields
        /// `FindAll` sets directly.
        /// </summary>
        private IList<IItemOrGroup> _elementosGrupo = new List<IItemOrGroup>();

        #endregion

        #region Propiedades

        public object Tag { get; set; }

        protected override void CargandoObjetoLANTAVIA(grupos lantaviaObject)
        {
            base.CargandoObjetoLANTAVIA(lantaviaObject);

            _id = this.LantaviaObject.idGrupo;
            _name = this.LantaviaObject.Descripcion;
            // Reloading starts `Items` from an empty list, so articles added earlier through
            // `AddItem` are dropped.
            _items = new List<IItem>();


            // Elements that are neither an article nor a group are ignored.
            IList<object> l = grupos.getElementosGrupo(this.LantaviaObject.idGrupo);
            foreach (object o in l)
            {
                if (o is articulo_generico)
                {
                    Item i = new Item((articulo_generico)o);
                    // Each article lands in both lists: `Items` holds only the direct articles,
                    // while the element list keeps them interleaved with subgroups.
                    this.AddItem(i);
                                    
                    this._elementosGrupo.Add(i);
                }
                else if (o is grupos)
                {
                    // The nested group only goes into the element list; `ChildGroups` is left
                    // untouched.
                    ItemGroup g = new ItemGroup();
                    g.LantaviaObject = (grupos)o;

                    this._elementosGrupo.Add(g);
                }
            }
        }

        /// <summary>
        /// Groups with no loaded elements fall back to their `Items`, so synthetic groups still
        /// show their articles as keys.
        /// </summary>
        public IList<IItemOrGroup> ElementosGrupo 
        {
            get
            {
                // Buscamos Elementos de grupo especiales
                if (_elementosGrupo == null || _elementosGrupo.Count == 0)
                {
                    // A new list is built on every call, so changes made to it don't reach
                    // `Items`.
                    return this.Items.Select(x => (IItemOrGroup)x).ToList();
                }
                else return _elementosGrupo;
            }
        }

        /// <summary>
        /// Para poder mapear los no agrupados con el grupo Modificadores
        /// </summary>
        public static ItemGroupModificadores GrupoModificadoresVarios { get; set; }

        /// <summary>
        /// All synthetic groups share the counter `i`, so the order of the sections below fixes
        /// their ids; `FindAll` also replaces the static `GrupoModificadoresVarios` on each call.
        /// </summary>
        public static ItemGroup[] FindAll()
        {
            // Iniciamos
            List<ItemGroup> list = new List<ItemGroup>();
            

            // Añadimos todos lo grupos con ArticulosRápidos = S (lo resuelve el método GruposArticulosComandero)
            try
            {
                // p.ej: select grupos.* from grupos inner join botones on grupos.idGrupo = botones.grupo where grupos.ArticulosRapido='S'
                IList<grupos> l1 = articulo_generico.GruposArticulosComandero();

                // Creamos los objetos ItemGroup y los añadimos a la Lista que luego devolveremos por pantalla
                foreach (grupos g in l1)
                {
                    // A group whose row fails to load is logged and left out, and the loop goes on
                    // with the next row.
                    try
                    {
                        ItemGroup o = new ItemGroup();
                        o.LantaviaObject = g;
                        list.Add(o);
                    }
                    catch (Exception ex)
                    {
                        string log = "===== ERROR al generar el grupo " + g.Descripcion + " ======"
                            + "\n\nError:\n" + ex.Message
                            + "\n\nStack Trace:\n" + ex.StackTrace.ToString();
                        LANTAVIASingleton.Instance.Log(log);
                    }
                }

                // Buscamos el máximo id de los grupos de artículos para inicializar el número por el que empezar a sumar los grupos especiales.
                int i = 0;
                // If the real groups have ids 3, 12 and 40, the first synthetic group gets 41, the
                // next 42, and so on; with no real groups numbering starts at 1.
                if (list.Count > 0) i = list.Max(x => x.ID);

                #region Artículos con grupo fomratos
                // Por cada artículo con Formatos  (select articulo_generico.* from articulo_generico inner join botones on articulo_generico.idArticuloGenerico = botones.articulo where botones.Formatos='S')
                foreach (articulo_generico a in articulo_generico.GetArticulosConFormato())
                {
                    // Añadimos también como grupo de "Formatos" de dicho artículo
                    try
                    {
                        // The counter moves before the group is built, so a failure here leaves a
                        // gap in the ids rather than a duplicate.
                        i++;
                        ItemGroupFormatos o = new ItemGroupFormatos();
                        o._id = i;
                        o._name = a.Descripcion;
                        o.Articulo_GrupoFormatos = a;

                        list.Add(o);
                    }
                    catch (Exception ex)
                    {
                        string log = "===== ERROR al generar el grupo de formatos del artículo " + a.Descripcion + " ======"
                            + "\n\nError:\n" + ex.Message
                            + "\n\nStack Trace:\n" + ex.StackTrace.ToString();
                        LANTAVIASingleton.Instance.Log(log);
                    }
                }
                #endregion

                #region Artículos con ModificadoresRápidos
                // Por cada artículo con ModificadoresRápidos (select articulo_generico.* from articulo_generico inner join botones on articulo_generico.idArticuloGenerico = botones.articulo where botones.modificadoresRapido='S')
                foreach (articulo_generico a in articulo_generico.GetArticulosConModificadores())
                {
                    // Añadimos también como grupo de "Modificadores" de dicho artículo
                    try
                    {
                        i++;
                        ItemGroupModificadores o = new ItemGroupModificadores();
                        o._id = i;
                        o._name = a.Descripcion;
                        o.Articulo_Modificadores = a;

                        list.Add(o);
                    }
                    catch (Exception ex)
                    {
                        string log = "===== ERROR al generar el grupo de modificadores del artículo " + a.Descripcion + " ======"
                            + "\n\nError:\n" + ex.Message
                            + "\n\nStack Trace:\n" + ex.StackTrace.ToString();
                        LANTAVIASingleton.Instance.Log(log);
                    }
                }
                #endregion

                #region Subfamilias con ModificadoresRápidos
                // A failure partway through a subfamily logs it and skips its remaining articles,
                // but the groups already added for that subfamily stay in the list.
                foreach (maesub s in articulo_generico.GetSubfamiliasConModificadores())
                {
                    // Crea un grupos de modificadores por cada artículo de la subfamilia (de este modo se evitan conflictos y que en un grupo de modificadores aparezcan modificadores que no son válidos para el artículo pedido)
                    try
                    {
                        // Para cada artículo a la venta de la subfamilia, crea un grupo de modificadores
                        foreach (articulo_generico a in s.ArticulosALaVentaSinModificadores)
                        {
                            i++;
                            // Each sale article of the subfamily gets its own modifiers group,
                            // named after the article.
                            ItemGroupModificadores o = new ItemGroupModificadores();
                            o._id = i;
                            o._name = a.Descripcion;
                            o.Articulo_Modificadores = a;
                            list.Add(o);
                        }
                    }
                    catch (Exception ex)
                    {
                        string log = "===== ERROR al generar los grupos de modificadores de la subfamilia " + s.ID.codigo + " ======"
                            + "\n\nError:\n" + ex.Message
                            + "\n\nStack Trace:\n" + ex.StackTrace.ToString();
                        LANTAVIASingleton.Instance.Log(log);
                    }
                }
                #endregion

                #region Mofificadores varios
                try
                {
                    i++;
                    ItemGroupModificadores g = new ItemGroupModificadores();
                    g._id = i;
                    g._name = "Modificadores";
                    // If building this group fails, the static property keeps whatever group an
                    // earlier `FindAll` left there.
                    GrupoModificadoresVarios = g;
                    list.Add(g);


                }
                catch (Exception ex)
                {
                    string log = "===== ERROR al generar el grupo de modificadores genéricos ======"
                        + "\n\nError:\n" + ex.Message
                        + "\n\nStack Trace:\n" + ex.StackTrace.ToString();
                    LANTAVIASingleton.Instance.Log(log);
                }
                #endregion

                #region Menús
                // Por cada artículo de menú
                foreach (articulo_generico a in articulo_generico.GetArticulosMenu())
                {
                    try
                    {
                        // Añadimos también como grupo el artículo de menú
                        i++;
                        ItemGroupMenu gm = new ItemGroupMenu();
                        gm._id = i;
                        gm._name = a.Descripcion;
                        // The article's `Minimo` and `Desglose` fields give the menu's minimum and
                        // maximum number of dishes, with 0 when they don't convert.
                        gm.MinimoPlatos = AccesoDatos.ToInt(a.Minimo, 0); // Valor por defecto
                        gm.MaximoPlatos = AccesoDatos.ToInt(a.Desglose, 0);
                        gm.Articulo_Menu = a;
                        list.Add(gm);


                        // Añadimos también los grupos de "Tipo plato" de ese artículo
                        foreach (TipoPlatos t in TipoPlatos.GetTiposPlatos(a.idArticuloGenerico, "Orden, idTipoPlato"))
                        {
                            i++;
                            ItemGroupTipoPlatoMenu gtpm = new ItemGroupTipoPlatoMenu();
                            gtpm._id = i;
                            gtpm._name = t.Descripcion;
                            // A dish type without a description is named after its generated id,
                            // so the one numbered 57 shows as "57".
                            if (gtpm._name == null) // Si no tenía nombre, le ponemos el ID
                                gtpm._name = gtpm._id.ToString("G"); 

                            gtpm.TipoPlato = t;
                            // The dish-type group is linked both ways: the menu lists it in
                            // `TiposPlato` and it points back through `MenuPadre`.
                            gm.TiposPlato.Add(gtpm);

                            gtpm.MenuPadre = gm;

                            // One dish, chosen by hand, applies unless a `LimiteMenus` row exists
                            // for this menu article and dish type.
                            gtpm.MinimoPlatos = 1; // Valor por defecto
                            gtpm.MaximoPlatos = 1;
                            gtpm.VenderAutomaticamente = false;
                           
                            // Cargamos valores de la tabla limite menus
                            LimiteMenus l = t.GetLimiteMenu(a.idArticuloGenerico);

                            if (l != null)
                            {
                                gtpm.MinimoPlatos = AccesoDatos.ToInt(l.MinArticulos, 0);
                                gtpm.MaximoPlatos = AccesoDatos.ToInt(l.MaxArticulos, 0);
                                // Only an exact "S" turns on automatic selling.
                                gtpm.VenderAutomaticamente = l.Automatico.Equals("S");
                            }


                            // Each dish-type group is also added to the flat list, right after its
                            // menu and its earlier sibling dish types.
                            list.Add(gtpm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here stops the remaining dish types of this menu, but the menu
                        // group and the dish types already built stay in the list.
                        string log = "===== ERROR al generar el grupo de tipos de plato del artículo " + a.Descripcion + " ======"
                            + "\n\nError:\n" + ex.Message
                            + "\n\nStack Trace:\n" + ex.StackTrace.ToString();
                        LANTAVIASingleton.Instance.Log(log);
                    }
                }
                #endregion

                #region Grupo Platos Varios
                try
                {
                    i++;
                    ItemGroupVarios g = new ItemGroupVarios();
                    g._id = i;
                    g._name = "Varios";
                    list.Add(g);
                }
                catch (Exception ex)
                {
                    string log = "===== ERROR al generar el grupo varios ======"
                        + "\n\nError:\n" + ex.Message
                        + "\n\nStack Trace:\n" + ex.StackTrace.ToString();
                    LANTAVIASingleton.Instance.Log(log);
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Reached when one of the list queries throws; every group built before that point
                // is still returned.
                string log = "===== ERROR al buscar los grupos de artículos ======"
                    + "\n\nError:\n" + ex.Message
                    + "\n\nStack Trace:\n" + ex.StackTrace.ToString();
                LANTAVIASingleton.Instance.Log(log);
            }
            
            // Never returns null; at worst an empty array.
            return list.ToArray();
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Creates the list on first use, so items can be added before `Items` is ever read.
        /// </summary>
        public void AddItem(Item item)
        {
            if (_items == null) _items = new List<IItem>();

            _items.Add(item);
        }

        #endregion

        #region ActiveRecord

        public ItemGroup()
        {
        }

        /// <summary>
        /// The id is marked as the key for both ActiveRecord, with incrementing values, and the
        /// runtime serializer; `FindAll` still assigns synthetic ids straight to `_id`.
        /// </summary>
        [Castle.ActiveRecord.PrimaryKey(PrimaryKeyType.Increment)]
        [GALVONIA.Runtime.Serialization.PrimaryKey]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        [Property]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public ItemGroupType GroupType
        {
            get { return _groupType; }
            set { _groupType = value; }
        }

        /// <summary>
        /// Both relations use the same join table with the columns swapped: a row linking parent P
        /// to child C shows up in C's `ParentGroups` and in P's `ChildGroups`.
        /// </summary>
        [HasAndBelongsToMany(typeof(ItemGroup), ColumnRef = "ParentID", ColumnKey = "ChildID", Table = "tblItemGroups2ItemGroups")]
        public IList<ItemGroup> ParentGroups
        {
            get
            {
                // An empty list is created on first read, so callers never get null even when
                // nothing was mapped.
                if (_parentGroups == null)
                    _parentGroups = new List<ItemGroup>();

                return _parentGroups;
            }
            set { _parentGroups = value; }
        }

        [HasAndBelongsToMany(typeof(ItemGroup), ColumnRef = "ChildID", ColumnKey = "ParentID", Table = "tblItemGroups2ItemGroups")]
        public IList<ItemGroup> ChildGroups {
            get
            {
                if (_childGroups == null)
                    _childGroups = new List<ItemGroup>();

                return _childGroups;
            }
            set { _childGroups = value; }
        }

        /// <summary>
        /// Setting null is allowed; the next read replaces it with an empty list.
        /// </summary>
        public IList<IItem> Items {
            get 
            {
                if (_items == null)
                    _items = new List<IItem>();

                return _items; 
            }
            set { _items = value; }
        }

        #endregion

        #region Métodos

        public override string ToString()
        {
            // Returns null when no name was loaded or set.
            return this.Name;
        }
        #endregion

        #region IItemGroup Members

        /// <summary>
        /// Explicit interface member that returns the same value as the public `GroupType`, typed
        /// as `IItemGroupType` for code that only knows the interface.
        /// </summary>
        IItemGroupType IItemGroup.GroupType
        {
            get { return this.GroupType; }
        }

        #endregion

    }
}
