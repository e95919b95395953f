/*
 * Drives the player bird with Rigidbody2D physics and mouse input. While kinematic it bobs on an
 * animation curve; a click makes it dynamic, sets an upward velocity, costs energy and calls Phoo,
 * which drops pooled ShitManager objects. Holding the button then either extends the climb or,
 * when falling, raises drag to hover while spending energy at an interval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(Animator))]
public class Player : MonoBehaviour {

    public Transform shitSpawn;
    int energyLevel;
    public EnergyScript energyBar;
    public float fillUpValue;
    public float secondaryPhooSpeed = 1f;
    float secondaryPhooCount;
    AudioSource audioSource;
    /// <summary>
    /// Input to secondaryVelocityCurv: reset to 1 on each click and lowered by
    /// secondaryVelocityRatio each held physics step while rising, so the extra lift follows the
    /// curve down.
    /// </summary>
    float curveValue = 1f;
    public Animator ayeAnimator;
    public SpriteRenderer ayeRenderer;
    public ParticleSystem killParticles;
    public ParticleSystem phooParticles;
    public PlayerPropertys playerPropertys;

    #region [Gatter Setter]

    /// <summary>
    /// Grows by deltaTime times 60 each physics step and is zeroed on click; holding the button
    /// only acts once it exceeds secondaryDelay.
    /// </summary>
    float secondaryDelayCount;
    SpriteRenderer birdRenderer;
    float _fade;
    public float fade
    {
        get {
            return _fade;
        }
        // Applies the same alpha to ayeRenderer and the bird's own SpriteRenderer, forcing both
        // colours to white.
        set {
            _fade = value;
            ayeRenderer.color = new Color(1, 1, 1, value);
            birdRenderer.color = new Color(1,1,1, value);
        }
    }

    #endregion

    float velY = 16;
    bool sky;
    float tmpVel;
    int phooCount = 1;
    Animator anim;
    Rigidbody2D rig;
    public static Player Instance;
    ShitManager shitManager;
    bool infiniteEnergy;

    #region [GameManger action]

    bool paused;
    void PlayerPaused()
    {
        paused = true;
    }
    void PlayerResumed()
    {
        paused = false;
    }

    #endregion


    #region [MonoBehaviour]

    void OnDisable()
    {
        GameManager.OnGamePaused -= PlayerPaused;
        GameManager.OnGameResumed -= PlayerResumed;
    }

    void OnEnable()
    {
        GameManager.OnGamePaused += PlayerPaused;
        GameManager.OnGameResumed += PlayerResumed;
        if (playerPropertys.multiplePhoo) {
            phooCount = 2;
        } else {
            phooCount = 1;
        }

        // Starting at the threshold means the first hover step does not drop; the count passes it
        // one step later.
        secondaryPhooCount = secondaryPhooSpeed;
        StartCoroutine("Blink");
        // anim is assigned in Awake, which Unity runs before OnEnable, so this call relies on that
        // order.
        anim.SetFloat("vSpeed", playerPropertys.fakeVelocity);
    }

    void Awake()
    {
        birdRenderer = GetComponent<SpriteRenderer>();
        rig = GetComponent<Rigidbody2D>();
        rig.drag = playerPropertys.linearDrug;
        anim = GetComponent<Animator>();
        Instance =  this; 
    }
    void Start()
    {
        shitManager = ShitManager.Instance;
        audioSource = GetComponent<AudioSource>();
        energyLevel = 100;
        if (energyBar != null)
        {
            energyBar.slider.value = energyLevel;
            energyBar.InfiniteSetActive(playerPropertys.infiniteEnergy);
        }
        paused = GameManager.paused;
        infiniteEnergy = playerPropertys.infiniteEnergy;
    }
    IEnumerator Blink()
    {
        while (Application.isPlaying) {
            // Integer Random.Range excludes its upper bound, so this is a 50/50 choice of blink;
            // the wait between blinks is 3 to 10 seconds.
            if (Random.Range(0, 2) == 1) 
            {
                ayeAnimator.SetTrigger("DoubleBlink");
            }else
            {
                ayeAnimator.SetTrigger("Blink");
            }

            yield return new WaitForSeconds(Random.Range(3f, 10f));
        }
    }

    public void FixedUpdate()
    {
        if (rig.isKinematic)
        {
            
            tmpVel = this.transform.position.y;
            // While kinematic the bird bobs around initialCenter.y on animationCurve, sampled at
            // 1.5 times game time plus an offset and scaled by animVelocity.
            this.transform.localPosition = new Vector2(this.transform.localPosition.x, playerPropertys.initialCenter.y + playerPropertys.animationCurve.Evaluate(Time.time * 1.5f + playerPropertys.fakeAnimatinOffset) * playerPropertys.animVelocity);
        }

		if (paused || sky)
			return;

		if (Input.GetMouseButton(0) && secondaryDelayCount > playerPropertys.secondaryDelay)
		{
			if (rig.velocity.y > 0)
			{
				rig.drag = playerPropertys.linearDrug;
				rig.velocity += Vector2.up * playerPropertys.secondaryVelocityCurv.Evaluate(curveValue) * playerPropertys.secondaryVelocity;
				curveValue -= playerPropertys.secondaryVelocityRatio;

			}
			else if (rig.velocity.y <= 0)
			{
                if (energyBar.slider.value > 0 && playerPropertys.phooOnHover)
                {
                    if (secondaryPhooCount > secondaryPhooSpeed)
                    {
                        secondaryPhooCount = 0;
                        if (!infiniteEnergy) {
                            energyBar.slider.value = Mathf.Max(0, energyBar.slider.value - 1);    
                        }
                        

                        Phoo();
                    }
                    secondaryPhooCount += Time.deltaTime;
                }
                
				// Falling while held switches to secondaryLinearDrag so the bird sinks slowly;
				// releasing the button restores linearDrug in LateUpdate.
				rig.drag = playerPropertys.secondaryLinearDrag;
			}
		}
        secondaryDelayCount += Time.deltaTime * 60f;
    }
    public void LateUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Click();
        }
        if (Input.GetMouseButtonUp(0))
        {
            rig.drag = playerPropertys.linearDrug;
        }
    }

    public void Update()
    {
        if (rig.isKinematic)
        {
            if (this.transform.position.y - tmpVel != 0)
                velY = (this.transform.position.y - tmpVel) * 50f;
            this.playerPropertys.fakeVelocity = velY;
        }
        else
        {
            velY = rig.velocity.y;
        }
        anim.SetFloat("vSpeed", velY);
        
        if (velY > 0)
        {
            // Tilt is velY degrees when rising and twice that when falling: velY 5 gives 5
            // degrees, velY -10 gives -20.
            transform.localEulerAngles = new Vector3(0, 0, velY * 1f);
        }
        else {
            transform.localEulerAngles = new Vector3(0, 0, velY * 2f);
        }
    }
	public void Click()
	{


		if (paused || sky)
			return;


		if (rig.isKinematic)
		{
			rig.isKinematic = false;
		}
		curveValue = 1f;
		secondaryDelayCount = 0f;
		// A click replaces vertical velocity instead of adding to it, so the jump does not depend
		// on the speed before it.
		rig.velocity = new Vector2(rig.velocity.x, playerPropertys.velocityY);

        if (!infiniteEnergy)
        {
            // A click costs 3 energy; Phoo runs only if some remains after that.
            energyBar.slider.value = Mathf.Max(0, energyBar.slider.value - 3);    
        }
		if (energyBar.slider.value > 0)
		{
			Phoo();
		}

	}

	#endregion

	#region [Another methods]

	void Phoo()
	{
        PlayShitSound();


        for (int i = 0; i < phooCount; i++) {
            // The pool returns the first inactive object, so activating each one before the next
            // iteration keeps the drops distinct. rate is 1 - 2i: 1 for the first and -1 for the
            // second, which reverses its horizontal motion in ShitScript.
            GameObject shit = shitManager.shit;
            shit.SetActive(true);
            shit.transform.position = shitSpawn.position;
            shit.GetComponent<ShitScript>().rate = 1 - i * 2;
        }
	}

	#endregion

	#region [Collision]

    void OnTriggerEnter2D(Collider2D other)
	{
        if (paused)
            return;
		if (other.gameObject.tag == "Sky") 
			sky = true;

        if (other.gameObject.tag == "Energy" && !infiniteEnergy)
		{
            energyBar.FillUp(fillUpValue);
            other.gameObject.SetActive(false);

		}

		if (other.gameObject.tag == "Obstacle" || other.gameObject.tag == "Ground" || other.gameObject.tag == "Ground")
		{			
			rig.velocity = new Vector2(-15f, 15f);
            if (killParticles) {
                killParticles.Emit(10);
            }

			GameManager.PlayerDeadEvent();

		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "Sky") 
			sky = false;
	}

	#endregion

	#region [Public methods]

    // Sound
    public void PlayShitSound()
    {
        audioSource.pitch = Random.Range(0.7f, 1.4f);
        audioSource.Play();
    }
    public void resetPlayer() {
        
        rig.isKinematic = true;
        transform.rotation = Quaternion.identity;
        transform.position = Vector3.zero;
    }
    #endregion

    void OnBecameInvisible()
    {
        // Leaving the screen freezes physics and deactivates the bird, which unsubscribes its
        // pause handlers in OnDisable.
        rig.isKinematic = true;
        this.gameObject.SetActive(false);
    }
}
