// Stand-ins for the game's first-person weapon, input and mouse-look scripts, which are taken from
// outside and not in this project: only the members that the game's scripts call.
using UnityEngine;

/// <summary>The bow. Its pull animation isn't here.</summary>
public class WeaponBehavior : MonoBehaviour
{
	public int ammo;

	/// <summary>Lets an arrow leave the bow when there is one; with no arrows it does nothing.</summary>
	public void Fire ()
	{
		if (ammo > 0) {
			ammo--;
			GameManager.ArrowFired = true;
			print ("arrow fired, " + ammo + " left");
		}
	}

	public void CancelWeaponPull ()
	{
	}
}

/// <summary>The fire button: fireHold is true while it is held down.</summary>
public class InputControl : MonoBehaviour
{
	public bool fireHold;
}

public class SmoothMouseLook : MonoBehaviour
{
	public static float smoothSpeed;
}
