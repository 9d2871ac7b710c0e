/*
 * Parses the server's lists message for the mobile clients. The constructor checks the ReqLists
 * type and splits the body on U+001F into positional lists, and each Read method decodes one list
 * into the collection passed by ref. The same _lists array is indexed through GeriMobileListType,
 * HotelMobileListType and RetailMobileListType, so one slot position holds different content
 * depending on which client's reader is called. Records nest through successively lower control
 * characters: U+001E rows, U+001D fields, then U+001C, U+001B and below for inner lists. Every
 * reader clears its target except gridBtnInfos in ReadSubCategories, and the ReadNum methods write
 * "0" back into blank count slots.
 */
using System;
using System.Collections.Generic;
using Garverio.Mobile.Metadata;
using System.Drawing;
using Garverio.Mobile.Utilities;
using System.Drawing.Imaging;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Communications
{
    /// <summary>
    /// Scindează mesajul cu conținuturile listelor de pe server pentru Geri Mobile.
    /// </summary>
    public class ListsParser:BaseParser
    {
        public ListsParser(string data)
            : base(data)
        {
            _bindComType = CommunicationType.ReqLists;
            CheckComTypeMatch();

            _lists = _data.Split('\u001F');
        }

        private string[] _lists;
        /// <summary>
        /// Unlike the close parsers, an empty slot splits into a single empty row here. That is why
        /// most readers below skip rows whose trimmed text is empty.
        /// </summary>
        private string[] ExtractList(GeriMobileListType gmlListType)
        {
            return _lists[(int)gmlListType].Split('\u001E');
        }

        /// <summary>
        /// Indexes the same _lists array as the Geri overload; only the enum that supplies the
        /// position differs.
        /// </summary>
        private string[] ExtractList(HotelMobileListType hmlListType)
        {
            return _lists[(int)hmlListType].Split('\u001E');
        }

        private string[] ExtractList(RetailMobileListType rmlListType)
        {
            return _lists[(int)rmlListType].Split('\u001E');
        }

        public void ReadHotelParameters(ref Dictionary<string, string> parameters)
        {
            // Each row is a key and a value separated by U+001D. Blank keys are skipped, and a key
            // repeated in the message makes Dictionary.Add throw ArgumentException.
            parameters.Clear();
            string[] strings = ExtractList(HotelMobileListType.Parameters);
            foreach (string sRow in strings)
            {
                string[] stringComponents = sRow.Split('\u001D');
                if (stringComponents[0].Trim() != "")
                    parameters.Add(stringComponents[0], stringComponents[1]);
            }
        }

        /// <summary>
        /// Citește categoriile rădăcină și mâncărurile din string-ul mesajului.
        /// </summary>
        public void ReadPlates(
            ref RootCategoriesList categoriesList,
            ref PlatesList platesList,
            ref PoolMenuList poolMenuList,
            ref PlatePMList platePMList,
            ref GridButtonInfoList gridBtnInfos)
        {
            // All five targets are emptied first, so one call replaces the whole menu tree instead
            // of merging into earlier results.
            categoriesList.Clear();
            platesList.Clear();
            poolMenuList.Clear();
            platePMList.Clear();
            gridBtnInfos.Clear();
            
            string[] wholePlates = ExtractList(GeriMobileListType.CatPlates);
            for (int k = 0; k < wholePlates.Length; k ++)
            {
                if (wholePlates[k].Trim() != "")
                {
                    // A category row holds its properties before the first U+001D and its plates
                    // after it. The properties, split on U+001C, are id, name, a numeric third
                    // value (blank is turned into "0"), background colour, font colour and
                    // font-style bits.
                    string[] stringsFromParent = wholePlates[k].Split('\u001D');
                    string[] rootCategoryPropSplit =  stringsFromParent[0].Split('\u001C');
                    if (rootCategoryPropSplit[2].Trim() == "")
                        rootCategoryPropSplit[2] = "0";
                    int id = Convertions.StringToIntDef(rootCategoryPropSplit[0], 0);
                    Color doColor = ColorUtils.HexToColor(rootCategoryPropSplit[3], Color.Yellow);
                    Color fontColor = ColorUtils.HexToColor(rootCategoryPropSplit[4], Color.Black);
                    FontStyle btnFontStyle = FontUtils.BitStringToFontStyles(rootCategoryPropSplit[5]);
                    // The Category entry is added before its plates, so gridBtnInfos ends up
                    // listing each category followed by its plates, in message order.
                    gridBtnInfos.Add(new GridButtonInfo(GridButtonType.Category,
                        id, doColor, fontColor, btnFontStyle));
                    RootCategory rc = new RootCategory(id, rootCategoryPropSplit[1], 
                        Convertions.StringToIntDef(rootCategoryPropSplit[2], 0));
                    categoriesList.Add(rc);

                    string wholeROotCategoryPlatesAsString = stringsFromParent[1];
                    // Plates are U+001C-separated, and each splits on U+001B into at least twelve
                    // fields. In order these are: id, two texts, a flag compared with "1", pool
                    // menus, print destination, another text, button flags, price-list flags,
                    // price, background colour, font colour and font-style bits.
                    string[] rJSingle = wholeROotCategoryPlatesAsString.Split('\u001C');
                    foreach(string sPlateParsed in rJSingle)
                    {
                        string[] rJSingleParts = sPlateParsed.Split('\u001B');
                        int printDest = Convertions.StringToIntDef(rJSingleParts[4], 0);
                        int btnFlags = Convertions.StringToIntDef(rJSingleParts[6], 0);
                        int priceListFlags = Convertions.StringToIntDef(rJSingleParts[7], 0);
                        int id1 = Convertions.StringToIntDef(rJSingleParts[0], 0);
                        // Replacing '.' with ',' means a wire price of 12.50 reaches
                        // StringToDoubleDef as "12,50".
                        string wholePrice = rJSingleParts[8].Replace('.', ',');
                        double price = Convertions.StringToDoubleDef(wholePrice, 0);
                        Color doColor1 = ColorUtils.HexToColor(rJSingleParts[9], Color.White);
                        Color fontColor1 = ColorUtils.HexToColor(rJSingleParts[10], Color.Black);
                        FontStyle btnFontStyle1 = FontUtils.BitStringToFontStyles(rJSingleParts[11]);
                        gridBtnInfos.Add(new GridButtonInfo(GridButtonType.Plate,
                            id1, doColor1, fontColor1, btnFontStyle1));
                        // The raw id text is passed again as the second argument, and the plate is
                        // tied to its category through rc.Id.
                        Plate plt = new Plate(id1, rJSingleParts[0], rJSingleParts[1], rJSingleParts[2].Trim() == "1",
                            rc.Id, printDest, rJSingleParts[5], btnFlags, priceListFlags, price);
                        platesList.Add(plt);

                        // Field 3 holds zero or more pool menus separated by U+001A. Each splits
                        // on U+0019 into id, name, a numeric value (blank becomes "0") and its
                        // plate list, and is linked to the current plate's id.
                        if (rJSingleParts[3].Trim() != "")
                        {
                            string[] poolMenusSplit = rJSingleParts[3].Split('\u001A');
                            foreach(string sPoolMenu in poolMenusSplit)
                            {
                                string[] poolMenuPropsSplit = sPoolMenu.Split('\u0019');
                                // Pool menus with fewer than four parts are skipped along with
                                // their plate links, and no error is reported.
                                if (poolMenuPropsSplit.Length >= 4)
                                {
                                    if (poolMenuPropsSplit[2].Trim() == "")
                                        poolMenuPropsSplit[2] = "0";
                                    PoolMenu pm = new PoolMenu(Convertions.StringToIntDef(poolMenuPropsSplit[0], 0),
                                        poolMenuPropsSplit[1], Convertions.StringToIntDef(poolMenuPropsSplit[2], 0), plt.Id);
                                    poolMenuList.Add(pm);

                                    // Plate ids inside a pool menu are U+0018-separated. A blank
                                    // id is rewritten as "0", so an empty list still adds one
                                    // PlatePM for plate 0 linked to the menu.
                                    string[] poolMenuPlates = poolMenuPropsSplit[3].Split('\u0018');
                                    for(int i = 0; i < poolMenuPlates.Length; i ++)
                                    {
                                        if (poolMenuPlates[i].Trim() == "")
                                            poolMenuPlates[i] = "0";
                                        PlatePM pPm = new PlatePM(Convertions.StringToIntDef(poolMenuPlates[i], 0), pm.Id);
                                        platePMList.Add(pPm);
                                    }
                                }                               
                            }
                        }
                    }
                }
            }
        }
 
        public void ReadGeriParameters(ref Dictionary<string, string> parameters)
        {
            // Uses the same key-and-value layout as ReadHotelParameters but reads the Geri slot
            // position; a duplicate key likewise makes Add throw.
            parameters.Clear();
            string[] strings = ExtractList(GeriMobileListType.Parameters);
            foreach (string sRow in strings)
            {
                string[] stringComponents = sRow.Split('\u001D');
                if (stringComponents[0].Trim() != "")
                    parameters.Add(stringComponents[0], stringComponents[1]);
            }
        }

        /// <summary>
        /// Citește lista de chelneri.
        /// </summary>
        public void ReadWaiters(ref WaitersList waiters)
        {
            waiters.Clear();
            string[] strings = ExtractList(GeriMobileListType.Waiters);
            foreach (string sRow in strings)
            {
                // A waiter row needs at least thirteen U+001D fields: id, two texts, a flag in
                // field 3, rights flags in fields 4-7, document flags in 8-11, and a number in 12.
                if (sRow.Trim() == "")
                    continue;
                string[] stringComponents = sRow.Split('\u001D');

                // Rights start from Unknown and gain one bit per field equal to "1". For example,
                // fields 4-7 of 1,0,1,0 give CanEditAmount | CanPrintAndRecover.
                WaiterRights waiterRights = WaiterRights.Unknown;
                if (stringComponents[4].Trim() == "1")
                    waiterRights |= WaiterRights.CanEditAmount;
                if (stringComponents[5].Trim() == "1")
                    waiterRights |= WaiterRights.CanEditPrice;
                if (stringComponents[6].Trim() == "1")
                    waiterRights |= WaiterRights.CanPrintAndRecover;
                if (stringComponents[7].Trim() == "1")
                    waiterRights |= WaiterRights.CanFreeTable;

                // Fields 8-11 map, in that order, to RF, PR, SC and PC, combined the same way as
                // the rights.
                AllowedDocs allowedDocTypes = AllowedDocs.Unknown;
                if (stringComponents[8].Trim() == "1")
                    allowedDocTypes |= AllowedDocs.RF;
                if (stringComponents[9].Trim() == "1")
                    allowedDocTypes |= AllowedDocs.PR;
                if (stringComponents[10].Trim() == "1")
                    allowedDocTypes |= AllowedDocs.SC;
                if (stringComponents[11].Trim() == "1")
                    allowedDocTypes |= AllowedDocs.PC;

                // The last field is converted with -1 as the second argument, where the id uses 0.
                waiters.Add(new Waiter(
                    Convertions.StringToIntDef(stringComponents[0], 0), 
                    stringComponents[1], 
                    stringComponents[2], 
                    stringComponents[3].Trim() == "1", 
                    waiterRights, 
                    allowedDocTypes, 
                    Convertions.StringToIntDef(stringComponents[12], -1)));
            }
        }

        public void ReadMapZones(ref MapZonesList mapZones)
        {
            mapZones.Clear();
            string[] strings = ExtractList(GeriMobileListType.MapZones);
            foreach (string sRow in strings)
            {
                // Zones are an id and a name separated by U+001D; blank rows, including the one an
                // empty slot produces, are skipped.
                if (sRow.Trim() == "")
                    continue;
                string[] stringComponents = sRow.Split('\u001D');
                mapZones.Add(new MapZone(Convertions.StringToIntDef(stringComponents[0], 0), stringComponents[1]));
            }
        }

        public void ReadECRHostList(ref ECRHostDestList ecrHostDestList)
        {
            ecrHostDestList.Clear();
            string[] strings = ExtractList(GeriMobileListType.ECRHostDests);
            foreach (string sRow in strings)
            {
                string[] stringComponents = sRow.Split('\u001D');
                // Only rows with exactly two fields become entries. This also drops the single
                // empty row of an empty slot, so no blank test is needed.
                if (stringComponents.Length == 2)
                    ecrHostDestList.Add(new ECRHostDest(Convertions.StringToIntDef(stringComponents[0], 0), 
                        stringComponents[1]));
            }
        }

        public void ReadFavPages(ref FavPageList favPages)
        {
            favPages.Clear();

            string[] wholePages = ExtractList(GeriMobileListType.FavPages);
            for (int k = 0; k < wholePages.Length; k ++)
            {
                if (wholePages[k].Trim() != "")
                {
                    // A page row holds its id and name (U+001C-separated) before the first U+001D
                    // and its favourites after it. Each favourite is two U+001B-separated numbers.
                    string[] stringsFromParent = wholePages[k].Split('\u001D');
                    string[] favPagePropSplit = stringsFromParent[0].Split('\u001C');
                    FavPage fp = new FavPage(Convertions.StringToIntDef(favPagePropSplit[0], 0), favPagePropSplit[1]);
                    favPages.Add(fp);

                    string[] wholeFavPlatesArray = stringsFromParent[1].Split('\u001C');
                    foreach (string sFav in wholeFavPlatesArray)
                    {
                        if (sFav.Trim() != "")
                        {
                            string[] favSplit = sFav.Split('\u001B');
                            Favourite fav = new Favourite(Convertions.StringToIntDef(favSplit[0], 0),
                                Convertions.StringToIntDef(favSplit[1], 0));
                            // Favourites attach to the page object just added, not to a flat list,
                            // so their order follows the page's row.
                            fp.Favourites.Add(fav);
                        }
                    }
                }
            }
        }

        public void ReadTables(ref TablesList tables)
        {
            tables.Clear();
            string[] strings = ExtractList(GeriMobileListType.Tables);
            foreach (string sRow in strings)
            {
                if (sRow.Trim() == "")
                    continue;
                // Fields are id, name, a number, and a fourth number converted with -1 as the
                // second argument instead of 0.
                string[] stringComponents = sRow.Split('\u001D');
                tables.Add(new Table(Convertions.StringToIntDef(stringComponents[0], 0), stringComponents[1], 
                    Convertions.StringToIntDef(stringComponents[2], 0), Convertions.StringToIntDef(stringComponents[3], -1)));
            }
        }

        /// <summary>
        /// Citește numărul de mâncăruri care se va aștepta a veni.
        /// </summary>
        public void ReadNumPlates(ref int numPlates)
        {
            // This reads the slot's raw text rather than using ExtractList. A blank count is
            // stored back into _lists as "0", so later reads of this slot see "0" too.
            if (_lists[(int)GeriMobileListType.NumberOfCatPlates].Trim() == "")
                _lists[(int)GeriMobileListType.NumberOfCatPlates] = "0";
            numPlates = Convertions.StringToIntDef(_lists[(int)GeriMobileListType.NumberOfCatPlates], 0);
        }

        /// <summary>
        /// Citește numărul de variante de mâncăruri care se va aștepta a veni.
        /// </summary>
        public void ReadNumVar(ref int numVar)
        {
            // Follows the same pattern as ReadNumPlates, including writing "0" back into the
            // variants slot.
            if (_lists[(int)GeriMobileListType.NumberOfPlatesVariants].Trim() == "")
                _lists[(int)GeriMobileListType.NumberOfPlatesVariants] = "0";
            numVar = Convertions.StringToIntDef(_lists[(int)GeriMobileListType.NumberOfPlatesVariants], 0);
        }

        /// <summary>
        /// Citește numărul de meniuri din piscină care se va aștepta a veni.
        /// </summary>
        public void ReadNumPoolMenu(ref int numPoolMenu)
        {
            // Follows the same pattern for the pool-menu count slot.
            if (_lists[(int)GeriMobileListType.NumberOfPoolMenus].Trim() == "")
                _lists[(int)GeriMobileListType.NumberOfPoolMenus] = "0";
            numPoolMenu = Convertions.StringToIntDef(_lists[(int)GeriMobileListType.NumberOfPoolMenus], 0);
        }

        /// <summary>
        /// Citește numărul de legături între meniurile din piscină și mâncăruri care se va aștepta a veni.
        /// </summary>
        public void ReadNumPlatesPM(ref int numPlatesPM)
        {
            // Follows the same pattern for the pool-menu-to-plate link count slot.
            if (_lists[(int)GeriMobileListType.NumberOfPoolMenusPlatesAssociations].Trim() == "")
                _lists[(int)GeriMobileListType.NumberOfPoolMenusPlatesAssociations] = "0";
            numPlatesPM = Convertions.StringToIntDef(_lists[(int)GeriMobileListType.NumberOfPoolMenusPlatesAssociations], 0);
        }

        public void ReadCoverCharges(ref CoverChargeList coverChargeList)
        {
            coverChargeList.Clear();
            string[] strings = ExtractList(GeriMobileListType.CoverCharge);
            foreach (string sRow in strings)
            {
                string[] stringComponents = sRow.Split('\u001D');
                int id = Convertions.StringToIntDef(stringComponents[0], 0);
                // Only ids above 0 are kept, so rows whose id converts to 0 or less are dropped
                // without a separate blank test.
                if (id > 0)
                {
                    CoverCharge cc = new CoverCharge(id, stringComponents[1]);
                    coverChargeList.Add(cc);
                }
            }
        }

        public void ReadReservations(ref ReservationsList reservationsList)
        {
            reservationsList.Clear();
            // Fields 0-2 are forced to "0" when blank; field 2 stays text even so. Field 3 is an
            // optional U+001C list of extra info, and field 4, a card code, is read only when at
            // least five fields arrived.
            string[] wholeReservations = ExtractList(HotelMobileListType.Reservations);
            for (int i = 0; i < wholeReservations.Length; i ++)
            {
                if (wholeReservations[i].Trim() != "")
                {
                    string[] stringsFromParent = wholeReservations[i].Split('\u001D');
                    if (stringsFromParent[0].Trim() == "")
                        stringsFromParent[0] = "0";
                    if (stringsFromParent[1].Trim() == "")
                        stringsFromParent[1] = "0";
                    if (stringsFromParent[2].Trim() == "")
                        stringsFromParent[2] = "0";
                    List<string> personalExtraInfo = new List<string>();
                    if (stringsFromParent[3].Trim() != "")
                    {
                        string[] personalExtInfo = stringsFromParent[3].Split('\u001C');
                        for (int k = 0; k < personalExtInfo.Length; k ++)
                            personalExtraInfo.Add(personalExtInfo[k]);
                    }
                    string cardCode = "";
                    if (stringsFromParent.Length >= 5)
                        cardCode = stringsFromParent[4];
                    // Field 1 becomes the first constructor argument and field 0 the second; the
                    // order is swapped relative to the message.
                    Reservation r = new Reservation(Convertions.StringToIntDef(stringsFromParent[1], 0), 
                        Convertions.StringToIntDef(stringsFromParent[0], 0), stringsFromParent[2], cardCode, 
                        personalExtraInfo);
                    reservationsList.Add(r);
                }
            }
        }

        /// <summary>
        /// Citește lista de utilizatori aflată în mesaj.
        /// </summary>
        public void ReadUsers(ref UsersList usersList)
        {
            usersList.Clear();
            string[] wholeUsers = ExtractList(HotelMobileListType.Users);
            // Each non-blank row supplies two text fields, passed to User in message order.
            for (int i = 0; i < wholeUsers.Length; i ++)
            {
                if (wholeUsers[i].Trim() != "")
                {
                    string[] stringsFromParent = wholeUsers[i].Split('\u001D');
                    User u = new User(stringsFromParent[0],  
                        stringsFromParent[1]);
                    usersList.Add(u);
                }
            }
        }

        /// <summary>
        /// Citește lista de destinații de printare aflată în mesaj.
        /// </summary>
        public void ReadPrintDestinations(ref PrintDestinationsList prnDstList, ProgramClientType programClientType)
        {
            prnDstList.Clear();
            string[] strings;
            // Only the Geri and Hotel clients read a destinations slot; any other client type gets
            // an empty list.
            switch (programClientType)
            {
                case ProgramClientType.GeriMobile:
                    strings = ExtractList(GeriMobileListType.Destinations);
                    break;
                case ProgramClientType.HotelMobile:
                    strings = ExtractList(HotelMobileListType.Destinations);
                    break;
                default:
                    strings = new string[] { };
                    break;
            }
            for (int i = 0; i < strings.Length; i ++)
            {
                if (strings[i].Trim() != "")
                {
                    string[] stringsFromParent = strings[i].Split('\u001D');
                    PrintDestination prnDst = new PrintDestination(Convertions.StringToIntDef(stringsFromParent[0], 0), 
                        stringsFromParent[1]);
                    prnDstList.Add(prnDst);
                }
            }
        }

        public void ReadSubCategories(ref SubCategoriesList subCatList, ref GridButtonInfoList gridBtnInfos)
        {
            subCatList.Clear();
            // gridBtnInfos is not cleared here. SubCategory entries are appended after whatever
            // the Geri ReadPlates left, and a later ReadPlates call would erase them.
            string[] wholeSubCategories = ExtractList(GeriMobileListType.SubCategories);
            for (int i = 0; i < wholeSubCategories.Length; i ++)
            {
                if (wholeSubCategories[i].Trim() != "")
                {
                    // Fields are id, name, two numbers, background colour, font colour and
                    // font-style bits, the same colour layout as a root category.
                    string[] stringsFromParent = wholeSubCategories[i].Split('\u001D');
                    int id = Convertions.StringToIntDef(stringsFromParent[0], 0);
                    Color doColor = ColorUtils.HexToColor(stringsFromParent[4], Color.Yellow);
                    Color fontColor = ColorUtils.HexToColor(stringsFromParent[5], Color.Black);
                    FontStyle btnFontStyle = FontUtils.BitStringToFontStyles(stringsFromParent[6]);
                    gridBtnInfos.Add(new GridButtonInfo(GridButtonType.SubCategory,
                        id, doColor, fontColor, btnFontStyle));
                    SubCategory sc = new SubCategory(id, 
                        stringsFromParent[1], 
                        Convertions.StringToIntDef(stringsFromParent[2], 0),
                        Convertions.StringToIntDef(stringsFromParent[3], 0));
                    subCatList.Add(sc);
                }
            }
        }

        /// <summary>
        /// This Hotel overload adds no grid-button entries and no pool menus. Field 4 feeds the
        /// sixth Plate argument, and fields 6-8 give price-list flags, inventory flags and the
        /// price.
        /// </summary>
        public void ReadPlates(ref RootCategoriesList categoriesList, ref PlatesList platesList)
        {
            categoriesList.Clear();
            platesList.Clear();
            string[] wholePlates = ExtractList(HotelMobileListType.CatPlates);
            for (int k = 0; k < wholePlates.Length; k ++)
            {
                if (wholePlates[k].Trim() != "")
                {
                    string[] stringsFromParent = wholePlates[k].Split('\u001D');
                    string[] rootCategoryPropSplit =  stringsFromParent[0].Split('\u001C');
                    if (rootCategoryPropSplit[2].Trim() == "")
                        rootCategoryPropSplit[2] = "0";
                    RootCategory rc = new RootCategory(Convertions.StringToIntDef(rootCategoryPropSplit[0], 0), 
                        rootCategoryPropSplit[1], Convertions.StringToIntDef(rootCategoryPropSplit[2], 0));
                    categoriesList.Add(rc);

                    string wholeROotCategoryPlatesAsString = stringsFromParent[1];
                    string[] sPlatesArray = wholeROotCategoryPlatesAsString.Split('\u001C');
                    foreach (string sNext in sPlatesArray)
                    {
                        string[] plateProps = sNext.Split('\u001B');
                        int btnFlags = Convertions.StringToIntDef(plateProps[4], 0);
                        int priceListFlags = Convertions.StringToIntDef(plateProps[6], 0);
                        int inventoryFlags = Convertions.StringToIntDef(plateProps[7], 0);
                        // The price is converted the same way as in the Geri reader: "9.5" is
                        // passed on as "9,5".
                        string wholePrice = plateProps[8].Replace('.', ',');
                        double price = Convertions.StringToDoubleDef(wholePrice, 0);
                        Plate plate = new Plate(Convertions.StringToIntDef(plateProps[0], 0), 
                            plateProps[0], 
                            plateProps[1], 
                            plateProps[2].Trim() == "1", 
                            rc.Id, 
                            btnFlags, 
                            plateProps[5], 
                            priceListFlags, 
                            inventoryFlags, 
                            price);
                        platesList.Add(plate);
                    }
                }
            }
        }

        public void ReadSellers(ref SellersList sellersList)
        {
            sellersList.Clear();
            // Seller ids use Convert.ToInt32, which throws FormatException on non-numeric text.
            // Field 3 converting to 1 sets the last Seller argument.
            string[] wholeSellers = ExtractList(RetailMobileListType.Sellers);
            for (int i = 0; i < wholeSellers.Length; i ++)
            {
                if (wholeSellers[i].Trim() != "")
                {
                    string[] sellersSplit = wholeSellers[i].Split('\u001D');
                    sellersList.Add(new Seller(Convert.ToInt32(sellersSplit[0]),
                        sellersSplit[1],
                        sellersSplit[2],
                        Convertions.StringToIntDef(sellersSplit[3], 0) == 1));
                }
            }
        }

        public void ReadPriceLists(ref PriceLists priceLists, ProgramClientType programClientType)
        {
            priceLists.Clear();
            // Entry 0, "Auto", is always added first, so HotelMobile and unknown client types end
            // up with only this price list.
            priceLists.Add(new PriceList(0, "Auto"));
            string[] wholePriceLists;
            switch (programClientType)
            {
                case ProgramClientType.GeriMobile:
                    wholePriceLists = ExtractList(GeriMobileListType.Pricelists);
                    break;
                case ProgramClientType.RetailMobile:
                    wholePriceLists = ExtractList(RetailMobileListType.Pricelists);
                    break;
                case ProgramClientType.HotelMobile:
                default:
                    wholePriceLists = new string[] { };
                    break;
            }
            for (int i = 0; i < wholePriceLists.Length; i ++)
            {
                if (wholePriceLists[i].Trim() != "")
                {
                    string[] priceListsSplit = wholePriceLists[i].Split('\u001D');
                    priceLists.Add(new PriceList(Convert.ToInt32(priceListsSplit[0]),
                        priceListsSplit[1]));
                }
            }
        }

        /// <summary>
        /// This overload takes the plate list first, and that parameter order is what selects the
        /// Retail layout over the Hotel one.
        /// </summary>
        public void ReadPlates(ref PlatesList platesList, ref RootCategoriesList rootCategoriesList)
        {
            platesList.Clear();
            rootCategoriesList.Clear();
            string[] wholePlates = ExtractList(RetailMobileListType.Articles);
            for (int k = 0; k < wholePlates.Length; k ++)
            {
                if (wholePlates[k].Trim() != "")
                {
                    string[] stringsFromParent = wholePlates[k].Split('\u001D');
                    string[] rootCategoryPropSplit =  stringsFromParent[0].Split('\u001C');
                    // The category name comes from field 2, and field 1 is not read.
                    // Convert.ToInt32 throws if the id is not numeric.
                    RootCategory rc = new RootCategory(Convert.ToInt32(rootCategoryPropSplit[0]), 
                        rootCategoryPropSplit[2], 
                        0);
                    rootCategoriesList.Add(rc);

                    string wholeRootCategoryPlatesAsString = stringsFromParent[1];
                    string[] sPlatesArray = wholeRootCategoryPlatesAsString.Split('\u001C');
                    foreach (string sPlateRow in sPlatesArray)
                    {
                        // Field 3 equal to "1" gives the unit "KG", otherwise an empty string. The
                        // flag argument is false and every numeric Plate argument after rc.Id is
                        // 0.
                        string[] platePropSplit = sPlateRow.Split('\u001B');
                        Plate p = new Plate(Convertions.StringToIntDef(platePropSplit[0], 0), 
                            platePropSplit[1], 
                            platePropSplit[2], 
                            false, 
                            rc.Id, 
                            0, 
                            platePropSplit[3] == "1" ? "KG" : "", 
                            0, 
                            0, 
                            0);
                        platesList.Add(p);
                    }
                }
            }
        }

    }
}
