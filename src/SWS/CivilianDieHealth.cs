/*
 * Makes a civilian react to the lion. The first time the lion comes within 4.5 units, the method
 * named by DemageMethodName is sent to this object. Die and Sit hold their last animation frame
 * with ClampForever and set a matching audio clip.
 */
using UnityEngine;

namespace SWS
{
	public class CivilianDieHealth : MonoBehaviour {
		
		public bool dead ;
		public bool BloodTextueenabled; 
		public GameObject BloodTexture;
		public Transform Lion;
		float AttackDistance;
		bool attack;
		public string DemageMethodName;
		private AudioSource _civilianAudio;
		public AudioClip _CrySoundClip;
		public AudioClip Femail_DeathSoundClip;
		
		// Use this for initialization
		void Start () {
			
			
			_civilianAudio= this.gameObject.GetComponent<AudioSource>();
			
		}
		
		
		void Update () {
			
			AttackDistance= Vector3.Distance(transform.position,Lion.position);
			
			// The attack flag latches, so the message is sent only once even if the lion stays
			// close.
			if(AttackDistance<=4.5f && attack==false)
			{
				attack=true;
				this.gameObject.SendMessage(DemageMethodName,SendMessageOptions.DontRequireReceiver);
				Debug.Log("Femail Crying");
			}
		}
		
		
		
		public void Die()
		{
			
			dead= true;
			animation.Play("death01");
			this.animation["death01"].wrapMode= WrapMode.ClampForever;
			
			// On the first Die call only, this flag lets the death sound play and the blood object
			// appear one second later. Later calls only replay the animation.
			if(BloodTextueenabled==false)
			{
				
				_civilianAudio.clip=Femail_DeathSoundClip;
				if(_civilianAudio.isPlaying==false &&Time.timeScale>0)
				{
					_civilianAudio.Play();
				}
				
				bloodShed();
				BloodTextueenabled=true;
			}
			
			
			
		}
		
		public void bloodShed()
		{
			
			Invoke("BloodTextur",1f);
		}
		
		public void BloodTextur()
		{
			
			BloodTexture.SetActive(true);
		}
		
		public void Sit()
		{
			animation.Play("crouch");
			this.animation["crouch"].wrapMode= WrapMode.ClampForever;
			_civilianAudio.clip=_CrySoundClip;
			// A Sound preference of 0 plays the cry. A value of 1, or a paused time scale, stops
			// it. Any other value leaves playback as it is.
			if(_civilianAudio.isPlaying==false && Time.timeScale>0 && PlayerPrefs.GetInt("Sound")==0)
			{
				
				_civilianAudio.Play();
			}
			else if(Time.timeScale<=0 || PlayerPrefs.GetInt("Sound")==1)
			{
				
				_civilianAudio.Stop();
				_civilianAudio.loop=false;
			}
		}
		

}
}
