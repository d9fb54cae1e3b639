/*
 * Plays the child Animation's default clip from a random point in its length.
 */
using UnityEngine;

public class PlayRandomAniFrame : MonoBehaviour {

	void OnEnable () {

		Animation anim = GetComponentInChildren<Animation>();

		string clipName = anim.clip.name;

		anim[clipName].time = Random.Range(0.0f, 1.0f)*anim[clipName].length;

		anim.Play(clipName);

	}

}
