using UnityEngine;

public class GameStatus : MonoBehaviour {
	
	public GameplayUIController _GamePlayUI;
	
	public bool isreached=false;
	
	public int Enemies;
	
	
	
	void Start () {
		
		_GamePlayUI=GameObject.FindGameObjectWithTag("GameController").GetComponent<GameplayUIController>();
		
	}
	
	
	void Update () {
		
		
		// Checked every frame until LevelUP or LevelFail is sent; sending either disables this
		// script, so the level ends once.
		Enemies=GameObject.FindGameObjectsWithTag("Enemy").Length;
		
		if(isreached==false && Enemies==0)
		{
			/// Level UP
			
			_GamePlayUI.SendMessage("LevelUP",SendMessageOptions.DontRequireReceiver);
			enabled=false;
		}
		
		else if(isreached==true && Enemies >0)
		{
			/// level Fail
			
			_GamePlayUI.SendMessage("LevelFail",SendMessageOptions.DontRequireReceiver);
			enabled=false;
		}
		
	}
	
	
	
	void OnCollisionEnter(Collision other)
	
	{
		
		Debug.Log(other.gameObject.name);
		
		// Nothing resets isreached, so once an enemy arrives, the level fails while any enemy
		// remains.
		if(other.gameObject.tag=="Enemy")
		{
			
			isreached=true;
		}
		
	}
}
