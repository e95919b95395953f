/*
 * Drives a player that carries a trash item and mirrors itself each time it leaves the screen.
 * While its Rigidbody2D is kinematic, FixedUpdate sets the vertical velocity from a curve, and
 * Update turns that speed into the animator's vSpeed and a body tilt. A mouse click hands the held
 * item to physics through FireTrash. OnBecameInvisible then loads a new item, flips the sprite,
 * reports a fired item to DalyChalangeController, and hides the parent once totalShoots equals
 * numberOfShoot.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource),typeof(Animator))]
[RequireComponent(typeof(Rigidbody2D))]
public class DalyChalangePlayer : MonoBehaviour {

    AudioSource audioSource;
    public Animator ayeAnimator;
    public PlayerPropertys playerPropertys;
    public Transform trashHolder;
    public GameObject[] trash;
    GameObject currentTrash;
    Animator anim;
    Rigidbody2D rig;
    bool trashFired;
    public static DalyChalangePlayer Instance;
    public float scaleX = 1;
    private float velY = 16;

    void Awake()
    {
        rig = GetComponent<Rigidbody2D>();
        // Drag comes from the shared tuning asset, so playerPropertys must be assigned before
        // Awake runs.
        rig.drag = playerPropertys.linearDrug;
        anim = GetComponent<Animator>();
        Instance = this;
    }

    public void FireTrash() {
        if (currentTrash) {
            currentTrash.GetComponent<Rigidbody2D>().isKinematic = false;
            currentTrash.transform.SetParent(null);
            // Once unparented, localScale is world scale, so copying the parent's lossyScale keeps
            // the item at the size it had while held.
            currentTrash.transform.localScale = transform.parent.lossyScale;
            audioSource.Play();
            trashFired = true;

        }
        // This is cleared even when nothing was held, so further clicks do nothing until SetTrash
        // gives a new item.
        currentTrash = null;
    }

    public void SetTrash(int item) {
        if (currentTrash != null)
            GameObject.Destroy(currentTrash);
        currentTrash = GameObject.Instantiate(trash[item]);
        currentTrash.transform.SetParent(trashHolder,false);
        currentTrash.transform.localPosition = Vector3.zero;
    }
    void OnBecameInvisible() {
        // Integer Random.Range excludes the upper bound, so only trash prefabs 0 to 2 are picked
        // here and in Start.
        SetTrash(Random.Range(0, 3));
        scaleX = -scaleX;
        this.transform.localScale = new Vector3(scaleX, 1);
        // trashFired is reset at the end of this method, so at most one shot is reported per
        // off-screen pass.
        if (trashFired) DalyChalangeController.Instance.ShootTrash();
        if(DalyChalangeController.Instance.totalShoots == DalyChalangeController.Instance.numberOfShoot)
            this.transform.parent.gameObject.SetActive(false);
        trashFired = false;
    }

    // Use this for initialization
    void Start ()
    {
        // The audio source is fetched here rather than in Awake, so FireTrash and PlayShitSound
        // need Start to have run first.
        audioSource = GetComponent<AudioSource>();
        StartCoroutine("Blink");
        SetTrash(Random.Range(0, 3));
        this.transform.localScale = new Vector3(scaleX, 1);
    }

    IEnumerator Blink()
    {
        while (Application.isPlaying)
        {
            if (Random.Range(0, 2) == 1)
            {
                ayeAnimator.SetTrigger("DoubleBlink");
            }
            else
            {
                ayeAnimator.SetTrigger("Blink");
            }
            yield return new WaitForSeconds(Random.Range(3f,10f));
        }
    }

    public void FixedUpdate()
    {
        if (rig.isKinematic)
            rig.velocity = new Vector2(rig.velocity.x, playerPropertys.animationCurve.Evaluate(Time.time * 1.5f) * playerPropertys.animVelocity * 3); 
    }

    public void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            FireTrash();
        }
        if(rig.isKinematic)
        velY = rig.velocity.y * 2;

        anim.SetFloat("vSpeed", velY);
        if (velY > 0)
        {
            // Multiplying by the x scale mirrors the tilt with the facing. Falling tilts twice as
            // steeply: velY −5 at scale 1 gives −10°.
            this.transform.localEulerAngles = new Vector3(0, 0, velY * 1 * this.transform.localScale.x);
        }
        else
        {
            this.transform.localEulerAngles = new Vector3(0, 0, velY * 2 * this.transform.localScale.x); 
        }
    }

    public void PlayShitSound()
    {
        // The pitch is never reset, so the next FireTrash sound also plays at this random pitch.
        audioSource.pitch = Random.Range(0.7f, 1.4f);
        audioSource.Play();
    }
}
