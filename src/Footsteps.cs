/*
 * Plays the footstep clip at a random pitch while the CharacterController is grounded and moving,
 * at most once per stepInterval.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]
public class Footsteps : MonoBehaviour
{
	public AudioSource audioSource;
	public AudioClip footstep;
	public float stepInterval = 1.0f;
	private CharacterController _controller;
	
	
	void Awake()
	{
		_controller = GetComponent<CharacterController>();
	}
	IEnumerator Start()
	{
		while (true)
		{
			float vel = _controller.velocity.magnitude;
			// A speed of 0.2 or less counts as standing still; the loop then checks again next
			// frame instead of waiting stepInterval.
			if (_controller.isGrounded && vel > 0.2f)
			{
				
				audioSource.clip = footstep;
				audioSource.pitch = Random.Range(0.5f, 1.5f);
				audioSource.PlayOneShot(audioSource.clip);
				yield return new WaitForSeconds(stepInterval);
			}
			else
			{
				yield return 0;
			}
		}
	}
}
