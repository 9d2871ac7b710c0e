using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Actions;
using GALVONIA.VO.BusinessLayer.Objects;
using Lantavia.fo;
using Lantavia.fo.Tests;
using NUnit.Framework;

namespace GALVONIA.VO.BusinessLayer.Tests
{
    /// <summary>The order jobs of the handheld, run from new BusinessFacade() on the seeded FrontOffice database.</summary>
    [TestFixture]
    public class BusinessLayerTests
    {
        const int Snr = 1001;
        BusinessFacade _facade;
        IClerk _ana;

        [OneTimeSetUp]
        public void Iniciar()
        {
            EntornoFrontOffice.Iniciar();
            foreach (var tabla in new[] { "linmodif", "linsubticket_desglose", "linsubticket", "linticket", "cabticket" })
                AccesoDatos.ExecuteNonQuery("delete from " + tabla);
            _facade = new BusinessFacade();
            _ana = _facade.MasterData.GetClerk().First(c => c.Name == "Ana");
        }

        [OneTimeTearDown]
        public void Terminar()
        {
            EntornoFrontOffice.Terminar();
        }

        Item Articulo(string nombre)
        {
            return _facade.MasterData.GetObjects<Item>().Values.First(i => i.Name == nombre);
        }

        IAccount Mesa(int numero)
        {
            return _facade.MasterData.GetAccount().First(a => a.Number == numero.ToString());
        }

        Bon AbrirBon(int mesa)
        {
            var account = Mesa(mesa);
            ((Account)account).CamareroActual = 1;
            var r = ((AccountActions)account.Actions).OpenBon(_ana, 0, Snr, 2);
            Assert.AreEqual(ActionResult.ActionState.OK, r.State, r.ErrorMessage);
            return (Bon)r.Data;
        }

        BonOrder Pedir(Bon bon, string articulo, float cantidad = 1)
        {
            var order = (BonOrder)Articulo(articulo).Actions.CreateOrder(_ana).Data;
            order.Quantity = cantidad;
            order.Parent = bon;
            bon.Actions.AddOrder(order);
            return order;
        }

        static List<dynamic> Lineas(Bon bon, string tabla = "linticket")
        {
            return AccesoDatos.QueryDynamicList("select * from " + tabla + " where idTPV=" + bon.Ticket.ID.idTPV + " and idTicket=" + bon.Ticket.ID.idTicket + " order by idLinea").ToList();
        }

        [Test]
        public void MasterData_TieneCamarerosMesasGruposYArticulos()
        {
            var md = _facade.MasterData;
            CollectionAssert.IsSubsetOf(new[] { "Ana", "Luis", "Marta" }, md.GetClerk().Select(c => c.Name).ToList());
            Assert.AreEqual(10, md.GetAccount().Count());
            var grupos = md.GetObjects<ItemGroup>().Values.ToList();
            CollectionAssert.IsSubsetOf(new[] { "Bebidas", "Entrantes", "Menus", "Varios" }, grupos.Select(g => g.Name).ToList());
            Assert.IsNotNull(grupos.OfType<ItemGroupMenu>().Single(g => g.Name == "Menu del dia"));
            Assert.AreEqual(3, grupos.OfType<ItemGroupMenu>().Single().TiposPlato.Count);
            Assert.AreEqual("101", Articulo("Cerveza").PLU);
            Assert.AreEqual("formato:101:2", Articulo("Jarra").PLU, "generated item for a format");
            Assert.IsNotNull(Articulo("Al punto").Modificador, "generated item for a modifier");
            Assert.IsNotNull(Articulo("Sin sal").Modificador, "generic modifier");
        }

        [Test]
        public void VerifyPassword_AceptaLaBuenaYRechazaOtras()
        {
            Assert.IsTrue(_ana.Actions.VerifyPassword("1234"));
            Assert.IsFalse(_ana.Actions.VerifyPassword("1235"));
            Assert.IsFalse(_ana.Actions.VerifyPassword("12345"));
            Assert.IsFalse(_ana.Actions.VerifyPassword(null));
        }

        [Test]
        public void OpenBon_AbreElTicketDeLaMesaYCloseBonLoSuelta()
        {
            var bon = AbrirBon(1);
            var ticket = AccesoDatos.QueryDynamic("select * from cabticket where idMesa=1");
            Assert.IsTrue(ticket.ok);
            Assert.AreEqual(1, ticket.idcamarero);
            Assert.AreEqual(2, ticket.paxs);
            Assert.AreEqual(1, ticket.tarifa);
            Assert.AreEqual(0, ticket.cerrado);
            Assert.IsTrue(bon.IsOpen);
            Assert.AreEqual("1", bon.Account.Number);

            Pedir(bon, "Agua");
            Assert.AreEqual(ActionResult.ActionState.OK, bon.Actions.CloseBon(_ana).State);
            Assert.IsFalse(bon.IsOpen);
            Assert.AreEqual(1, Lineas(bon).Count, "closing commits the pending order");
        }

        [Test]
        public void CommitOrder_GrabaPedidoMenuFormatoCombinacionYModificador()
        {
            var bon = AbrirBon(2);
            Pedir(bon, "Agua", 2);

            var cerveza = (BonOrder)Articulo("Cerveza").Actions.CreateOrder(_ana).Data;
            var jarra = Articulo("Jarra").Actions.CreateSideOrder(_ana).Data;
            Assert.AreEqual(ActionResult.ActionState.OK, ((OrderActions)cerveza.Actions).AddOrderFormato(jarra, bon, null).State);
            bon.Actions.AddOrder(cerveza);

            var gin = (BonOrder)Articulo("Gin tonic").Actions.CreateOrder(_ana).Data;
            var tonica = Lantavia.fo.Tablas.articulo_generico.GetCombinaciones(400).Take(1).ToList();
            ((OrderActions)gin.Actions).AddOrderCombinado(Articulo("Gin tonic").Actions.CreateSideOrder(_ana).Data, bon, tonica);
            bon.Actions.AddOrder(gin);

            var filete = (BonOrder)Articulo("Filete").Actions.CreateOrder(_ana).Data;
            filete.Parent = bon;
            ((OrderActions)filete.Actions).AddOrderModificador(Articulo("Al punto"), bon, "");
            bon.Actions.AddOrder(filete);

            var menu = Articulo("Menu del dia");
            var pedidoMenu = Articulo("Menu del dia").Actions.CreateOrder(_ana).Data;
            pedidoMenu.Parent = bon;
            pedidoMenu.Quantity = 1;
            var platos = menu.Menu.TiposPlato.ToDictionary(tp => tp, tp => new Dictionary<Item, decimal> { { tp.Items.Cast<Item>().First(), 1m } });
            ((BonActions)bon.Actions).AddOrderMenu(pedidoMenu, null, platos, new Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>>(), new Dictionary<Item, ModificadoresPlato>());

            Assert.AreEqual(ActionResult.ActionState.OK, bon.Actions.CommitOrder().State);

            var lineas = Lineas(bon);
            CollectionAssert.AreEqual(new[] { 100, 101, 400, 201, 300 }, lineas.Select(l => (int)l.idarticulo).ToList());
            Assert.AreEqual(2m, lineas[0].cantidad);
            Assert.AreEqual(2, lineas[1].formato, "Jarra");
            Assert.AreEqual(2.5m, lineas[1].precio);
            var sub = Lineas(bon, "linsubticket");
            CollectionAssert.AreEquivalent(new[] { "3:401", "5:200", "5:201", "5:202" }, sub.Select(s => s.idlinea + ":" + s.idarticulogenerico).ToList());
            var desglose = Lineas(bon, "linsubticket_desglose");
            CollectionAssert.AreEqual(new[] { 1, 2, 3 }, desglose.Select(d => (int)d.tipo_plato).ToList(), "one dish per course");
            var modif = Lineas(bon, "linmodif").Single();
            Assert.AreEqual("Al punto", modif.descripcion);
            Assert.AreEqual(4, modif.idlinea);
        }

        [Test]
        public void ModificadoresPlato_AlBajarLaCantidadQuitaSoloLoQueSobraDeCadaGrupo()
        {
            var m = new ModificadoresPlato(1, 1, 1, 100, 300, 1m);
            m.CantidadesPlatoPorGrupo[0] = 0.5m;
            m.CantidadesPlatoPorGrupo[1] = 1m;
            m.CantidadPlato = 1m;
            Assert.AreEqual(0m, m.CantidadesPlatoPorGrupo[0]);
            Assert.AreEqual(1m, m.CantidadesPlatoPorGrupo[1]);
        }

        [Test]
        public void ModifyYRemoveOrder_CambianYBorranLaLinea()
        {
            var bon = AbrirBon(4);
            Pedir(bon, "Agua");
            Pedir(bon, "Cafe");
            bon.Actions.CommitOrder();

            var agua = bon.Orders.Cast<BonOrder>().Single(o => o.Item.Name == "Agua");
            agua.Quantity = 3;
            ((BonActions)bon.Actions).ModifyOrder(agua, Snr);
            bon.Actions.CommitOrder();
            Assert.AreEqual(3m, Lineas(bon).Single(l => l.idarticulo == 100).cantidad);

            var cafe = bon.Orders.Cast<BonOrder>().Single(o => o.Item.Name == "Cafe");
            var r = ((BonActions)bon.Actions).RemoveOrder(_ana, cafe, false, true);
            Assert.AreEqual(ActionResult.ActionState.OK, r.State, r.ErrorMessage);
            bon.Actions.CommitOrder();
            Assert.AreEqual(1, Lineas(bon).Single(l => l.idarticulo == 103).borrado);
            Assert.AreEqual(0, bon.Orders.Count(o => o.Item.Name == "Cafe" && o.Quantity > 0));
        }

        [Test]
        public void OrderActions_AddOrderYRemoveOrderDeSublineas()
        {
            var bon = AbrirBon(9);
            var cerveza = (BonOrder)Articulo("Cerveza").Actions.CreateOrder(_ana).Data;
            cerveza.Parent = bon;
            var cana = Articulo("Cana").Actions.CreateSideOrder(_ana).Data;
            var jarra = Articulo("Jarra").Actions.CreateSideOrder(_ana).Data;
            Assert.AreEqual(ActionResult.ActionState.OK, cerveza.Actions.AddOrder(cana).State);
            Assert.AreEqual(ActionResult.ActionState.OK, cerveza.Actions.AddOrder(jarra).State);
            Assert.AreEqual(ActionResult.ActionState.OK, cerveza.Actions.RemoveOrder(cana).State);
            Assert.AreEqual(ActionResult.ActionState.Failed, cerveza.Actions.RemoveOrder(cana).State, "already removed");
            bon.Actions.AddOrder(cerveza);
            bon.Actions.CommitOrder();

            Assert.AreEqual(2, Lineas(bon).Single().formato, "Jarra");
        }

        [Test]
        public void RemoveOrder_RechazaLaLineaImpresaYSinCamarero()
        {
            var bon = AbrirBon(5);
            Pedir(bon, "Vino tinto");
            bon.Actions.CommitOrder();
            var vino = bon.Orders.Cast<BonOrder>().Single(o => o.Item.Name == "Vino tinto");

            ((Account)bon.Account).CamareroActual = 0;
            var r = ((BonActions)bon.Actions).RemoveOrder(_ana, vino, false, true);
            Assert.AreEqual(ActionResult.ActionState.Error, r.State);
            Assert.AreEqual("Debe identificarse un camarero para borrar la línea", r.ErrorMessage, "the FrontOffice refuses");

            ((Account)bon.Account).CamareroActual = 1;
            AccesoDatos.ExecuteNonQuery("update linticket set Impreso=1 where idTPV=" + bon.Ticket.ID.idTPV + " and idTicket=" + bon.Ticket.ID.idTicket);
            vino = bon.Orders.Cast<BonOrder>().Single(o => o.Item.Name == "Vino tinto");
            r = ((BonActions)bon.Actions).RemoveOrder(_ana, vino, false, true);
            Assert.AreEqual(ActionResult.ActionState.Error, r.State);
            StringAssert.Contains("Ya ha sido impresa", r.ErrorMessage);
            Assert.AreEqual(1, Lineas(bon).Count);
        }

        [Test]
        public void MoveTo_PasaElTicketAOtraMesa()
        {
            var bon = AbrirBon(3);
            Pedir(bon, "Flan");
            bon.Actions.CommitOrder();

            var r = bon.Actions.MoveTo(_ana, Mesa(7));
            Assert.AreEqual(ActionResult.ActionState.OK, r.State, r.ErrorMessage);
            Assert.AreEqual("7", bon.Account.Number);
            Assert.AreEqual(7, AccesoDatos.QueryScalar<int>("select idMesa from cabticket where idTicket=" + bon.Ticket.ID.idTicket));
            CollectionAssert.Contains(EntornoFrontOffice.FrontOffice.TicketsExportados, bon.Ticket.ID.idTPV + "-" + bon.Ticket.ID.idTicket);

            var ocupada = AbrirBon(8);
            string mensaje;
            Assert.IsFalse(bon.Ticket.CambiarMesa(8, out mensaje));
            Assert.AreEqual("La mesa 8 está ocupada", mensaje);
        }

        [Test]
        public void GetPriceYProcessBill_LlamanALosCallbacks()
        {
            var bon = AbrirBon(6);
            Pedir(bon, "Cerveza", 2);
            Pedir(bon, "Ensalada");
            bon.Actions.CommitOrder();

            Assert.AreEqual(ActionResult.ActionState.Error, bon.Actions.GetPrice().State, "no callback yet");
            IList<IBonPayment> cobrados = null;
            POS.BusinessLayer.ProcessBonPriceDelegate precio = b => new POS.BusinessLayer.Generic.ActionResult<decimal>(((Bon)b).GetTotal(), ActionResult.ActionState.OK);
            POS.BusinessLayer.ProcessBillDelegate cobro = (c, b, pagos) => { cobrados = pagos; return ActionResult.OK; };
            _facade.ProcessBonPrice += precio;
            _facade.ProcessBill += cobro;
            try
            {
                Assert.AreEqual(11m, bon.Actions.GetPrice().Data, "2 x 2.50 + 6.00");
                var pagos = new List<IBonPayment>();
                Assert.AreEqual(ActionResult.ActionState.OK, bon.Actions.ProcessBill(_ana, pagos).State);
                Assert.AreSame(pagos, cobrados);
            }
            finally
            {
                _facade.ProcessBonPrice -= precio;
                _facade.ProcessBill -= cobro;
            }
        }

        [Test]
        public void TarifaSinIva_SumaElIvaDeTodasLasUnidades()
        {
            var account = Mesa(10);
            var r = ((AccountActions)account.Actions).OpenBon(_ana, 0, Snr, 2, "", 2);
            Assert.AreEqual(ActionResult.ActionState.OK, r.State, r.ErrorMessage);
            var bon = (Bon)r.Data;
            Assert.IsFalse(bon.Ticket.IVAIncluido);
            Pedir(bon, "Agua", 2);
            bon.Actions.CommitOrder();

            var linea = Lineas(bon).Single();
            Assert.AreEqual(2m, linea.precio);
            Assert.AreEqual(4.4m, linea.importeconiva, "2 x 2.00 + 10 % of both");
        }

        [Test]
        public void RestoreOpenBonsByDevice_DevuelveLasMesasAbiertas()
        {
            var bon = AbrirBon(8 - 0);
            var bons = _facade.BonPersistor.RestoreOpenBonsByDevice(Snr).ToList();
            CollectionAssert.Contains(bons.Select(b => b.Account.Number).ToList(), "8");
            CollectionAssert.IsNotEmpty(Mesa(8).OpenBons);
        }

        [Test]
        public void OpenBon_FueraDelDiaDeNegocioSeRechaza()
        {
            Assume.That(DateTime.Now.Hour, Is.GreaterThan(0), "the rule needs an hour limit of 1 or more");
            var p = LANTAVIASingleton.Instance.Parametros;
            p.SetValor("HoraMaximaVentasDiaAnterior", DateTime.Now.Hour.ToString());
            p.SetValor("FechaActual", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), @"SOFTWARE\LANTAVIA\FrontOffice\Fecha");
            try
            {
                var r = ((AccountActions)Mesa(1).Actions).OpenBon(_ana, 0, Snr, 2);
                Assert.AreEqual(ActionResult.ActionState.Failed, r.State);
                StringAssert.Contains("no se pueden realizar ventas con una fecha distinta", r.ErrorMessage);
            }
            finally
            {
                p.SetValor("HoraMaximaVentasDiaAnterior", "0");
                p.SetValor("FechaActual", "2026-12-18", @"SOFTWARE\LANTAVIA\FrontOffice\Fecha");
            }
        }
    }
}
