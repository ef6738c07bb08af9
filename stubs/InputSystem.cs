// Stand-in for the Input System package's UnityEngine.InputSystem.UI: imported only under
// #if ENABLE_INPUT_SYSTEM, which is not defined, so only the namespace is kept.
namespace UnityEngine.InputSystem.UI
{
    internal static class NamespaceMarker { }
}
