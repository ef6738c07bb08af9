using UnityEngine;

// Token: 0x0200000E RID: 14
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
}
