/*
 * Holds the game's sound clips and plays them through this object's AudioSource with PlayOneShot,
 * so several effects can overlap without cutting each other off. Other scripts find it by the
 * Player tag and call one method per game event, as bird.cs does for Bird and BirdDemise. Hit and
 * Demise pick a clip at random so repeated events sound different.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {
	public AudioClip bird,water3,cheer,gameOver;
	public AudioClip hit1,hit2,hit3,hit4,hit5,hit6,hit7,hit8,hit9,hit10,hit11,hit12;
	public AudioClip deduction,birdDemise;
	public AudioClip demise1,demise2,demise3,demise4,demise5,demise6,demise7,demise8,demise9;
	public void Hit(){//打到人的声音
		// The integer Range excludes its upper bound, so this yields 1 to 12 and each of the
		// twelve hit clips is equally likely.
		switch(Random.Range(1,13)){
		case 1:
			audio.PlayOneShot(hit1);	break;
		case 2:
			audio.PlayOneShot(hit2);	break;
		case 3:
			audio.PlayOneShot(hit3);	break;
		case 4:
			audio.PlayOneShot(hit4);	break;
		case 5:
			audio.PlayOneShot(hit5);	break;
		case 6:
			audio.PlayOneShot(hit6);	break;
		case 7:
			audio.PlayOneShot(hit7);	break;
		case 8:
			audio.PlayOneShot(hit8);	break;
		case 9:
			audio.PlayOneShot(hit9);	break;
		case 10:
			audio.PlayOneShot(hit10);	break;
		case 11:
			audio.PlayOneShot(hit11);	break;
		case 12:
			audio.PlayOneShot(hit12);	break;
		}
	}
	public void Demise(){//打死人的声音
		// The same pattern gives 1 to 9, one case for each demise clip.
		int i = Random.Range(1,10);
		switch(i){
		case 1:
			audio.PlayOneShot(demise1);	break;
		case 2:
			audio.PlayOneShot(demise2);	break;
		case 3:
			audio.PlayOneShot(demise3);	break;
		case 4:
			audio.PlayOneShot(demise4);	break;
		case 5:
			audio.PlayOneShot(demise5);	break;
		case 6:
			audio.PlayOneShot(demise6);	break;
		case 7:
			audio.PlayOneShot(demise7);	break;
		case 8:
			audio.PlayOneShot(demise8);	break;
		case 9:
			audio.PlayOneShot(demise9);	break;
		}
	}
	public void Deduction(){
		audio.PlayOneShot(deduction);//扣分音效
	}
	public void Bird(){
		audio.PlayOneShot(bird);//击碎物品的声音
	}
	public void BirdDemise(){
		audio.PlayOneShot(birdDemise);
	}
	public void Water3(){
		audio.PlayOneShot(water3);//水枪声
	}
	public void Cheer(){
		audio.PlayOneShot(cheer);//加油声音
	}
	public void GameOver(){//游戏结束声音
		audio.PlayOneShot(gameOver);
	}
}
