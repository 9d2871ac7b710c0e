/*
 * Holds the catalogue a Geri Mobile client works from: waiters, tables, categories, plates, option
 * menus, charges, price lists, print and ECR destinations, map zones, button info and favourite
 * pages. The constructor passes the raw data to the base class and only creates empty lists.
 * LoadData then builds a ListsParser over the inherited _rawData and fills each list, each count
 * and the inherited _parameters by ref, in a fixed order. Until LoadData runs, the properties
 * return empty lists and zero counts, and the lookups find nothing. The lookups filter these lists
 * with delegates and return either all matches or a single item.
 */
using System;

namespace Garverio.Mobile.Metadata
{
    /// <summary>
    /// Summary description for DataManager.
    /// </summary>
    public class GMDataManager : BaseDataManager
    {
        // Listas de datos
        private WaitersList _waiters;
        private TablesList _tables;
        private RootCategoriesList _rootCategories;
        /// <summary>
        /// Plain plates and variations share this list and are told apart by Plate.Variation.
        /// Several lookups below drop variations, GetAllPlatesByDescription keeps them, and
        /// GetVariationsByCategory returns only variations.
        /// </summary>
        private PlatesList _plates;
        /// <summary>
        /// Option menus link to plates through PlateId, and _platesPM entries link to option menus
        /// through PoolMenuId.
        /// </summary>
        private PoolMenuList _poolMenus;
        private PlatePMList _platesPM;
        private CoverChargeList _coverCharges;
        /// <summary>
        /// Subcategories carry RootCategoryId, SubCategoryId and Id, and the two subcategory
        /// lookups below match on different ones of these.
        /// </summary>
        private SubCategoriesList _subCategories;
        /// <summary>
        /// This list can be replaced through the PriceLists setter. GetPriceListById always
        /// searches whichever list is current.
        /// </summary>
        private PriceLists _priceLists;
        private PrintDestinationsList _prnDests;
        private MapZonesList _mapZones;

        private ECRHostDestList _ecrHostDestList;
        /// <summary>
        /// LoadData passes this list by ref to both ReadPlates and ReadSubCategories, in that
        /// order.
        /// </summary>
        private GridButtonInfoList _gridButtonInfoList;

        // Listas para Favoritos
        private FavPageList _favPages;

        // Número de platos
        private int _numPlates;
        // Número de variaciones
        private int _numVariations;
        // Número de platos de opciones
        private int _numPoolMenus;
        // Número de platos de opciones
        private int _numPlatesPM;

        // Eventos
        public delegate void LogEvent(object sender, string message);

        // Eventos
        public event LogEvent OnLogEvent;

        #region Constructores

        /// <summary>
        /// Only allocates empty lists; no data is parsed here, so LoadData must be called before
        /// any list holds data.
        /// </summary>
        public GMDataManager(string data)
            : base(data)
        {
            // Se inicializan las listas
            _waiters = new WaitersList();
            _tables = new TablesList();
            _rootCategories = new RootCategoriesList();
            _plates = new PlatesList();
            _poolMenus = new PoolMenuList();
            _platesPM = new PlatePMList();
            _coverCharges = new CoverChargeList();
            _subCategories = new SubCategoriesList();
            _priceLists = new PriceLists();
            _prnDests = new PrintDestinationsList();
            _mapZones = new MapZonesList();
           
            _ecrHostDestList = new ECRHostDestList();
            _gridButtonInfoList = new GridButtonInfoList();

            _favPages = new FavPageList();
        }

        #endregion

        #region Métodos privados

        // Para depuración
        private void DoOnLog(String message)
        {
            // Raises OnLogEvent only when a handler is attached; with none, the message is
            // dropped.
            if (OnLogEvent != null)
            {
                OnLogEvent(this, message);
            }
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Carga los datos
        /// </summary>
        public void LoadData()
        {
            // Se inicializa el parser
            Garverio.Mobile.Communications.ListsParser parser = new Garverio.Mobile.Communications.ListsParser(_rawData);

            // Camareros
            parser.ReadWaiters(ref _waiters);
            // Mesas
            parser.ReadTables(ref _tables);
            // Platos
            parser.ReadPlates(ref _rootCategories, ref _plates, ref _poolMenus, ref _platesPM, ref _gridButtonInfoList);
            // Recargos
            parser.ReadCoverCharges(ref _coverCharges);
            // Número de platos
            parser.ReadNumPlates(ref _numPlates);
            // Número de variaciones
            parser.ReadNumVar(ref _numVariations);
            // Número de platos de opciones
            parser.ReadNumPoolMenu(ref _numPoolMenus);
            // Número de platos de opciones
            parser.ReadNumPlatesPM(ref _numPlatesPM);
            // Subcategorías
            parser.ReadSubCategories(ref _subCategories, ref _gridButtonInfoList);
            // Tarifas
            parser.ReadPriceLists(ref _priceLists, Definitions.ProgramClientType.GeriMobile);
            // Parámetros
            parser.ReadGeriParameters(ref _parameters);
            // Destinos de impresión
            parser.ReadPrintDestinations(ref _prnDests, Definitions.ProgramClientType.GeriMobile);
            // Zonas de selección
            parser.ReadMapZones(ref _mapZones);
            // (ECR-HOST Direct) Destinos adicionales
            parser.ReadECRHostList(ref _ecrHostDestList);
            // (Favoritos)
            parser.ReadFavPages(ref _favPages);
        }

        #endregion

        #region Propiedades

        // Mesas
        public TablesList Tables
        {
            // Like the other list properties, returns the field as LoadData left it, or an empty
            // list before LoadData has run.
            get { return _tables; }
        }

        // Camareros
        public WaitersList Waiters
        {
            get { return _waiters; }
        }

        // Categorías
        public RootCategoriesList RootCategories
        {
            get { return _rootCategories; }
        }

        // Platos
        public PlatesList Plates
        {
            get { return _plates; }
        }

        // Segméntos de Botones Especiales
        public GridButtonInfoList ButtonsInfo
        {
            get { return _gridButtonInfoList; }
        }

        // Platos de opciones
        public PoolMenuList PoolMenus
        {
            get { return _poolMenus; }
        }

        // Platos de opciones por plato
        public PlatePMList PlatesPM
        {
            get { return _platesPM; }
        }

        // Recargos
        public CoverChargeList CoverCharges
        {
            get { return _coverCharges; }
        }

        // Destinos de impresión
        public PrintDestinationsList PrnDests
        {
            get { return _prnDests; }
        }

        // Número de platos
        public int NumPlates
        {
            // LoadData reads these counts as separate values from the data; here they are not
            // computed from the list sizes. They stay 0 until LoadData runs.
            get { return _numPlates; }
        }

        // Número de variaciones
        public int NumVariations
        {
            get { return _numVariations; }
        }

        // Número de platos de opciones
        public int NumPoolMenus
        {
            get { return _numPoolMenus; }
        }

        // Número de platos de opciones
        public int NumPlatesPM
        {
            get { return _numPlatesPM; }
        }

        // Subcategorías
        public SubCategoriesList SubCategories
        {
            get { return _subCategories; }
        }

        // Tarifas
        public PriceLists PriceLists
        {
            get { return _priceLists; }
            // Replacing the list changes what GetPriceListById searches from then on.
            set { _priceLists = value; }
        }

        //Zonas de Selección
        public MapZonesList MapZones
        {
            get { return _mapZones; }
            // This setter and the ones below replace the whole list. A later LoadData call hands
            // whatever field is current to the parser by ref.
            set { _mapZones = value; }
        }

        //ECRHostDest List
        public ECRHostDestList EcrHostDestList
        {
            get { return _ecrHostDestList; }
            set { _ecrHostDestList = value; }
        }

        //Favpage List
        public FavPageList FavPages
        {
            get { return _favPages; }
            set { _favPages = value; }
        }
        #endregion

        // Busca una tarifa según su identificador
        public PriceList GetPriceListById(int idPriceList)
        {
            // Collects every match with FindAll, then returns the first one in list order, or null
            // when there is none. Later duplicates of the same id are ignored.
            PriceLists priceLists = _priceLists.FindAll(delegate(PriceList priceList)
                                                            {
                                                                return (priceList.Id == idPriceList);
                                                            });
            if (priceLists.Count > 0)
            {
                return priceLists[0];
            }
            return null;
        }

        // Busca una categoría según su identificador
        public RootCategory GetRootCategoryById(int catId)
        {
            // Returns Find's result for the first category whose Id equals catId.
            return _rootCategories.Find(delegate(RootCategory rootCategory)
                                              {
                                                  return (rootCategory.Id == catId);
                                              });
        }

        // Busca la subcategoría según su identificador de categoría y su identificador
        public SubCategoriesList GetSubCategoriesByCategoryId(int catId, int subCatId)
        {
            // Matches on both RootCategoryId and SubCategoryId. For example, (2, 5) returns every
            // entry of root category 2 whose SubCategoryId is 5, and there may be several.
            return _subCategories.FindAll(delegate(SubCategory subCategory)
                                              {
                                                  return(subCategory.RootCategoryId == catId && subCategory.SubCategoryId == subCatId);
                                              });
        }

        // Busca la subcategoría según su identificador
        public SubCategory GetSubCategoryByCategoryId(int subCatId)
        {
            // Compares subCatId with SubCategory.Id, not with SubCategoryId or the root category,
            // and takes the first hit from Find.
            return _subCategories.Find(delegate(SubCategory subCategory)
                                           {
                                               return (subCategory.Id == subCatId);
                                           });
        }

        // Busca los platos según la categoría
        public PlatesList GetPlatesByCategory(int catId, int subCatId)
        {
            return _plates.FindAll(delegate(Plate plate)
                                       {
                                           // Needs an exact category and subcategory match and
                                           // drops variations. Subcategory 0 gets no special
                                           // meaning here, unlike in GetVariationsByCategory.
                                           return (plate.Category == catId && plate.SubCategory == subCatId && !plate.Variation);
                                       });
        }

        // Busca los platos según la descripción
        public PlatesList GetPlatesByDescription(String sDesc)
        {
            return
                _plates.FindAll(delegate(Plate plate)
                                {
                                    // Upper-cases both sides, so the substring match ignores case.
                                    // An empty sDesc matches every non-variation plate, and a null
                                    // sDesc throws on ToUpper.
                                    return (plate.Name.ToUpper().Contains(sDesc.ToUpper()) && !plate.Variation);
                                });

        }
        public PlatesList GetPlatesByDescriptionAndCategory(String sDesc, int catId)
        {
            return
                _plates.FindAll(delegate(Plate plate)
                                {
                                    // Also needs the category to match and SubCategory to be 0 or
                                    // more. A category 2 plate with subcategory 0 or 4 qualifies,
                                    // one with -1 does not.
                                    return (plate.Name.ToUpper().Contains(sDesc.ToUpper()) &&
                                            !plate.Variation && plate.Category == catId && plate.SubCategory >= 0);
                                });

        }
        public PlatesList GetAllPlatesByDescription(String sDesc)
        {
            return
                _plates.FindAll(delegate(Plate plate)
                                {
                                    // Same text match as GetPlatesByDescription, but variations
                                    // are kept.
                                    return (plate.Name.ToUpper().Contains(sDesc.ToUpper()));
                                });

        }

        // Busca las variaciones según la categoría
        public PlatesList GetVariationsByCategory(int catId, int subCatId)
        {
            // Se llama a la versión con selector por descripción
            return GetVariationsByCategory(catId, subCatId, "");
        }

        // Busca las variaciones según la categoría
        public PlatesList GetVariationsByCategory(int catId, int subCatId, string description)
        {
            // When description is blank after Trim, returns every variation in the category whose
            // subcategory is subCatId or 0. Otherwise the name must also contain description,
            // ignoring case. A null description throws on Trim.
            return _plates.FindAll(delegate(Plate plate)
            {
                // Si no se especifica descripción
                if (description.Trim() == "")
                {
                    // Subcategory 0 matches any subCatId. For catId 2 and subCatId 5, variations
                    // with subcategory 5 or 0 are returned, and those with 3 are not.
                    if (plate.Category == catId && (plate.SubCategory == subCatId || plate.SubCategory == 0))
                    {
                        return plate.Variation;
                    }
                    return false;
                }
                else
                {
                    if (plate.Category == catId && (plate.SubCategory == subCatId||plate.SubCategory == 0) && plate.Variation)
                    {
                        // Same upper-casing as the plate searches, so SAL and sal find the same
                        // variations.
                        return plate.Name.ToUpper().Contains(description.ToUpper());
                    }
                    return false;
                }
            });
        }

        // Busca los platos de opciones según el identificador de plato
        public PoolMenuList GetPoolMenusByPlate(int plateId)
        {
            // First step from a plate to its option menus. GetPlatesPMByPoolMenu then filters
            // _platesPM by PoolMenuId.
            return _poolMenus.FindAll(delegate(PoolMenu poolMenu)
                                          {
                                              return (poolMenu.PlateId == plateId);
                                          });
        }

        // Busca los platos de opciones por platos según el identificador de plato de opciones
        public PlatePMList GetPlatesPMByPoolMenu(int poolMenu)
        {
            return _platesPM.FindAll(delegate(PlatePM platePM)
                                         {
                                             return (platePM.PoolMenuId == poolMenu);
                                         });
        }

        // Busca un plato según su identificador
        public Plate GetPlateById(int plateId)
        {
            // Same first-match-or-null pattern as GetPriceListById, here on Plate.Id.
            PlatesList platesList = _plates.FindAll(delegate(Plate plate)
                                                        {
                                                            return (plate.Id == plateId);
                                                        });
            if (platesList.Count > 0)
            {
                return platesList[0];
            }
            return null;
        }

        // Busca un plato según su identificador
        public Plate GetPlateByCode(string plateCode)
        {
            PlatesList platesList = _plates.FindAll(delegate(Plate plate)
                                                        {
                                                            // Codes are compared with string ==, so the match is
                                                            // exact and case-sensitive.
                                                            return (plate.Code == plateCode);
                                                        });
            if (platesList.Count > 0)
            {
                return platesList[0];
            }
            return null;
        }

        // Busca el identificador de un camarero
        public int GetWaiterId(String waiterName)
        {
            // Exact, case-sensitive name match. Id is read straight from Find's result, so the
            // name must belong to a waiter in _waiters.
            return _waiters.Find(delegate(Waiter waiter)
                                     {
                                         return (waiter.Name == waiterName);
                                     }).Id;
        }

        // Busca el identificador de un camarero
        public Waiter GetWaiterByName(String waiterName)
        {
            // Returns Find's result as it is and leaves the no-match case to the caller.
            return _waiters.Find(delegate(Waiter waiter)
                                     {
                                         return (waiter.Name == waiterName);
                                     });
        }

        // Busca una mesa según su identificador
        public Table GetTableById(int tableId)
        {
            // Returns the first table whose Id equals tableId.
            return _tables.Find(delegate(Table table) { return table.Id == tableId; });
        }

        /// <summary>
        /// These three overrides only forward to BaseDataManager, so the base class decides the
        /// defaults and lookup rules. LoadData fills the inherited _parameters through
        /// ReadGeriParameters.
        /// </summary>
        public override bool GetBoolParam(string paramName, bool defValue)
        {
            return base.GetBoolParam(paramName, defValue);
        }

        public override int GetIntParam(string paramName, int defValue)
        {
            return base.GetIntParam(paramName, defValue);
        }

        public override string GetStringParam(string paramName, string defValue)
        {
            return base.GetStringParam(paramName, defValue);
        }
    }
}
