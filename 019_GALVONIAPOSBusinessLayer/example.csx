// Example: cd 019_GALVONIAPOSBusinessLayer/bin/Debug && MONO_IOMAP=all csharp -r:./GALVONIA.POS.BusinessLayer.dll -r:./GALVONIA.Runtime.Serialization.dll ../../example.csx
using System.IO;
using GALVONIA.POS.BusinessLayer; using GALVONIA.POS.BusinessLayer.BonPersistor; using GALVONIA.POS.BusinessLayer.Commands;

class MasterData : DefaultMasterDataImpl { }
// the caller's data builder: FileBonPersistor asks it for the objects it reads back
class DataBuilder : IDataBuilder
{
    public IBonPersistor Persistor; public IMasterData MasterData;
    public IActionFactory ActionFactory { get; set; }
    public IDataFactory DataFactory { get; set; }
    public object CreateDataObject(Type type)
    {
        if (type == typeof(DefaultBonImpl)) return new DefaultBonImpl(Persistor, new CallbackProviderImpl(), new CommandFactory());
        if (type == typeof(DefaultOrderImpl)) return new DefaultOrderImpl(MasterData);
        if (type == typeof(AddOrderToBonCommand)) return new CommandFactory().CreateAddOrderToBonCmd();
        return null;
    }
}

var dir = Path.Combine(Path.GetTempPath(), "bons");
if (Directory.Exists(dir)) Directory.Delete(dir, true);
var masterData = new MasterData();
var builder = new DataBuilder { MasterData = masterData };
var factory = new BonPersistorFactory(masterData, builder);
builder.Persistor = factory.CreateFileBonPersistor(Path.Combine(dir, "open"), Path.Combine(dir, "archive"));
var commands = new CommandFactory();
var bon = (DefaultBonImpl)builder.CreateDataObject(typeof(DefaultBonImpl)); bon.ID = 1; bon.IsOpen = true;
var other = (DefaultBonImpl)builder.CreateDataObject(typeof(DefaultBonImpl)); other.ID = 2; other.IsOpen = true;

var add1 = commands.CreateAddOrderToBonCmd(); add1.Order = new DefaultOrderImpl(masterData) { ID = 10, Quantity = 2f }; add1.Receiver = bon;
var add2 = commands.CreateAddOrderToBonCmd(); add2.Order = new DefaultOrderImpl(masterData) { ID = 11, Quantity = 1f }; add2.Receiver = bon;
bon.ProcessCommands(new List<ICommand> { add1, add2 });
var move = commands.CreateMoverOrderFromToBonCmd(); move.Source = bon; move.Receiver = other; move.Order = add2.Order; move.Quantity = 1f;
bon.ProcessCommands(new List<ICommand> { move });
builder.Persistor.PersistBon(bon, false);
builder.Persistor.PersistBon(other, false);

// a new persistor, as after a restart, loads the open bons back
builder.Persistor = factory.CreateFileBonPersistor(Path.Combine(dir, "open"), Path.Combine(dir, "archive"));
foreach (IBon b in builder.Persistor.RestoreOpenBons().OrderBy(b => b.ID))
    Console.WriteLine("bon {0}: {1}", b.ID, string.Join(", ", b.Orders.Select(o => "order " + o.ID + " x" + o.Quantity)));
