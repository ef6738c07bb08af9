// Stand-in for the EasySimpleRagdoll asset: the scripts import its namespace but call none of its members.
namespace EasySimpleRagdoll
{
    internal static class NamespaceMarker { }
}
