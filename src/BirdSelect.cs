/*
 * Holds the bird carousel's state: the birds array, the chosen index with its two wrap-around
 * neighbours, and the slot positions AnimateBirdSelect reads. selectBird applies a choice: it
 * shows only the chosen bird at center, copies its perks into GameManager's static flags, saves
 * the index to GameSettings and fills either the price panel or the info panel. Swipes, both step
 * methods and a purchase all end by calling it. The static Instance points at the last instance
 * woken.
 */
using UnityEngine;

public class BirdSelect : MonoBehaviour
    {
        public Vector3 centerPosition;
        public Vector3 leftPosition;
        public Vector3 rightPosition;
        public Vector3 leftBorder;
        public Vector3 rightBorder;
        public BirdDescription description;	
        public BirdDescription description2;	
        public TextWithScoreAnimation coinField;	
        public GameObject buyBirdMenu;
        public GameObject notEnoughCoinsMenu;
        public Player [] birds;
        public Player currentBird;
        public Player leftBird;
        public Player rightBird;
        public int current;
        public float slideTrashold = 10; //Pixel
        private float slideDistance;
        private float slideInterval;

        public static BirdSelect Instance;

        void Awake () 
        {
            Instance = this;
            current = GameSettings.currentBird;
            selectBird(current, true);
        }

        void Start ()
        {
        }

        /// <summary>
        /// Wraps around and leaves the field current untouched, because the parameter shadows it.
        /// With 4 birds, index 0 going left gives 3, and index 3 going right gives 0.
        /// </summary>
        public Player GetBird(int current, bool left)
        {
            if (!left)
            {
                if (current < birds.Length - 1)
                {
                    current++;
                }
                else 
                {
                    current = 0;
                }
            }
            else 
            {
                if (current > 0) 
                {
                    current--;
                }
                else
                {
                    current = birds.Length - 1;
                }
            }

            return birds[current];
        }

        /// <summary>
        /// Animates the coin counter from the balance down to balance minus price, then deducts the
        /// price, marks the bird purchased and reselects it so the info panel replaces the price
        /// panel. It does not check the balance itself; BuyBird opens this confirm popup only when
        /// totalCoins covers the price.
        /// </summary>
        public void GetABird ()
        {
            coinField.text = GameSettings.totalCoins.ToString();
            coinField.NumbersWithAnimation(GameSettings.totalCoins, GameSettings.totalCoins - currentBird.playerPropertys.price);
            GameSettings.totalCoins -= currentBird.playerPropertys.price;
            currentBird.playerPropertys.purchazed = true;
            selectBird(current, true);
        }

        public void BuyBird ()
        {
            if (GameSettings.totalCoins >= currentBird.playerPropertys.price)
            {
                buyBirdMenu.GetComponent<PopapAnimatorController>().Show();
            }
            else 
            {
                notEnoughCoinsMenu.GetComponent<PopapAnimatorController>().Show();
            }
        }

        /// <summary>
        /// Advances to the next index, which is the bird GetBird returns for left=false and stores
        /// as rightBird.
        /// </summary>
        public void SelectLeftBird () 
        {
            if (current < birds.Length - 1)
            {
                current++;
            }
            else 
            {
                current = 0;
            }
            selectBird(current, true);
        }

        public void SelectRightBird () 
        {
            if (current > 0) 
            {
                current--;
            }
            else
            {
                current = birds.Length - 1;
            }
            selectBird(current, true);
        }

        public void SelectCurrentBird(bool resetContinue = false)
        {
            selectBird(current, resetContinue);
        }

        /// <summary>
        /// The index must lie inside birds. Every bird is deactivated first, so afterwards only the
        /// chosen one is active and its neighbours stay hidden until AnimateBirdSelect reactivates
        /// them.
        /// </summary>
        void selectBird (int index, bool resetContinue = false)
        {
            for (int i = 0; i < birds.Length; i++)
            {
                birds[i].gameObject.SetActive(false);
            }

            currentBird = birds[index];
            leftBird = GetBird(index, true);
            rightBird = GetBird(index, false);
		
            // The continue flag is set only when the bird has a second life and the caller asks
            // for it. SelectCurrentBird's default of false clears it.
            if (currentBird.playerPropertys.secondLife && resetContinue)
            {
                GameManager.contunueWithScore = true;
            }
            else 
            {
                GameManager.contunueWithScore = false;
            }

            GameManager.temporaryDoubleScore = currentBird.playerPropertys.doubleScore;
            GameManager.temporaryInfiniteEnergy = currentBird.playerPropertys.infiniteEnergy;
            GameManager.doubleCoins = currentBird.playerPropertys.doubleCoins;

            GameObject cloneBird = currentBird.transform.gameObject;
            cloneBird.transform.position = centerPosition;
            cloneBird.transform.rotation = Quaternion.identity;
            cloneBird.SetActive(true);
            GameSettings.currentBird = index;

            if (currentBird.playerPropertys.purchazed)
            {
                description.Hide();
                description2.Show();
                description2.title = currentBird.playerPropertys.title;
                description2.description = currentBird.playerPropertys.description;
            }
            else 
            {
                description2.Hide();
                description.Show();
                // Group separators follow the current culture, so 1500 shows as 1,500 in an
                // English culture.
                description.price = currentBird.playerPropertys.price.ToString("###,###,###,###");
                description.title = currentBird.playerPropertys.title;
                description.description = currentBird.playerPropertys.description;
            }
        }

        public void OnPointerDown ()
        {
            slideDistance = Input.mousePosition.x;
        }

        public void OnPointerUp ()
        {
            // A positive result means the pointer moved left. For example, pressing at x 300 and
            // releasing at x 250 gives 50, which with a threshold of 10 steps to the next index.
            slideDistance = slideDistance - Input.mousePosition.x;

            // A swipe past the threshold either way turns the carousel; a tap changes nothing.
            if (slideDistance <= -slideTrashold)
            {
                SelectRightBird();
            }
            else if (slideDistance >= slideTrashold)
            {
                SelectLeftBird();
            }

            Debug.Log("Slide Distance" + slideDistance);
        }
    }
