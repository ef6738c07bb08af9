/*
 * Skill command that runs as a coroutine over a list of world-space input points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface ISkillCommand
{
    IEnumerator CoExecute(List<Vector3> worldInputs);
}
