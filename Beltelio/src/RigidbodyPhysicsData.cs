/*
 * One shared instance holds six rigidbody lists, split by the kinds their names give. The lists
 * start empty and are public fields, so other code fills and reads them directly.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bodies whose hits count as damage in each game mode (Player.CoDamage).
/// </summary>
public class RigidbodyPhysicsData
{
    public static RigidbodyPhysicsData instance { get; } = new RigidbodyPhysicsData();

    public List<Rigidbody> mobRigidbodyPhysicsDatas = new List<Rigidbody>();
    public List<Rigidbody> plusRigidbodyPhysicsDatas = new List<Rigidbody>();
    public List<Rigidbody> mobLedRigidbodyPhysicsDatas = new List<Rigidbody>();
    public List<Rigidbody> plusLedRigidbodyPhysicsDatas = new List<Rigidbody>();
    public List<Rigidbody> cannonRigidbodyPhysicsDatas = new List<Rigidbody>();
    public List<Rigidbody> ledRigidbodyPhysicsDatas = new List<Rigidbody>();
}
