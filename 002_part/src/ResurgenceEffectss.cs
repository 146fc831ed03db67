/*
 * Sets HP to zero and calls ZeroHp for the person owning an entering Respawn-tagged collider.
 */
using UnityEngine;

public class ResurgenceEffectss : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D collision2D)
	{
		if(collision2D.gameObject.tag == "Respawn")
		{
			person _p = collision2D.transform.parent.parent.GetComponent<person>();
			_p.HP = 0;
			_p.ZeroHp();
		}
	}
}
