// Plain stand-in of the Unity engine's physics: no solver; the ground is the plane y = 0, and what
// the wheels would measure (rpm, sideways slip) is what the host says.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            float along = origin.y / -direction.y;
            hitInfo = new RaycastHit { point = origin + direction * along };
            return direction.y < 0 && along >= 0 && along <= distance;
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius, suspensionDistance, steerAngle, rpm, motorTorque, brakeTorque, sidewaysSlip;

        public bool GetGroundHit(out WheelHit hit)
        {
            bool grounded = Physics.Raycast(transform.TransformPoint(center), -transform.up, out RaycastHit ground, suspensionDistance + radius);
            hit = grounded ? new WheelHit { point = ground.point, sidewaysSlip = sidewaysSlip } : new WheelHit();
            return grounded;
        }
    }

    public enum ConfigurableJointMotion { Locked, Free }

    public class ConfigurableJoint : Component
    {
        public ConfigurableJointMotion zMotion;
    }
}
