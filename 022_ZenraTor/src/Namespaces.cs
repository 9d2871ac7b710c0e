// Namespaces that only a using line names.
namespace GALVONIA.WelraNor.Special.Interop.CommonObjects
{
}
