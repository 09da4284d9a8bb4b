/*
 * Moves this animal along a spline toward _CivilPrey and starts a timed attack sequence when it
 * gets close. If Lions has entries, the spline stays paused until a listed animal reports Dead or
 * this one's DamageManager marks it dead. Movement then starts WaitforotherLion seconds later. If
 * Lions is empty, movement starts once DelayDuration counts down. Each frame, Update picks the run
 * clip, the standing bite clip, the attack or death from distance and state.
 */
using UnityEngine;

namespace SWS
{
	public class CrocodileAI : MonoBehaviour {
		
		private splineMove _SplineMoveScript;
		
		private MoveAnimator _AnimatorMove;

		
		private Animation _LionAnimation;
	
		private DamageManager _HealthScript;
		
		public GameObject[] Lions;
		
		public bool Run=false;
		
		public bool Attack=false;


		
		/// <summary>
		/// Bites left in the JumpAttack and Eat phases. Nothing here resets them, so the sequence
		/// runs once per instance.
		/// </summary>
		private int attack =1;
		
		private int eat =2;

		public float attackInterval;
		
		public GameObject head;

		public GameObject _CivilPrey;

		
		public  enum  LionStae
		{
			 Idle,
			 Running,
			 Dead
		}
		
		
		public GameObject looKAtTarget;
		
		bool rotate=false;
		
		public float DelayDuration;
		
		
		
		public float WaitforotherLion;
		
		private float TimeToRun;
		
		private bool dead;
		
		public LionStae LionLifetstate;
		
		private bool wait=false;
		
		 bool Lionrun=false;
		

		void Start ()
		
		{
			
			_SplineMoveScript= this.gameObject.GetComponent<splineMove>();
			
			_AnimatorMove=this.gameObject.GetComponent<MoveAnimator>();
			
			_LionAnimation= this.gameObject.GetComponent<Animation>();
			
			_HealthScript=this.gameObject.GetComponent<DamageManager>();
			
			// Starts paused; Update decides each frame whether to Resume or Pause.
			_SplineMoveScript.Pause();
			
		}
		
		void FixedUpdate()
		{
			
			
			if(rotate==true)
			{
				rotate=false;
			}
			
		
		}
		
		
		void Update ()
		
		{
			
			
			float Distance=Vector3.Distance(this.transform.position,_CivilPrey.transform.position);
			
			
			Debug.Log("Pray Distance=="+Distance);
			
			if(Lions.Length >0)
				
			{
				
				foreach(GameObject lion in Lions)
				{
					
					
				
					// This check runs for each listed entry. The wait flag makes RunNow schedule
					// LionRunNow only once.
					if(lion.GetComponent<CrocodileAI>().LionLifetstate==LionStae.Dead || _HealthScript.dead==true)
					{
						
						if(wait==false)
						{
							wait=true;
							
							RunNow();
						}
						
						if(Lionrun==true && Time.timeScale>0 && _HealthScript.dead==false && Attack==false)
						{
							
							_SplineMoveScript.Resume();
						}
						
						else if(Lionrun==false)
						{
							_SplineMoveScript.Pause();
							
						}
						
						
						// This branch uses a 3.1-unit threshold, and the branch with no listed
						// animals uses 3.8. The checks require Time.timeScale to be exactly 1, so
						// animation choices stop while paused or slowed. A MoveAnimator speed of
						// zero plays a bite clip in place.
						if(Distance>3.1f && Time.timeScale==1 && _AnimatorMove.speed!=0 && _HealthScript.dead==false)
						{
							
							
							_LionAnimation.Play("run");
							
							LionLifetstate=LionStae.Running;
							
						}
						
						else if(Distance>3.1f && Time.timeScale==1 && _AnimatorMove.speed==0 && _HealthScript.dead==false && Attack==false)
						{
							
							
							_LionAnimation.Play("biteLow");
							
							
						}
						
						else if(Distance<=3.1f && Time.timeScale==1 && _HealthScript.dead==false)
						{
							// The Attack flag latches, so AttackMethod starts the invoke chain
							// once. Later in-range frames return, which ends Update before the
							// remaining entries.
							if(Attack==false)
							{
								AttackMethod();
								
								
								Attack=true;
							}
							else if(Attack==true)
							{
								return;
							}
							
						}
						else if(_HealthScript.dead==true && dead==false)
						{
							
							// One-time death handling: stop the spline, cancel every pending
							// invoke (including a scheduled LionRunNow) and make the head
							// rigidbody kinematic.
							dead=true;
							_SplineMoveScript.Stop();
							CancelInvoke();
							LionLifetstate=LionStae.Dead;
							
							_LionAnimation.Play("death");
							_LionAnimation["death"].wrapMode=WrapMode.ClampForever;
							head.GetComponent<Rigidbody>().isKinematic=true;
							
						}
						
						Debug.Log("AI Dead State is Called");
						
					}
					else
					{
						_SplineMoveScript.Pause();
						
						TimeToRun=Time.realtimeSinceStartup;
					}
					
				}
				
			}
			
			else if(Lions.Length ==0)
				
			{
				
				
				
				
				// The countdown runs only while time is unpaused. For example, with DelayDuration
				// 2 at 60 fps it reaches zero after about 120 frames. Resume is then called every
				// frame until an attack starts or the animal dies.
				if(DelayDuration>0 && Time.timeScale>0)
				{
					
					DelayDuration -= Time.deltaTime;
				}
				
				if(DelayDuration<=0 && Time.timeScale>0 && _HealthScript.dead==false && Attack==false)
				{
					_SplineMoveScript.Resume();
				}
				
				else if(DelayDuration>0)
				{
					_SplineMoveScript.Pause();
					
				}
				
				
				if(Distance>3.8f && Time.timeScale==1 && _AnimatorMove.speed!=0 && _HealthScript.dead==false)
				{
					
					
					_LionAnimation.Play("run");
					
					LionLifetstate=LionStae.Running;
					
				}
				else if(Distance>3.8f && Time.timeScale==1 && _AnimatorMove.speed==0 && _HealthScript.dead==false && Attack==false)
				{
					
					
					_LionAnimation.Play("biteHigh");
					
					
				}
				
				
				else if(Distance<=3.8f && Time.timeScale==1 && _HealthScript.dead==false)
				{
					if(Attack==false)
					{
						AttackMethod();
						
						
						Attack=true;
					}
					else if(Attack==true)
					{
						return;
					}
					
				}
				
				else if(_HealthScript.dead==true && dead==false)
				{
					
					// Same one-time death handling as the listed branch; the local dead flag
					// prevents repeats.
					dead=true;
					_SplineMoveScript.Stop();
					CancelInvoke();
					LionLifetstate=LionStae.Dead;
					
					_LionAnimation.Play("death");
					_LionAnimation["death"].wrapMode=WrapMode.ClampForever;
					head.GetComponent<Rigidbody>().isKinematic=true;
					
				}
				
				
			}
			
			
			
			
		}
		
		
		public void AttackMethod()
		{
			
			// Calls JumpAttack after 1 s and every 1 s after that.
			InvokeRepeating("JumpAttack",1f,1f);
		}
		
		public void JumpAttack()
		{
			if(attack>0)
			{
				
				_LionAnimation.Play("biteHigh");
				
				attack --;
				
			}
			else
			{
				
				
				// The second JumpAttack call (at 2 s) starts Eat every 0.9 s. Eat's first call at
				// 2.9 s cancels JumpAttack before its 3 s call.
				InvokeRepeating("Eat",.9f,.9f);
				
			}
		}
		
		
		public void Eat()
		{
			if(eat>0)
			{
				rotate=true;
				CancelInvoke("JumpAttack");
				
				_LionAnimation.Play("biteLow");
				
				eat --;
				
			}
			else
			{
				
				// After two Eat bites (at 2.9 s and 3.8 s), the call at 4.7 s swaps Eat for Raor.
				// Raor then plays biteLow every 0.9 s until the death branch cancels it.
				CancelInvoke("Eat");
				
				InvokeRepeating("Raor",.9f,.9f);
				
			}
			
			
		}
		
		
		public void Raor()
		{
			
			CancelInvoke("JumpAttack");
			
			_LionAnimation.Play("biteLow");
			
		}
		
		public void RunNow()
		{
			
			
			
			// LionRunNow sets Lionrun, which lets the listed branch call Resume.
			Invoke("LionRunNow",WaitforotherLion);
			
		}
		
		
		public void LionRunNow()
		{
			
			Debug.Log("Lion run Method is CaLLED");
			
			Lionrun=true;
			
			
		}
}
}
