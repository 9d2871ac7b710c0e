// Namespaces that the SDK's files import but that hold no type of their own.
namespace GALVONIA.WelraNor.OMEvtSequences { }
namespace GALVONIA.WelraNor.Debugging { }
namespace GALVONIA.WelraNor.Exceptions { }
namespace GALVONIA.WelraNor.Commands { }
namespace GALVONIA.WelraNor.DataLayer { }
namespace GALVONIA.WelraNor.Settings { }
namespace GALVONIA.WelraNor.Utils.Logging { }
namespace GALVONIA.WelraNor.Utils.Implementation { }
