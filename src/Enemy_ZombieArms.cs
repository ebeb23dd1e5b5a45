using UnityEngine;

public class Enemy_ZombieArms : EnemyBaseScript
{
	/// <summary>
	/// The object's name without "(Clone)", so spawned instances find the same clips.
	/// </summary>
	string ClipName { get { return transform.name.Replace("(Clone)", string.Empty); } }
	
	/// <summary>
	/// Clip names are built from ClipName, so each object needs its own "_Start", "_Attack" and
	/// "_Struggle" clips.
	/// </summary>
	public void WakeUp(){
		Animation anim = gameObject.animation;
		string clip = ClipName;
		anim.Play(clip+"_Start");
		anim.CrossFadeQueued(clip+"_Attack");
		anim.CrossFadeQueued (clip+"_Struggle");
		// Delays the sound by half a second after the rise begins.
		Invoke ("AttackSound", 0.5f);
	}
	
	public override void Disappear(){
		base.Disappear ();
	}
	
	private void AttackSound(){
		MenuPlay.SFX_Sounds_NoPitch.PlayOneShot(attackSound[0]);
	}
	
	public override void Attack ()
	{
		base.Attack ();
	}
	
	public void Struggle(){
		
	}
	
	public override void Die (bool _LogDeath)
	{
		if(Globals.CurrentProfile.CurrentPlayer.CurrentEnemyFighting != null)
		{
			// Disengages only while the player is fighting an enemy.
			Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDisengageEnemy(gameObject);
		}
		
		base.Die (_LogDeath);
		
		gameObject.animation.CrossFade(ClipName+"_Die");
	}
	
	public override void Move ()
	{
		base.Move ();
	}
	
	public override void Reset (bool show)
	{
		base.Reset (show);
		
		Animation anim = gameObject.animation;
		string clip = ClipName;
		
		// Rewinds every clip to its first frame so a reused enemy starts from its initial pose.
		anim.Stop();
		anim[clip+"_Start"].time = 0;
		gameObject.SampleAnimation(anim.clip, 0);
		anim[clip+"_Attack"].time = 0;
		gameObject.SampleAnimation(anim.clip, 0);
		anim[clip+"_Struggle"].time = 0;
		gameObject.SampleAnimation(anim.clip,0);
		anim[clip+"_Die"].time = 0;
		gameObject.SampleAnimation(anim.clip,0);
	}
	
	public override void Engage ()
	{
		base.Engage();
		
		// Turns off the collider once engaged.
		collider.enabled = false;
	}
}
