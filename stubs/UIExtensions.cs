// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions): the scripts import its namespace but
// call none of its members.
namespace UnityEngine.UI.Extensions
{
    internal static class NamespaceMarker { }
}
