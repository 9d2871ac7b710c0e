using System.IO;
using System.Collections.Generic;

namespace GALVONIA.WelraNor.Hermes.Data
{
  /// <summary>
  /// Hermes cell actions.
  /// </summary>
  public enum CellAction : byte
  {
    None = 0,
    AddValue = 1,
    SetValue,
    ShowNumpad,
    RecordSet = 5,
    Transmit = 7,
    TransmitReset = 8
  }

  /// <summary>
  /// Possible types of CellBase objects.
  /// </summary>
  internal enum CellType
  {
    Rawtext = 0,
    _RawText = Rawtext,
    Image,
    Word,
    TextOrId,
    RecordSetView
  }

  /// <summary>
  /// Types of list widgets supported by hermes.
  /// </summary>
  internal enum ListWidgetType
  {
    Button = 0,
    DoubleRegionButton,
    ImageButton
  }

  /// <summary>
  /// Units that can be used by hermes, ie. in lists.
  /// </summary>
  internal enum UnitType
  {
    PIXEL = 0,
    PERCENT
  }

  public interface IDataObject
  {
    /// <summary>
    /// Stream containing dataobjects data.
    /// </summary>
    Stream SourceStream { get; }

    /// <summary>
    /// Path where object should be stored on hermes device.
    /// </summary>
    string DeviceDataPath { get; }
  }

  /// <summary>
  /// Base interface for classes that describe records contained within dataobjects.
  /// Such classes are connected to a template on a hermes device, which describes
  /// the data we are sending to the device. Each template contains cells that are filled
  /// by these records.
  /// </summary>
  public interface IRecord
  {
    object Tag { get; set; }

    /// <summary>
    /// Name of template for this record.
    /// </summary>
    string TemplateName { get; set; }

    /// <summary>
    /// Cells comforming this record. Cell in index N in this list should
    /// have index N in template on device. Adding cells too many produces
    /// no error, as long as they are last in list.
    /// </summary>
    IList<RecordCell> Cells { get; }
  }
}
