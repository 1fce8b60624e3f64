/*
 * Dresses a character from three case-insensitive names: the armor name picks a body material and
 * which helmet to show, then a shield and a weapon are shown by name. Each part is rebuilt only
 * when its lowered name differs from the one stored by the previous call, so repeating the same
 * names only logs. Shields and weapons take whatever material the armor step left in
 * currentMaterial, which is why armor is handled first.
 */
using UnityEngine;

public class ChibiWarrior : MonoBehaviour {

	public SkinnedMeshRenderer meshRenderer;
	public Material[] materials;
	public GameObject[] helmets;
	public GameObject[] shields;
	public GameObject[] weapons;


	/// <summary>
	/// Stays null until a known armor name is given; an unknown armor name leaves it at the
	/// previous armor's material.
	/// </summary>
	Material currentMaterial;

	/// <summary>
	/// Empty at start, so the first call with any non-empty name applies it.
	/// </summary>
	string currentName = string.Empty;
	string currentShieldName = string.Empty;
	string currentWeaponName = string.Empty;

	public void SuitUp(string name,string shieldName, string weaponName){
		Debug.Log("setting: "+name +" "+shieldName+" "+weaponName);
		name = name.ToLower();
		if (name != currentName){
			currentName = name;

			// Every helmet is hidden first, so an unrecognized armor name ends with no helmet
			// shown.
			foreach (GameObject helmet in helmets){
				helmet.SetActive(false);
			}

			// Example: "Paladin" lowers to "paladin", which takes materials[4] and shows
			// helmets[2] with that material.
			if (name == "viking"){
				currentMaterial = materials[0];
				helmets[0].SetActive(true);
				helmets[0].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
			else if (name == "centurion"){
				currentMaterial = materials[1];
				helmets[3].SetActive(true);
				helmets[3].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
			else if (name == "devil"){
				currentMaterial = materials[2];
				helmets[0].SetActive(true);
				helmets[0].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
			else if (name == "golden knight"){
				currentMaterial = materials[3];
				helmets[1].SetActive(true);
				helmets[1].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
			else if (name == "paladin"){
				currentMaterial = materials[4];
				helmets[2].SetActive(true);
				helmets[2].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
			meshRenderer.material = currentMaterial;
		}
		shieldName = shieldName.ToLower();

		if (shieldName !=  currentShieldName){
			currentShieldName = shieldName;
			// As with helmets, an unrecognized shield name leaves every shield hidden; the same
			// holds for weapons below.
			foreach (GameObject shield in shields){
				shield.SetActive(false);
			}
			if (currentShieldName == "buckler"){
				shields[0].SetActive(true);
				shields[0].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
			else if (currentShieldName == "pavise"){
				shields[1].SetActive(true);
				shields[1].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
			else if (currentShieldName == "kite"){
				shields[2].SetActive(true);
				shields[2].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
		}

		weaponName = weaponName.ToLower();

		if (weaponName !=  currentWeaponName){
			currentWeaponName = weaponName;
			foreach (GameObject weapon in weapons){
				weapon.SetActive(false);
			}
			if (currentWeaponName == "sword"){
				weapons[0].SetActive(true);
				weapons[0].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
			else if (currentWeaponName == "axe"){
				weapons[1].SetActive(true);
				weapons[1].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}
			else if (currentWeaponName == "hammer"){
				weapons[2].SetActive(true);
				weapons[2].GetComponent<SkinnedMeshRenderer>().material = currentMaterial;
			}


		}

	
	}

	void Start () {
	
	}
	void Update () {
	

	}
}
