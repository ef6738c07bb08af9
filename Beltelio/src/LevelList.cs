/*
 * Unity component whose public list of level names Unity serializes with it.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelList : MonoBehaviour
{
    public List<string> names;  // 0x18
}
