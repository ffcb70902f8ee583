/*
 * Keeps one weapon instance attached to weaponHand. OnEnable spawns the first prefab if no weapon
 * is held. ChangeWeaponPL reads the weapon name of the character selected in buttonInterface,
 * destroys the held weapon and spawns the matching prefab from weaponGroup. Each spawn is placed
 * at the hand's position and rotation and then parented to the hand, so it follows the hand.
 */
using UnityEngine;

public class wpcontrol : MonoBehaviour {
	 
	/// <summary>
	/// Supplies monsterGO and monIndex, which together pick whose wpIndex decides the weapon.
	/// </summary>
	public wpplayer buttonInterface;
	public wpgroup weaponGroup;
	 
	public Transform weaponHand;
	 
	/// <summary>
	/// The weapon currently held; it stays null until OnEnable or ChangeWeaponPL spawns one.
	/// </summary>
	public Transform currentweapon;
	 
	 
	 
	// Use this for initialization
	void Start () {
	
	}
	
    // Initialization
	
	void OnEnable(){
		
		// Skips the spawn when a weapon is already held, so re-enabling the component does not
		// stack copies.
		if(currentweapon == null){
				
			currentweapon = Instantiate(weaponGroup.weapons[0], weaponHand.position, weaponHand.rotation) as Transform;
			 
			currentweapon.parent = weaponHand;
			 
			 
			}
			
			
		}
		
		// Changing weapon
	
	void removeCurrentWeapon(){
		 
		// Destroy takes effect only at the end of the frame. Detaching first takes the old weapon
		// out from under weaponHand before the new one is parented there.
		currentweapon.parent = null;
		 
		Destroy(currentweapon.gameObject); 	
	}
	
	
	void ChangeWeaponPL(){
		if(currentweapon != null){
			Debug.Log("wep" + buttonInterface.monsterGO[buttonInterface.monIndex].wpIndex);
			
			// Names map to prefab indices in order: Axe01 0, Axe02 1, Sword01 2, Hammer01 3,
			// Staff01–04 4–7, Blunt01–04 8–11, Dagger01–04 12–15. The weapons array therefore
			// needs at least 16 entries for every name to resolve.
			switch(buttonInterface.monsterGO[buttonInterface.monIndex].wpIndex)
			{
				// Axe01 is also the default wpIndex of a PlayersClass, which gives weapons[0].
				case "Axe01":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[0], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
					break;
				
				case "Axe02":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[1], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Sword01":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[2], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Hammer01":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[3], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Staff01":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[4], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;

				case "Staff02":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[5], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Staff03":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[6], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Staff04":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[7], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Blunt01":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[8], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Blunt02":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[9], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Blunt03":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[10], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Blunt04":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[11], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Dagger01":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[12], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Dagger02":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[13], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Dagger03":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[14], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				case "Dagger04":
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[15], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
				
				// Any unlisted name falls back to weapons[0], the same prefab as Axe01.
				default:
					removeCurrentWeapon();
					currentweapon = Instantiate(weaponGroup.weapons[0], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
				break;
			}
			
		}
		
		else
		{
			// With nothing held there is nothing to remove, so the first prefab is spawned
			// regardless of wpIndex.
			currentweapon = Instantiate(weaponGroup.weapons[0], weaponHand.position, weaponHand.rotation) as Transform;
					currentweapon.parent = weaponHand;
		}
	}
}
