/*
 * Keeps the master data and data builder from its constructor and passes both into every
 * FileBonPersistor it creates; the method is virtual, so a subclass can return another
 * IBonPersistor.
 */
namespace GALVONIA.POS.BusinessLayer.BonPersistor
{
  public class BonPersistorFactory
  {
    IMasterData _masterData;
    IDataBuilder _dataBuilder;

    public BonPersistorFactory(IMasterData masterData, IDataBuilder dataBuilder)
    {
      _masterData = masterData;
      _dataBuilder = dataBuilder;
    }

    public virtual IBonPersistor CreateFileBonPersistor(string openBonDir, string bonArchiveDir)
    {
      return new FileBonPersistor(openBonDir, bonArchiveDir, _masterData, _dataBuilder);
    }

  }
}
