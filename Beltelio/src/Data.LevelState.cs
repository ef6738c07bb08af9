/*
 * Plain state holding lists of attack and input records, a time and an index.
 */
using System.Collections.Generic;
using UnityEngine;


public partial class Data
{
    public List<AttackData> attacks;
    public List<InputData> inputs;
    public float time;
    public int index;

}
