using UnityEngine;
[System.Serializable]
public class EngancheCamion : MonoBehaviour {

	public bool enganchado;
	public bool permitirEnganchar;

	// The trailer's hitch trigger: the truck ("Camion") is in reach while its collider is inside.
	void OnTriggerEnter (Collider other) {
		if (other.name == "Camion") permitirEnganchar = true;
	}

	void OnTriggerExit (Collider other) {
		if (other.name == "Camion") permitirEnganchar = false;
	}

	public void Enganchar () {
		enganchado = true;
	}

	public void Desenganchar () {
		enganchado = false;
	}
}
