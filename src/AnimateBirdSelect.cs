/*
 * Animates the three-bird carousel that BirdSelect lays out, moving its currentBird, leftBird and
 * rightBird between the slot positions it stores. SetBirds snaps the birds into their resting
 * slots. AnimateChange rebuilds the layout as it stood before a step, then starts AnimationCicle
 * to ease each bird into its new slot. BirdSelectAnimation hides the side birds and grows the
 * chosen one to unit scale. Both coroutines advance by Time.deltaTime, so they make no progress
 * while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;

    [RequireComponent(typeof(BirdSelect))]
    public class AnimateBirdSelect : MonoBehaviour 
    {
        /// <summary>
        /// Sibling component guaranteed by RequireComponent and cached in Awake. Every method moves
        /// the birds it currently points at, so BirdSelect must have chosen them before any
        /// animation call.
        /// </summary>
        BirdSelect birdSelector;
        /// <summary>
        /// Multiplied by Time.deltaTime, this gives the fraction of the remaining gap that
        /// AnimationCicle covers each frame. Values that push the product to 1 make each lerp land
        /// on its target in a single frame.
        /// </summary>
        public float animationSpeed;
        public float selectSpeed;
        public float scale;
        public float smallScale;
	
        void Awake ()
        {
            birdSelector = GetComponent<BirdSelect>();
        }
	
        void Start () 
        {
		
        }
	
        public void BirdSelectAnimation()
        {
            birdSelector.leftBird.gameObject.SetActive(false);
            birdSelector.rightBird.gameObject.SetActive(false);
            StartCoroutine(SelectCicle());
        }
	
        IEnumerator SelectCicle ()
        {
            // MoveTowards steps at most deltaTime*selectSpeed and lands exactly on the target, so
            // the exact equality test does end. For example, from 0.8 at selectSpeed 2 and 60 fps
            // the scale rises about 0.033 a frame and reaches 1 after six frames.
            while (birdSelector.currentBird.transform.localScale.x != 1.0)
            {
                birdSelector.currentBird.transform.localScale = Vector3.MoveTowards(birdSelector.currentBird.transform.localScale, Vector3.one, Time.deltaTime * selectSpeed);
                yield return null;
            }
        }
	
        /// <summary>
        /// Places the birds without animation: the current one centered at full scale with fade 1,
        /// and the side ones small, active and at fade 0.
        /// </summary>
        public void SetBirds ()
        {
            birdSelector.currentBird.transform.position = birdSelector.centerPosition;
            birdSelector.currentBird.transform.localScale = Vector3.one * scale;
            birdSelector.currentBird.fade = 1;
		
            birdSelector.leftBird.transform.position = birdSelector.leftPosition;
            birdSelector.leftBird.transform.localScale = Vector3.one * smallScale;
            birdSelector.leftBird.gameObject.SetActive(true);
            birdSelector.leftBird.fade = 0;
		
            birdSelector.rightBird.transform.position = birdSelector.rightPosition;
            birdSelector.rightBird.transform.localScale = Vector3.one * smallScale;
            birdSelector.rightBird.gameObject.SetActive(true);
            birdSelector.rightBird.fade = 0;
        }
	
        /// <summary>
        /// Sets up the first frame of a one-step turn. With left true, the current bird starts in
        /// the left slot and the right bird starts at center at full scale with fade 1. The left
        /// bird enters from leftBorder, and the else branch mirrors this with rightPosition and
        /// rightBorder. The turn looks continuous only if this layout matches what was on screen
        /// before BirdSelect changed its index.
        /// </summary>
        public void AnimateChange (bool left)
        {
            // BirdSelect deactivates every bird except the current one when it reselects, so the
            // side birds are switched back on here before being moved.
            birdSelector.leftBird.gameObject.SetActive(true);
            birdSelector.rightBird.gameObject.SetActive(true);
		
            if (left)
            {
                // Only x and z come from the slot, while y comes from each bird's own
                // initialCenter. AnimationCicle never changes y or z, so each bird keeps that
                // height for the whole turn.
                birdSelector.currentBird.transform.position = new Vector3 ( birdSelector.leftPosition.x, 
                                                                            birdSelector.currentBird.playerPropertys.initialCenter.y,
                                                                            birdSelector.leftPosition.z);
                birdSelector.currentBird.transform.localScale = Vector3.one * smallScale;
                birdSelector.currentBird.fade = 0;
			
                birdSelector.leftBird.transform.position = new Vector3 (    birdSelector.leftBorder.x, 
                                                                            birdSelector.leftBird.playerPropertys.initialCenter.y,
                                                                            birdSelector.leftBorder.z);
                birdSelector.leftBird.transform.localScale = Vector3.one * smallScale;
                birdSelector.leftBird.fade = 0;
			
                birdSelector.rightBird.transform.position = new Vector3 (   birdSelector.centerPosition.x, 
                                                                            birdSelector.rightBird.playerPropertys.initialCenter.y,
                                                                            birdSelector.centerPosition.z);
                birdSelector.rightBird.transform.localScale = Vector3.one * scale;
                birdSelector.rightBird.fade = 1;
            }
            else 
            {
                birdSelector.currentBird.transform.position = new Vector3 ( birdSelector.rightPosition.x, 
                                                                            birdSelector.currentBird.playerPropertys.initialCenter.y,
                                                                            birdSelector.rightPosition.z);
                birdSelector.currentBird.transform.localScale = Vector3.one * smallScale;
                birdSelector.currentBird.fade = 0;
			
                birdSelector.leftBird.transform.position = new Vector3 (    birdSelector.centerPosition.x, 
                                                                            birdSelector.leftBird.playerPropertys.initialCenter.y,
                                                                            birdSelector.centerPosition.z);
                birdSelector.leftBird.transform.localScale = Vector3.one * scale;
                birdSelector.leftBird.fade = 1;
			
                birdSelector.rightBird.transform.position = new Vector3 (   birdSelector.rightBorder.x, 
                                                                            birdSelector.rightBird.playerPropertys.initialCenter.y,
                                                                            birdSelector.rightBorder.z);
                birdSelector.rightBird.transform.localScale = Vector3.one * smallScale;
                birdSelector.rightBird.fade = 0;
            }
		
            StartCoroutine(AnimationCicle(left));
        }
	
        IEnumerator AnimationCicle (bool left)
        {
            // Only the current bird decides when the loop ends, measured in tenths. With
            // centerPosition.x at 0 the loop runs while round(|x|*10) > 0, that is, until |x|
            // drops below 0.05. Each frame closes the fraction deltaTime*animationSpeed of the
            // gap: speed 5 at 0.02 s gives 0.1, so x goes -3, -2.7, -2.43, converging
            // geometrically.
            while (Mathf.Round(Mathf.Abs(birdSelector.currentBird.transform.position.x) * 10) > Mathf.Round(birdSelector.centerPosition.x) * 10)
            {
                Vector3 currentVector = new Vector3(Mathf.Lerp(birdSelector.currentBird.transform.position.x, birdSelector.centerPosition.x, Time.deltaTime * animationSpeed), 
                                                    birdSelector.currentBird.transform.position.y, 
                                                    birdSelector.currentBird.transform.position.z);
                birdSelector.currentBird.transform.position =  currentVector;
                birdSelector.currentBird.transform.localScale = Vector3.Lerp(birdSelector.currentBird.transform.localScale, Vector3.one * scale, Time.deltaTime * animationSpeed);
                birdSelector.currentBird.fade = Mathf.Lerp(birdSelector.currentBird.fade, 1, Time.deltaTime * animationSpeed);
			
                currentVector = new Vector3(Mathf.Lerp(birdSelector.leftBird.transform.position.x, birdSelector.leftPosition.x, Time.deltaTime * animationSpeed), 
                                            birdSelector.leftBird.transform.position.y, 
                                            birdSelector.leftBird.transform.position.z);
                birdSelector.leftBird.transform.position = currentVector;
                birdSelector.leftBird.transform.localScale = Vector3.Lerp(birdSelector.leftBird.transform.localScale, Vector3.one * smallScale, Time.deltaTime * animationSpeed);
                birdSelector.leftBird.fade = Mathf.Lerp(birdSelector.leftBird.fade, 0, Time.deltaTime * animationSpeed);
			
                currentVector = new Vector3(Mathf.Lerp(birdSelector.rightBird.transform.position.x, birdSelector.rightPosition.x, Time.deltaTime * animationSpeed), 
                                            birdSelector.rightBird.transform.position.y, 
                                            birdSelector.rightBird.transform.position.z);
                birdSelector.rightBird.transform.position = currentVector;
                birdSelector.rightBird.transform.localScale = Vector3.Lerp(birdSelector.rightBird.transform.localScale, Vector3.one * smallScale, Time.deltaTime * animationSpeed);
                birdSelector.rightBird.fade = Mathf.Lerp(birdSelector.rightBird.fade, 0, Time.deltaTime * animationSpeed);
			
                yield return null;
            }
		
            // Once inside that tolerance, the current bird is snapped to exact center x, full
            // scale and fade 1. The side birds keep the eased values they reached on the last
            // frame.
            birdSelector.currentBird.transform.position = new Vector3 (birdSelector.centerPosition.x, 
                                                                        birdSelector.currentBird.transform.position.y,
                                                                        birdSelector.currentBird.transform.position.z);
            birdSelector.currentBird.transform.localScale = Vector3.one * scale;
            birdSelector.currentBird.fade = 1;
        }
	
        void Update () 
        {
		
        }
    }
