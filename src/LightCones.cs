/*
 * Brightens a cone's _echoRGBA material color from black toward white as the current player's x
 * nears this object's x. LightConeTrigger enables it and sets currentPlayer, and enabling or
 * disabling resets the color to black.
 */
using UnityEngine;

public class LightCones : MonoBehaviour 
{
    public Color coneColor;
    
    float rgbVal;
    float threshold = 225.0f;
    
    Material coneMat;
    
    float distance;
    
    /// <summary>
    /// Static, so every LightCones shares them; Start resets both to false.
    /// </summary>
    public static bool forcePlayed = false;
    public static bool playRevForce = false;
    public Transform currentPlayer;
    public ParticleSystem revForce;
    
    void OnEnable()
    {
        distance = 0.0f;
        rgbVal = 0.0f;
        
        coneColor = new Color(0,0,0);
        
        coneMat.SetColor("_echoRGBA",coneColor);
    }
    
    void OnDisable()
    {
        distance = 0.0f;
        rgbVal = 0.0f;
        
        coneColor = new Color(0,0,0);
        
        coneMat.SetColor("_echoRGBA",coneColor);
    }
    
    public void Awake()
    {
        distance = 0.0f;
        rgbVal = 0.0f;
        
        coneColor = new Color(0,0,0);
        
        // Awake runs before OnEnable, so the material already exists when OnEnable first sets the
        // color.
        coneMat = transform.renderer.material;
        coneMat.SetColor("_echoRGBA",coneColor);
    }
    
	// Use this for initialization
	public void Start () 
    {
        distance = 0.0f;
        rgbVal = 0.0f;
        
        coneColor = new Color(0,0,0);
        
        playRevForce = false;
        forcePlayed = false;
        
        coneMat = transform.renderer.material;
	}
	
	// Update is called once per frame
	void Update () 
    {
        distance = transform.position.x - currentPlayer.position.x;
        
        // Brightness falls linearly with horizontal distance: an |dx| of 90 gives (225-90)/225 =
        // 0.6, 0 gives 1, and 225 or more is clamped to 0 below.
        rgbVal = ((threshold - Mathf.Abs(distance)) / threshold);
        
        if (rgbVal < 0)
        {
            rgbVal = 0.0f;
        }
        
        coneColor.r = rgbVal;
        coneColor.g = rgbVal;
        coneColor.b = rgbVal;
        
        coneMat.SetColor("_echoRGBA",coneColor);
	}
}
