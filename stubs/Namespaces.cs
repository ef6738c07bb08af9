// Stand-in: empty namespaces the scripts import, filled by the other files of stubs/.
namespace UnityEngine.UI { } namespace UnityEngine.Events { } namespace UnityEngine.EventSystems { } namespace UnityEngine.SceneManagement { }
namespace Cinemachine { } namespace UnityEngine.Rendering { } namespace UnityEngine.Rendering.Universal { } namespace UnityEditor { }
namespace Il2CppDummyDll { } namespace UnityEngine.UI.Extensions { } namespace UnityEngine.Playables { } namespace UnityEngine.InputSystem.UI { }
namespace Unity.Advertisement.IosSupport { } namespace Firebase.RemoteConfig { } namespace Firebase.Analytics { } namespace EasySimpleRagdoll { }
namespace DG.Tweening { } namespace AOT { }
