using UnityEngine;

/// <summary>
/// A lava gator waiting under the lava until the left world trigger passes it. It then rises 90
/// units and swims after the player, keeping pace once it is ahead; a player can ride it across.
/// Having eaten the player it sinks back down with them.
/// </summary>
public class Enemy_LavaGator : EnemyBaseScript {
	
	public enum EnemyState
	{
		Idle,
		Swim,
		Rider,
		Sink
	}
	
	public EnemyState eState = EnemyState.Idle;
	public bool atePlayer;
	
	/// <summary>
	/// Swimming speed in level speed units; above the level's 9 it gains on the player.
	/// </summary>
	public float gatorSpeed = 12.0f;
	
	protected Vector3 swimPos;
	
	/// <summary>
	/// Swimming, and no more than 190 behind the player.
	/// </summary>
	protected bool NearPlayer
	{
		get { return eState == EnemyState.Swim && transform.position.x - Globals.CurrentProfile.CurrentPlayer.WorldPosition.x > -190; }
	}
	bool movedUp;
	bool rideCounted;
	
	public void BeginSwimming()
	{
		if (eState != EnemyState.Idle) { return; }
		
		swimPos = transform.position;
		movedUp = false;
		eState = EnemyState.Swim;
	}
	
	/// <summary>
	/// It swims only while a player is in the level.
	/// </summary>
	void Update()
	{
		if (Globals.CurrentProfile.CurrentPlayer == null) { return; }
		switch (eState)
		{
			case EnemyState.Swim:
			case EnemyState.Rider:
				Move();
				break;
				
			case EnemyState.Sink:
				Vector3 pos = transform.position;
				pos.y -= 50 * Time.deltaTime;
				transform.position = pos;
				// Back under the lava, the player it carries is dead, as if fallen in.
				if (pos.y <= swimPos.y)
				{
					eState = EnemyState.Idle;
					Globals.CurrentProfile.CurrentLevelPlaying.ExecuteDeath(2);
				}
				break;
		}
	}
	
	/// <summary>
	/// One frame of swimming, as the level moves: at the level's speed while ridden or more than 50
	/// ahead of the player, otherwise gatorSpeed - 9 faster. It rises at 50 units a second until 90
	/// above where it started.
	/// </summary>
	public override void Move()
	{
		if (atePlayer)
		{
			eState = EnemyState.Sink;
			return;
		}
		
		if (eState == EnemyState.Rider && !rideCounted)
		{
			rideCounted = true;
			Globals.CurrentProfile.CurrentPlayer.NumberOfGatorsPlayerHasSurfed++;
		}
		
		GameLevel level = Globals.CurrentProfile.CurrentLevelPlaying;
		Vector3 move = transform.position;
		if (eState == EnemyState.Rider || move.x - Globals.CurrentProfile.CurrentPlayer.WorldPosition.x > 50)
		{
			move.x += level.CurrentLevelSpeed * Time.deltaTime * 38.0f * level.PlayingSpeedFactor;
		}
		else
		{
			move.x += (level.CurrentLevelSpeed + gatorSpeed - 9) * Time.deltaTime * 38.0f * level.PlayingSpeedFactor;
		}
		
		if (!movedUp)
		{
			move.y += Time.deltaTime * 50;
			if (move.y >= swimPos.y + 90)
			{
				move.y = swimPos.y + 90;
				movedUp = true;
			}
		}
		transform.position = move;
	}
	
	public override void Reset(bool show)
	{
		eState = EnemyState.Idle;
		atePlayer = false;
		rideCounted = false;
		base.Reset(show);
	}
}
