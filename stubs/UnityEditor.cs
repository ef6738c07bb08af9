// Stand-in for UnityEditor: the scripts' editor-only calls sit inside #if UNITY_EDITOR, so only the
// namespace they import is needed.
namespace UnityEditor
{
    internal static class NamespaceMarker { }
}
