// Namespaces that the SDK's files import but that hold no type of their own.
namespace GALVONIA.WelraNor.OMEvtSequences { }
namespace GALVONIA.WelraNor.Debugging { }
namespace GALVONIA.WelraNor.Exceptions { }
namespace GALVONIA.WelraNor.Commands { }
namespace GALVONIA.WelraNor.DataLayer { }
namespace GALVONIA.WelraNor.Settings { }
namespace GALVONIA.WelraNor.Utils.Logging { }
namespace GALVONIA.WelraNor.Utils.Implementation { }
namespace GALVONIA.WelraNor.Hermes.Forms.Legacy { }
namespace GALVONIA.WelraNor.Hermes.Forms.Design { }
namespace GALVONIA.WelraNor.Hermes.Events { }
namespace GALVONIA.WelraNor.Hermes.Drawing { }
namespace GALVONIA.WelraNor.Hermes.PaymentProvider { }
namespace GALVONIA.WelraNor.Extensions.Logic { }
namespace GALVONIA.WelraNor.Sol { }
namespace GALVONIA.WelraNor.Tools.Lang { }
namespace GALVONIA.WelraNor.Config { }
