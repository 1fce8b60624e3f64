/*
 * Turns this object into a pickup. When any trigger collider enters, it spawns an effect above the
 * entering object, reports the gem to MainLogic, plays a sound and hides itself. After respawnTime
 * seconds it reappears.
 */
using UnityEngine;

public class Gema : MonoBehaviour
{
	public Transform gotMePrefab;
	public AudioClip sound;
	public MainLogic mainLogic;
	
	public float respawnTime = 10f;
	private float currentRespawnTime;
	private bool respawning;
	
	void Start ()
	{
		mainLogic = GameObject.Find ("MainLogic").GetComponent<MainLogic>();
		currentRespawnTime = respawnTime;
		respawning = false;
	}
	
	void Update ()
	{
		if (respawning)
		{
			currentRespawnTime -= Time.deltaTime;
			// With respawnTime 10, the countdown reaches zero about ten seconds after GotMe, which
			// restores the collider and the Root child.
			if (currentRespawnTime <= 0)
				Respawn();
		}
	}
	
	void Respawn ()
	{
		respawning = false;
		collider.enabled = true;
		transform.Find("Root").gameObject.SetActive(true);
	}
	
	void GotMe()
	{
		mainLogic.GotGem();
		AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position);
		currentRespawnTime = respawnTime;
		respawning = true;
		collider.enabled = false;
		transform.Find("Root").gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other)
	{
		Vector3 girlPos = other.transform.position;
		girlPos.y += 0.6f;
		Instantiate(gotMePrefab, girlPos, Quaternion.identity);
		GotMe();
	}
}
