/*
 * Holds the level's Cinemachine impulse source, virtual cameras, target groups and lights; at
 * level start it only switches the lights on.
 */
using Cinemachine;
using UnityEngine;


public class LevelCamera : MonoBehaviour
{
    public CinemachineImpulseSource       impulseSource;
    public CinemachineVirtualCamera[]     virtualCameras;
    public CinemachineTargetGroup[]       targetGroups;
    public Light[] lights;


    public void StartLevel( Data data )
    {
        lights.ForEach( light => light.enabled = true );
    }
}
