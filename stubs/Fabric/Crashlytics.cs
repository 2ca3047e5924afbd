// Stand-in for Fabric's Crashlytics plug-in (namespace Fabric.Crashlytics). The mail files import
// it; nothing in it is used.
namespace Fabric.Crashlytics
{
}
