// Stand-in for the weapon kit: the guns in hand, zoom and firing, the player controller and the
// animals' health. No bullet is simulated: whatever kills an animal sets its DamageManager.dead.
using UnityEngine;

public class Gun : MonoBehaviour
{
	public int IndexZoom;
	public bool Zooming;
	public bool Active;
}

public class GunHanddle : MonoBehaviour
{
	public Gun[] Guns;
	public int GunIndex;

	public void Zoom()
	{
		Guns[GunIndex].Zooming = !Guns[GunIndex].Zooming;
	}

	public void SwitchGun()
	{
		GunIndex = (GunIndex + 1) % Guns.Length;
		for (int i = 0; i < Guns.Length; i++)
		{
			Guns[i].Active = i == GunIndex;
			Guns[i].Zooming = false;
		}
	}

	public void Shoot()
	{
		Debug.Log(Guns[GunIndex].name + " fired");
	}
}

public class FPSController : MonoBehaviour { }

public class DamageManager : MonoBehaviour
{
	public bool dead;
}
