// Namespaces that only using lines name; no type of them is used here.
namespace GALVONIA.POS.Kernel { }
namespace GALVONIA.POS.BusinessLayer.Serialization { }
namespace GALVONIA.POS.BusinessLayer.Objects { }
namespace GALVONIA.POS.BusinessLayer.Actions { }
namespace GALVONIA.POS.BusinessLayer.ObjectValidation { }
namespace GALVONIA.POS.BusinessLayer.DataAccess { }
namespace GALVONIA.VO.BusinessLayer.Core { }
namespace GALVONIA.VO.BusinessLayer.Timing { }
namespace GALVONIA.VO.BusinessLayer.Persistors { }
namespace GALVONIA.Runtime.Annotations { }
namespace LANTAVIA.Objetos.Distribuido.MenuRetail { }
