using UnityEngine;

/// <summary>
/// Pooled lava gator driven by ProcessInUpdate each frame; objNum picks behaviour (13 leaps upward,
/// 14 attacks without being rideable).
/// </summary>
public class Gator : World {

    public enum GatorType { LG, MD, SM }

    private enum EnemyState
    {
        SWIM,
        RIDER,
        RISE,
        SINK,
        JUMP
    }


    private EnemyState eState;
    public GatorType gType;
    private Vector3 move;

    public bool          thisInit = false;

    private bool        rider = false;
    private bool        setSwim = false;
    private bool        setJump = false;
    private bool        setAttack = false;
    private float       gatorSpeed;
    private float       gatorSpeed1 = 8F;
    private float       gatorSpeed2 = 9F;
    private float       gatorSpeed3 = 10F;
    private float       gatorSpeed4 = 11F;
    private float       gatorSpeed5 = 12F;
    private float       attackTime;
    private float       attackTimer = 2.8F;
    private float       moveZ = 0;
    private float       moveY = 0;
    private float       startJumpTime = 0F;
    private float       t;
    private bool        rippled = false;
    private bool        rideCounted;
    private bool        movedUp;
    private Vector3     gatorPos;
    private int         thisGator = 0;

	/// <summary>
	/// On the first frame after being taken from the pool, resets state and subscribes to the
	/// static GatorCollisions events.
	/// </summary>
	public override void ProcessInUpdate () {
       
        if (!thisInit)
        {
            movedUp = false;
            rideCounted = false;
            eState = EnemyState.SWIM;
            gatorAnim.Play("Swim");
            // These events are static, so every active gator receives every collision and acts
            // only on its own; unsubscribing in ReturnToPool keeps handlers from piling up across
            // reuses.
            GatorCollisions.onCollisionEnter += HandleCollision;
            GatorCollisions.onTriggerEnter += GatorMouthCollision;
            // gatorPos records the spawn height so MoveGator can rise exactly 90 units above it.
            gatorPos = mTrans.position;
            gatorSpeed = gatorSpeed3;
            setJump = false;
            thisInit = true;
            moveZ = 0;
            rippled = false;
            if (objNum == 12)
            {
                Globals.DebuggerLog("Large Gator");
            }
               
            
        }

        // A gator that is not jumping goes back to the pool once it is more than 800 units behind
        // the camera, and is re-initialised on its next use.
        if (Globals.cameraPosX - mTrans.position.x > 800.0f && eState != EnemyState.JUMP)
        {
            ReturnToPool();
        }
        MoveGator();
        


        // Only the jumping types, 13 and 14, check player distance and switch into JUMP.
        if (objNum == 13 || objNum == 14)
        {
            AttackTest();
        }
        switch (eState)
        {
            case EnemyState.SWIM:
                if (rider)
                {
                    eState = EnemyState.RIDER;
                    Globals.rideGator = true;
                }
                break;
            case EnemyState.RIDER:
                break;
            case EnemyState.JUMP:
                if (!setJump)
                {
                    // attackTime marks the jump start; all later timings in this state are
                    // measured from it.
                    attackTime = Time.time;
                    setJump = true;
                    gatorAnim.CrossFade("SwimJump");
                    if (objNum != 14)
                    {
                        gatorSpeed = gatorSpeed1;
                    }
                }
                // After attackTimer (2.8 s) type 14 starts drifting in z and type 13 starts its
                // arc.
                if (Time.time - attackTime >= attackTimer)
                {
                    if (objNum == 14)
                    {
                        moveZ = 10;
                    }
                    if (objNum == 13)
                    {
                        if (!setAttack)
                        {
                            // setAttack makes the 40 initial height apply once; afterwards Jump
                            // overwrites moveY each frame.
                            setAttack = true;
                            moveY = 40;
                            startJumpTime = Time.time;
                        }
                        Jump();
                    }

                }
                // At 3.4 s a single ripple is placed at the gator, fixed at y -774 and shifted 100
                // to the right.
                if (Time.time - attackTime > 3.4F && !rippled)
                {
                    rippled = true;
                    GameLevelUI.ripplePos = mTrans.position;
                    GameLevelUI.ripplePos.y = -774;
                    GameLevelUI.ripplePos.x += 100F;
                }
                // Returns to the pool once the jump clip has played out; the clip length comes
                // from the animation asset.
                if (Time.time - attackTime > gatorAnim["SwimJump"].length)
                {
                    ReturnToPool();
                }
                break;


        }
	}

    /// <summary>
    /// Height offset 15 - t², with t measured from the start of the leap.
    /// Example: t = 2 gives 15 - 4 = 11 above the current y.
    /// </summary>
    private void Jump()
    {
        t = Time.time - startJumpTime;
        moveY = mTrans.position.y;
        moveY += 15 + (-2 * t * t * 0.5F);
    }
    private void AttackTest()
    {
        // True once the gator is less than 190 units behind the player or anywhere ahead of them.
        if (mTrans.position.x - Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x > -190)
        {
            eState = EnemyState.JUMP;
        }
    }

    /// <summary>
    /// Reparents whatever touches this gator's mouth trigger to the jaw bone so it moves with the
    /// bite.
    /// </summary>
    private void GatorMouthCollision(Collider collider, GameObject go)
    {
        if (go.transform.IsChildOf(mTrans)) collider.transform.parent = gatorMouth;
    }


    /// <summary>
    /// Any collision on this gator, if not type 14, counts as a ride; rideCounted limits the log to
    /// once per spawn.
    /// </summary>
    private void HandleCollision(Collision collision, GameObject go)
    {
        if (objNum != 14 && go.transform.IsChildOf(mTrans))
        {
            if (!rideCounted)
            {
                rideCounted = true;
                Globals.DebuggerLog("GATOR WALK");
            }

            rider = true;
            GameLevelUI.lZone = GameLevelUI.LavaZone.ONGATOR;
        }
    }

    /// <summary>
    /// Speeds are scaled by 38 per second and the level's speed factor, keeping pace with level
    /// scrolling.
    /// </summary>
    private void MoveGator()
    {
        move = mTrans.position;
		// A swimming gator more than 50 units ahead of the player moves at plain level speed;
		// otherwise gatorSpeed - 9 is added, e.g. speed 10 gives +1, speed 8 gives -1 and falls
		// back.
		if ((mTrans.position.x - Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x) > 50 && eState == EnemyState.SWIM)
        {
			move.x += (Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed)*Time.deltaTime * 38F * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor;
        }
        else
        {
			move.x += (Globals.CurrentProfile.CurrentLevelPlaying.CurrentLevelSpeed + gatorSpeed - 9)*Time.deltaTime * 38F * Globals.CurrentProfile.CurrentLevelPlaying.PlayingSpeedFactor;

        }
        // Rises at 50 units/s until it is 90 above its spawn height, then stops rising.
        if (!movedUp)
        {
            move.y += Time.deltaTime * 50;
            if (mTrans.position.y >= gatorPos.y+90)
            {
                movedUp = true;
            }
        }
        move.z += moveZ*Time.deltaTime * 38F;
        // For type 13 during the attack, height is set absolutely rather than accumulated.
        if (objNum == 13 && setAttack)
        {
            move.y = moveY;
        }
        mTrans.position = move;
    }

    /// <summary>
    /// Resets per-spawn flags and clears the global ride flag so the next spawn starts clean.
    /// </summary>
    private void ReturnToPool()
    {
        rippled = false;
        rider = false;
        Globals.rideGator = false;
        setAttack = false;
        AssignedFlag(false);
        mTrans.position = startPos;
        rideCounted = false;
        thisInit = false;

        // Must match the += in ProcessInUpdate, or one gator's handlers would fire for later
        // gators.
        GatorCollisions.onCollisionEnter -= HandleCollision;
        GatorCollisions.onTriggerEnter -= GatorMouthCollision;
    }
}
