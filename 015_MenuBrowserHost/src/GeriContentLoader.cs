/*
 * Builds the menu export data by running queries through GenericOLEQuery on _MainHotelAutomation
 * and copying the rows into untyped DataTables. GetBasicContent gathers languages, categories,
 * optional subcategories, articles and one price list, and GetImageContent pairs image rows with
 * the bytes of files under a configured document folder. Subcategories go into the same Categories
 * table as categories, so their ids are shifted by Constants.DEF_SUBCAT_ID_DELTA through
 * GetExportIdSubCategories, and GetOriginalIdSubCategories undoes the shift when the raw id is
 * needed again. Separately, an XmlDocument with one empty root element is built at construction,
 * CreateNode makes elements owned by it, and ToXmlString returns its root markup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.IO;

namespace MenuBrowserHost
{
    /// <summary>
    /// Abstract base for loaders: derived types must supply LoadData, and they inherit the DataSet
    /// builders and the shared XML document.
    /// </summary>
    internal abstract class GeriContentLoader : GeriConnector
    {

        /// <summary>
        /// Serves both as the root element name of _Document and as the name of the DataSet
        /// returned by GetBasicContent.
        /// </summary>
        private string _rootname;
        /// <summary>
        /// Holds only the empty root element after construction; anything else in it must be
        /// appended by code that uses CreateNode.
        /// </summary>
        protected XmlDocument _Document;


        /// <summary>
        /// Declared without a body here, so every concrete loader has to provide its own loading
        /// step.
        /// </summary>
        protected abstract void LoadData();

        /// <summary>
        /// The document is created here, so CreateNode and ToXmlString can be used as soon as
        /// construction ends; rootname must be a valid XML name or LoadXml throws.
        /// </summary>
        protected GeriContentLoader(string rootname)
        {
            _rootname = rootname;
            LoadXmlDocument(_rootname);
        }


        /// <summary>
        /// Fills six tables in one pass: languages first, because their codes drive the
        /// per-language loops for categories, subcategories and articles. Then it fills prices for
        /// one configured list. Passing nosubcat as true skips the SUBCPIATTI tables and also stops
        /// articles being moved under a subcategory. Columns added by name alone default to string,
        /// so every cell ends up holding text.
        /// </summary>
        protected DataSet GetBasicContent(bool nosubcat)
        {
            DataSet ds = new DataSet(_rootname);
            DataTable dtcategories = new DataTable("Categories");
            dtcategories.Columns.Add("ID");
            dtcategories.Columns.Add("ID_CATEGORIA_COLLEGATA");
            dtcategories.Columns.Add("DESCRIZIONE");
            dtcategories.Columns.Add("ORDER");
            DataTable dtcatdesc = new DataTable("Categories_Loc");
            dtcatdesc.Columns.Add("ID_CAT_ARTICOLI");
            dtcatdesc.Columns.Add("ID_LINGUA");
            dtcatdesc.Columns.Add("TITOLO");
            dtcatdesc.Columns.Add("DESCRIZIONE");
            DataTable dtarticles = new DataTable("Articles");
            dtarticles.Columns.Add("ID");
            dtarticles.Columns.Add("ID_CAT_ARTICOLI");
            dtarticles.Columns.Add("DESCRIZIONE");
            dtarticles.Columns.Add("ORDER");
            DataTable dtartdesc = new DataTable("Articles_Loc");
            dtartdesc.Columns.Add("ID_ARTICOLI");
            dtartdesc.Columns.Add("ID_LINGUA");
            dtartdesc.Columns.Add("TITOLO");
            dtartdesc.Columns.Add("DESCRIZIONE");
			DataTable dtlanguages = new DataTable("Languages");
			dtlanguages.Columns.Add("ID");
			dtlanguages.Columns.Add("SIGLA");
			dtlanguages.Columns.Add("LINGUA");
			DataTable dtprices = new DataTable("Articles_Prc");
			dtprices.Columns.Add("ID_ARTICOLO");
			dtprices.Columns.Add("PREZZO");
			dtprices.Columns.Add("LISTINO");

            // These start as empty strings and are replaced at once by host parameters that also
            // default to empty, so a missing parameter leaves blank language fields and an empty
            // price list code.
            string sigla_lingua = "";
            string desc_lingua = "";
            string id_listino_preferenziale = "";

			/// Parametri propri dell'host di export del menu browser
			sigla_lingua = _MainHotelAutomation.GetParameter("R_MB_SiglaLingua", "");
			desc_lingua = _MainHotelAutomation.GetParameter("R_MB_DescLingua", "");
			id_listino_preferenziale = _MainHotelAutomation.GetParameter("R_MB_Listino", "");


			// Collects the language codes read from LINGUE; each code is later appended to
			// "LINGUA" to pick the translated title column.
			List<int> languageslnks = new List<int>();
			// The default language row is added before the database languages, using DEF_LANG_ID
			// together with the code and name from the host parameters.
			dtlanguages.Rows.Add(new object[] { Constants.DEF_LANG_ID.ToString(), sigla_lingua, desc_lingua });

			Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
				Garverio.OLE.HotelAutomationWrap.HotelDBType.HOTEL,
				"SELECT l.CODICE AS ID, l.LINGUA, l.SIGLA FROM LINGUE l ORDER BY l.CODICE "
			);

			DB.Open();
			DB.First();
			while (!DB.Eof())
			{
				// Example: a LINGUE row with CODICE 3 adds 3 to languageslnks, so later loops read
				// column LINGUA3 and search the description tables for language 3; only LINGUA1 to
				// LINGUA8 are selected.
				int lang_code = DB.GetFieldValue("ID", 0);
				dtlanguages.Rows.Add(new object[] { lang_code, DB.GetFieldValue("SIGLA", ""), DB.GetFieldValue("LINGUA", "") });
				languageslnks.Add(lang_code);
				DB.Next();
			}

			
			// Category codes of 0 or less and categories flagged for no export are left out, and
			// rows come back in code order.
			Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB2 = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
				"SELECT   cp.CODICE AS ID, cp.CATEGORIA AS DESCRIZIONE, cp.ORDINE, cp.DESC_ESTESA,   cp.LINGUA1, cp.LINGUA2, cp.LINGUA3, cp.LINGUA4, cp.LINGUA5, cp.LINGUA6, cp.LINGUA7, cp.LINGUA8 " +
				"FROM CPIATTI cp WHERE cp.CODICE > 0 AND cp.NO_EXPORT_MENU_BROWSER <> 'S' " + 
				"ORDER BY cp.CODICE "
			);
			DB2.Open();

			// All category descriptions are read once here and then searched with Locate for each
			// category and language pair, instead of running one query per pair.
			Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB3 = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
			"SELECT cps.COD_CPIATTI AS ID_CAT_ARTICOLI, cps.COD_LINGUA AS ID_LINGUA, cps.DESC_ESTESA AS DESCRIZIONE " +
			"FROM CPIATTI_DESCRIZIONI cps LEFT JOIN CPIATTI cp ON cp.CODICE = cps.COD_CPIATTI " +
			"WHERE cp.NO_EXPORT_MENU_BROWSER <> 'S' "
			);

			DB3.Open();

			// Every category gives one Categories row, one default-language text row, and one
			// extra text row for each language that has any text.
			DB2.First();
			int orig_id_cat;
			string titolo, descrizione_estesa, descrizione;
			while (!DB2.Eof())
			{

				orig_id_cat = DB2.GetFieldValue("ID", 0);
				titolo = DB2.GetFieldValue("DESCRIZIONE", "");
				descrizione_estesa = DB2.GetFieldValue("DESC_ESTESA", "");
				// Fill up general category informations
				dtcategories.Rows.Add(new object[] { orig_id_cat,
                    "",
                    titolo,
                    DB2.GetFieldValue("ORDINE", "0") });


                // The default-language row is added even when the title and extended description
                // are blank; ID_CATEGORIA_COLLEGATA stays empty for top-level categories, while
                // subcategories later put their parent id there.
                dtcatdesc.Rows.Add(new object[] { orig_id_cat, Constants.DEF_LANG_ID.ToString(), titolo, descrizione_estesa });
                // Fill up languaged completed descriptions
				foreach (int links in languageslnks)
				{
					int lang_id = links;

					if (!languageslnks.Contains(lang_id))
						continue;

					// Example: for lang_id 2 the title comes from LINGUA2, and it is "" when that
					// column is empty.
					titolo = DB2.GetFieldValue("LINGUA"+lang_id.ToString(), "");
					descrizione = "";

					/// Lo sql innestato porta un costo troppo alto
					/// Gira prima su tutte le lingue presenti sul DB e poi su tutti i pezzi in esso salvati
					if (!DB3.Bof() || !DB3.Eof())
					{
						// The enclosing test is false only when DB3 sits at both Bof and Eof, the
						// usual sign of an empty result, so Locate is not tried on an empty set;
						// the key matches the two fields separated by ';' against the two ints in
						// order.
						if (DB3.Locate("ID_CAT_ARTICOLI;ID_LINGUA", new int[] { orig_id_cat, lang_id }))
						{
							descrizione = DB3.GetFieldValue("DESCRIZIONE", "");
						}
					}
					

					// A language row is written only when the title or the description has
					// non-blank text, so languages with nothing translated get no row.
					if (titolo.Trim() != "" || descrizione.Trim() != "")
					{
						dtcatdesc.Rows.Add(new object[] { orig_id_cat, lang_id, titolo, descrizione });
					}
				}

				DB2.Next();

			}


            #region Load subcategories command

            // Subcategories are exported as extra Categories rows with shifted ids, so they can
            // sit beside real categories without id clashes.
            if (!nosubcat)
            {

                Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB4 = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
                    "SELECT   sc.ID, sc.DESCRIZIONE, sc.CODCPIATTI, sc.IDSUBCPIATTI, sc.DESC_ESTESA,   " +
                    "sc.LINGUA1, sc.LINGUA2, sc.LINGUA3, sc.LINGUA4, sc.LINGUA5, sc.LINGUA6, sc.LINGUA7, sc.LINGUA8 " +
                    "FROM SUBCPIATTI sc WHERE sc.ID > 0 ORDER BY sc.ID "
                );
                DB4.Open();

                Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB5 = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
                "SELECT    scp.COD_SUBCPIATTI AS ID_CAT_ARTICOLI, scp.COD_LINGUA AS ID_LINGUA, scp.DESC_ESTESA AS DESCRIZIONE " +
                "FROM SUBCPIATTI_DESCRIZIONI scp "
                );
                DB5.Open();

                DB4.First();
                while (!DB4.Eof())
                {
                    // Because the query keeps only ID > 0, every subcategory id is shifted: ID 5
                    // becomes 5 + DEF_SUBCAT_ID_DELTA.
                    orig_id_cat = GetExportIdSubCategories(DB4.GetFieldValue("ID", 0));
                    titolo = DB4.GetFieldValue("DESCRIZIONE", "");
                    descrizione_estesa = DB4.GetFieldValue("DESC_ESTESA", "");
                    // CODCPIATTI is a plain category code and stays unshifted, while IDSUBCPIATTI
                    // points to another subcategory and is shifted the same way as orig_id_cat.
                    int extid_cpiatto = DB4.GetFieldValue("CODCPIATTI", 0);
                    int extid_subcpiatto = GetExportIdSubCategories(DB4.GetFieldValue("IDSUBCPIATTI", 0));
                    int categoria_target_id = 0;
                    // Parent choice: with CODCPIATTI 4 and IDSUBCPIATTI 0 the parent is category
                    // 4; with CODCPIATTI 4 and IDSUBCPIATTI 7 it is 7 + DEF_SUBCAT_ID_DELTA; with
                    // CODCPIATTI 0 or less the parent stays 0 whatever IDSUBCPIATTI holds.
                    if (extid_cpiatto > 0 && extid_subcpiatto == 0)
                    {
                        categoria_target_id = extid_cpiatto;
                    }
                    else if (extid_cpiatto > 0 && extid_subcpiatto != 0)
                    {
                        categoria_target_id = extid_subcpiatto;
                    }
                    // Fill up general subcategory informations
                    dtcategories.Rows.Add(new object[] { orig_id_cat,
                    categoria_target_id,
                    titolo,
                    0 });


                    // Subcategories always get ORDER 0 in the row above, and like categories they
                    // always get a default-language text row.
                    dtcatdesc.Rows.Add(new object[] { orig_id_cat, Constants.DEF_LANG_ID.ToString(), titolo, descrizione_estesa });
                    // Fill up languaged completed descriptions
                    foreach (int links in languageslnks)
                    {
                        int lang_id = links;

                        if (!languageslnks.Contains(lang_id))
                            continue;

                        titolo = DB4.GetFieldValue("LINGUA" + lang_id.ToString(), "");
                        descrizione = "";

                        /// Lo sql innestato porta un costo troppo alto
                        /// Gira prima su tutte le lingue presenti sul DB e poi su tutti i pezzi in esso salvati
                        if (!DB5.Bof() || !DB5.Eof())
                        {
                            // DB5 stores the raw SUBCPIATTI code, so the shifted id is turned back
                            // before the search: 5 + DEF_SUBCAT_ID_DELTA maps back to 5.
                            if (DB5.Locate("ID_CAT_ARTICOLI;ID_LINGUA", new int[] { GetOriginalIdSubCategories(orig_id_cat), lang_id}))
                            {
                                descrizione = DB5.GetFieldValue("DESCRIZIONE", "");
                            }
                        }

                        if (titolo.Trim() != "" || descrizione.Trim() != "")
                        {
                            dtcatdesc.Rows.Add(new object[] { orig_id_cat, lang_id, titolo, descrizione });
                        }
                    }
                    DB4.Next();
                }
            }


            #endregion


			Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB6 = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
				"SELECT   p.CODICE AS ID, p.CATEGORIA AS ID_CAT_ARTICOLI, p.DESCRIZIONE, p.DESC_ESTESA, p.SUBCATEGORIA,   " +
				"p.LINGUA1, p.LINGUA2, p.LINGUA3, p.LINGUA4, p.LINGUA5, p.LINGUA6, p.LINGUA7, p.LINGUA8 " +
				"FROM PIATTI p LEFT JOIN CPIATTI cp ON cp.CODICE = p.CATEGORIA WHERE p.VARIAZIONE <> 'S' AND p.OBSOLETO <> 'S' AND p.NO_EXPORT_MENU_BROWSER <> 'S' AND cp.NO_EXPORT_MENU_BROWSER <> 'S' " +
				"ORDER BY p.CODICE "
			);
			DB6.Open();

			Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB7 = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
				"SELECT pd.COD_PIATTO AS ID_ARTICOLI, pd.COD_LINGUA AS ID_LINGUA, pd.DESC_ESTESA AS DESCRIZIONE " +
				"FROM PIATTI_DESCRIZIONI pd " +
				"LEFT JOIN PIATTI p ON p.CODICE=pd.COD_PIATTO " +
				"LEFT JOIN CPIATTI cp ON cp.CODICE= p.CATEGORIA " +
				"WHERE p.VARIAZIONE <> 'S' AND p.OBSOLETO <> 'S' AND p.NO_EXPORT_MENU_BROWSER <> 'S' AND cp.NO_EXPORT_MENU_BROWSER <> 'S' "
			);
			DB7.Open();
			DB6.First();
			while (!DB6.Eof())
			{
				// Articles that are variations, obsolete, flagged for no export, or in a category
				// flagged for no export are already filtered out by the query.
				int orig_id_art = DB6.GetFieldValue("ID", 0);

				int orig_id_categoria = DB6.GetFieldValue("ID_CAT_ARTICOLI", 0);
				if (!nosubcat)
				{
					// When subcategories are loaded, an article with a positive SUBCATEGORIA is
					// attached to the shifted subcategory id instead of its category; a
					// SUBCATEGORIA of 0 maps to 0 and keeps the category.
					int orig_id_subcategoria = GetExportIdSubCategories(DB6.GetFieldValue("SUBCATEGORIA", 0));
					if(orig_id_subcategoria != 0)
					{
						orig_id_categoria = orig_id_subcategoria;
					}
				}
				titolo = DB6.GetFieldValue("DESCRIZIONE", "");
				descrizione_estesa = DB6.GetFieldValue("DESC_ESTESA", "");

				// Fill up general category informations
				dtarticles.Rows.Add(new object[] { orig_id_art, orig_id_categoria, titolo, orig_id_art });
				// The Articles row above uses the article code both as ID and as ORDER, so
				// articles sort by code.
				dtartdesc.Rows.Add(new object[] { orig_id_art, Constants.DEF_LANG_ID.ToString(), titolo, descrizione_estesa });
				// Fill up languaged completed descriptions
				foreach (int linksobj in languageslnks)
				{
					int lang_id = linksobj;

					// The same per-language rule as for categories applies: a language row is
					// added only if LINGUAn or the PIATTI_DESCRIZIONI text for that language is
					// non-blank.
					titolo = DB6.GetFieldValue("LINGUA" + lang_id.ToString(), "");
					descrizione = "";
					/// Lo sql innestato porta un costo troppo alto
					/// Gira prima su tutte le lingue presenti sul DB e poi su tutti i pezzi in esso salvati
					if (!DB7.Bof() || !DB7.Eof())
					{
						if (DB7.Locate("ID_ARTICOLI;ID_LINGUA", new int[] { orig_id_art, lang_id }))
						{
							descrizione = DB7.GetFieldValue("DESCRIZIONE", "");
						}
					}

					if (titolo.Trim() != "" || descrizione.Trim() != "")
					{
						dtartdesc.Rows.Add(new object[] { orig_id_art, lang_id, titolo, descrizione });
					}
				}

				DB6.Next();
				
			}

			int id_listino;
			// If R_MB_Listino is empty or not a number, TryParse leaves id_listino at 0 and the
			// query below asks for price list 0.
			int.TryParse(id_listino_preferenziale, out id_listino);

			// The comma joins act as inner joins, so only exported articles that have a price in
			// the chosen list get a row in Articles_Prc.
			Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB8 = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
				"SELECT p.CODICE AS ID_ARTICOLO, lp.PREZZO AS PREZZO, lp.CODICELISTINO AS LISTINO " +
				"FROM PIATTI p, LISTINIPIATTI lp, CPIATTI cp " +
				"WHERE lp.CODICELISTINO = " + id_listino.ToString() + " " +
				"AND cp.CODICE=p.CATEGORIA AND lp.CODICEPIATTO = p.CODICE " +
				"AND p.VARIAZIONE <> 'S' AND p.OBSOLETO <> 'S' AND p.NO_EXPORT_MENU_BROWSER <> 'S' AND cp.NO_EXPORT_MENU_BROWSER <> 'S' " +
				"ORDER BY p.CODICE "
			);
			DB8.Open();
			DB8.First();
			while (!DB8.Eof())
			{
				// Each value is read with a string default, matching the string columns of
				// Articles_Prc.
				dtprices.Rows.Add(new object[] { 
					DB8.GetFieldValue("ID_ARTICOLO", ""), 
					DB8.GetFieldValue("PREZZO", ""),
					DB8.GetFieldValue("LISTINO", "")
				});
				DB8.Next();
			}



			// The tables join the DataSet only after they are filled, in the order categories,
			// category texts, articles, article texts, languages, prices.
			ds.Tables.Add(dtcategories);
			ds.Tables.Add(dtcatdesc);
			ds.Tables.Add(dtarticles);
			ds.Tables.Add(dtartdesc);
			ds.Tables.Add(dtlanguages);
			ds.Tables.Add(dtprices);
			return ds;
        }

        /// <summary>
        /// <para>Nello schema del menu-browser, le sottocategorie hanno gli stessi id delle categorie madre con a<br />
        /// ggiunta la deltavalue Constants.DEF_SUBCAT_ID_DELTA</para>
        /// <para>Il metodo restituisce il codice sottocategoria a partire dall'id di ritorno passqato come parametro</para>
        /// </summary>
        /// <param name="original_id">L'id di una sottocategoria del Geri'Sfubbo</param>
        /// <returns>L'id della sottocategoria sul modello del menubrowser</returns>
        private int GetExportIdSubCategories(int original_id)
        {
            // Ids of 0 or less map to 0, which callers treat as "no subcategory"; for any x > 0,
            // GetOriginalIdSubCategories(GetExportIdSubCategories(x)) returns x.
            if (original_id > 0)
            {
                return original_id + Constants.DEF_SUBCAT_ID_DELTA;
            }
            else
            {
                return 0;
            }
        }



        /// <summary>
        /// <para>Nello schema del menu-browser, le sottocategorie hanno gli stessi id delle categorie madre con a<br />
        /// ggiunta la deltavalue Constants.DEF_SUBCAT_ID_DELTA</para>
        /// <para>Il metodo restituisce l'id di una sottocategoria del Geri'Sfubbo a partire dal suo id restituito
        /// dal metodo GetExportIdSubCategories</para>
        /// </summary>
        /// <param name="export_id">L'id di una sottocategoria sul modello del menu-browser</param>
        /// <returns>L'id della sottocategoria del Geri'Sfubbo</returns>
        protected int GetOriginalIdSubCategories(int export_id)
        {
            // Reverses GetExportIdSubCategories for positive ids, and keeps 0 as 0.
            if (export_id > 0)
            {
                return export_id - Constants.DEF_SUBCAT_ID_DELTA;
            }
            else
            {
                return 0;
            }
        }

		private string GetDBString(object fieldObj, string defValue)
		{
			// Only null gives defValue; any other object, DBNull included, is turned into its
			// string form.
			if (fieldObj != null)
			{
				return Convert.ToString(fieldObj);
			}
			else
			{
				return defValue;
			}
		}

		private int GetDBInteger(object fieldObj, int defValue)
		{
			// Null, DBNull (whose string form is empty) and blank text all return defValue;
			// non-blank text that is not a number makes Convert.ToInt32 throw.
			if (fieldObj != null && Convert.ToString(fieldObj).Trim() != "")
			{
				return Convert.ToInt32(fieldObj);
			}
			else
			{
				return defValue;
			}
		}

		private double GetDBDouble(object fieldObj, double defValue)
		{
			// Uses the same blank test as GetDBInteger; text is parsed with the current culture,
			// so the decimal separator follows the machine settings.
			if (fieldObj != null && Convert.ToString(fieldObj).Trim() != "")
			{
				return Convert.ToDouble(fieldObj);
			}
			else
			{
				return defValue;
			}
		}

		private decimal GetDBDecimal(object fieldObj, decimal defValue)
		{
			// Uses the same blank test as GetDBInteger, but converts to decimal, again parsing
			// text with the current culture.
			if (fieldObj != null && Convert.ToString(fieldObj).Trim() != "")
			{
				return Convert.ToDecimal(fieldObj);
			}
			else
			{
				return defValue;
			}
		}

        /// <summary>
        /// Returns a DataSet with a Categories table and an Articles table, each holding id, file
        /// name and raw file bytes in a byte[] column; nosubcat controls whether subcategory images
        /// are added to Categories.
        /// </summary>
        protected DataSet GetImageContent(List<int> categoriesfilter, List<int> articlesfilter, bool nosubcat)
        {
            DataSet ds = new DataSet("GeriImageContent");
            DataTable dtcategories = new DataTable("Categories");
            DataTable dtarticles = new DataTable("Articles");
            dtcategories.Columns.Add("ID_CATEGORIA");
            dtcategories.Columns.Add("NOME");
            dtcategories.Columns.Add("CONTENUTO", typeof(byte[]));

            // Example: if HR_CartellaDocClientiDitte is D:\Docs, on Windows the folder is
            // D:\Docs\Immagini\Categorie\, and FILE_PATH is appended as it is.
            string download_folder_immpath = _MainHotelAutomation.GetParameter("HR_CartellaDocClientiDitte", "") + Path.DirectorySeparatorChar + "Immagini" + Path.DirectorySeparatorChar + "Categorie" + Path.DirectorySeparatorChar;

            Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
                "SELECT cpi.COD_CPIATTI AS ID_CATEGORIA, cpi.FILE_PATH FROM CPIATTI_IMMAGINI cpi LEFT JOIN CPIATTI cp ON cp.CODICE = cpi.COD_CPIATTI WHERE cp.NO_EXPORT_MENU_BROWSER <> 'S' "
            );
            DB.Open();
            DB.First();
            while (!DB.Eof())
            {
                string filepath = DB.GetFieldValue("FILE_PATH", "");

                // The if has no braces, so it covers only the Rows.Add statement; images whose
                // file is missing are skipped silently, and DB.Next still runs for every row.
                if (File.Exists(download_folder_immpath + filepath))
                dtcategories.Rows.Add(new object[] { DB.GetFieldValue("ID_CATEGORIA", "0"),
                 filepath,
                 File.ReadAllBytes(download_folder_immpath + filepath) });

                DB.Next();
            }

            // Subcategory images are read from the Sottocategorie folder, and their ids are
            // shifted so they match the subcategory rows made by GetBasicContent.
            if (!nosubcat)
            {
                string download_folder_immpatha = _MainHotelAutomation.GetParameter("HR_CartellaDocClientiDitte", "") + Path.DirectorySeparatorChar + "Immagini" + Path.DirectorySeparatorChar + "Sottocategorie" + Path.DirectorySeparatorChar;

                Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB2 = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
                    "SELECT COD_SUBCPIATTI AS ID_CATEGORIA, FILE_PATH FROM SUBCPIATTI_IMMAGINI "
                );
                DB2.Open();
                DB2.First();
                while (!DB2.Eof())
                {
                    string filepath = DB2.GetFieldValue("FILE_PATH", "");
                    // SUBCPIATTI_IMMAGINI is read without the export-flag join used for category
                    // images.
                    int filtered_id_cat = GetExportIdSubCategories(DB2.GetFieldValue("ID_CATEGORIA",0));

                    if (File.Exists(download_folder_immpatha + filepath))
                    dtcategories.Rows.Add(new object[] { filtered_id_cat,
                     filepath,
                     File.ReadAllBytes(download_folder_immpatha + filepath) });

                    DB2.Next();
                }
            }




            // The Categories table is added to the DataSet before the Articles columns are
            // defined; the Articles table is added after its loop.
            ds.Tables.Add(dtcategories);

            dtarticles.Columns.Add("ID_ARTICOLO");
            dtarticles.Columns.Add("NOME");
            dtarticles.Columns.Add("CONTENUTO", typeof(byte[]));

            string download_folder_immparts = _MainHotelAutomation.GetParameter("HR_CartellaDocClientiDitte", "") + Path.DirectorySeparatorChar + "Immagini" + Path.DirectorySeparatorChar + "Articoli" + Path.DirectorySeparatorChar;

            // Images are limited to articles that pass the same export filters as the article list
            // in GetBasicContent.
            Garverio.OLE.HotelAutomationWrap.GenericOLEQuery DB3 = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(_MainHotelAutomation,
                "SELECT pi.COD_PIATTO AS ID_ARTICOLO, pi.FILE_PATH FROM PIATTI_IMMAGINI pi " +
                "LEFT JOIN PIATTI p ON p.CODICE = pi.COD_PIATTO LEFT JOIN CPIATTI cp ON cp.CODICE=p.CATEGORIA " +
                "WHERE p.VARIAZIONE <> 'S' AND p.OBSOLETO <> 'S' AND p.NO_EXPORT_MENU_BROWSER <> 'S' AND cp.NO_EXPORT_MENU_BROWSER <> 'S' "
            );
            DB3.Open();
            DB3.First();
            while (!DB3.Eof())
            {
                string filepath = DB3.GetFieldValue("FILE_PATH", "");

                // As with the categories, the if covers only the Rows.Add statement, so articles
                // whose file is missing are skipped.
                if (File.Exists(download_folder_immparts + filepath))
                dtarticles.Rows.Add(new object[] { DB3.GetFieldValue("ID_ARTICOLO", "0"),
                 filepath,
                 File.ReadAllBytes(download_folder_immparts + filepath) });


                DB3.Next();
            }

            ds.Tables.Add(dtarticles);

            return ds;
        }


        /// <summary>
        /// Always returns two tables with no rows; CONTENUTO here is a string column rather than
        /// byte[], and the Categories table uses an ID_ARTICOLO column.
        /// </summary>
        protected DataSet GetVideoContent(List<int> categoriesfilter, List<int> articlesfilter)
        {
            DataSet ds = new DataSet("GeriVideoContent");
            DataTable dtcategories = new DataTable("Categories");
            DataTable dtarticles = new DataTable("Articles");
            dtcategories.Columns.Add("ID_ARTICOLO");
            dtcategories.Columns.Add("NOME");
            dtcategories.Columns.Add("CONTENUTO");
            ds.Tables.Add(dtcategories);
            dtarticles.Columns.Add("ID_ARTICOLO");
            dtarticles.Columns.Add("NOME");
            dtarticles.Columns.Add("CONTENUTO");
            ds.Tables.Add(dtarticles);
            return ds;
        }

        /// <summary>
        /// The element has no namespace and belongs to _Document but is not attached to it, so the
        /// caller must append it; setting InnerText stores value as text, so markup characters in
        /// it are escaped.
        /// </summary>
        protected XmlNode CreateNode(string name, string value)
        {
            XmlNode node = _Document.CreateNode(XmlNodeType.Element, name, "");
            node.InnerText = value;
            return node;
        }


        /// <summary>
        /// The root is built by joining strings, so rootname is not escaped and must already be a
        /// valid element name.
        /// </summary>
        private void LoadXmlDocument(string rootname)
        {
            _Document = new XmlDocument();
            _Document.LoadXml("<" + rootname + "></" + rootname + ">");
        }


        /// <summary>
        /// Returns the root element's markup only, with no XML declaration in front of it.
        /// </summary>
        internal string ToXmlString()
        {
            return _Document.DocumentElement.OuterXml;
        }



    }
}
