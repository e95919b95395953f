using UnityEngine;

public class DalyChalangePlanner : MonoBehaviour {

    public static int chalangeRewardMax = 10;

    public static bool hasPlayd
    {
        get
        {
            return PlayerPrefs.GetInt("chalangePlayd") == 1 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt("chalangePlayd", value ? 1 : 0);
        }
    }

    public static int chalangeCount
    {
        get
        {
            // A missing key counts as 1, so the score multiplier never starts at 0.
            return PlayerPrefs.HasKey("chalangeCount") ? PlayerPrefs.GetInt("chalangeCount") : 1;
        }
        set
        {
            PlayerPrefs.SetInt("chalangeCount",value);
        }
    }

    public static System.DateTime chalangeTime
    {
        get
        {
            // With no saved date this returns DateTime's default, which never equals today. The
            // string is written and parsed with the current culture.
            return PlayerPrefs.HasKey("chalangeTime") ? System.DateTime.Parse(PlayerPrefs.GetString("chalangeTime")) : new System.DateTime() ;
        }
        set
        {
            PlayerPrefs.SetString("chalangeTime", value.ToString());
        }
    }

    private void Start()
    {
        // On any day other than the last finished one, a played challenge raises the count, capped
        // at chalangeRewardMax, and clears the flag. Once a whole day passes unplayed, the streak
        // drops to 1.
        if(chalangeTime != System.DateTime.Now.Date)
        {
            if(hasPlayd)
            {
                
                if(chalangeCount < chalangeRewardMax)
                chalangeCount++;

                hasPlayd = false;
            }
            else if(chalangeTime < System.DateTime.Now.Date.AddDays(-1))
            {
                chalangeCount = 1;
            }

        }

       
    }

    private void Update()
    {
    }

}
