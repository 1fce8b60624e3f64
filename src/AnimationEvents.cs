/*
 * Plays a spawn or banner sound on demand by swapping the clip on one shared AudioSource, so each
 * call cuts off whatever was playing.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour
{
	public AudioSource audioSource;
	public AudioClip poof;
	public AudioClip banner;

	void Start ()
	{

	}

	void Update ()
	{

	}

	public void OnSpawn ()
	{
		audioSource.clip = poof;
		audioSource.Play();
	}

	public void OnBannerAppear ()
	{
		audioSource.clip = banner;
		audioSource.Play();
	}
}
