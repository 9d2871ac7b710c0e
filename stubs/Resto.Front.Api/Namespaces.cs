// Stand-in for the POS front host's plug-in API: namespaces the plug-in only names in `using` lines.
namespace Resto.Front.Api.Data.Brd { }
namespace Resto.Front.Api.Data.Common { }
namespace Resto.Front.Api.Data.Device { }
namespace Resto.Front.Api.Data.Display { }
namespace Resto.Front.Api.Data.Menu { }
namespace Resto.Front.Api.Data.Orders.Payments { }
namespace Resto.Front.Api.Data.Organization.PaymentTypes { }
namespace Resto.Front.Api.Data.View { }
namespace Resto.Front.Api.Editors.Exceptions { }
namespace Resto.Front.Api.Extensions { }
namespace Resto.Front.Api.ServerApi.Responses { }
namespace Resto.Front.Api.UI.Keyboards { }
