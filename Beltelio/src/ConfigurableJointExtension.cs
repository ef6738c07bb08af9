/*
 * Extension methods that change the spring and damper of a ConfigurableJoint's linear X, Y and Z
 * drives and its angular X and YZ drives. JointDrive is a struct and each drive property returns a
 * copy, so every method reads the drive, edits the copy and assigns it back. Without that final
 * assignment the joint would not change. Fields that are not named, such as maximumForce, are
 * carried over unchanged.
 */
using UnityEngine;

public static class ConfigurableJointExtension
{
    /// <summary>
    /// Sets both spring and damper of the linear X drive. With a spring of 0, the drive no longer
    /// pulls toward targetPosition and only the damper term acts.
    /// </summary>
    public static void SetXDrive(this ConfigurableJoint joint, float positionSpring, float positionDamper)
    {
        JointDrive jointDrive = joint.xDrive;
        jointDrive.positionSpring = positionSpring;
        jointDrive.positionDamper = positionDamper;

        joint.xDrive = jointDrive;
    }

    public static void SetYDrive(this ConfigurableJoint joint, float positionSpring, float positionDamper)
    {
        JointDrive jointDrive = joint.yDrive;
        jointDrive.positionSpring = positionSpring;
        jointDrive.positionDamper = positionDamper;

        joint.yDrive = jointDrive;
    }

    public static void SetZDrive(this ConfigurableJoint joint, float positionSpring, float positionDamper)
    {
        JointDrive jointDrive = joint.zDrive;
        jointDrive.positionSpring = positionSpring;
        jointDrive.positionDamper = positionDamper;

        joint.zDrive = jointDrive;
    }

    /// <summary>
    /// Changes only the damper; the spring already set on the X drive is kept.
    /// </summary>
    public static void SetXDrivePositionDamper(this ConfigurableJoint joint, float positionDamper)
    {
        JointDrive jointDrive = joint.xDrive;
        jointDrive.positionDamper = positionDamper;

        joint.xDrive = jointDrive;
    }

    public static void SetYDrivePositionDamper(this ConfigurableJoint joint, float positionDamper)
    {
        JointDrive jointDrive = joint.yDrive;
        jointDrive.positionDamper = positionDamper;

        joint.yDrive = jointDrive;
    }

    public static void SetZDrivePositionDamper(this ConfigurableJoint joint, float positionDamper)
    {
        JointDrive jointDrive = joint.zDrive;
        jointDrive.positionDamper = positionDamper;

        joint.zDrive = jointDrive;
    }

    /// <summary>
    /// The angular X and YZ drives take effect when the joint's rotationDriveMode is XYAndZ. Under
    /// Slerp mode, slerpDrive is used instead and these values have no effect.
    /// </summary>
    public static void SetAngularXDrive(this ConfigurableJoint joint, float positionSpring, float positionDamper)
    {
        JointDrive jointDrive = joint.angularXDrive;
        jointDrive.positionSpring = positionSpring;
        jointDrive.positionDamper = positionDamper;

        joint.angularXDrive = jointDrive;
    }

    public static void SetAngularYZDrive(this ConfigurableJoint joint, float positionSpring, float positionDamper)
    {
        JointDrive jointDrive = joint.angularYZDrive;
        jointDrive.positionSpring = positionSpring;
        jointDrive.positionDamper = positionDamper;

        joint.angularYZDrive = jointDrive;
    }

    /// <summary>
    /// Spring-only variant; the damper already on the angular X drive stays as it was.
    /// </summary>
    public static void SetAngularXDrivePositionSpring(this ConfigurableJoint joint, float positionSpring)
    {
        JointDrive jointDrive = joint.angularXDrive;
        jointDrive.positionSpring = positionSpring;

        joint.angularXDrive = jointDrive;
    }

    /// <summary>
    /// Same as the angular X spring setter, applied to the drive that covers rotation about the
    /// joint's Y and Z axes together.
    /// </summary>
    public static void SetAngularYZDrivePositionSpring(this ConfigurableJoint joint, float positionSpring)
    {
        JointDrive jointDrive = joint.angularYZDrive;
        jointDrive.positionSpring = positionSpring;

        joint.angularYZDrive = jointDrive;
    }
}
