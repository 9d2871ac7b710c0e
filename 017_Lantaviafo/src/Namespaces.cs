// Namespaces that only using lines name; no type of them is used here.
namespace NHibernate { }
namespace NHibernate.Cfg { }
namespace NHibernate.SqlCommand { }
namespace NHibernate.Criterion { }
namespace NHibernate.Linq { }
namespace Lantavia.COM { }
namespace Lantavia.Web.Common { }
namespace Lantavia.Controllers.Tactil.Home { }
namespace Lantavia.Controllers.Tactil.ViewModels { }
namespace Lantavia.fo.General.Clases { }
namespace Lantavia.fo.Funciones { }
namespace Lantavia.fo.Comandas.Ajax { }
namespace LANTAVIA.Shared { }
namespace Disponibilidad { }
namespace LANTAVIAInfoBox { }
namespace Castle.ActiveRecord.Queries { }
