using System;

namespace Garverio.Mobile.Metadata
{
	/// <summary>
	/// Summary description for DataManager.
	/// </summary>
	public class HMDataManager : BaseDataManager
	{
		// Listas de datos
		private ReservationsList _reservations;		
		private RootCategoriesList _rootCategories;
		private PlatesList _plates;		
		private PoolMenuList _poolMenus;
		private PlatePMList _platesPM;				
		private UsersList _users;
		private PrintDestinationsList _prnDests;		

		public HMDataManager(String data):base(data)
		{
			// Se inicializan las listas
			_reservations = new ReservationsList();
			_rootCategories = new RootCategoriesList();
			_plates = new PlatesList();			
			_poolMenus = new PoolMenuList();
			_platesPM = new PlatePMList();
			_users = new UsersList();
            _prnDests = new PrintDestinationsList();

			// Se inicializa el parser
			Garverio.Mobile.Communications.ListsParser parser = new Garverio.Mobile.Communications.ListsParser(data);

            // Habitaciones
            parser.ReadReservations(ref _reservations);
            // Platos
            parser.ReadPlates(ref _rootCategories, ref _plates);
            // Usuarios
            parser.ReadUsers(ref _users);
            // Destinos de impresión
            parser.ReadPrintDestinations(ref _prnDests, Definitions.ProgramClientType.HotelMobile);
            // Parámetros
            parser.ReadHotelParameters(ref _parameters);
		}

		// Reservas
		public ReservationsList Reservations
		{
			get { return _reservations;}
		}

		// Categorías
		public RootCategoriesList RootCategories
		{
			get { return _rootCategories;}
		}

		// Platos
		public PlatesList Plates
		{
			get { return _plates;}
		}				

		// Platos de opciones
		public PoolMenuList PoolMenus
		{
			get { return _poolMenus;}
		}

		// Platos de opciones por plato
		public PlatePMList PlatesPM
		{
			get { return _platesPM;}
		}

		// Camareros
		public UsersList Users
		{
			get { return _users;}
		}

        // Destinos de impresión
        public PrintDestinationsList PrnDests
        {
            get { return _prnDests; }
        }

		// Busca los platos según la categoría
		public PlatesList GetPlatesByCategory(int catId)
		{
			return _plates.FindAll(delegate(Plate plate)
            {
				return (plate.Category == catId);										
										   });
		}

        // Busca los platos según la descripción
        public PlatesList GetPlatesByDescription(String sDesc)
        {
            return
                _plates.FindAll(delegate(Plate plate)
                {
                    return (plate.Name.ToUpper().Contains(sDesc.ToUpper()) && !plate.Variation);
                });

        }

		// Busca los platos de opciones según el identificador de plato
		public PoolMenuList GetPoolMenusByPlate(int plateId)
		{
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

		// Busca los platos según la categoría
		public PlatesList GetPlatesByCategory(int catId, int subCatId)
		{
			return _plates.FindAll(delegate(Plate plate)
            {
                return (plate.Category == catId && plate.SubCategory == subCatId && !plate.Variation);
            });
		}		

		// Busca un plato según su identificador
		public Plate GetPlateById(int plateId)
		{
            PlatesList platesList = _plates.FindAll(delegate(Plate plate)
            {
                return (plate.Id == plateId);
            });
			if(platesList.Count > 0)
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
                return (plate.Code == plateCode);
            });
			if(platesList.Count > 0)
			{
				return platesList[0];
			}
			return null;			
		}				
		
		// Busca el identificador de un camarero
		public User GetUserByName(String userName)
		{
            return _users.Find(delegate(User user)
            {
                return (user.Name == userName);
            });
		}

		public void UpdateReservationList(ReservationsList reservationsList)
		{
			_reservations = reservationsList;
		}
	}
}
