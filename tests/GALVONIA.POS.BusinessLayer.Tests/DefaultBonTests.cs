using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVONIA.POS.BusinessLayer.BonPersistor;
using GALVONIA.POS.BusinessLayer.Commands;
using NUnit.Framework;

namespace GALVONIA.POS.BusinessLayer.Tests
{
    // FileBonPersistor writes its folders with backslashes: the test command runs Mono with MONO_IOMAP=all.
    [TestFixture]
    public class DefaultBonTests
    {
        private class MasterData : DefaultMasterDataImpl { }

        // The data builder that a business layer hands to FileBonPersistor to rebuild its objects.
        private class DataBuilder : IDataBuilder
        {
            public IBonPersistor Persistor;
            public IMasterData MasterData;
            public IActionFactory ActionFactory { get; set; }
            public IDataFactory DataFactory { get; set; }

            public object CreateDataObject(Type type)
            {
                if (type == typeof(DefaultBonImpl))
                    return new DefaultBonImpl(Persistor, new CallbackProviderImpl(), new CommandFactory());
                if (type == typeof(DefaultOrderImpl))
                    return new DefaultOrderImpl(MasterData);
                if (type == typeof(AddOrderToBonCommand))
                    return new CommandFactory().CreateAddOrderToBonCmd();
                return null;
            }
        }

        private string _dir;
        private DataBuilder _builder;
        private IMasterData _masterData;
        private BonPersistorFactory _factory;
        private CommandFactory _commands;

        [SetUp]
        public void SetUp()
        {
            _dir = Path.Combine(Path.GetTempPath(), "bons" + Guid.NewGuid().ToString("N"));
            _masterData = new MasterData();
            _builder = new DataBuilder { MasterData = _masterData };
            _factory = new BonPersistorFactory(_masterData, _builder);
            _builder.Persistor = NewPersistor();
            _commands = new CommandFactory();
        }

        [TearDown]
        public void TearDown()
        {
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        private IBonPersistor NewPersistor()
        {
            return _factory.CreateFileBonPersistor(Path.Combine(_dir, "open"), Path.Combine(_dir, "archive"));
        }

        private DefaultBonImpl NewBon(int id)
        {
            var bon = (DefaultBonImpl)_builder.CreateDataObject(typeof(DefaultBonImpl));
            bon.ID = id;
            bon.IsOpen = true;
            return bon;
        }

        private IOrder AddOrder(DefaultBonImpl bon, int id, float quantity)
        {
            var order = new DefaultOrderImpl(_masterData) { ID = id, Quantity = quantity };
            IAddOrderToBonCmd add = _commands.CreateAddOrderToBonCmd();
            add.Order = order;
            add.Receiver = bon;
            bon.ProcessCommands(new List<ICommand> { add });
            return order;
        }

        [Test]
        public void FileBonPersistorRestoresAnOpenBonWithItsOrders()
        {
            DefaultBonImpl bon = NewBon(42);
            AddOrder(bon, 1, 2f);
            AddOrder(bon, 2, 1f);
            _builder.Persistor.PersistBon(bon, false);
            Assert.IsFalse(bon.IsModified);

            _builder.Persistor = NewPersistor();
            IBon[] restored = _builder.Persistor.RestoreOpenBons().ToArray();
            Assert.AreEqual(1, restored.Length);
            var back = (DefaultBonImpl)restored[0];
            Assert.AreEqual(42, back.ID);
            Assert.IsTrue(back.IsOpen);
            CollectionAssert.AreEqual(new object[] { 1, 2 }, back.Orders.Select(o => o.ID).ToArray());
            Assert.AreEqual(2f, back.Orders[0].Quantity);
            Assert.AreSame(back, back.Orders[0].Parent);
        }

        [Test]
        public void CommandsNotYetPersistedInTheBonAreReplayedOnRestore()
        {
            DefaultBonImpl bon = NewBon(7);
            _builder.Persistor.PersistBon(bon, false);
            AddOrder(bon, 3, 4f);

            _builder.Persistor = NewPersistor();
            var back = (DefaultBonImpl)_builder.Persistor.RestoreOpenBons().Single();
            Assert.AreEqual(1, back.Orders.Count);
            Assert.AreEqual(3, back.Orders[0].ID);
            Assert.AreEqual(4f, back.Orders[0].Quantity);
        }

        [Test]
        public void AClosedBonMovesToTheArchive()
        {
            DefaultBonImpl bon = NewBon(9);
            AddOrder(bon, 1, 1f);
            bon.IsOpen = false;
            _builder.Persistor.PersistBon(bon, false);
            string archived = _builder.Persistor.GetArchivedBons().Single();
            StringAssert.EndsWith("9", archived);
            Assert.IsTrue(File.Exists(Path.Combine(archived, "Orders", "ORDERS.xml")));
            Assert.AreEqual(0, NewPersistor().RestoreOpenBons().Count());
        }

        [Test]
        public void DefaultCommandsAddCancelAndMoveOrders()
        {
            DefaultBonImpl bon = NewBon(1);
            DefaultBonImpl other = NewBon(2);
            IOrder first = AddOrder(bon, 1, 3f);
            IOrder second = AddOrder(bon, 2, 1f);
            Assert.AreEqual(2, bon.Orders.Count);
            Assert.AreSame(bon, first.Parent);

            // a partial cancellation stands right after the order it cancels
            ICancelOrderFromBonCmd partial = _commands.CreateCancelOrderFromBonCmd();
            partial.Receiver = bon;
            partial.CancelledOrder = first;
            partial.Order = new DefaultOrderImpl(_masterData) { ID = 3, Quantity = -1f };
            bon.ProcessCommands(new List<ICommand> { partial });
            CollectionAssert.AreEqual(new object[] { 1, 3, 2 }, bon.Orders.Select(o => o.ID).ToArray());

            // a full cancellation takes the order off the bon
            ICancelOrderFromBonCmd full = _commands.CreateCancelOrderFromBonCmd();
            full.Receiver = bon;
            full.CancelledOrder = second;
            full.Order = new DefaultOrderImpl(_masterData) { ID = 4, Quantity = -1f };
            bon.ProcessCommands(new List<ICommand> { full });
            CollectionAssert.AreEqual(new object[] { 1, 3 }, bon.Orders.Select(o => o.ID).ToArray());

            IMoveOrderFromToBonCmd move = _commands.CreateMoverOrderFromToBonCmd();
            move.Source = bon;
            move.Receiver = other;
            move.Order = first;
            move.Quantity = first.Quantity;
            bon.ProcessCommands(new List<ICommand> { move });
            CollectionAssert.AreEqual(new object[] { 3 }, bon.Orders.Select(o => o.ID).ToArray());
            CollectionAssert.AreEqual(new object[] { 1 }, other.Orders.Select(o => o.ID).ToArray());
            Assert.AreSame(other, first.Parent);

            // saved and loaded, each order names the bon it stands on
            _builder.Persistor.PersistBon(bon, false);
            _builder.Persistor.PersistBon(other, false);
            _builder.Persistor = NewPersistor();
            foreach (IBon back in _builder.Persistor.RestoreOpenBons())
                foreach (IOrder order in back.Orders)
                    Assert.AreSame(back, order.Parent, "order " + order.ID);
        }
    }
}
