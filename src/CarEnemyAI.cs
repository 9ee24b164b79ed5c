/*
 * Runs a timer-and-animation state machine for the gunner riding an enemy car and turns the gunner
 * toward the player each frame. Start finds the target, gives each state object its clip name,
 * finds the child named Enemy that carries the Animation, and begins in the crouch state with a
 * wait of shootDelay. Each frame the current state's Update reports whether it has finished, and
 * when it has, the next state is chosen: standing gunners alternate idle and shoot, crouching ones
 * alternate crouch and crouch-shoot, with a random wait of 1 to shootDelay seconds before each
 * shot.
 */
using UnityEngine;

public class CarEnemyAI : MonoBehaviour {
	public enum EnemyPosture {
		ALWAYS_STAND = 0,
		ALWAYS_CROUCH
	};
	
	private CarEnemyAI_StateBase currentState	= new CarEnemyAI_StateBase();
	private IdleState idleState 				= new IdleState();
	private ShootState shootState				= new ShootState();
	
	private CrouchDownState crouchDownState		= new CrouchDownState();
	private CrouchState crouchState				= new CrouchState();
	private CrouchUpState crouchUpState			= new CrouchUpState();
	
	private CrouchShootState crouchShootState	= new CrouchShootState();
	private GetHitState getHitState				= new GetHitState();	
	
	public EnemyPosture enemyType				= EnemyPosture.ALWAYS_STAND ;
	public AnimationClip idle		;
	public AnimationClip shoot		;
	
	public AnimationClip crouchIdle	;
	public AnimationClip crouchDown	;
	public AnimationClip crouchFire	;
	public AnimationClip crouchUp	;
	
	public float shootDelay = 2.0f;	
	
	public AnimationClip[] hurtStanding;
	public AnimationClip[] hurtCrouch;
	
	
	
	public GameObject[] muzzle;
	GameObject m_EnemyAnimationObject;
	Transform target;
	
	bool crouchMode = false;
	void Start ()
	{
		target = GameObject.Find("PlayerCar/Player").transform;	
		ConfigureAllStates();
		for(int i=0;i<muzzle.Length;i++)
		{
		}
		
		// Only a direct child named Enemy is found; its Animation is what the states play.
		foreach(Transform tran in transform)
		{
			if(tran.name == "Enemy")
			{
				m_EnemyAnimationObject = tran.gameObject;		
			}		
		}
		
		
		currentState = crouchState;
		currentState.StartState(m_EnemyAnimationObject,shootDelay);
	}
	int tracerCol = 0;
	
	
	// Update is called once per frame
	void Update () {
		// Faces the player every frame, whatever the state.
		gameObject.transform.LookAt(target);
		if(currentState.Update(m_EnemyAnimationObject))
		{
			// A standing gunner also starts in crouchState, so its first switch falls to the last
			// branch and goes to idle.
			if(enemyType == EnemyPosture.ALWAYS_STAND)
			{
				Globals.DEBUG_LOG("Change State Standing");
				if(currentState == idleState)
				{
					currentState = shootState;
					// A shot ends when its clip stops playing, so it is started with no wait time.
					currentState.StartState(m_EnemyAnimationObject,0);
				}
				else if(currentState == shootState)
				{
					currentState = idleState ;
					// The wait after a shot is random between 1 and shootDelay seconds; with the
					// default of 2 that is 1 to 2 seconds.
					currentState.StartState(m_EnemyAnimationObject,Random.Range(1.0f,shootDelay));
				}
				else
				{
					currentState = idleState ;
					currentState.StartState(m_EnemyAnimationObject,Random.Range(1.0f,shootDelay));
				}
			}
			else
			{
				Globals.DEBUG_LOG("Change State Crouch");
				if(currentState == crouchState)
				{
					currentState = crouchShootState ;
					currentState.StartState(m_EnemyAnimationObject,0);
				}
				else if(currentState == crouchShootState)
				{
					currentState = crouchState ;
					currentState.StartState(m_EnemyAnimationObject,Random.Range(1.0f,shootDelay));
				}
				else
				{
					currentState = crouchState ;
					currentState.StartState(m_EnemyAnimationObject,Random.Range(1.0f,shootDelay));
				}
			}
		}
	} // !void
	
	
	
	void ConfigureAllStates()
	{
		// Idle clips loop so they keep playing through a timed wait; one-shot clips stop, which is
		// how the shoot states detect that they are done.
		idle.wrapMode = WrapMode.Loop;
		crouchIdle.wrapMode = WrapMode.Loop;
		
		
		idleState.Initilize(idle.name);
		
		shootState.Initilize(shoot.name);	
		
		crouchDownState.Initilize(crouchDown.name);
		crouchDownState.SetNextState(crouchState);
		crouchState.Initilize(crouchIdle.name);
		
		crouchShootState.Initilize(crouchFire.name);
		
		crouchUpState.Initilize(crouchUp.name);
		crouchUpState.SetNextState(idleState);		
	}
	
	void GetHit()
	{
		currentState = getHitState ;
		currentState.StartState(gameObject,0);
	}
} // !class



/// <summary>
/// Default state that never finishes and plays nothing; subclasses override the parts they use.
/// </summary>
class CarEnemyAI_StateBase 
{
	protected string animation;
	protected float remainTime;
	protected CarEnemyAI_StateBase nextState;
	
	public CarEnemyAI_StateBase()
	{
		
	}
	public virtual void Initilize(string str){}
	public virtual bool Update(GameObject _obj){return false;}
	public virtual void PlayAnimation(GameObject _obj){}
	public virtual void StartState(GameObject _obj,float _remTim){}
	public virtual void SetNextState(CarEnemyAI_StateBase _nxtState){}
	/// <summary>
	/// The base returns itself; subclasses return whatever SetNextState stored, which may be null.
	/// </summary>
	public virtual CarEnemyAI_StateBase ReturnNextState(){return this;}
} // !class


class IdleState : CarEnemyAI_StateBase
{
	public IdleState()
	{
		
	}
	
	public override void Initilize(string str)
	{
		animation = str ;
	}
	
	/// <summary>
	/// Counts down only while time is left and returns true on the one frame the time drops below
	/// zero; a state started with 0 never reports finished.
	/// </summary>
	public override bool Update (GameObject _obj)
	{
		// decrement timer and switch state if required
		if(remainTime > 0)
		{
			remainTime -= Time.deltaTime;
			Globals.DEBUG_LOG("IsIdle State: "+remainTime);
			if(remainTime < 0)
			{
				Globals.DEBUG_LOG("IsIdle State Done");
				return true;	
			}
		}
		return false;
	}
	
	/// <summary>
	/// Plays the stored clip by name if the animated child has an Animation component.
	/// </summary>
	public override void PlayAnimation (GameObject _obj)
	{
		if(_obj.animation != null)
		{
			_obj.animation.Play(animation);
		}
	}
	
	public override void StartState(GameObject _obj,float _remTim)
	{
		Globals.DEBUG_LOG(_obj.name+"<<<<<<<<<<");
		remainTime = _remTim;
		PlayAnimation(_obj);
	}
	
	public override void SetNextState(CarEnemyAI_StateBase _nxtState){nextState = _nxtState;}
	public override CarEnemyAI_StateBase ReturnNextState(){return nextState;}
} //!class



class ShootState : CarEnemyAI_StateBase
{
	public ShootState()
	{
		
	}
	
	public override void Initilize(string str)
	{
		animation = str ;
	}
	
	/// <summary>
	/// Finished when the object has no Animation or its clip has stopped; the remaining time plays
	/// no part.
	/// </summary>
	public override bool Update (GameObject _obj)
	{
		Animation tempAni = _obj.GetComponent<Animation>();
		Globals.DEBUG_LOG(tempAni);
		if(_obj.animation == null)
		{
			Globals.DEBUG_LOG("Shoot State Point 22");
			return true ;
		}
		
		if(!_obj.animation.isPlaying)
		{
			Globals.DEBUG_LOG("Shoot State Point 1");
			return true ;
		}
		
		return false;
		
	}
	
	/// <summary>
	/// Stops first so the clip restarts from the beginning even if it was already playing.
	/// </summary>
	public override void PlayAnimation (GameObject _obj)
	{
		if(_obj.animation != null)
		{
			_obj.animation.Stop();
			_obj.animation.Play(animation);
		}
		else
		{
			Globals.DEBUG_LOG ("AAAAAAAAAAAAAAA"+_obj+"BBBBBBBBBBBB"+_obj.animation);
		}
	}
	
	public override void StartState(GameObject _obj,float _remTim)
	{
		Globals.DEBUG_LOG(_obj.name+"<<<<<<<<<< fire");
		remainTime = _remTim;
		PlayAnimation(_obj);
	}
	
	public override void SetNextState(CarEnemyAI_StateBase _nxtState){nextState = _nxtState;}
	public override CarEnemyAI_StateBase ReturnNextState(){return nextState;}
} //!class


class CrouchDownState : CarEnemyAI_StateBase
{
	public CrouchDownState()
	{
		
	}
	
	public override void Initilize(string str)
	{
		animation = str ;
	}
	
	/// <summary>
	/// Same completion test as ShootState: done when there is no Animation or nothing is playing.
	/// </summary>
	public override bool Update (GameObject _obj)
	{
		Animation tempAni = _obj.GetComponent<Animation>();
		Globals.DEBUG_LOG(tempAni);
		if(_obj.animation == null)
		{
			Globals.DEBUG_LOG("Crouch Down State Point 22");
			return true ;
		}
		
		if(!_obj.animation.isPlaying)
		{
			Globals.DEBUG_LOG("Crouch Down State Point 1");
			return true ;
		}
		
		return false;
		
	}
	
	public override void PlayAnimation (GameObject _obj)
	{
		if(_obj.animation != null)
		{
			_obj.animation.Stop();
			_obj.animation.Play(animation);
		}
		else
		{
			Globals.DEBUG_LOG ("AAAAAAAAAAAAAAA"+_obj+"BBBBBBBBBBBB"+_obj.animation);
		}
	}
	
	/// <summary>
	/// Stores the time and plays the crouch-down clip from its start.
	/// </summary>
	public override void StartState(GameObject _obj,float _remTim)
	{
		remainTime = _remTim;
		PlayAnimation(_obj);
	}
	
	public override void SetNextState(CarEnemyAI_StateBase _nxtState){nextState = _nxtState;}
	public override CarEnemyAI_StateBase ReturnNextState(){return nextState;}
} //!class
