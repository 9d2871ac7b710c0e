/*
 * Base form for the VoSol frontend screens. It keeps per-device state in a dictionary stored in
 * the device's Tag: the business layer, the logged-in clerk, user options, preloaded forms and the
 * record sets. BuildRecordSets turns the business layer's clerks, item groups, menus and
 * macrogroups into named RecordSets and registers their texts with the device's
 * StringTableBuilder. It caches the result under RecordSets, so later calls for the same device
 * reuse it. That builder must already sit in device data under StringTable_Helper, because the
 * build reads it directly. Text entry goes through a shared keyboard form whose Hidden event hands
 * its result to a stored callback.
 */
namespace GALVONIA.VO.App.SolFrontend.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GALVONIA.WelraNor.Devices;
    using GALVONIA.WelraNor.Hermes;
    using GALVONIA.WelraNor.Hermes.Data;
    using GALVONIA.POS.BusinessLayer;
    using GALVONIA.VO.BusinessLayer;
    using GALVONIA.VO.BusinessLayer.Objects;
    using GALVONIA.WelraNor.Hermes.Forms;
    using GALVONIA.POS.BusinessLayer.Generic;
    /// <summary>
    /// This class contents all methods, attributes, etc... common to every VoSolFrontend BusinessForm
    /// </summary>
    internal class BusinessForm : Form, IBusinessInfo
    {
        /// <summary>
        /// Created in the constructor for this form's device, so each form instance has its own
        /// helper.
        /// </summary>
        public MessageBoxHelper MsbBoxHelper;

        /// <summary>
        /// Device-data key of the StringTableBuilder; GetStringTable and BuildRecordSets read it
        /// without checking, and BuildStringTable checks for it.
        /// </summary>
        public const string STRTABLE_HELPER = "StringTable_Helper";
        public const string STRTABLE_DEFAULT = "StringTable_Default";
        /// <summary>
        /// Template names set on item records whose item has a formats group: Modifier when the
        /// formats are needed, OptionalModifier otherwise.
        /// </summary>
        public const string TEMPLATE_NAME_OPTIONALMODIFIER = "OptionalModifier";
        public const string TEMPLATE_NAME_MODIFIER = "Modifier";

        /// <summary>
        /// Keys into the per-device dictionary held in the device's Tag.
        /// </summary>
        public const string OPTIONS = "Options";
        public const string BL_NAME = "BusinessLayer";
        public const string RSET_NAME = "RecordSets";
        public const string LOGGED_IN_USER = "Users";

        /// <summary>
        /// Record set names, which are also keys in the record set dictionary; group and macrogroup
        /// names that collide with any existing key get dots appended.
        /// </summary>
        public const string RSET_ITEM_MACROGROUPS = "Macrogroups";
        public const string RSET_ITEM_GROUPS = "Groups";
        public const string RSET_ITEM_MENUS = "Menus";
        public const string RSET_USERS = "Users";

        /// <summary>
        /// Device-data key of the dictionary of forms built once by LoadBusinessForms.
        /// </summary>
        public const string PRELOADED_FORMS = "PRELOADED_FORMS";
                       
        /// <summary>
        /// Always the first text added to the string table by BuildRecordSets.
        /// </summary>
        public const string TEXTO_NO_CARGADO = "LITERAL NO ENCONTRADO";

        /// <summary>
        /// Cell indices used for user records: the icon image goes in cell 0 and the user ID in
        /// cell 1.
        /// </summary>
        public const int TABLE_TEXT_CELL = 1;
        public const int TABLE_ICON_CELL = 0;

        public const int IMG_TABLE = 1;
        public const int IMG_OK_WHITE = 26;
        public const int IMG_CANCEL_WHITE = 24;
        public const int IMG_BLACK = 20;
        public const int IMG_PLUS = 21;
        public const int IMG_MINUS = 23;
        public const int IMG_LISTA = 32;

        /// <summary>
        /// The keyboard form and callback of the pending text request; the form comes from the
        /// device's shared preloaded forms.
        /// </summary>
        private frmTeclado formTeclado;
        private Action<ActionResult<string>> _actionResultado;
        private IDictionary<string, BusinessForm> _bForms;

        /// <summary>
        /// Shows the device's shared keyboard form with the given title, initial value, numeric
        /// mode and required flag. The result is delivered to actionResultado when the form is
        /// hidden, not returned here.
        /// </summary>
        public void PideTeclado(string titulo, string valorInicial, bool esTecladoNumerico, bool datoObligatorio, Action<ActionResult<string>> actionResultado)
        {
            _actionResultado = actionResultado;
            this.formTeclado = (frmTeclado)BusinessForms["frmTeclado"];
            this.formTeclado.Show();
            this.formTeclado.Obligatorio = datoObligatorio;
            this.formTeclado.Label.Text = titulo;
            this.formTeclado.Init(esTecladoNumerico);
            this.formTeclado.TextBox.Text = valorInicial;
            this.formTeclado.TextBox.SetFocus();
            // The handler is attached after the form is set up, and formTeclado_Hidden detaches it
            // again, so each request gets one callback.
            this.formTeclado.Hidden += new EventHandler(this.formTeclado_Hidden);
        }

        private void formTeclado_Hidden(object sender, EventArgs e)
        {
            // Detaching first keeps the shared keyboard form from calling this form again on a
            // later hide, including one caused by another form's request.
            this.formTeclado.Hidden -= new EventHandler(this.formTeclado_Hidden);
            // Resultado is read at hide time, before the text box is cleared below.
            _actionResultado(this.formTeclado.Resultado);
            // Cleared so the next request on this device's shared keyboard starts empty unless it
            // passes an initial value.
            this.formTeclado.TextBox.Text = "";
        }

        /// <summary>
        /// Logs the form name and device serial number before the base load runs.
        /// </summary>
        protected override void OnLoad()
        {
            Lantavia.fo.LANTAVIASingleton.Instance.Log(string.Concat(new object[] { "OnLoad: ", base.Name, ", device: ", ((IDevice)base.Device).SerialNumber }));
            base.OnLoad();
        }

        /// <summary>
        /// The construction log line is written only in installation mode; OnLoad logs on every
        /// load.
        /// </summary>
        public BusinessForm(IHermesDevice device)
            : base(device)
        {
            if (Lantavia.fo.LANTAVIASingleton.Instance.ModoInstalacion)
                Lantavia.fo.LANTAVIASingleton.Instance.Log(string.Concat(new object[] { "Ctor: ", base.Name, ", device: ", ((IDevice)base.Device).SerialNumber }));
            this.MsbBoxHelper = new MessageBoxHelper(device);

        }
        /// <summary>
        /// Looks up the business layer on every access instead of caching it, so it follows
        /// whatever device data holds now.
        /// </summary>
        protected BusinessFacade BLayer
        {
            get
            {
                return GetBLayer(this.Device);
            }
        }

        /// <summary>
        /// Returns null when device data has no BusinessLayer entry. It expects the Tag to already
        /// hold the dictionary, since c is used without a null check.
        /// </summary>
        public static BusinessFacade GetBLayer(IHermesDevice device)
        {
            IDictionary<string, object> c = GetDeviceData(device);
            if (c.ContainsKey(BL_NAME))
                return (BusinessFacade)GetDeviceData(device)[BL_NAME];
            else
                return null;
        }


        /// <summary>
        /// Returns null when no clerk is stored, which is also the state after LoggedInUser is set
        /// to null.
        /// </summary>
        public static IClerk GetLoggedInUser(IHermesDevice device)
        {
            IDictionary<string, object> c = GetDeviceData(device);
            if (c.ContainsKey(LOGGED_IN_USER))
                return (IClerk)GetDeviceData(device)[LOGGED_IN_USER];
            else
                return null;
        }

        /// <summary>
        /// Created and stored in device data on first access, so every form on the same device
        /// shares one UserOptions instance.
        /// </summary>
        public UserOptions UOptions
        {
            get
            {
                IDictionary<string, object> c = this.DeviceData;
                UserOptions o;
                if (!c.ContainsKey(BusinessForm.OPTIONS))
                {
                    o = new UserOptions();
                    c.Add(BusinessForm.OPTIONS, o);
                }
                else
                {
                    o = (UserOptions)c[BusinessForm.OPTIONS];
                }
                return o;
            }
        }

        public IClerk LoggedInUser
        {
            get
            {
                return GetLoggedInUser(this.Device);
            }
            set
            {
                // A null value removes the entry instead of storing null, so GetLoggedInUser
                // reports null through its ContainsKey check.
                if (value != null)
                    GetDeviceData(this.Device)[LOGGED_IN_USER] = value;
                else
                    GetDeviceData(this.Device).Remove(LOGGED_IN_USER);
            }
        }




        protected IDictionary<string, object> DeviceData
        {
            get
            {
                return GetDeviceData(this.Device);
            }
        }
        /// <summary>
        /// The device's Tag is cast to the state dictionary; a null Tag gives null, which only
        /// BuildStringTable checks for.
        /// </summary>
        public static IDictionary<string, object> GetDeviceData(IHermesDevice device)
        {
            return (IDictionary<string, object>)device.Tag;
        }

        protected IDictionary<string, RecordSet> RecordSets
        {
            get
            {
                return GetRecordSets(this.Device);
            }
        }

        /// <summary>
        /// Reads the RecordSets entry directly, so BuildRecordSets must have run for this device
        /// first.
        /// </summary>
        public static IDictionary<string, RecordSet> GetRecordSets(IHermesDevice device)
        {
            return (IDictionary<string, RecordSet>)GetDeviceData(device)[RSET_NAME];
        }

        /// <summary>
        /// Requires the StringTableBuilder entry under StringTable_Helper in device data.
        /// </summary>
        public static RecordSet GetStringTable(IHermesDevice device)
        {
            return ((StringTableBuilder)GetDeviceData(device)[STRTABLE_HELPER]).GetStringTable();
        }

        /// <summary>
        /// Constructs a StringTableBuilder for the device only when device data is null or lacks
        /// the StringTable_Helper entry; otherwise it does nothing.
        /// </summary>
        public static void BuildStringTable(IHermesDevice device)
        {
            bool flag = false;
            IDictionary<string, object> deviceData = GetDeviceData(device);
            if (deviceData == null)
            {
                flag = true;
            }
            else
            {
                if (!deviceData.ContainsKey(STRTABLE_HELPER))
                {
                    flag = true;
                }
            }
            if (flag)
            {
                StringTableBuilder stringTableBuilder = new StringTableBuilder(device);
            }
        }

        /// <summary>
        /// Builds the record sets for one device, or returns the ones already stored. Record set
        /// IDs come from a counter: Users gets 0, Groups 1, then each group, menu course and nested
        /// group gets the next number in visiting order, followed by Macrogroups and each
        /// macrogroup set.
        /// </summary>
        public static IDictionary<string, RecordSet> BuildRecordSets(IHermesDevice device)
        {
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            IDictionary<string, object> deviceData = GetDeviceData(device);
            
            // Locking on the device dictionary serialises concurrent builds for one device; a
            // caller that waited finds RecordSets present and returns the stored dictionary.
            lock (deviceData)
            {
                IDictionary<string, RecordSet> recordSets = new Dictionary<string, RecordSet>();
                if (deviceData.ContainsKey(RSET_NAME))
                {
                    recordSets = (IDictionary<string, RecordSet>)deviceData[RSET_NAME];
                    return recordSets;
                }
                int nextIDRecordset = 0;

                var bl = GetBLayer(device);
                // Thrown before anything is stored, so a missing business layer leaves device data
                // without a RecordSets entry.
                if (bl == null)
                    throw new Exception("SYSTEM IN INCONSISTENT STATE!");

                // The dictionary is stored before it is filled; the catch below removes it again
                // if the build throws.
                GetDeviceData(device)[RSET_NAME] = recordSets;
                try
                {

                StringTableBuilder st_helper = (StringTableBuilder)deviceData[STRTABLE_HELPER];

                st_helper.AddText(TEXTO_NO_CARGADO);

                
                //Usuarios
                var listaUsuarios = ((DefaultMasterDataImpl)bl.MasterData).GetClerk();
                RecordDefinition defUser = device.Resources.RecordDefinitions["USERS"];
                // The users set takes ID 0 and holds one record per clerk, each record tagged with
                // its IClerk.
                RecordSet usuarios = new RecordSet(nextIDRecordset++, defUser, RSET_USERS);
                

                foreach (IClerk usuario in listaUsuarios)
                {
                    Record usuarioRec = new Record(defUser);
                    usuarioRec.Tag = usuario;
                    usuarioRec.Cells[TABLE_ICON_CELL].Value = device.Resources.Images[9];
                    usuarioRec.Cells[TABLE_TEXT_CELL].Value = usuario.UserID;
                    usuarios.Add(usuarioRec);
                }
                                
                recordSets.Add(usuarios.Name, usuarios);
                                

                //Grupos
                var itemGroups = ((DefaultMasterDataImpl)bl.MasterData).GetItemGroup();
                // The comandero group list decides below which item groups also appear as entries
                // in the Groups set.
                var grupos = Lantavia.fo.Tablas.articulo_generico.GruposArticulosComandero();
                int cont_1 = 0;
                
                RecordDefinition encabezado = device.Resources.RecordDefinitions["ITEMS"];
                RecordSet itemGroupSet = new RecordSet(nextIDRecordset++, encabezado, RSET_ITEM_GROUPS);
                // Groups is added before any group is visited, so a group named Groups is renamed
                // by the loop below.
                recordSets.Add(itemGroupSet.Name, itemGroupSet);
                st_helper.AddText(itemGroupSet.Name);

                foreach (IItemGroup grupo in itemGroups)
                {
                    // Appends dots until the name is free; a group called Users becomes Users.,
                    // and if that is taken too, Users.. and so on.
                    while (recordSets.ContainsKey(grupo.Name))
                        grupo.Name = grupo.Name + ".";
                    st_helper.AddText(grupo.Name);

                    Record recItemGroup = null;
                    Record recItemGroupMenu = null;
                    // Menus get one record set per course (tipo plato), built from that course's
                    // items.
                    if (grupo is ItemGroupMenu)
                    {
                        ItemGroupMenu itemgroupmenu = (ItemGroupMenu)grupo;
                        recItemGroupMenu = new Record(encabezado);
                        recItemGroupMenu.Cells[0].Value = itemgroupmenu.Name;
                        recItemGroupMenu.Tag = itemgroupmenu;
                        // Recordsets de tipo plato del MENU
                        foreach (ItemGroupTipoPlatoMenu tipoPlatoMenu in itemgroupmenu.TiposPlato)
                        {
                            // Every course set is named after its menu and is reached through the
                            // course's Tag, not through the record set dictionary.
                            RecordSet setTipoPlatoMenu = new RecordSet(nextIDRecordset++, encabezado, itemgroupmenu.Name);
                            IEnumerable<IItemOrGroup> itemsTipoPlato = tipoPlatoMenu.Items.Select(i => (i as IItemOrGroup));

                            // recordsets de items de tipo plato del MENU
                            BuildRecodSetsItemsGroup(
                                encabezado
                                , ref st_helper
                                , ref setTipoPlatoMenu
                                , itemsTipoPlato
                                , recordSets
                                , ref nextIDRecordset);
                            // The course keeps its record set in Tag so later code can reach the
                            // items of that course.
                            tipoPlatoMenu.Tag = setTipoPlatoMenu;
                        }
                    }
                    else // GRUPO NORMAL (MESA, POTE, ...)
                    {
                        // Each normal group gets its own set under its possibly renamed name,
                        // filled by the recursive builder with its items and subgroups.
                        RecordSet recordSet = new RecordSet(nextIDRecordset++, encabezado, grupo.Name);
                        recordSets.Add(recordSet.Name, recordSet);

                        IEnumerable<IItemOrGroup>  items;
                        items = ((ItemGroup)grupo).ElementosGrupo.Select<IItemOrGroup, IItemOrGroup>(i => i);

                        // los items pertenecientes a un grupo van en su grupo y no juntos
                        BuildRecodSetsItemsGroup(encabezado, ref st_helper, ref recordSet, items, recordSets, ref nextIDRecordset);

                        // si el grupo esta dado de alta en grupos (Lantavia.fo.Tablas.grupos) y el grupo está activado en VOWIN
                        // es un grupo de los que visualizaran en vosol
                        if (grupo.ID > 0 && (grupos.Where(x => x.idGrupo == grupo.ID).Count() > 0))
                        {
    
                            // Only groups with a positive ID that also appear in the comandero
                            // group list get an entry in Groups. The entry holds the name in cell
                            // 0 and the ID as text in cell 1, and its Tag points at the group's
                            // own set.
                            recItemGroup = new Record(encabezado);
                            recItemGroup.Cells[0].Value = grupo.Name;
                            recItemGroup.Cells[1].Value = grupo.ID.ToString();
                            st_helper.AddText(grupo.Name);
                            cont_1 = cont_1 + 1;
                            recItemGroup.Tag = recordSet;
                            itemGroupSet.Add(recItemGroup);
                                
                        }
                        

                    }


                    // Group ID 0 and negative IDs set the shared static literals; with several
                    // such groups, the last one visited wins.
                    if (grupo.ID == 0) literal_favoritos = grupo.Name;
                    if (grupo.ID < 0) literal_favoritos2 = grupo.Name;
                }

                Lantavia.fo.LANTAVIASingleton.Instance.Log(" ----->>> Grupos normales: " + grupos.Count);
                Lantavia.fo.LANTAVIASingleton.Instance.Log(" ----->>> Grupos normales cargados: " + (recordSets[RSET_ITEM_GROUPS]).Count);


                // The macrogroup sets are built only when the macrogroup table reports entries.
                if (Lantavia.fo.Tablas.fo_macrogrupos.hayMacrogrupos())
                {
                    RecordDefinition encabezado2 = device.Resources.RecordDefinitions["ITEMS"];
                    RecordSet itemMacroGroupSet = new RecordSet(nextIDRecordset++, encabezado2, RSET_ITEM_MACROGROUPS);
                    recordSets.Add(itemMacroGroupSet.Name, itemMacroGroupSet);
                    st_helper.AddText(itemMacroGroupSet.Name);

                    // Macrogroups are visited in the order getMacrogrupos returns; a macrogroup
                    // with no groups gets no record and no set.
                    foreach (Lantavia.fo.Tablas.fo_macrogrupos macrogrupo in Lantavia.fo.Tablas.fo_macrogrupos.getMacrogrupos("Orden"))
                    {
                        var mGrupos = macrogrupo.getGrupos();
                        if (mGrupos.Count() > 0)
                        {
                            while (recordSets.ContainsKey(macrogrupo.Descripcion))
                                macrogrupo.Descripcion += ".";
                            st_helper.AddText(macrogrupo.Descripcion);

                            Record recMacroGroup = new Record(encabezado2);
                            recMacroGroup.Cells[0].Value = macrogrupo.Descripcion;
                            recMacroGroup.Cells[1].Value = "MACRO";
                            st_helper.AddText(macrogrupo.Descripcion);

                            // Each macrogroup gets its own set, listed in Macrogroups by a record
                            // whose cell 1 is MACRO and whose Tag points at that set.
                            RecordSet recordSetMacroGroup = new RecordSet(nextIDRecordset++, encabezado2, macrogrupo.Descripcion);
                            recordSets.Add(recordSetMacroGroup.Name, recordSetMacroGroup);

                            foreach (Lantavia.fo.Tablas.grupos grupoMacro in mGrupos)
                            {
                                Record recItemMacroGroup = new Record(encabezado2);
                                recItemMacroGroup.Cells[0].Value = grupoMacro.Descripcion;
                                st_helper.AddText(grupoMacro.Descripcion);

                                // A member group is linked by matching its idGrupo text against
                                // cell 1 of the Groups entries. A group that was left out of
                                // Groups keeps a null Tag in the macrogroup set.
                                foreach (Record rec in itemGroupSet)
                                {
                                    if (rec.Cells[1].Value.ToString() == grupoMacro.idGrupo.ToString())
                                    {
                                        recItemMacroGroup.Tag = rec.Tag;
                                        break;
                                    }
                                }
                                recordSetMacroGroup.Add(recItemMacroGroup);
                            }

                            recMacroGroup.Tag = recordSetMacroGroup;
                            itemMacroGroupSet.Add(recMacroGroup);
                        }
                    }
                    // When at least one macrogroup was added, the first one's description replaces
                    // the shared static literal_grupos.
                    if (itemMacroGroupSet.Count > 0) // every macrogroup may be without groups
                        literal_grupos = itemMacroGroupSet.First().Cells[0].Value.ToString();
                    Lantavia.fo.LANTAVIASingleton.Instance.Log(" ----->>> Macrogrupos cargados: " + (recordSets[RSET_ITEM_MACROGROUPS]).Count);
                }

                // guardamos literales de grupos y macrogrupos como en Solstice
                st_helper.AddText(literal_favoritos);
                // Added after both loops so the values set by groups with ID 0 or below and by the
                // first macrogroup are included. The fields are static, so they hold whatever the
                // latest build on any device wrote.
                st_helper.AddText(literal_favoritos2);
                st_helper.AddText(literal_grupos);
                st_helper.AddText(literal_macrogrupos);

                Lantavia.fo.LANTAVIASingleton.Instance.Log(" ----->>> Total recordsets:" + recordSets.Count);

                deviceData[RSET_NAME] = recordSets;
                GetDeviceData(device)[RSET_NAME] = recordSets;
                }
                catch
                {
                    // a build that stops part-way is not kept as the device's record sets
                    deviceData.Remove(RSET_NAME);
                    throw;
                }
                
                // The elapsed time is logged only for a completed build; the cached early return
                // skips it.
                sw.Stop();
                Lantavia.fo.LANTAVIASingleton.Instance.Log(sw.Elapsed.ToString() + " - Registros generados para snr: " + device.SerialNumber.ToString() );

                return recordSets;
            }
        }
        /// <summary>
        /// Metodo que busca los elementos de un grupo y los inserta en los recordset de forma recursiva (esto es importante por los menus)
        /// </summary>
        /// <param name="def"></param>
        /// <param name="stHelper"></param>
        /// <param name="itemsSet"></param>
        /// <param name="items"></param>
        private static void BuildRecodSetsItemsGroup(
            RecordDefinition def
            , ref StringTableBuilder stHelper
            , ref RecordSet itemsSet
            , IEnumerable<IItemOrGroup> items
            , IDictionary<string, RecordSet> recSets
            , ref int nextIDRecordset)
        {
            // Recursively fills itemsSet from items. Items become records tagged with the item.
            // Non-empty subgroups become records whose Tag is a new set registered in recSets, and
            // the same ID counter is shared with BuildRecordSets.
            if (items == null)
                return;

            foreach (IItemOrGroup i in items)
            {
                // An empty or null name is replaced by a single space before the name is used as a
                // string table text or a record set key.
                if (String.IsNullOrEmpty(i.Name)) i.Name = " ";

                // Cell 0 of an item record holds the item ID, not its name.
                if (i is GALVONIA.POS.BusinessLayer.IItem)
                {
                    Record rec = new Record(def);
                    //no tiene nombre, pero envía plato. Hay que tenerlo en cuenta a la hora de enviar datos a la drv
                    rec.Cells[0].Value = i.ID;
                    rec.Tag = i;
                    itemsSet.Add(rec);
                    // Compares type names, so only objects whose runtime type is named Item take
                    // this branch; any other IItem only adds its name below.
                    if (i.GetType().Name == typeof(Item).Name)
                    {
                        var item = (Item)i;
                        
                        // Items with ID above 32000 keep their record but are only logged; their
                        // name and formats are not added to the string table.
                        if (i.ID > 32000)
                        {
                            Lantavia.fo.LANTAVIASingleton.Instance.Log("Item con ID > 32000: " + i.ID + " (" + i.Name + ")");
                        } else {
                            stHelper.AddTextAndId(i.Name, i.ID);
                            // The template and the format texts are set only when the item has a
                            // formats group; FormatosNeeded chooses between the two templates.
                            if (item.FormatosItemGroup != null)
                            {
                                if (item.FormatosNeeded)
                                {
                                    rec.TemplateName = TEMPLATE_NAME_MODIFIER;
                                }
                                else
                                {
                                    rec.TemplateName = TEMPLATE_NAME_OPTIONALMODIFIER;
                                }
                                //cogemos los formatos del group
                                foreach (IItem item1 in item.FormatosItemGroup.Items)
                                {
                                    stHelper.AddText(item1.Name);
                                }

                            }
                        }

                    }
                    else
                    {
                        // Items of other types add their name without an ID.
                        stHelper.AddText(i.Name);
                    }

                }
                else if (i is ItemGroup)
                {
                    ItemGroup itemgroup = (ItemGroup)i;
                    IEnumerable<IItemOrGroup> elementos = itemgroup.ElementosGrupo.Select<IItemOrGroup, IItemOrGroup>(x => x);
                    // A subgroup with no elements is skipped: it gets no record and no set.
                    if (elementos.Count() > 0)
                    {


                        // Same dot-append renaming as top-level groups, checked against every set
                        // registered so far.
                        while (recSets.ContainsKey(itemgroup.Name))
                            itemgroup.Name = itemgroup.Name + ".";
                        // recordset que contiene a los items del grupo
                        // Metemos todo en un mismo recordset
                        Record rec = new Record(def);
                        rec.Cells[0].Value = itemgroup.Name;

                        RecordSet setItemsGrupo = new RecordSet(nextIDRecordset++, def, itemgroup.Name);
                        recSets.Add(setItemsGrupo.Name, setItemsGrupo);
                        rec.Tag = setItemsGrupo;
                        itemsSet.Add(rec);

                        // Recursion fills the subgroup's own set, so nesting of any depth produces
                        // one set per non-empty group.
                        BuildRecodSetsItemsGroup(def, ref stHelper, ref setItemsGrupo, elementos, recSets, ref nextIDRecordset);
                    }
                }

            }
        }

        /// <summary>
        /// Metodo que busca los elementos de un grupo y los inserta en los recordset de forma recursiva (esto es importante por los menus)
        /// </summary>
        /// <param name="def"></param>
        /// <param name="stHelper"></param>
        /// <param name="groupRec"></param>
        /// <param name="itemsSet"></param>
        /// <param name="items"></param>
        private static void BuildRecodSetsItemsGroup_old(
            ref RecordDefinition def
            , ref  StringTableBuilder stHelper
            , ref Record groupRec
            , ref  RecordSet itemsSet
            , IList<IItem> items)
        {
        
            if (items != null)
            {
                foreach (IItem i in items)
                {
                    Record rec = new Record(def);
                    rec.Cells[0].Value = i.ID;
                    if (String.IsNullOrEmpty(i.Name)) { i.Name = " "; }
                    stHelper.AddTextAndId(i.Name, i.ID);
                    rec.Tag = i;
                    itemsSet.Add(rec);
                    if (i is Item)
                    {
                        var item = (Item)i;
                        if (item.FormatosItemGroup != null)
                        {
                            if (item.FormatosNeeded)
                                rec.TemplateName = TEMPLATE_NAME_MODIFIER;
                            else
                                rec.TemplateName = TEMPLATE_NAME_OPTIONALMODIFIER;
                        }
                    }

                }
            }
        }
        

        /// <summary>
        /// Creates one instance of each of the five screens and stores them under PRELOADED_FORMS,
        /// replacing any dictionary already there.
        /// </summary>
        protected void LoadBusinessForms()
        {
            
            IDictionary<string, BusinessForm> preloaded = new Dictionary<string, BusinessForm>();

            preloaded.Add("frmTables", new frmTables(this.Device));
            preloaded.Add("frmOrders", new frmOrders(this.Device));
            preloaded.Add("frmBill", new frmBill(this.Device));
            preloaded.Add("frmMenu", new frmMenu(this.Device));
            preloaded.Add("frmTeclado", new frmTeclado(this.Device));

            DeviceData[PRELOADED_FORMS] = preloaded;
        }



        /// <summary>
        /// Loads the forms on first access for a device; every form on that device then shares the
        /// same instances, including the keyboard used by PideTeclado.
        /// </summary>
        public IDictionary<string, BusinessForm> BusinessForms
        {
            get
            {
                if (!DeviceData.ContainsKey(PRELOADED_FORMS))
                    LoadBusinessForms();

                return (IDictionary<string, BusinessForm>)DeviceData[PRELOADED_FORMS];
            }
        }
        /// <summary>
        /// Example: with account ID 12 and SubID 3, this gives the translated text for Mesa
        /// followed by 12.3; with SubID 0 it ends at 12. Any exception is logged without a device
        /// and the fixed fallback is returned.
        /// </summary>
        public static string BuildBonName(IBon bon)
        {
            try
            {
                string text = Lantavia.fo.AccesoDatos.Traduce("Mesa");
                text += " " + bon.Account.ID;
                if (bon.SubID > 0)
                    text += "." + bon.SubID;
                return text;
            }
            catch (Exception ex)
            {
                BusinessForm.CtrlError(null, ex);
            }
            return "Mesa ?";
        }


        /// <summary>
        /// Static, so all devices share these literals; BuildRecordSets overwrites them and then
        /// adds them to the string table.
        /// </summary>
        public static string literal_favoritos = "";
        public static string literal_favoritos2 = "";
        public static string literal_grupos = "Grupos";
        public static string literal_macrogrupos = "Macro.";

        /// <summary>
        /// The write runs on a started Task, so the caller does not wait for it, and lines from
        /// separate calls may reach the log in any order.
        /// </summary>
        public static void Log(IHermesDevice device, string texto)
        {
            var t = new System.Threading.Tasks.Task(() =>
            {
                Lantavia.fo.LANTAVIASingleton.Instance.Log("SN:" + device.SerialNumber + ". " + texto);
            });
            t.Start();

        }
        /// <summary>
        /// Instance form that prefixes the log line with this form's device serial number.
        /// </summary>
        public virtual void Log(string texto)
        {
            Log(Device, texto);
        }

        /// <summary>
        /// Shows the message on the device only when one is given, then logs the message, stack
        /// trace and inner message. Failures while showing or logging are swallowed, so this method
        /// does not throw from those steps.
        /// </summary>
        public static void CtrlError(IHermesDevice device, Exception ex)
        {
            if (device != null)
            {
                try
                {
                    Msgbox.Show(device, ex.Message);
                }
                catch (Exception) { }
            }

            try
            {
                Lantavia.fo.LANTAVIASingleton.Instance.AnadirLog(ex.Message, -1);
                Lantavia.fo.LANTAVIASingleton.Instance.AnadirLog(ex.StackTrace, -1);
                if (ex.InnerException != null)
                {
                    Lantavia.fo.LANTAVIASingleton.Instance.AnadirLog(ex.InnerException.Message, -1);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// When mostrar_al_usuario is false, a null device is passed, so the error is only logged.
        /// </summary>
        protected void CtrlError(Exception ex, bool mostrar_al_usuario = true)
        {
            if (mostrar_al_usuario)
            {
                CtrlError(Device, ex);
            }
            else
            {
                CtrlError(null, ex);
            }
        }

    }
}
