/*
 * Carries the launcher's charge power, as a short, to the fired shell.
 */
using UnityEngine;

public class howitzerShells : MonoBehaviour {
	public	short firingRates;
}
