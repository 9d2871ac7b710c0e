// Namespaces only named by using directives
namespace Garverio.Mobile.Com { }
namespace Garverio.Mobile.DataAccess { }
namespace Garverio.Mobile.Requests { }
namespace Garverio.Mobile.UserInterface.Utilities { }
namespace Garverio.Mobile.UserInterface.Drawing { }
