/*
 * Caches the components of a scene object and prepares type-specific parts of it for later
 * per-frame logic. InitObject first stores the GameObject and transform, then, unless the object
 * has a camera or light, looks up its mesh, renderer, collider, rigidbody, animation, label, audio
 * and particle components. It then records the start position and runs each specialised
 * initialiser whose init flag is set, in a fixed order, so the flags must be set before InitObject
 * is called. The initialisers fill protected fields that the per-frame code reads from
 * ProcessInUpdate, which is virtual and empty here.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoEx {

    public GameObject go;

    public GameObject go2; // Used for some functions where a secondary gameObject is used.

    public Transform mTrans;

	public Transform mTrans2; // Used for some functions where a secondary Transform is used.

    public MeshFilter mFilt;
    
    public Mesh mMesh;

    public Renderer mRend;

    public Material mMat;

	public Collider mColl;

    public Rigidbody mRigid;

    /// <summary>
    /// Captured in InitObject only for objects without a camera or light; otherwise it keeps its
    /// default value.
    /// </summary>
    protected Quaternion initRot;

    public Animation mAnim;

    public UILabel mLabel;

    public Color mColor;

    public AudioSource mAudio;

	public float mAlpha;

    public ParticleSystem mPart;

	public ParticleSystem mPart2;

    protected ParticleSystem mPoof;

	/// <summary>
	/// Static, so a single counter is shared by every GoEx instance.
	/// </summary>
	public static int armNum = 0;
	public ZombieArmCollisions armColl;

	public float startY = 0.0f;

	public bool assigned = false;

	public int objNum = -1;

	public int ndex;

	/// <summary>
	/// Set from the transform on every InitObject call, after the component lookups and before the
	/// type-specific initialisers.
	/// </summary>
	public Vector3 initPos;

    /// <summary>
    /// Flags read by InitObject to choose which initialisers run; they must be set before
    /// InitObject is called.
    /// </summary>
    public bool initDebris = false;
    public bool initDrift = false;
    public bool initCluster = false;
    public bool initMechFence = false;
    public bool initChicken = false;
    public bool initTree = false;
    public bool initChunks = false;
    public bool initTombstone = false;
    public bool initLava = false;
    public bool initVine = false;
    public bool initPlant = false;
    public bool initGator = false;
    public bool initRipple = false;
    public bool initLaser = false;
    public bool initCheckpoint = false;
    public bool initPoof = false;
    public bool initArms = false;
    public bool initCam = false;
    public bool initFloat = false;


	protected Vector3 laserScale;
	protected Vector3 lScale;
	protected Transform laserBeam;

	protected Animation gatorAnim;
	protected Transform gatorMouth;

	/// <summary>
	/// Filled by InitVine with four colliders, root first and tip last.
	/// </summary>
	protected Collider[] colliders;
	protected Collider vineCol;

	protected Renderer plantRend;
	protected Renderer vineRend;
	protected Collider tripRunCol;

	protected Material echoMat;

	protected Material lava1;
	protected Material lava2;
	protected GameObject ripple1;
	protected GameObject ripple2;

	protected Transform pTrans;
	protected ParticleSystem leaves;
	protected bool hasParticles = false;
	protected bool hasTraits = false;

	/// <summary>
	/// InitChunks fills chunks, chunkPos, rndRot and rangeArray with ten entries each, one per
	/// child, in child order.
	/// </summary>
	protected Transform[] chunks;

	protected Vector3[] chunkPos;
	protected Vector3 chunkRot;

	protected Quaternion chunkRotQ;
	protected Vector3[] rndRot;

	/// <summary>
	/// The three lists exist only during InitDebris and are set to null once copied into the
	/// arrays.
	/// </summary>
	protected List<Vector3> posList;
	protected Vector3[] posArray;

	protected List<Quaternion> rotList;
	protected Quaternion[] rotArray;

	protected List<Vector3> rangeList;
	protected Vector3[] rangeArray;

	/// <summary>
	/// InitDebris adds one per child without resetting it, while InitCluster and InitDrift reset it
	/// and leave it at 16 and 11.
	/// </summary>
	protected int index = 0;

	protected Transform cIdle1;
	protected Transform cIdle2;
	protected Transform cWalk;
	protected Transform cRun;
	protected Transform cFly;

	protected Renderer cFlyRend;
	protected Animation cFlyAnim;
	protected Renderer cFlyRendL;
	protected Renderer cFlyRendR;
	protected Renderer cFlyRendH;
	protected Renderer cFlyRendWL;
	protected Renderer cFlyRendWR;

	protected Renderer cIdle1Rend;
	protected Animation cIdle1Anim;
	protected Renderer cIdle1RendL;
	protected Renderer cIdle1RendR;
	protected Renderer cIdle1RendH;

	protected Renderer cIdle2Rend;
	protected Animation cIdle2Anim;
	protected Renderer cIdle2RendL;
	protected Renderer cIdle2RendR;
	protected Renderer cIdle2RendH;

	protected Renderer cWalkRend;
	protected Animation cWalkAnim;
	protected Renderer cWalkRendL;
	protected Renderer cWalkRendR;
	protected Renderer cWalkRendH;

	protected Renderer cRunRend;
	protected Animation cRunAnim;
	protected Renderer cRunRendL;
	protected Renderer cRunRendR;
	protected Renderer cRunRendH;

	/// <summary>
	/// Static loop counter used by InitChunks, so it is shared by every instance.
	/// </summary>
	private static int i = 0;

    /// <summary>
    /// Order matters: component caching comes first, then initPos, then the type-specific
    /// initialisers, some of which overwrite cached fields such as mRend, mMat and mAnim.
    /// </summary>
    public void InitObject(GameObject worldObj)
    {
        go = worldObj;
        mTrans = go.transform;

        // Objects with a camera or light skip all component caching and initRot; only go, mTrans
        // and initPos are set for them, plus whatever flagged initialisers set.
        if (!go.camera && !go.light)
        {

            if (go.GetComponent<MeshFilter>())
            {
                mFilt = go.GetComponent<MeshFilter>();
                // MeshFilter.mesh returns an instance owned by this object, so later edits to it
                // do not alter the shared asset.
                mMesh = mFilt.mesh;
            }

            if (mTrans.renderer)
            {
                mRend = mTrans.renderer;
                // Likewise renderer.material gives this renderer its own material copy.
                mMat = mRend.material;
            }

            if (mTrans.collider)
            {
                mColl = mTrans.collider;
            }

            if (mTrans.rigidbody)
            {
                mRigid = mTrans.rigidbody;
            }

            if (go.GetComponent<Animation>())
            {
                mAnim = go.GetComponent<Animation>();
            }

            if (go.GetComponent<UILabel>())
            {
                mLabel = go.GetComponent<UILabel>();
            }

            if (go.GetComponent<AudioSource>())
            {
                mAudio = go.GetComponent<AudioSource>();
            }

			// A child named Leaves marks an object that carries a leaf particle effect; InitLeaves
			// caches it and hides it.
			if (mTrans.Find ("Leaves"))
			{
				InitLeaves();
			}

            // A particle object starts hidden: its whole hierarchy is deactivated and the system
            // stopped until other code turns it on.
            if (go.GetComponent<ParticleSystem>())
			{
                mPart = go.GetComponent<ParticleSystem>();
				mTrans.gameObject.SetActiveRecursively(false);
                mPart.Stop();
			}

			initRot = mTrans.rotation;
        }

		initPos = mTrans.position;

		// InitCheckpoint and InitMechFence, run below, replace the mRend, mMat or mAnim references
		// cached above.
		if (initDebris)
		{
			InitDebris();
		}

		if (initDrift)
		{
			InitDrift();
		}

		if (initCluster)
		{
			InitCluster();
		}

		if (initMechFence)
		{
			InitMechFence();
		}

        if (initChicken)
        {
            InitChicken();
        }

		if (initChunks)
		{
			InitChunks();
		}

		if (initLava)
		{
			InitLava();
		}

		if (initVine)
		{
			InitVine();
		}
		
		if (initPlant)
		{
			InitPlant();
		}

		if (initGator)
		{
			InitGator();
		}

		if (initRipple)
		{
			InitRipple();
		}
		
		if (initLaser)
		{
			InitLaser();
		}
		
		if (initCheckpoint)
		{
			InitCheckpoint();
		}

        if (initPoof)
        {
            InitPoofs();
        }

		if (initArms)
		{
			InitArms ();
		}

		if (initCam)
		{
			InitCam ();
		}

		if (initFloat)
		{
			InitFloat ();
		}

    }

	/// <summary>
	/// Requires a renderer on the root object; its material is kept as echoMat.
	/// </summary>
	private void InitFloat()
	{
		echoMat = mTrans.renderer.material;
	}

	/// <summary>
	/// Other worlds leave the camera's rotation unchanged.
	/// </summary>
	private void InitCam()
	{
		// The Ice world tilts the camera 30 degrees around z.
		if (Globals.CurrentProfile.CurrentLevelPlaying.CurrentWorld == GameLevel.WorldTypes.ICE)
		{
			mTrans.eulerAngles = new Vector3(0, 0, 30);
		}
	}

	private void InitArms()
	{
	}

    /// <summary>
    /// Requires a child named exactly Poof!; Transform.Find returns null otherwise and the
    /// GetComponent call on it then fails.
    /// </summary>
    private void InitPoofs()
    {
        mPoof = mTrans.Find("Poof!").GetComponent<ParticleSystem>(); 
    }

	/// <summary>
	/// Points mRend and mMat at the _Tech child instead of the root, overriding what InitObject
	/// cached.
	/// </summary>
	private void InitCheckpoint()
	{
		mRend = mTrans.Find("_Tech").renderer;
		mMat = mRend.material;
	}

	/// <summary>
	/// laserScale and lScale both start as the beam's local scale; Vector3 is a struct, so they are
	/// separate copies that can change independently.
	/// </summary>
	private void InitLaser()
	{
		laserBeam = mTrans.Find("Beam");
		laserScale = laserBeam.localScale;

		lScale = laserScale;

	}

	/// <summary>
	/// Deactivates the ripple object and both splash children, so the ripple stays hidden until
	/// other code activates it.
	/// </summary>
	private void InitRipple()
	{
		ripple1 = mTrans.Find("1stSplash").gameObject;
		ripple2 = mTrans.Find("2ndSplash").gameObject;

		go.active = false;
		ripple1.active = false;
		ripple2.active = false;
	}

	/// <summary>
	/// Caches the animation on the swim/jump model and the jaw tip found by a fixed bone path; if
	/// any bone on that path is renamed, Find returns null and gatorMouth stays null.
	/// </summary>
	private void InitGator()
	{
		gatorAnim = mTrans.Find("LavaGator_Swim_Jump").GetComponent<Animation>();
		gatorMouth = mTrans.Find ("LavaGator_Swim_Jump/WORLD_CNTRL/CNTRL_Spine01/SPINE01/CNTRL_Spine002/SPINE02/CNTRL_HEAD/JAWbase/JAW/NUBJaw");

	}

	/// <summary>
	/// Caches the trip vine and run colliders and hides both renderers, so the plant starts
	/// invisible while its colliders are left as they are.
	/// </summary>
	private void InitPlant()
	{
		vineCol = mTrans.Find("JungleTripVine").GetComponent<Collider>();
		tripRunCol = mTrans.Find("TripRun").GetComponent<Collider>();
		plantRend = mTrans.Find("JungleTripVine/Rootbone01").GetComponent<Renderer>();
		vineRend = mTrans.Find ("WorldCNTRL/ROOT").GetComponent<Renderer>();

		plantRend.enabled = false;
		vineRend.enabled = false;
	}

	/// <summary>
	/// Collects the four colliders of the swinging vine from root to tip, each link nested under
	/// the previous one.
	/// </summary>
	private void InitVine()
	{
		colliders = new Collider[4];

		colliders[0] = mTrans.Find("Vineroot").GetComponent<Collider>();
		colliders[1] = mTrans.Find("Vineroot/Vineswing01/Torus003").GetComponent<Collider>();
		colliders[2] = mTrans.Find("Vineroot/Vineswing01/Torus003/Vineswing02/Torus002").GetComponent<Collider>();
		colliders[3] = mTrans.Find("Vineroot/Vineswing01/Torus003/Vineswing02/Torus002/Vineswing03/Torus001").GetComponent<Collider>();
	}

	/// <summary>
	/// Caches the materials of the LAVA and LAVA02 children.
	/// </summary>
	private void InitLava()
	{
		lava1 = mTrans.Find("LAVA").gameObject.renderer.material;
		lava2 = mTrans.Find("LAVA02").gameObject.renderer.material;
	}

	/// <summary>
	/// Needs at least ten children, since GetChild throws for an index past the last child. Each
	/// chunk gets its start position, a random tilt in x and z between -10 and 10 with y at 0, and
	/// a random range per axis between 10 and 30. chunkRotQ is overwritten on each pass, so it ends
	/// up holding the tenth child's local rotation.
	/// </summary>
	private void InitChunks()
	{
		chunks = new Transform[10];
		chunkPos = new Vector3[10];
		// The same fixed angle set is used for every chunk.
		chunkRot = new Vector3(300, 270, 180);

		rangeArray = new Vector3[10];
		rndRot = new Vector3[10];

		for (i = 0; i < 10; i++)
		{
			chunks[i] = mTrans.GetChild(i);
			chunkPos[i] = chunks[i].localPosition;
			chunkRotQ = chunks[i].localRotation;
			rndRot[i] = new Vector3(Random.Range(-10F, 10F), 0, Random.Range(-10F, 10F));
			rangeArray[i] = new Vector3(Random.Range(10F, 30F), Random.Range(10F, 30F), Random.Range(10F, 30F));
		}
	}

    /// <summary>
    /// Leaves starts deactivated, and hasParticles records that this object has it.
    /// </summary>
    private void InitLeaves()
    {
        pTrans = mTrans.Find("Leaves");
        leaves = pTrans.GetComponent<ParticleSystem>();
        hasParticles = true;
        pTrans.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Caches five chicken poses; each has a body, two feet and a head renderer plus an Animation,
    /// and the fly pose adds both wings. The run pose's body renderer comes from its ChickenBody001
    /// child rather than the pose itself. Every child name must match exactly, or the lookup
    /// returns null and the access on it fails.
    /// </summary>
    private void InitChicken()
    {
        cIdle1 = mTrans.FindChild("ChickenIdle1");
        cIdle2 = mTrans.FindChild("ChickenIdle2");
        cWalk = mTrans.FindChild("ChickenWalk");
        cRun = mTrans.FindChild("ChickenRun");
        cFly = mTrans.FindChild("ChickFly");

        
        cIdle1Rend = cIdle1.renderer;
        cIdle1Anim = cIdle1.gameObject.GetComponent<Animation>();
        cIdle1RendL = cIdle1.FindChild("ChickenFootL").renderer;
        cIdle1RendR = cIdle1.FindChild("ChickenFootR").renderer;
        cIdle1RendH = cIdle1.FindChild("ChickenHead").renderer;

        cIdle2Rend = cIdle2.renderer;
        cIdle2Anim = cIdle2.gameObject.GetComponent<Animation>();
        cIdle2RendL = cIdle2.FindChild("ChickenFootL003").renderer;
        cIdle2RendR = cIdle2.FindChild("ChickenFootR003").renderer;
        cIdle2RendH = cIdle2.FindChild("ChickenHead003").renderer;

        cRunRend = cRun.FindChild("ChickenBody001").renderer;
        cRunAnim = cRun.gameObject.GetComponent<Animation>();
        cRunRendL = cRun.FindChild("ChickenFootL001").renderer;
        cRunRendR = cRun.FindChild("ChickenFootR001").renderer;
        cRunRendH = cRun.FindChild("ChickenHead001").renderer;

        cWalkRend = cWalk.renderer;
        cWalkAnim = cWalk.gameObject.GetComponent<Animation>();
        cWalkRendL = cWalk.FindChild("ChickenFootL002").renderer;
        cWalkRendR = cWalk.FindChild("ChickenFootR002").renderer;
        cWalkRendH = cWalk.FindChild("ChickenHead002").renderer;

        cFlyRend = cFly.renderer;
        cFlyAnim = cFly.gameObject.GetComponent<Animation>();
        cFlyRendL = cFly.FindChild("ChickenFootL004").renderer;
        cFlyRendR = cFly.FindChild("ChickenFootR004").renderer;
        cFlyRendH = cFly.FindChild("ChickenHead004").renderer;
        cFlyRendWL = cFly.FindChild("Wing_L").renderer;
        cFlyRendWR = cFly.FindChild("Wing_R").renderer;
    }

	/// <summary>
	/// Replaces mAnim with the Animation of the first child, so that child must have one.
	/// </summary>
	public void InitMechFence()
	{
		mAnim = mTrans.GetChild(0).gameObject.GetComponent<Animation>();
	}

	/// <summary>
	/// Records every direct child's local position, rotation and a random range of 10 to 30 per
	/// axis, keeping the three arrays index-aligned in child order. Each child is frozen in place:
	/// gravity off, collider disabled, and a tomb chunk's Dust1 effect hidden.
	/// </summary>
	public void InitDebris()
	{
		posList = new List<Vector3>();
		rotList = new List<Quaternion>();
		rangeList = new List<Vector3>();

		foreach (Transform child in mTrans)
		{
			Vector3 rng = new Vector3(Random.Range(10F, 30F), Random.Range(10F, 30F), Random.Range(10F, 30F));
			rangeList.Add(rng);
			posList.Add(child.localPosition);
			rotList.Add(child.localRotation);

			if (child.name == "TombChunk")
			{
				child.FindChild("Dust1").gameObject.SetActiveRecursively(false);
			}

			if (child.rigidbody)
			{
				child.rigidbody.useGravity = false;
			}

			if (child.collider)
			{
				child.collider.enabled = false;
			}

			index++;
		}

		// Each array is sized to exactly the number of children visited.
		posArray = new Vector3[posList.Count];
		posList.CopyTo(posArray);
		posList = null;

		rotArray = new Quaternion[rotList.Count];
		rotList.CopyTo(rotArray);
		rotList = null;

		rangeArray = new Vector3[rangeList.Count];
		rangeList.CopyTo(rangeArray);
		rangeList = null;
	}

	/// <summary>
	/// Children must be named 0 to 15; each name is parsed and stored in the slot with that number.
	/// int.Parse throws FormatException on a non-numeric name, and numbers outside 0 to 15 match no
	/// slot and are skipped. Example: a child named 7 fills posArray[7] and rotArray[7].
	/// </summary>
	public void InitCluster()
	{
		posArray = new Vector3[16];
		rotArray = new Quaternion[16];

		foreach (Transform child in mTrans)
		{
			for (index = 0; index < 16; index++)
			{
				if (int.Parse(child.name) == index)
				{
					posArray[index] = child.localPosition;
					rotArray[index] = child.localRotation;

					// A child with a rigidbody is made weightless and its collider becomes a
					// trigger, so such a child must also have a collider.
					if (child.rigidbody)
					{
						child.rigidbody.useGravity = false;
						child.collider.isTrigger = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Children are named 1 to 11 and stored one slot lower, so child 1 lands in slot 0 and child
	/// 11 in slot 10; a missing name makes Find return null and the access fails.
	/// </summary>
	public void InitDrift()
	{
		posArray = new Vector3[11];
		rotArray = new Quaternion[11];

		for (index = 0; index < 11; index++)
		{
			posArray[index] = mTrans.Find((index + 1).ToString()).localPosition;
			rotArray[index] = mTrans.Find((index + 1).ToString()).localRotation;
		}

	}

	/// <summary>
	/// Per-frame hook with an empty body; override it to give an object its update logic.
	/// </summary>
	public virtual void ProcessInUpdate()
	{

	}

	public static void ProcessAllInUpdate()
	{

	}
	

  
}
