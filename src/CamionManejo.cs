using UnityEngine;
[System.Serializable]
public class CamionManejo : MonoBehaviour {

	public bool AttachedTrailer;
	public PalancaCambios palancaCambios;
	public PedalFreno pedalFreno;
	public WheelCollider[] wheels;
	public float motorTorque = 300;
	public float brakeTorque = 1000;

	// The lever picks the motor's direction; the pedal brakes while it is held.
	void FixedUpdate () {
		foreach (WheelCollider wheel in wheels) {
			wheel.motorTorque = palancaCambios.palancaReversa ? -motorTorque : motorTorque;
			wheel.brakeTorque = pedalFreno.brake * brakeTorque;
		}
	}
}
