using Garverio.Mobile.Communications;

namespace Garverio.Mobile.Metadata
{
	/// <summary>
	/// Summary description for RMDataManager.
	/// </summary>
	public class RMDataManager : BaseDataManager
	{

		private SellersList _sellers;
		private MemorySlotsList _memorySlots;
		private PriceLists _priceLists;
		private RootCategoriesList _rootCategories;
		private PlatesList _plates;
	
		public RMDataManager(string data):base(data)
		{
			//Se inicializan las listas
			_sellers = new SellersList();
			_priceLists = new PriceLists();
			_rootCategories = new RootCategoriesList();
			_plates = new PlatesList();
			_memorySlots = new MemorySlotsList();

			//Se inicializa el parser
			ListsParser parser = new ListsParser(data);

			//Camareros
			parser.ReadSellers(ref _sellers);
			parser.ReadPriceLists(ref _priceLists, Definitions.ProgramClientType.RetailMobile);
			//Platos
			parser.ReadPlates(ref _plates, ref _rootCategories);
		}

		/// <summary>
		/// Lista de camareros
		/// </summary>
		public SellersList Sellers
		{
			get { return _sellers;}
			set { _sellers = value;}
		}	

		/// <summary>
		/// Lista de mesas de memoria
		/// </summary>
		public MemorySlotsList MemorySlots
		{
			get { return _memorySlots;}
			set { _memorySlots = value;}
		}

		/// <summary>
		/// Lista de tarifas
		/// </summary>
		public PriceLists PriceLists
		{
			get { return _priceLists;}
			set { _priceLists = value;}
		}

		/// <summary>
		/// Platos
		/// </summary>
		public PlatesList Plates
		{
			get { return _plates;}
			set { _plates = value;}
		}

		/// <summary>
		/// Categorías de nivel superior
		/// </summary>
		public RootCategoriesList RootCategories
		{
			get { return _rootCategories;}
			set { _rootCategories = value;}
		}

		/// <summary>
		/// Busca un camarero según su descripción
		/// </summary>
		/// <param name="sellerDescritpion">Descripción del camarero</param>
		/// <returns>Camarero</returns>
		public Seller GetSellerByDescription(string sellerDescritpion)
		{
            return _sellers.Find(delegate(Seller seller)
            {
                return (seller.Description == sellerDescritpion);
            });
		}

		/// <summary>
		/// Busca los platos según la categoría
		/// </summary>
		/// <param name="catId">Identificador de la categoría</param>
		/// <param name="subCatId">Identificador de la subcategoría</param>
		/// <returns>Platos</returns>
		public PlatesList GetPlatesByCategory(int catId, int subCatId)
		{
			return _plates.FindAll(delegate(Plate plate)
                                   {
                                       return (plate.Category == catId && plate.SubCategory == subCatId && !plate.Variation);
                                   });
		}

		/// <summary>
		/// Actualiza el estado de las mesas de memoria
		/// </summary>
		/// <param name="memorySlotsList">Parámetros de las mesas de memoria</param>
		public void UpdateMemorySlotsList(MemorySlotsList memorySlotsList)
		{
			_memorySlots = memorySlotsList;
		}

		// Busca un plato según su identificador
		public Plate GetPlateById(int plateId)
		{
            PlatesList platesList = _plates.FindAll(delegate(Plate plate) { return (plate.Id == plateId); });
			if(platesList.Count > 0)
			{
				return platesList[0];
			}
			return null;			
		}

		// Busca un plato según su identificador
		public Plate GetPlateByCode(string plateCode)
		{
            PlatesList platesList = _plates.FindAll(delegate(Plate plate) { return (plate.Code == plateCode); });
			if(platesList.Count > 0)
			{
				return platesList[0];
			}
			return null;			
		}

        public PlatesList GetPlatesByDescription(string sDesc)
        {
            return _plates.FindAll(delegate(Plate plate) { return (plate.Name.ToUpper().Contains(sDesc.ToUpper()) && !plate.Variation); });
        }

	    // Busca una tarifa según su identificador
        public PriceList GetPriceListById(int idPriceList)
        {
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

	}		
}
