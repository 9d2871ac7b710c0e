// Namespaces only named by using directives
namespace Garverio.Utilities { }
namespace OpenNETCF.Net.NetworkInformation { }
