/*
 * Holds a single GameObject reference assigned in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class activeObject : MonoBehaviour {
	public GameObject _activeObject;
}
