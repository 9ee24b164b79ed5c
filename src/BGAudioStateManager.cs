/*
 * Runs a small state machine that fades one background audio channel in, holds it at the music
 * volume, fades it out and stops it. The manager owns one instance of each of the four states and
 * switches between them through SetState, which calls Leave on the old state and then Enter on the
 * new one. Update must be called each frame so the active state can advance its timer. The fade
 * states move themselves on through the manager: fade-in ends in playing, and fade-out ends in
 * stopped.
 */
using UnityEngine;
using System.Collections.Generic;

public class BGAudioStateManager
{
	/// <summary>
	/// One instance per state, built once in the constructor and reused on every switch, so a state
	/// keeps its fields between visits.
	/// </summary>
	private Dictionary<E_BGAudioStates,BGAudioState> m_BGAudioStates;
	
	/// <summary>
	/// EBGS_COUNT marks "no state yet"; while it holds, Update does nothing and the first SetState
	/// skips Leave.
	/// </summary>
	private E_BGAudioStates m_CurrentState = E_BGAudioStates.EBGS_COUNT;
	
	public audioChannel m_audioChannle;
	
	public BGAudioStateManager( audioChannel a_audioChannel )
	{
		m_audioChannle = a_audioChannel;
		
		m_BGAudioStates = new Dictionary<E_BGAudioStates, BGAudioState>();
		m_BGAudioStates[E_BGAudioStates.EBGS_FADEIN] = new BGAudioState_FadeIn(this);
		m_BGAudioStates[E_BGAudioStates.EBGS_FADEOUT] = new BGAudioState_FadeOut(this);
		m_BGAudioStates[E_BGAudioStates.EBGS_PLAYING] = new BGAudioState_Playing(this);
		m_BGAudioStates[E_BGAudioStates.EBGS_STOPPED] = new BGAudioState_Stopped(this);
		
		// Casting 0 to 3 to the enum reaches all four entries only if the four states are the
		// first four enum values; any other value would throw KeyNotFoundException here.
		for(int i = 0; i < 4; i++)
		{
			m_BGAudioStates[(E_BGAudioStates)i].Init();
		}
	}
	
	/// <summary>
	/// The offset is stored before Enter because the fade states read m_TimeOffset in Enter to size
	/// their timer. States call this from their own Update, so a transition takes the default
	/// offset of 3 seconds.
	/// </summary>
	public void SetState( E_BGAudioStates a_BGAudioState, float a_TimeOffset = 3.0f )
	{
		if( m_CurrentState != E_BGAudioStates.EBGS_COUNT )
			m_BGAudioStates[m_CurrentState].Leave();
		
		m_CurrentState = a_BGAudioState;
		
		m_BGAudioStates[m_CurrentState].SetTimeOffset(a_TimeOffset);
		m_BGAudioStates[m_CurrentState].Enter();
	}
	
	public void Update()
	{
		if( m_CurrentState != E_BGAudioStates.EBGS_COUNT )
			m_BGAudioStates[m_CurrentState].Update();
	}
	
	public E_BGAudioStates GetCurrentState()
	{
		return m_CurrentState;
	}
}

public abstract class BGAudioState
{
	protected Waiter m_timer;
	protected float  m_TimeOffset;
	
	protected BGAudioStateManager m_BGAudioStateManager;
	
	protected E_BGAudioStates m_stateID = E_BGAudioStates.EBGS_COUNT;
	protected string 		  m_stateName = "none";
	
	public BGAudioState( BGAudioStateManager a_BGAudioStateManager )
	{
		m_BGAudioStateManager = a_BGAudioStateManager;
	}
	
	public virtual void Init()
	{
	}
	
	public virtual void Enter()
	{
	}
	public virtual void Leave()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void SetTimeOffset( float a_TimeOffset)
	{
		m_TimeOffset = a_TimeOffset;
	}
}

public class BGAudioState_FadeIn : BGAudioState
{
	public BGAudioState_FadeIn( BGAudioStateManager a_BGAudioStateManager ) : base( a_BGAudioStateManager ){}
	
	public override void Init()
	{
		m_stateID 		= E_BGAudioStates.EBGS_FADEIN;
		m_stateName 	= "Audio Fade In";
		m_timer = new Waiter();
		m_timer.Set(m_TimeOffset);
	}
	
	public override void Enter()
	{
		// Re-arming here makes each new fade-in start from zero progress rather than from where
		// the last one stopped.
		m_timer.Set(m_TimeOffset);
		
		if( m_BGAudioStateManager.m_audioChannle.m_audioSource.isPlaying == false )
		{
			m_BGAudioStateManager.m_audioChannle.m_audioSource.Play();
		}
	}

	public override void Leave () 
	{
	}
	
	public override void Update()
	{
		// The music volume is capped at 1 and scaled by timer progress; with gMusicVol 0.8 and
		// progress 0.5 the volume is 0.4. Mathf.Lerp clamps progress to the range 0 to 1.
		if( m_timer.Update() )
			m_BGAudioStateManager.SetState(E_BGAudioStates.EBGS_PLAYING);
		else
		{
			// we cap the sound volume so some of them are too loud etc
		        	m_BGAudioStateManager.m_audioChannle.m_audioSource.volume = Mathf.Lerp(0, Mathf.Min(1.0f, Globals.gMusicVol), m_timer.GetProgress());
		}
	}
}

public class BGAudioState_Playing : BGAudioState
{
	protected float m_Volume;
	public BGAudioState_Playing( BGAudioStateManager a_BGAudioStateManager ) : base( a_BGAudioStateManager ){}
	
	public override void Init()
	{
		m_stateID = E_BGAudioStates.EBGS_PLAYING;
		m_stateName = "Audio Playing";
	}
	
	public override void Enter()
	{
		// Unlike the fades, this sets the volume straight from gMusicVol with no cap at 1, and
		// Update copies it again whenever the global changes.
		m_Volume = Globals.gMusicVol;
		
		m_BGAudioStateManager.m_audioChannle.m_audioSource.volume = m_Volume;
	}

	public override void Leave()
	{
	}
	
	public override void Update()
	{
		if( m_Volume != Globals.gMusicVol )
		{
			m_Volume = Globals.gMusicVol;
			m_BGAudioStateManager.m_audioChannle.m_audioSource.volume = m_Volume;
		}
	}
}

public class BGAudioState_FadeOut : BGAudioState
{
	public BGAudioState_FadeOut( BGAudioStateManager a_BGAudioStateManager ) : base( a_BGAudioStateManager ){}
	
	public override void Init()
	{
		m_stateID 		= E_BGAudioStates.EBGS_FADEOUT;
		m_stateName 	= "Audio Fade OUT";
		m_timer = new Waiter();
		m_timer.Set(3.0f);
	}
	
	public override void Enter()
	{	
		// Enter re-arms the timer with the offset from SetState, replacing the 3 seconds set in
		// Init.
		m_timer.Set(m_TimeOffset);
	}

	public override void Leave()
	{
	}

	public override void Update()
	{
		if( m_timer.Update() )
		{
			m_BGAudioStateManager.SetState(E_BGAudioStates.EBGS_STOPPED);
			
			Globals.DEBUG_LOG( m_BGAudioStateManager.m_audioChannle.m_audioSource.name + " STOPPED"  );
		}
		else
		{
		        	// This mirrors the fade-in: with gMusicVol 0.8 and progress 0.25 the volume is
		        	// 0.8 - 0.2 = 0.6, and it reaches 0 at full progress.
		        	m_BGAudioStateManager.m_audioChannle.m_audioSource.volume =  Mathf.Min(1.0f, Globals.gMusicVol) - Mathf.Lerp(0, Mathf.Min(1.0f, Globals.gMusicVol), m_timer.GetProgress());
		}
	}
}

public class BGAudioState_Stopped : BGAudioState
{
	public BGAudioState_Stopped( BGAudioStateManager a_BGAudioStateManager ) : base( a_BGAudioStateManager ){}
	
	public override void Init()
	{
		m_stateID 		= E_BGAudioStates.EBGS_STOPPED;
		m_stateName 	= "Audio Stopped";
	}
	
	public override void Enter()
	{
		// Entering stopped halts the source; a later fade-in's Enter starts it again.
		m_BGAudioStateManager.m_audioChannle.m_audioSource.Stop();
	}

	public override void Leave()
	{
	}
	
	public override void Update()
	{	
	}
}
