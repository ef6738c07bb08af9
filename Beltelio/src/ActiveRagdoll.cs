/*
 * Drives a physics ragdoll from a virtual body by pairing each joint under the virtual body with
 * the object at the same child path under the ragdoll body, giving a map keyed by target bone.
 * Each virtual joint is then initialised with the shared Data and the humanoid Animator. The
 * spring, force and damper setters pass one value on to every joint in the array. ragdollJoints
 * must be filled, by serialization or the SetComponent menu, before Initialize runs.
 */
using UnityEngine;
using EasySimpleRagdoll;
using System;
using System.Collections.Generic;

public class ActiveRagdoll : MonoBehaviour
{
    [SerializeField] private GameObject _ragdollBody;
    [SerializeField] private GameObject _virtualBody;
    [Header("リグドール生成用")]
    public Animator humanoid;
    public Rigidbody humanoidRigidbody;
    public ActiveRagdollJoint[] ragdollJoints;
    /// <summary>
    /// Not saved with the scene: CreateRagdoll rebuilds it at run time, and its values are the
    /// ragdoll-side components.
    /// </summary>
    [NonSerialized]
    public Dictionary<HumanBodyBones, ActiveRagdollJoint> joints = new Dictionary<HumanBodyBones, ActiveRagdollJoint>();

    /// <summary>
    /// ラグドール本体
    /// </summary>
    public GameObject ragdollBody => _ragdollBody;

    /// <summary>
    /// 参照の設定
    /// </summary>
    public void Initialize(Data data)
    {
        // The bone map is built before any joint is initialised.
        CreateRagdoll();
        // 関節ごとに、対象ボーンとバネ・ダンパーを設定
        foreach (var joint in ragdollJoints)
        {
            joint.Initialize(data, humanoid);
        }
    }

    /// <summary>
    /// 参照の設定
    /// </summary>
    [ContextMenu("設定")]
    private void SetComponent()
    {
        ragdollJoints = _virtualBody.GetComponentsInChildren<ActiveRagdollJoint>();
        // Sorts ascending by HumanBodyBones enum value, since subtracting two enum values gives
        // the comparison result.
        Array.Sort(ragdollJoints, (a, b) => a.targetBone - b.targetBone);
    }

    /// <summary>
    /// 適当なジョイントのTransformを返す
    /// </summary>
    public Transform GetBoneTransform(HumanBodyBones bone)
    {
        foreach (var joint in ragdollJoints)
        {
            if (joint.targetBone == bone)
                return joint.transform;
        }
        // Returns the first match, or null when no joint targets the bone.
        return null;
    }

    /// <summary>
    /// ラグドールに体位のSpringを適用します。
    /// </summary>
    public void SetRotationSpring(float spring)
    {
        foreach (var joint in ragdollJoints)
        {
            joint.SetRotationSpring(spring);
        }
    }

    /// <summary>
    /// ラグドールに体位のForceを適用します。
    /// </summary>
    public void SetRotationForce(float force)
    {
        foreach (var joint in ragdollJoints)
        {
            joint.SetRotationForce(force);
        }
    }

    /// <summary>
    /// ラグドールに体位のDamperを適用します。
    /// </summary>
    public void SetRotationDamper(float damper)
    {
        foreach (var joint in ragdollJoints)
        {
            joint.SetRotationDamper(damper);
        }
    }

    /// <summary>
    /// ソルバーの反復回数を設定します。
    /// </summary>
    public void SetSolverIterations(int solverIterations)
    {
        humanoidRigidbody.solverIterations = solverIterations;
        // Only the Rigidbody on the ragdoll root is changed, not any child bodies.
        _ragdollBody.GetComponent<Rigidbody>().solverIterations = solverIterations;
    }

    /// <summary>
    /// Ragdollを作成します。
    /// </summary>
    [ContextMenu("ラグドールの生成")]
    private void CreateRagdoll()
    {
        var dictionary = new Dictionary<HumanBodyBones, ActiveRagdollJoint>();
        foreach (var joint in ragdollJoints)
        {
            void AddJoint(Transform parent, string path)
            {
                var childTransform = parent.Find(path);
                // A virtual joint with no counterpart at the same path gets no map entry.
                if (childTransform == null)
                    return;

                // Add throws if two joints share a targetBone, and the stored value is null if the
                // found object has no ActiveRagdollJoint.
                dictionary.Add(joint.targetBone, childTransform.GetComponent<ActiveRagdollJoint>());
            }

            AddJoint(_ragdollBody.transform, joint.transform.GetPath(_virtualBody.transform));
        }
        // The map is swapped in whole, so readers never see a half-built one.
        joints = dictionary;
    }
}
