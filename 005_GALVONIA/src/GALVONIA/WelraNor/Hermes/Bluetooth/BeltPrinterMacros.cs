namespace GALVONIA.WelraNor.Hermes.Bluetooth
{
    /// <summary>
    /// A belt printer macro: printer commands stored on the terminal and run by number.
    /// </summary>
#pragma warning disable 618
    public interface IBeltPrinterMacro : IMacro<IBeltPrinterCommands>
    {
    }
#pragma warning restore 618

    public interface IBeltPrinterMacro2 : GALVONIA.WelraNor.Hermes.IMacro<IBeltPrinterCommands>
    {
    }
}
