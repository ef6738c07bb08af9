using UnityEngine;

/// <summary>
/// Smooth movement of a character; skill moves switch it off while they move the body.
/// </summary>
public class FreeSmoothMover : MonoBehaviour
{
}
