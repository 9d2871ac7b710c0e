/*
 * Builds XML payloads describing a menu catalog and its media for remote clients, and turns an XML
 * order message into plates added to a table. Each content loader runs LoadData from its
 * constructor: it opens a connection, pulls a DataSet through base-class queries, appends child
 * nodes to the inherited _Document root, records any exception as an error node, and then unloads
 * the connection. The two basic loaders differ in the flag passed to GetBasicContent. The orders
 * manager parses the message, looks up price and description for each plate, checks that the table
 * is not locked, and then writes the plates and confirms. GenericResponse wraps a status text in a
 * small XML reply, and the static classes hold message names and default values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Garverio.Mobile.Metadata;

namespace MenuBrowserHost
{
    /// <summary>
    /// Fills the XML document with languages, catalog info, categories, articles, their
    /// translations and their prices, all built during construction.
    /// </summary>
    internal sealed class GeriBasicContentLoader : GeriContentLoader
    {
        public GeriBasicContentLoader(String rootname) : base(rootname)
        {
            // The document is complete as soon as the constructor returns, so callers never need
            // to call LoadData themselves.
            LoadData();
        }

        /// <summary>
        /// The sections are appended in a fixed order. If any step throws, every section appended
        /// before it stays in the document, and an error node follows it.
        /// </summary>
        protected override void LoadData()
        {
            try
            {
                // Recupero i dati
                LoadConnectionManager();
                // The false argument selects the variant that keeps subcategories; the NoSubCat
                // loader passes true.
                DataSet ds = this.GetBasicContent(false);
                // One counter numbers categories and then continues through the articles, so order
                // values are unique across both. For example, 3 categories get orders 1 to 3 and
                // the first article gets 4.
                short count = 0;

                // Creo il nodo delle lingue disponibili
                Dictionary<short, String> langs = new Dictionary<short, String>();
                XmlNode langsnode = this.CreateNode("languages", "");
                foreach (DataRow r in ds.Tables["Languages"].Rows)
                {
                    // Maps language IDs to their short codes for the translation sections below. A
                    // duplicate ID makes Add throw, which ends the build with an error node.
                    langs.Add(Convert.ToInt16(r["ID"]), r["SIGLA"].ToString());
                    
                    XmlNode langnode = CreateNode("language","");
                    XmlNode shortname = CreateNode("name", r["SIGLA"].ToString());
                    XmlNode longname = CreateNode("description", r["LINGUA"].ToString());
                    langnode.AppendChild(shortname);
                    langnode.AppendChild(longname);

                    langsnode.AppendChild(langnode);
                }

                this._Document.DocumentElement.AppendChild(langsnode);
                
                // Creo il nodo delle info del catalogo
                XmlNode catinfos = CreateNode("structinfos","");
                XmlNode catname = CreateNode("name","MENU");
                // The logo path is the folder parameter, then the Immagini subfolder, then the
                // logo file name parameter. The file's bytes are embedded as Base64 text. A
                // missing file throws and stops the build after the languages section.
                XmlNode catlogo = CreateNode("logo", Convert.ToBase64String(System.IO.File.ReadAllBytes(_MainHotelAutomation.GetParameter("HR_CartellaDocClientiDitte", "") + System.IO.Path.DirectorySeparatorChar + "Immagini" + System.IO.Path.DirectorySeparatorChar + _MainHotelAutomation.GetParameter("R_MB_Logo", ""))));
                catinfos.AppendChild(catname);
                catinfos.AppendChild(catlogo);
                this._Document.DocumentElement.AppendChild(catinfos);

                // Creo il nodo delle categorie
                XmlNode cats = CreateNode("categories","");
                foreach(DataRow r in ds.Tables["Categories"].Rows)
                {
                    count++;
                    
                    XmlNode cat = CreateNode("category","");
                    XmlNode catid = CreateNode("id", r["ID"].ToString());
                    XmlNode catlid;
                    // Both branches give the column's text; a DBNull value converts to an empty
                    // string, so linkedid is empty for categories without a linked category.
                    if (String.IsNullOrEmpty(r["ID_CATEGORIA_COLLEGATA"].ToString()))
                        catlid = CreateNode("linkedid", "");
                    else
                        catlid = CreateNode("linkedid", r["ID_CATEGORIA_COLLEGATA"].ToString());
                    XmlNode catdesc = CreateNode("description", r["DESCRIZIONE"].ToString());
                    XmlNode catorder = CreateNode("order", count.ToString());
                    cat.AppendChild(catid);
                    cat.AppendChild(catlid);
                    cat.AppendChild(catdesc);
                    cat.AppendChild(catorder);

                    cats.AppendChild(cat);
                }

                this._Document.DocumentElement.AppendChild(cats);

                // Creo il nodo dei campi tradotti delle categorie
                XmlNode catslocs = CreateNode("categoriesloc","");
                foreach (DataRow r in ds.Tables["Categories_Loc"].Rows)
                {
                    // Convert.ToInt16 throws on a DBNull language or on a value outside the short
                    // range, and that failure ends the whole build.
                    int lang = Convert.ToInt16(r["ID_LINGUA"]);
                    // Translations whose language is not in the Languages table are dropped, so
                    // every language code written below resolves through langs.
                    if (langs.ContainsKey((short)lang))
                    {
                        XmlNode cat = CreateNode("categoryloc","");
                        XmlNode catid = CreateNode("id", r["ID_CAT_ARTICOLI"].ToString());
                        XmlNode catlang = CreateNode("language", langs[Convert.ToInt16(r["ID_LINGUA"])]);
                        XmlNode cattitle = CreateNode("title", r["TITOLO"].ToString());
                        XmlNode catdesc = CreateNode("description", r["DESCRIZIONE"].ToString());
                        cat.AppendChild(catid);
                        cat.AppendChild(catlang);
                        cat.AppendChild(cattitle);
                        cat.AppendChild(catdesc);

                        catslocs.AppendChild(cat);
                    }
                }

                this._Document.DocumentElement.AppendChild(catslocs);

                // Creo il nodo degli articoli
                XmlNode arts = CreateNode("articles","");
                foreach (DataRow r in ds.Tables["Articles"].Rows)
                {
                    // Continues from the last category number rather than restarting at 1.
                    count++;
                    
                    XmlNode art = CreateNode("article","");
                    XmlNode artid = CreateNode("id", r["ID"].ToString());
                    XmlNode artlid = CreateNode("linkedid", r["ID_CAT_ARTICOLI"].ToString());
                    XmlNode artdesc = CreateNode("description", r["DESCRIZIONE"].ToString());
                    XmlNode artorder = CreateNode("order", count.ToString());
                    art.AppendChild(artid);
                    art.AppendChild(artlid);
                    art.AppendChild(artdesc);
                    art.AppendChild(artorder);

                    arts.AppendChild(art);
                }

                this._Document.DocumentElement.AppendChild(arts);

                // Creo il nodo dei campi tradotti degli articoli
                XmlNode artslocs = CreateNode("articlesloc","");
                // As with categories, translations in unknown languages are skipped.
                foreach (DataRow r in ds.Tables["Articles_Loc"].Rows)
                {
                    if (!langs.ContainsKey(Convert.ToInt16(r["ID_LINGUA"])))
                        continue;
                    XmlNode art = CreateNode("articleloc","");
                    XmlNode artid = CreateNode("id", r["ID_ARTICOLI"].ToString());
                    XmlNode artlang = CreateNode("language", langs[Convert.ToInt16(r["ID_LINGUA"])]);
                    XmlNode arttitle = CreateNode("title", r["TITOLO"].ToString());
                    XmlNode artdesc = CreateNode("description", r["DESCRIZIONE"].ToString());
                    art.AppendChild(artid);
                    art.AppendChild(artlang);
                    art.AppendChild(arttitle);
                    art.AppendChild(artdesc);

                    artslocs.AppendChild(art);
                }

                this._Document.DocumentElement.AppendChild(artslocs);

                // Creo il nodo dei prezzi degli articoli
                XmlNode artsprc = CreateNode("articlesprc","");
                // Prices are written as the row's text without a language filter, so one article
                // can have one entry per price list.
                foreach (DataRow r in ds.Tables["Articles_Prc"].Rows)
                {
                    XmlNode art = CreateNode("articleprc","");
                    XmlNode artid = CreateNode("id", r["ID_ARTICOLO"].ToString());
                    XmlNode artprice = CreateNode("price", r["PREZZO"].ToString());
                    XmlNode artpricelist = CreateNode("pricelist", r["LISTINO"].ToString());
                    art.AppendChild(artid);
                    art.AppendChild(artprice);
                    art.AppendChild(artpricelist);

                    artsprc.AppendChild(art);
                }

                this._Document.DocumentElement.AppendChild(artsprc);
            }
            catch (Exception ex)
            {
                // The error message becomes an error child of the root element, so the client
                // receives a document instead of an exception.
                this._Document.DocumentElement.AppendChild(CreateNode("error",ex.Message));
            }
            // Runs after both the success path and the catch, so the connection is released
            // whenever LoadData ends without an uncaught exception.
            UnloadconnectionManager();
        }
    }

    /// <summary>
    /// Produces the same document layout as the basic loader, but its data comes from
    /// GetBasicContent(true).
    /// </summary>
    internal sealed class GeriBasicContentNoSubCatLoader : GeriContentLoader
    {
        public GeriBasicContentNoSubCatLoader(String rootname)
            : base(rootname)
        {
            LoadData();
        }

        protected override void LoadData()
        {
            try
            {
                // Recupero i dati
                LoadConnectionManager();
                // The true argument asks the base class for the variant without subcategories.
                DataSet ds = this.GetBasicContent(true);
                short count = 0;

                // Creo il nodo delle lingue disponibili
                Dictionary<short, String> langs = new Dictionary<short, String>();
                XmlNode langsnode = this.CreateNode("languages", "");
                foreach (DataRow r in ds.Tables["Languages"].Rows)
                {
                    langs.Add(Convert.ToInt16(r["ID"]), r["SIGLA"].ToString());

                    XmlNode langnode = CreateNode("language", "");
                    XmlNode shortname = CreateNode("name", r["SIGLA"].ToString());
                    XmlNode longname = CreateNode("description", r["LINGUA"].ToString());
                    langnode.AppendChild(shortname);
                    langnode.AppendChild(longname);

                    langsnode.AppendChild(langnode);
                }

                this._Document.DocumentElement.AppendChild(langsnode);

                // Creo il nodo delle info del catalogo
                XmlNode catinfos = CreateNode("structinfos", "");
                XmlNode catname = CreateNode("name", "MENU");
                XmlNode catlogo = CreateNode("logo", Convert.ToBase64String(System.IO.File.ReadAllBytes(_MainHotelAutomation.GetParameter("HR_CartellaDocClientiDitte", "") + System.IO.Path.DirectorySeparatorChar + "Immagini" + System.IO.Path.DirectorySeparatorChar + _MainHotelAutomation.GetParameter("R_MB_Logo", ""))));
                catinfos.AppendChild(catname);
                catinfos.AppendChild(catlogo);
                this._Document.DocumentElement.AppendChild(catinfos);

                // Creo il nodo delle categorie
                XmlNode cats = CreateNode("categories", "");
                foreach (DataRow r in ds.Tables["Categories"].Rows)
                {
                    count++;

                    XmlNode cat = CreateNode("category", "");
                    XmlNode catid = CreateNode("id", r["ID"].ToString());
                    // The linked category column is written directly; DBNull becomes an empty
                    // string, the same result as the branch in the basic loader.
                    XmlNode catlid = CreateNode("linkedid", r["ID_CATEGORIA_COLLEGATA"].ToString());
                    XmlNode catdesc = CreateNode("description", r["DESCRIZIONE"].ToString());
                    XmlNode catorder = CreateNode("order", count.ToString());
                    cat.AppendChild(catid);
                    cat.AppendChild(catlid);
                    cat.AppendChild(catdesc);
                    cat.AppendChild(catorder);

                    cats.AppendChild(cat);
                }

                this._Document.DocumentElement.AppendChild(cats);

                // Creo il nodo dei campi tradotti delle categorie
                XmlNode catslocs = CreateNode("categoriesloc", "");
                foreach (DataRow r in ds.Tables["Categories_Loc"].Rows)
                {
                    int lang = Convert.ToInt16(r["ID_LINGUA"]);
                    if (langs.ContainsKey((short)lang))
                    {
                        XmlNode cat = CreateNode("categoryloc", "");
                        XmlNode catid = CreateNode("id", r["ID_CAT_ARTICOLI"].ToString());
                        XmlNode catlang = CreateNode("language", langs[Convert.ToInt16(r["ID_LINGUA"])]);
                        XmlNode cattitle = CreateNode("title", r["TITOLO"].ToString());
                        XmlNode catdesc = CreateNode("description", r["DESCRIZIONE"].ToString());
                        cat.AppendChild(catid);
                        cat.AppendChild(catlang);
                        cat.AppendChild(cattitle);
                        cat.AppendChild(catdesc);

                        catslocs.AppendChild(cat);
                    }
                }

                this._Document.DocumentElement.AppendChild(catslocs);

                // Creo il nodo degli articoli
                XmlNode arts = CreateNode("articles", "");
                foreach (DataRow r in ds.Tables["Articles"].Rows)
                {
                    // As in the basic loader, article order values continue after the category
                    // numbers.
                    count++;

                    XmlNode art = CreateNode("article", "");
                    XmlNode artid = CreateNode("id", r["ID"].ToString());
                    XmlNode artlid = CreateNode("linkedid", r["ID_CAT_ARTICOLI"].ToString());
                    XmlNode artdesc = CreateNode("description", r["DESCRIZIONE"].ToString());
                    XmlNode artorder = CreateNode("order", count.ToString());
                    art.AppendChild(artid);
                    art.AppendChild(artlid);
                    art.AppendChild(artdesc);
                    art.AppendChild(artorder);

                    arts.AppendChild(art);
                }

                this._Document.DocumentElement.AppendChild(arts);

                // Creo il nodo dei campi tradotti degli articoli
                XmlNode artslocs = CreateNode("articlesloc", "");
                foreach (DataRow r in ds.Tables["Articles_Loc"].Rows)
                {
                    if (!langs.ContainsKey(Convert.ToInt16(r["ID_LINGUA"])))
                        continue;
                    XmlNode art = CreateNode("articleloc", "");
                    XmlNode artid = CreateNode("id", r["ID_ARTICOLI"].ToString());
                    XmlNode artlang = CreateNode("language", langs[Convert.ToInt16(r["ID_LINGUA"])]);
                    XmlNode arttitle = CreateNode("title", r["TITOLO"].ToString());
                    XmlNode artdesc = CreateNode("description", r["DESCRIZIONE"].ToString());
                    art.AppendChild(artid);
                    art.AppendChild(artlang);
                    art.AppendChild(arttitle);
                    art.AppendChild(artdesc);

                    artslocs.AppendChild(art);
                }

                this._Document.DocumentElement.AppendChild(artslocs);

                // Creo il nodo dei prezzi degli articoli
                XmlNode artsprc = CreateNode("articlesprc", "");
                foreach (DataRow r in ds.Tables["Articles_Prc"].Rows)
                {
                    XmlNode art = CreateNode("articleprc", "");
                    XmlNode artid = CreateNode("id", r["ID_ARTICOLO"].ToString());
                    XmlNode artprice = CreateNode("price", r["PREZZO"].ToString());
                    XmlNode artpricelist = CreateNode("pricelist", r["LISTINO"].ToString());
                    art.AppendChild(artid);
                    art.AppendChild(artprice);
                    art.AppendChild(artpricelist);

                    artsprc.AppendChild(art);
                }

                this._Document.DocumentElement.AppendChild(artsprc);
            }
            catch (Exception ex)
            {
                this._Document.DocumentElement.AppendChild(CreateNode("error", ex.Message));
            }
            UnloadconnectionManager();
        }
    }

    /// <summary>
    /// Builds a flat document of category and article media entries, each with its ID, name and
    /// file bytes in Base64. The file type and the optional ID filters chosen at construction
    /// decide which query runs.
    /// </summary>
    internal class GeriMediaContentLoader : GeriContentLoader
    {
        /// <summary>
        /// Null when no category filter array was supplied; it is then passed on to the query as
        /// null.
        /// </summary>
        private List<int> _CategoriesFilter;
        private List<int> _ArticlesFilter;
        private FileType _FileType;

        /// <summary>
        /// GetMedia handles only Image and Video; the URL kinds fall to its default branch.
        /// </summary>
        public enum FileType : short
        {
            Image = 0,
            Video = 1,
            UrlImage = 2,
            UrlVideo = 3
        }

        /// <summary>
        /// The fields are set before LoadData runs, because GetMedia reads them during
        /// construction.
        /// </summary>
        internal GeriMediaContentLoader(String rootname, FileType filetype, int[] categoriesfilter, int[] aticlesfilter)
            : base(rootname)
        {
            this._FileType = filetype;
            // The arrays are copied into new lists, so later changes to the caller's arrays do not
            // affect the filters.
            if (categoriesfilter != null)
            {
                this._CategoriesFilter = new List<int>(categoriesfilter);
            }
            if (aticlesfilter != null)
            {
                this._ArticlesFilter = new List<int>(aticlesfilter);
            }
            LoadData();
        }

        protected override void LoadData()
        {
            try
            {
                LoadConnectionManager();
                DataSet ds = this.GetMedia();

                // Category and article entries are appended straight under the root, with no
                // grouping node, categories first.
                foreach (DataRow r in ds.Tables["Categories"].Rows)
                {
                    XmlNode cat = CreateNode("category", "");
                    XmlNode catid = CreateNode("id", r["ID_CATEGORIA"].ToString());
                    XmlNode catname = CreateNode("name", r["NOME"].ToString());
                    // The CONTENUTO column must hold a byte array; a DBNull value makes the cast
                    // throw, which ends the loop with an error node.
                    XmlNode catcontent = CreateNode("filecontent", Convert.ToBase64String((byte[])r["CONTENUTO"]));

                    cat.AppendChild(catid);
                    cat.AppendChild(catname);
                    cat.AppendChild(catcontent);

                    this._Document.DocumentElement.AppendChild(cat);
                }

                foreach (DataRow r in ds.Tables["Articles"].Rows)
                {
                    XmlNode art = CreateNode("article", "");
                    XmlNode artid = CreateNode("id", r["ID_ARTICOLO"].ToString());
                    XmlNode artname = CreateNode("name", r["NOME"].ToString());
                    XmlNode artcontent = CreateNode("filecontent", Convert.ToBase64String((byte[])r["CONTENUTO"]));

                    art.AppendChild(artid);
                    art.AppendChild(artname);
                    art.AppendChild(artcontent);

                    this._Document.DocumentElement.AppendChild(art);
                }
            }
            catch(Exception ex)
            {
                this._Document.DocumentElement.AppendChild(CreateNode("error",ex.Message));
            }
            UnloadconnectionManager();
        }

        /// <summary>
        /// Picks the media query from the file type. Only the image query receives the NoSubCat
        /// flag.
        /// </summary>
        private DataSet GetMedia()
        {
            switch (this._FileType)
            {
                case FileType.Image:
                    return this.GetImageContent(this._CategoriesFilter, this._ArticlesFilter, this.NoSubCat);
                case FileType.Video:
                    return this.GetVideoContent(this._CategoriesFilter, this._ArticlesFilter);
                // Any other file type yields a null DataSet.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Subclasses override this to change the image query. Because the override returns a
        /// constant, it gives the right value even while the base constructor is still running
        /// LoadData.
        /// </summary>
        protected virtual bool NoSubCat
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Identical to the media loader except that image queries run with NoSubCat set to true.
    /// </summary>
    internal class GeriMediaContentLoaderNoSubCat : GeriMediaContentLoader
    {
        protected override bool NoSubCat
        {
            get
            {
                return true;
            }
        }

        internal GeriMediaContentLoaderNoSubCat(String rootname, FileType filetype, int[] categoriesfilter, int[] aticlesfilter)
            : base(rootname, filetype, categoriesfilter, aticlesfilter)
        {

        }
    }

    /// <summary>
    /// Turns a received order message into plates on a table and returns an XML status reply.
    /// </summary>
    internal sealed class GeriOrdersManager : GeriConnector
    {
        public GeriOrdersManager()
        {

        }

        /// <summary>
        /// Expects a root element whose children include infos, with a tableid child, and orders,
        /// with one child per plate holding plateid, pricelist, quant, sequence and linkedid. Any
        /// exception becomes the reply message, and "OK" is returned on success.
        /// </summary>
        public String SendOrders(String receivedData)
        {
            // Stays 0 when no infos node is present; the table query and lock then use table 0.
            int table = 0;
            // Overwritten by each order, so the table gets the price list of the last order read.
            // For example, orders with lists 1 and then 2 leave 2.
            int listino = 0;
            int cameriere = 0;
            try
            {
                // A missing or non-numeric parameter leaves cameriere at 0, which the next check
                // turns into an error reply.
                int.TryParse(_MainHotelAutomation.GetParameter("R_MB_Cameriere", "0"), out cameriere);
                if (cameriere <= 0)
                {
                    throw new Exception(String.Format("Impossibile recuperare l'operatore di inserimento. ID: {0}", cameriere));
                }
                OrdersList ol = new OrdersList();
                XmlDocument xmlDoc = new XmlDocument();

                // Invalid XML throws here, and the parser's message is sent back in the reply.
                xmlDoc.Load(XmlReader.Create(new System.IO.StringReader(receivedData)));

                XmlElement root = xmlDoc.DocumentElement;
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "infos")
                    {
                        // Recupero i parametri del tavolo
                        table = Convert.ToInt32(node.SelectSingleNode("tableid").InnerText);
                    }
                    else if (node.Name == "orders")
                    {
                        // Recupero gli ordini
                        XmlNodeList orders = node.ChildNodes;
                        foreach (XmlNode order in orders)
                        {
                            int platecode = 0;
                            // An order missing any of these child elements makes SelectSingleNode
                            // return null and InnerText throw. Non-numeric texts silently become
                            // 0.
                            int.TryParse(order.SelectSingleNode("plateid").InnerText, out platecode);
                            int.TryParse(order.SelectSingleNode("pricelist").InnerText, out listino);
                            // Quantity stays text until the write loop parses it as a double.
                            string amount = order.SelectSingleNode("quant").InnerText;
                            int progrseq = 0;
                            int.TryParse(order.SelectSingleNode("sequence").InnerText, out progrseq);
                            int linkedId = 0;
                            int.TryParse(order.SelectSingleNode("linkedid").InnerText, out linkedId);
                            String sql = "";
                            // The query joins the plate, its list price and its category. It
                            // excludes variations, obsolete plates, and plates or categories
                            // flagged as not exported, so an excluded plate gets the default price
                            // and description below.
                            sql = String.Format("SELECT   p.CODICE AS ID_ARTICOLO,"
                                      + "lp.PREZZO AS PREZZO,"
                                      + "lp.CODICELISTINO AS LISTINO,"
                                      + "p.DESCRIZIONE "
                                      + "FROM PIATTI p,"
                                      + "LISTINIPIATTI lp,"
                                      + "CPIATTI cp "
                                      + "WHERE lp.CODICELISTINO = {0} "
                                      + "AND p.CODICE = {1} "
                                      + "AND cp.CODICE=p.CATEGORIA "
                                      + "AND lp.CODICEPIATTO = p.CODICE "
                                      + "AND p.VARIAZIONE <> 'S' "
                                      + "AND p.OBSOLETO <> 'S' "
                                      + "AND p.NO_EXPORT_MENU_BROWSER <> 'S' "
                                      + "AND cp.NO_EXPORT_MENU_BROWSER <> 'S' "
                                      + "ORDER BY p.CODICE ", listino, platecode);
                            // Every order runs its own query against the automation object.
                            Garverio.OLE.HotelAutomationWrap.GenericOLEQuery gq = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(this._MainHotelAutomation, sql);
                            gq.Open();
                            // The field value is cast to Double before being converted to decimal,
                            // so the PREZZO value must be a double for the cast to succeed.
                            decimal plateprice = (decimal)(Double)gq.GetFieldValue("PREZZO", 0.0);
                            String platedesc = (String)gq.GetFieldValue("DESCRIZIONE", "");
                            // The price is stored as text and parsed back with decimal.TryParse
                            // when written; both steps use the current culture. A positive
                            // linkedid sets the boolean argument.
                            Order ord = new Order(platecode, amount, progrseq, platedesc, 0, 0, 0, "", plateprice.ToString(), linkedId > 0, progrseq, false, 0, 0, "", 0, "");
                            ol.Add(ord);
                        }
                    }
                }
                // Reads the table's lock owner and the name of the current guest in one query,
                // using a left join so that a table without a guest still returns a row.
                String sqltable = String.Format("SELECT t.POSIZIONE, t.AVANZSEQ, t.PROGRSEQ, t.LOCKEDBY, t.CCORRENTE, a.NOMINATIVO FROM TAVOLI t LEFT JOIN ANAGRAF a ON a.ID = t.CCORRENTE WHERE t.CODICE = {0}", table);
                Garverio.OLE.HotelAutomationWrap.GenericOLEQuery gqtable = new Garverio.OLE.HotelAutomationWrap.GenericOLEQuery(this._MainHotelAutomation, sqltable);
                gqtable.Open();
                String lby = (String)gqtable.GetFieldValue("LOCKEDBY", "");
                // A non-empty LOCKEDBY aborts the whole message before anything is written. The
                // reply then names the table, the guest and the lock holder.
                if (lby != "")
                {
                    String guestname = (String)gqtable.GetFieldValue("NOMINATIVO", "");
                    throw new Exception(String.Format("Il tavolo {0} è aperto da {1}({2})", table, guestname, lby));
                }
                else
                {
                    // The plates are written only after every order has been read and priced, so a
                    // malformed order leaves the table untouched.
                    Garverio.OLE.HotelAutomationWrap.TableObj tableObj = new Garverio.OLE.HotelAutomationWrap.TableObj(this._MainHotelAutomation, table);
                    try
                    {
                        tableObj.Open();
                        tableObj.Cameriere = cameriere;
                        // The listino value used here is the one from the last order parsed.
                        tableObj.Listino = listino;
                        for (int i = 0; i < ol.Count; i++)
                        {
                            double damount = 0;
                            // A quantity that does not parse is written as 0.
                            double.TryParse(ol[i].Amount, out damount);
                            decimal dPrice = new decimal(0);
                            decimal.TryParse(ol[i].Price, out dPrice);
                            tableObj.AddPlate(0, ol[i].PlateId, ol[i].Description, damount, ol[i].Sequence, dPrice, Garverio.OLE.HotelAutomationWrap.PrintLineType.Standard, 0, 0, false, "", "");
                        }
                        // The sequence is not advanced when the plates are confirmed.
                        tableObj.AvanzaSeq = false;
                        // Confirm is the last step. An exception before it still reaches the
                        // finally block and then the outer reply.
                        tableObj.Confirm();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // Closes the table object before unlocking the table. It then clears the
                        // reference and forces a collection of the table object's generation.
                        int tObjGeneration = GC.GetGeneration(tableObj);
                        tableObj.Close();
                        tableObj = null;
                        GC.Collect(tObjGeneration);
                        // Unlocks the table on both success and failure once the table object has
                        // been created.
                        this._MainHotelAutomation.UnlockTable(table);
                    }
                }
                return GenericResponse.BuildResponse(GeriResponses.SEND_ORDERS, "OK");
            }
            catch (Exception ex)
            {
                // Every failure, from a bad parameter to a locked table, is reported under the
                // same response name with the exception text.
                return GenericResponse.BuildResponse(GeriResponses.SEND_ORDERS, ex.Message);
            }
        }
    }

    /// <summary>
    /// Builds the text of a minimal XML reply from an element name and a message.
    /// </summary>
    internal static class GenericResponse
    {
        /// <summary>
        /// The reply has no XML declaration because the document contains only the element. For
        /// example, ("GeriResponseSendOrders", "OK") gives
        /// &lt;GeriResponseSendOrders&gt;&lt;message&gt;OK&lt;/message&gt;&lt;/GeriResponseSendOrders&gt;.
        /// </summary>
        public static String BuildResponse(String resName, String message)
        {
            XmlDocument xmlD = new XmlDocument();
            // An empty namespace keeps resName as a plain element name.
            XmlNode xmlN = xmlD.CreateNode(XmlNodeType.Element, "", resName, "");
            XmlNode respMessage = xmlD.CreateNode(XmlNodeType.Element, "", "message", "");
            // Setting InnerText escapes markup characters in the message, so exception texts
            // cannot break the reply's structure.
            respMessage.InnerText = message;
            xmlN.AppendChild(respMessage);
            xmlD.AppendChild(xmlN);

            System.IO.StringWriter sw = new System.IO.StringWriter();
            XmlTextWriter xw = new XmlTextWriter(sw);
            // WriteTo writes the document's nodes into the StringWriter, whose text is then
            // returned.
            xmlD.WriteTo(xw);
            return sw.ToString();
        }
    }

    /// <summary>
    /// Default language, price list and subcategory offset values, held as mutable static fields.
    /// </summary>
    public static class Constants
    {
        public static int DEF_LANG_ID = 0;
        public static String DEF_LANG_SHORT = "it";
        public static String DEF_LANG_DESC = "italiano";
        public static int DEF_PRICE_LIST = 1;
        public static int DEF_SUBCAT_ID_DELTA = 900000;
    }

    /// <summary>
    /// Request names for the basic, image and video content, including variants without
    /// subcategories.
    /// </summary>
    public static class AndroidRequests
    {
        public static string BASIC_CONTENT = "GetAndroidBasicContent";
        public static string BASIC_CONTENT_NOSUBCAT = "GetAndroidBasicContentNoSubCat";
        public static string IMAGE_CONTENT = "GetAndroidImageContent";
        public static string IMAGE_CONTENT_NOSUBCAT = "GetAndroidImageContentNoSubCat";
        public static string VIDEO_CONTENT = "GetAndroidVideoContent";
    }

    /// <summary>
    /// Response names matching the request names above.
    /// </summary>
    public static class AndroidResponses
    {
        public static string BASIC_CONTENT = "AndroidBasicContent";
        public static string IMAGE_CONTENT = "AndroidImageContent";
        public static string VIDEO_CONTENT = "AndroidVideoContent";
    }

    /// <summary>
    /// Request names for the basic content, media content and order messages.
    /// </summary>
    public static class GeriRequests
    {
        public static string BASIC_CONTENT = "GeriRequestBasicContent";
        public static string MEDIA_CONTENT = "GeriRequestMediaContent";
        public static string SEND_ORDERS = "GeriSendOrders";
    }

    /// <summary>
    /// Response names; SEND_ORDERS names the reply built by SendOrders for both success and error.
    /// </summary>
    public static class GeriResponses
    {
        public static string GENERIC_ERROR = "GeriError";
        public static string BASIC_CONTENT = "GeriBasicContent";
        public static string MEDIA_CONTENT = "GeriMediaContent";
        public static string SEND_ORDERS = "GeriResponseSendOrders";
    }
}
