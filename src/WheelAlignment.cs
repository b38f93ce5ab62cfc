/*
 * Each frame, keeps a wheel's visual object on its WheelCollider. A raycast places it at the
 * ground contact or at full suspension droop. Its rotation combines collider orientation, steer
 * angle and accumulated spin. When a joint exists, whether the hitch reports enganchado decides
 * which collider drives spin and whether z motion is locked. Strong sideways slip spawns
 * SlipPrefab.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class WheelAlignment : MonoBehaviour
{
    public ConfigurableJoint cfgJoint;
    
    public bool acoplado;
    
    public EngancheCamion engancheAcoplado;
    
    public WheelCollider CorrespondingCollider;
    
    public WheelCollider CorrespondingColliderRotation;
    
    public GameObject SlipPrefab;
    
    public float RotationValue;
    
    public virtual void Start()
    {
        if (!acoplado)
        {
            // A wheel off the trailer reads its spin from its own collider; a trailer wheel reads
            // CorrespondingColliderRotation while hitched.
            CorrespondingColliderRotation = CorrespondingCollider;
        }
    }
    
    public virtual void Update()
    {
        RaycastHit hit;
        Vector3 wheelWorldPosition = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
        // The ray length covers suspension travel plus radius, so a hit means the tyre reaches
        // ground within its travel.
        if (Physics.Raycast(wheelWorldPosition, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
        {
            transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
        }
        else
        {
            transform.position = wheelWorldPosition - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
        }
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
        if (cfgJoint)
        {
            // engancheAcoplado must be assigned whenever acoplado is true and cfgJoint is set,
            // since it is read here.
            if (acoplado && engancheAcoplado.enganchado)
            {
                // Multiplying rpm by 6 gives degrees per second (360/60), so 100 rpm over a 0.02 s
                // frame adds 12 degrees.
                RotationValue += CorrespondingColliderRotation.rpm * 6 * Time.deltaTime;
                cfgJoint.zMotion = ConfigurableJointMotion.Locked;
            }
            else
            {
                RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
                cfgJoint.zMotion = ConfigurableJointMotion.Free;
                // When unhitched, the wheel gets a fixed brake torque of 1000 while the joint lets
                // it move along z.
                CorrespondingCollider.brakeTorque = 1000;
            }
        }
        else
        {
            RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
        }
        WheelHit CorrespondingGroundHit;
        CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
        // Sideways slip beyond 1.5 in either direction spawns one SlipPrefab instance per frame at
        // the contact point.
        if (!(Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) <= 1.5))
        {
            if (SlipPrefab)
            {
                UnityEngine.Object.Instantiate(SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity);
            }
        }
    }
}
