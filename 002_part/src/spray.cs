/*
 * Random.Range(1,3) returns 1 or 2, so each clip plays on wake with equal odds.
 */
using UnityEngine;

//海浪音频
public class spray : MonoBehaviour {
	
	public AudioClip water;//音频
	public AudioClip water2;//音频
	
	private void Awake(){
		if(Random.Range(1,3) == 1){
			audio.PlayOneShot(water2);
		}else{
			audio.PlayOneShot(water);
		}
	}	
}
