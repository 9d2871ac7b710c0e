namespace GALVONIA.WelraNor.Hermes.DeviceService
{
    /// <summary>
    /// Provides information about the users flip function of a GALVONIA 7 Device.
    /// </summary>
    public enum FlipState
    {
      NORMAL,
      INVERTED,
    }

    /// <summary>
    /// Provides information about the power state of a GALVONIA 7 Device.
    /// </summary>
    public enum PowerState
    {
      POWEROFF,
      STANDBY,
      WAKEUP
    }

    /// <summary>
    /// Button events of a GALVONIA 7 Device.
    /// </summary>
    public enum Galvonia7ButtonEventType
    {
      LEFT_BUTTON_DOWN,
      LEFT_BUTTON_UP,
      RIGHT_BUTTON_DOWN,
      RIGHT_BUTTON_UP,
      BACK_BUTTON_DOWN
    }
}
