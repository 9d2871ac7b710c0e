/*
 * Tracks, for one dish inside a menu line of a POS ticket, which modifiers apply to each group of
 * portions and how many portions each group holds. Saved modifiers are loaded lazily from the
 * database the first time ModificadoresGrabados is read, and that load also overwrites the
 * per-group quantities. Pending additions and deletions are kept apart from the saved ones; Flush
 * cancels matching add/delete pairs, and GetModificadoresGrupo merges saved plus added minus
 * deleted. reajustarCantidadesGrupos keeps the group quantities summing to CantidadPlato, and
 * Graba writes breakdown and modifier rows to the ticket line from that merged view.
 */
using System; 
using System.Collections.Generic;
using System.Linq;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    /// <summary>
    /// Holds saved modifiers, pending changes, optional texts and portion counts per group for a
    /// single dish of a menu line.
    /// </summary>
    public class ModificadoresPlato
    {
        /// <summary>
        /// Backing value for CantidadPlato; the constructor writes it directly, so no rebalancing
        /// runs at construction time.
        /// </summary>
        private decimal _cantidadPlato = 0;

        /// <summary>
        /// Only the quantity map is created and group 0 is not seeded; idTicket and idTPV stay 0,
        /// so a later read of ModificadoresGrabados starts with an empty group 0 instead of
        /// querying.
        /// </summary>
        public ModificadoresPlato()
        {
            CantidadesPlatoPorGrupo = new Dictionary<int, decimal>();
        }

        public ModificadoresPlato(int _idTicket, int _idTPV, int _idLinea, int _idArticuloPlato, int _idArticuloMenu, decimal _cantidadMenus)
        {
            idTicket = _idTicket;
            idTPV = _idTPV;
            idLinea = _idLinea;
            idArticuloPlato = _idArticuloPlato;
            CantidadesPlatoPorGrupo = new Dictionary<int, decimal>();
            // Group 0 starts at 0 even though the dish quantity is set just below, so the groups
            // do not sum to CantidadPlato until a rebalance runs, for example through the
            // CantidadPlato setter, HayModificadores or Graba.
            CantidadesPlatoPorGrupo.Add(0, 0);
            _cantidadPlato = _cantidadMenus;
            idArticuloMenu = _idArticuloMenu;
            _modificadoresNuevos = new Dictionary<int, List<Item>>();
            _modificadoresNuevos.Add(0, new List<Item>());
            _modificadoresEliminados = new Dictionary<int, List<Item>>();
            _modificadoresEliminados.Add(0, new List<Item>());
        }

        // ID Ticket del POS
        public int idTicket { get; set; }
        // id del TPV, dentro del Ticket (siempre será 1, porque solo se gestiona un TPV a la vez).
        public int idTPV { get; set; }
        // id de Linea Ticket del POS
        public int idLinea { get; set; }
        // id del articulo Plato o Primer Plato
        public int idArticuloPlato { get; set; }
        // id de articulo FIJO para Vending
        public int idArticuloMenu { get; set; }

        // cantidad del plato en los menús
        public decimal CantidadPlato { get { return _cantidadPlato; } set { _cantidadPlato = value; reajustarCantidadesGrupos(); } }

        // override de igualdad para poder buscar un ModificadoresPlato en el Dictionary de ModificadorMenu
        public override bool Equals(object obj)
        {
            // The `is` test also rejects null. Equality uses the five ids and the quantity;
            // modifier lists and texts are not compared.
            if (!(obj is ModificadoresPlato)) return false;

            var _obj = (ModificadoresPlato)obj;
            if (idTicket != _obj.idTicket) return false;
            if (idTPV != _obj.idTPV) return false;
            if (idLinea != _obj.idLinea) return false;
            if (idArticuloPlato != _obj.idArticuloPlato) return false;
            if (idArticuloMenu != _obj.idArticuloMenu) return false;
            if (CantidadPlato != _obj.CantidadPlato) return false;

            return true;
        }


       /// <summary>
       ///  Asegura que la suma de todos los grupos es igual a la cantidad de Plato
       /// </summary>
        private void reajustarCantidadesGrupos()
        {
            decimal cant = 0;
            // Total of all groups, compared below against the dish quantity.
            CantidadesPlatoPorGrupo.ToList().ForEach(x => cant += x.Value);
            // Group 0 must exist because any shortfall is added there.
            if (!CantidadesPlatoPorGrupo.ContainsKey(0)) CantidadesPlatoPorGrupo.Add(0, 0);
            if (cant < _cantidadPlato)
            {
                // Example: groups {0:1, 2:1} sum to 2 and CantidadPlato is 4, so group 0 becomes 1
                // + 4 - 2 = 3.
                CantidadesPlatoPorGrupo[0] = CantidadesPlatoPorGrupo[0] + _cantidadPlato - cant;
            }
            else if (cant > _cantidadPlato && cant > 0)
            {
                // Excess is removed from the lowest group ids upward, starting at 0. g only
                // advances once a group is empty or missing, so one group is drained fully before
                // the next is touched.
                int g = 0;
                int maxGrupo = 0;
                decimal cantReducir = cant - _cantidadPlato;
                // maxGrupo bounds the scan so gaps in the keys are skipped without looping past
                // the highest group.
                if (CantidadesPlatoPorGrupo.Count > 0) maxGrupo = CantidadesPlatoPorGrupo.Select(kv => kv.Key).Max();
                do
                {
                    if (CantidadesPlatoPorGrupo.ContainsKey(g))
                    {
                        if (CantidadesPlatoPorGrupo[g] > 0)
                        {
                            // Example: {0:1, 1:2, 3:1} with CantidadPlato 2 gives cantReducir 2;
                            // group 0 drops to 0, then group 1 drops to 1, leaving {0:0, 1:1,
                            // 3:1}.
                            decimal quitar = Math.Min(CantidadesPlatoPorGrupo[g], cantReducir);
                            CantidadesPlatoPorGrupo[g] -= quitar;
                            cantReducir -= quitar;
                        }
                        else
                        {
                            g++;
                        }
                    }
                    else
                    {
                        g++;
                    }
                } while (cantReducir > 0 && g <= maxGrupo);
            }
        }

        // CantidadPlato por Grupo
        public Dictionary<int, decimal> CantidadesPlatoPorGrupo;



        // Diccionario de Textos de Modificadores. índice: (idGrupo, Modificador).
        // Contiene todos los textos de los modificadores del plato.
        public Dictionary<Tuple<int, Item>, string> _textosModificadores;
        /// <summary>
        /// Texts that came from the database, recorded only when AddTextoModificador is called with
        /// esTextoGrabado.
        /// </summary>
        private Dictionary<Tuple<int, Item>, string> _textosModificadoresGrabados;
        public Dictionary<Tuple<int, Item>, string> TextosModificadores
        {
            // Created on first read, so callers get an empty dictionary instead of null.
            get { if (_textosModificadores == null) _textosModificadores = new Dictionary<Tuple<int, Item>, string>(); return _textosModificadores; }
            set { _textosModificadores = value; }
        }

        /// <summary>
        /// Keys pair a group with an Item, and Tuple equality compares the components with their
        /// own Equals, so a lookup matches only when Item's equality treats the two items as equal.
        /// </summary>
        public void AddTextoModificador(int idGrupo, Item modificador, string texto, bool esTextoGrabado = false)
        {
            if (modificador == null) throw new ArgumentNullException("modificador");
            if (TextosModificadores == null) TextosModificadores = new Dictionary<Tuple<int, Item>, string>();
            var key = new Tuple<int, Item>(idGrupo, modificador);
            if (TextosModificadores.ContainsKey(key))
                TextosModificadores[key] = texto;
            else
                TextosModificadores.Add(key, texto);

            // Texts read from the database are mirrored in the saved dictionary and do not mark
            // the dish as changed; any other text sets the pending-changes flag.
            if (esTextoGrabado)
            {
                if (_textosModificadoresGrabados == null) _textosModificadoresGrabados = new Dictionary<Tuple<int, Item>, string>();
                if (_textosModificadoresGrabados.ContainsKey(key))
                    _textosModificadoresGrabados[key] = texto;
                else
                    _textosModificadoresGrabados.Add(key, texto);
            }
            else
            {
                _dirty = true;
            }
        }

        /// <summary>
        /// Returns an empty string when no text is stored for that group and modifier, which Graba
        /// passes through unchanged.
        /// </summary>
        public string GetTextoModificador(int idGrupo, Item modificador)
        {
            if (modificador == null) throw new ArgumentNullException("modificador");
            if (TextosModificadores == null) TextosModificadores = new Dictionary<Tuple<int, Item>, string>();
            var key = new Tuple<int, Item>(idGrupo, modificador);
            if (TextosModificadores.ContainsKey(key))
                return TextosModificadores[key];
            else
                return "";
        }


        // Diccionarios de Modificadores Eliminados
       private Dictionary<int, List<Item>> _modificadoresEliminados;

        public Dictionary<int, List<Item>> ModificadoresEliminados
        {
            // Created lazily so that Flush and GetModificadoresGrupo can read it without null
            // checks.
            get {if (_modificadoresEliminados == null) _modificadoresEliminados = new Dictionary<int, List<Item>>(); return _modificadoresEliminados;}
            set {_modificadoresEliminados = value;}}

        // Diccionarios de Modificadores Nuevos
       private Dictionary<int, List<Item>> _modificadoresNuevos;

        public Dictionary<int, List<Item>> ModificadoresNuevos
        {
            // Same lazy creation as the deletions dictionary.
            get { if (_modificadoresNuevos == null) _modificadoresNuevos = new Dictionary<int, List<Item>>(); return _modificadoresNuevos; }
            set { _modificadoresNuevos = value; }
        }

        /// <summary>
        /// Works out the changes by ID against the current merged list, which is read once before
        /// any change. Example: current {A, B} and new {B, C} gives AddModificador(C) and
        /// DeleteModificador(A).
        /// </summary>
        public void SetListaModificadores(List<Item> listaNueva, int idGrupo)
        {
            List<Item> listaActual = GetModificadoresGrupo(idGrupo);
            listaNueva.Where(a => !listaActual.Any(b => b.ID == a.ID)).ToList().ForEach(a => AddModificador(idGrupo, a));
            listaActual.Where(a => !listaNueva.Any(b => b.ID == a.ID)).ToList().ForEach(a => DeleteModificador(idGrupo, a));
        }

        /// <summary>
        /// Set by additions, deletions and unsaved texts; TieneCambiosPendientes reports it.
        /// </summary>
        private bool _dirty = false;
        public bool TieneCambiosPendientes()
        {
            return _dirty;
        }

        /// <summary>
        /// Duplicates are kept. Each deletion entry later cancels at most one item with the same
        /// ID.
        /// </summary>
        public void DeleteModificador(int idGrupo, Item modificador)
        {
            if (modificador == null) throw new ArgumentNullException("modificador");
            if (ModificadoresEliminados == null) ModificadoresEliminados = new Dictionary<int, List<Item>>();
            if (!ModificadoresEliminados.ContainsKey(idGrupo))
                ModificadoresEliminados.Add(idGrupo, new List<Item>());
            ModificadoresEliminados[idGrupo].Add(modificador);

            _dirty = true;
        }

        /// <summary>
        /// Duplicates are kept here as well, so adding the same item twice yields two entries in
        /// the merged list.
        /// </summary>
        public void AddModificador(int idGrupo, Item modificador)
        {
            if (modificador == null) throw new ArgumentNullException("modificador");
            if (ModificadoresNuevos == null) ModificadoresNuevos = new Dictionary<int, List<Item>>();
            if (!ModificadoresNuevos.ContainsKey(idGrupo))
                ModificadoresNuevos.Add(idGrupo, new List<Item>());
            ModificadoresNuevos[idGrupo].Add(modificador);

            _dirty = true;
        }


        // Diccionario de Modificadores Grabados en BBDD
        private Dictionary<int, List<Item>> _modificadoresGrabados;

        public Dictionary<int, List<Item>> ModificadoresGrabados
        {
            get
            {
                // Loaded once. Assigning the property, including null, controls whether the next
                // read reloads.
                if (_modificadoresGrabados == null)
                {
                    _modificadoresGrabados = new Dictionary<int, List<Item>>();
                    // Ticket and TPV both 0 are treated as a dish not yet stored: there is one
                    // empty group 0 and its quantity is reset to 0.
                    if (idTicket == 0 && idTPV == 0)
                    {
                        _modificadoresGrabados.Add(0, new List<Item>());

                        if (CantidadesPlatoPorGrupo.ContainsKey(0)) CantidadesPlatoPorGrupo[0] = 0; else CantidadesPlatoPorGrupo.Add(0, 0);
                    }
                    else
                    {
                        // Each row is one breakdown group, joined to at most one modifier; a group
                        // with several modifiers gives several rows.
                        var ms = getGruposModificadoresGrabados();
                        ms.ForEach(x =>
                            {
                                if (!_modificadoresGrabados.ContainsKey(x.idGrupo)) _modificadoresGrabados.Add(x.idGrupo, new List<Item>());

                                var idArticuloModificador = x.idArticuloModificador;
                                if (idArticuloModificador == 0) idArticuloModificador = idArticuloPlato; // si un plato no tiene modificadores, todavía hay una línea en CF, con idModificador = 0
                                // The modifier is resolved by article and modifier id, then its
                                // Item is fetched from master data by the modifier's ID; rows with
                                // no resolvable modifier only contribute their quantity.
                                Modificador modificador = Modificador.GetModificador(idArticuloModificador, x.idModificador);

                                Item modif = null;

                                if (modificador != null)
                                {
                                    modif = BusinessFacade.Instance.MasterData.GetItem(modificador.ID.ToString()) as Item;
                                    _modificadoresGrabados[x.idGrupo].Add(modif);

                                    // Free text is restored only for items that ask for text and
                                    // only when the stored description is not empty, and it is
                                    // marked as saved so it does not raise the pending-changes
                                    // flag.
                                    if (modif.SolicitarTexto && !String.IsNullOrEmpty(x.Descripcion))
                                    {
                                        AddTextoModificador(x.idGrupo, modif, x.Descripcion, true);
                                    }
                                }

                                // The row quantity replaces the in-memory value for that group, so
                                // the last row read for a group decides it.
                                if (CantidadesPlatoPorGrupo.ContainsKey(x.idGrupo)) CantidadesPlatoPorGrupo[x.idGrupo] = x.Cantidad; else CantidadesPlatoPorGrupo.Add(x.idGrupo, x.Cantidad);
                            }
                        );
                    }
                }
                return _modificadoresGrabados;
            }
            set { _modificadoresGrabados = value; }
        }

        /// <summary>
        /// Returns the breakdown rows for this dish on this ticket line, left-joined with their
        /// modifier rows by ticket, TPV, line, dish-as-subline and group. Missing modifiers come
        /// back with id 0 and an empty description; the four integers are placed into the text with
        /// string.Format.
        /// </summary>
        private List<dynamic> getGruposModificadoresGrabados()
        {
            // usamos CF ) CF_E_MODIFICADORES_SUBLINEA
            string q = @"select des.idArticuloGenerico as Plato, des.Tipo_Plato 
    , des.Cantidad, des.idGrupo, des.ArtRefMenu
    , isnull(mod.idArticulo,0) as idArticuloModificador
    , isnull(mod.idModificador,0) as idModificador
    , isnull(mod.Descripcion,'') as Descripcion
    from linsubticket_desglose des
    left join linmodif mod on des.idTicket=mod.idTicket and des.idTPV=mod.idTPV and des.idLinea=mod.idLinea and des.idArticuloGenerico=mod.idSubLinea and des.idGrupo=mod.idGrupo
    where des.idTPV={0} and des.idTicket={1}  and des.idLinea={2} and des.idArticuloGenerico={3} ";
            q = string.Format(q, idTPV, idTicket, idLinea, idArticuloPlato);

            return Lantavia.fo.AccesoDatos.QueryDynamicList(q, "").ToList();
        }

        /// <summary>
        ///  select CF_S_GRUPO_TIPO_TICKET
        /// </summary>
        public int[] GetGrupos(bool soloModificados = false)
        {
            // select CF_S_GRUPO_TIPO_TICKET
            var grupos = new List<int>();
            // By default this starts from the saved groups, which triggers the database load, and
            // then adds groups with pending additions. With soloModificados it covers only groups
            // with pending additions or deletions. Example: saved {0, 1}, new {2}, deleted {1}
            // gives {0, 1, 2}, or {2, 1} with soloModificados.
            if (!soloModificados) grupos = ModificadoresGrabados.Keys.ToList();

            if (ModificadoresNuevos != null) grupos.AddRange(ModificadoresNuevos.Keys.ToList().Except(grupos.ToList()));

            if (soloModificados) if (ModificadoresEliminados != null) grupos.AddRange(ModificadoresEliminados.Keys.ToList().Except(grupos.ToList()));

            return grupos.ToArray();
        }

        /// <summary>
        /// select SELECT CF_SUM_MAX_GRUPO_TIPO_TICKET(@IDTIPOLOCAL, @IDTICKET, @IDLINEA, @IDSUBLINEA) AS MAXID
        /// </summary>
        public int getMaxIdGrupo()
        {
            // Highest id among saved and newly added groups, or 0 when there are none; groups that
            // only have deletions are not counted.
            int grupo = 0;
            var grupos = GetGrupos();
            if (grupos.Count() == 0) grupo = 0;
            else grupo = grupos.Max(x => x);
            return grupo;
        }

        public int DesglosaGrupoNuevo(int idGrupo)
        {
            decimal cantActualGrupo0;

            cantActualGrupo0 = 0;
            // An empty map starts with the whole dish quantity in group 0.
            if (CantidadesPlatoPorGrupo.Count == 0) CantidadesPlatoPorGrupo.Add(0, CantidadPlato);
            if (CantidadesPlatoPorGrupo.ContainsKey(0)) cantActualGrupo0 = CantidadesPlatoPorGrupo[0];

            // Only a positive group that has no modifiers yet takes a portion. Example: {0:3} and
            // DesglosaGrupoNuevo(2) gives {0:2, 2:1}. If group 0 is already 0, the new group still
            // gets 1, and the next rebalance trims the excess from the lowest groups.
            if (idGrupo > 0 && GetModificadoresGrupo(idGrupo).Count == 0)
            {
                if (CantidadesPlatoPorGrupo[0] > 0)
                {
                    if (CantidadesPlatoPorGrupo.ContainsKey(0)) CantidadesPlatoPorGrupo[0] = cantActualGrupo0 - 1; else CantidadesPlatoPorGrupo.Add(0, 0);
                }
                if (CantidadesPlatoPorGrupo.ContainsKey(idGrupo)) CantidadesPlatoPorGrupo[idGrupo] += 1; else CantidadesPlatoPorGrupo.Add(idGrupo, 1);
            }

            return idGrupo;
        }

        public List<Item> GetModificadoresGrupo(int idGrupo)
        {
            var ret = new List<Item>();

            // sincroniza anyadidos y eliminados.
            Flush();

            // A copy, so removals below and callers' edits leave the saved list unchanged.
            if (ModificadoresGrabados.ContainsKey(idGrupo))
                ret = new List<Item>(ModificadoresGrabados[idGrupo]);

            if (ModificadoresNuevos != null)
                if (ModificadoresNuevos.ContainsKey(idGrupo))
                    ModificadoresNuevos[idGrupo].ForEach(nuevo =>
                    {
                        ret.Add(nuevo);
                    });

            // Each deletion removes only the first item with the same ID, so two saved copies and
            // one deletion leave one copy.
            bool hecho = false;

            if (ModificadoresEliminados != null)
                if (ModificadoresEliminados.ContainsKey(idGrupo))
                {
                    ModificadoresEliminados[idGrupo].ForEach(elim =>
                        {
                            hecho = false;
                            foreach (var modif in ret.ToList())
                                if (modif.ID == elim.ID && !hecho) { ret.Remove(modif);hecho = true; }
                        }
                    );
                }

            return ret;
        }

        /// <summary>
        /// Cancels an addition against a deletion of the same ID in the same group; both entries
        /// are removed. Example: new {A} and deleted {A, B} become new {} and deleted {B}.
        /// </summary>
        public void Flush()
        {
            bool hecho = false;

            if (ModificadoresNuevos != null)
                ModificadoresNuevos.ToList().ForEach(kv =>
                {
                    int idGrupo = kv.Key;

                    if (ModificadoresEliminados.ContainsKey(idGrupo))
                        ModificadoresEliminados[idGrupo].ToList().ForEach(elim =>
                        {
                            hecho = false;
                            foreach (var modif in ModificadoresNuevos[idGrupo].ToList())
                                if (modif.ID == elim.ID && !hecho)
                                {
                                    ModificadoresNuevos[idGrupo].Remove(modif);
                                    ModificadoresEliminados[idGrupo].Remove(elim);
                                    hecho = true;
                                }
                        }
                    );
                });
        }

        /// <summary>
        /// Unlike the ID comparisons elsewhere, this uses List.Contains and therefore Item's own
        /// equality.
        /// </summary>
        public bool EsItemNuevo(int idGrupo, Item item)
        {
            if (ModificadoresNuevos == null) return false;

            List<Item> lista = null;
            if (!ModificadoresNuevos.ContainsKey(idGrupo)) return false;

            lista = ModificadoresNuevos[idGrupo];
            if (lista.Contains(item))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Merged view of every group returned by GetGrupos(), built through GetModificadoresGrupo,
        /// which flushes pending pairs first.
        /// </summary>
        public Dictionary<int, List<Item>> GetModificadores()
        {
            var dic = new Dictionary<int, List<Item>>();
            foreach (int gr in GetGrupos())
                dic.Add(gr, GetModificadoresGrupo(gr));
            return dic;
        }

        /// <summary>
        /// Rebalances group quantities as a side effect. Pending deletions are not subtracted, so a
        /// saved list that is about to be emptied still counts as having modifiers.
        /// </summary>
        public bool HayModificadores()
        {
            bool tiene = false;
            reajustarCantidadesGrupos();
            foreach (var modif in ModificadoresNuevos)
                if (modif.Value.Count > 0)
                {
                    tiene = true;
                    break;
                }

            if (!tiene)
                foreach (var modif in ModificadoresGrabados)
                    if (modif.Value.Count > 0)
                    {
                        tiene = true;
                        break;
                    }

            return tiene;
        }

        /// <summary>
        /// Calls func once for each modifier with its group key, so a group with three modifiers
        /// gives three calls; a null map does nothing.
        /// </summary>
        public void MapModificadoresItem(Dictionary<int, List<Item>> modificadores, Item item, Action<int> func)
        {
            if (modificadores == null) return;
            foreach (var grupoModif in modificadores.ToList())
            {
                int key = grupoModif.Key;
                foreach (var modif in grupoModif.Value)
                    func(key);
            }
        }

        // idTipoPlato
        public void Graba(linticket lineaTicket = null, int? idTipoPlato = null)
        {
            linticket ticketOriginal = null;
            if (idTPV != 0 && idTicket != 0) ticketOriginal = linticket.GetLinTicket(idTPV, idTicket, idLinea);

            // When no plate type is passed, the generic article's Tipo_Plato is used, or 0 when
            // that value is null.
            Item ag = BusinessFacade.Instance.MasterData.GetItem(idArticuloPlato.ToString()) as Item;
            articulo_generico arg = ag.GetArticuloGenerico();

            if (idTipoPlato == null && arg != null) idTipoPlato = arg.Tipo_Plato ?? 0;

            if (lineaTicket == null)
                // saca esta línea del TPV
                lineaTicket = linticket.GetLinTicket(idTPV, idTicket, idLinea);

            // Pending pairs are cancelled and quantities are rebalanced before writing, so each
            // group's count reflects the final split of CantidadPlato.
            Flush();

            reajustarCantidadesGrupos();

            // Graba las lineas de modificadores
            foreach (int keyGrupo in GetGrupos())
            {
                decimal cantCodificar = 0;

                if (CantidadesPlatoPorGrupo.ContainsKey(keyGrupo)) cantCodificar = CantidadesPlatoPorGrupo[keyGrupo];
                // A single group is never written with more than the dish quantity.
                if (cantCodificar > CantidadPlato) cantCodificar = CantidadPlato;

                var modificadoresGrupo = GetModificadoresGrupo(keyGrupo);

                // A group with no modifiers still gets one breakdown row when its quantity is
                // nonzero and no row exists for it.
                if (modificadoresGrupo.Count == 0)
                {
                    if (cantCodificar != 0)
                    {
                        var d = lineaTicket.GetLinSubTicket_Desglose(idArticuloPlato, keyGrupo).FirstOrDefault();
                        if (d == null)
                            lineaTicket.AddSubLinTicket_desglose(idArticuloPlato, idTipoPlato ?? 0, keyGrupo, cantCodificar);
                    }
                }
                else
                {
                    // Sublines are numbered from 1 within each group and advance only for items
                    // that have a Modificador. Example: three such items are written as 1, 2 and
                    // 3.
                    var idSubLinea = 0;
                    foreach (Item modif in modificadoresGrupo)
                    {

                        // Groups whose quantity is 0 write nothing, not even their modifiers.
                        if (cantCodificar > 0)
                        {
                            // The breakdown row is created only if none is found for this dish and
                            // group, and the lookup is repeated for each modifier.
                            var d = lineaTicket.GetLinSubTicket_Desglose(idArticuloPlato, keyGrupo).FirstOrDefault();
                            if (d == null)
                                lineaTicket.AddSubLinTicket_desglose(idArticuloPlato, idTipoPlato ?? 0, keyGrupo, cantCodificar);

                            if (modif.Modificador != null)
                            {
                                var textoModificador = "";
                                textoModificador = GetTextoModificador(keyGrupo, modif);
                                lineaTicket.InsertaModificador(modif.Modificador,
                                                               idArticuloPlato,
                                                               keyGrupo,
                                                               ++idSubLinea,
                                                               idArticuloPlato,
                                                               0,
                                                               idTipoPlato ?? 0,
                                                               textoModificador,
                                                               keyGrupo);
                            }
                        }

                    }
                }

            }
        }
    }
}
