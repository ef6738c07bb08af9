// Stand-in for Cinemachine: the camera components the level holds (virtual cameras, target groups,
// impulse source); they only keep the values set on them.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour { }
    public class CinemachineTargetGroup : MonoBehaviour { }
    public class CinemachineImpulseSource : MonoBehaviour { }
}
