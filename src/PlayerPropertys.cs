/*
 * Tuning and shop data for one player, stored as an asset. Movement values are plain fields with
 * get and set, and nothing here saves them. The purchase state is the one value kept in
 * PlayerPrefs, under a key built from title. Flags such as doubleScore and secondLife, plus price,
 * title and description, describe what the item grants and costs.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerPropertys : ScriptableObject {

    [SerializeField]
    float _animVelocity = 10;
    [SerializeField]
    float _velocityY = 20;
    [SerializeField]
    float _linearDrug = 6;
    [SerializeField]
    float _secondaryVelocity = 20;
    [SerializeField]
    float _secondaryVelocityRatio = 0.1f;
    [SerializeField]
    float _secondaryLinearDrag = 12;
    [SerializeField]
    float _secondaryDelay = 0.1f;
    [SerializeField]
    bool _purchazed = false;
    [SerializeField]
    int _price = 1000;

    public Material defaultMAterial;
    public Material saturateMaterial;

    public AnimationCurve animationCurve;
    public AnimationCurve secondaryVelocityCurv;

    public float fakeAnimatinOffset;
    public float fakeVelocity;
    public Vector3 initialCenter;

    public bool purchazed {
        // A saved 1 means purchased and any other saved int means not purchased. Without a saved
        // key, the serialized default is used. For a title "Bird", the key is "Birdpurchased".
        // Assets sharing a title share this state.
        get { return PlayerPrefs.HasKey(title + "purchased") ? (PlayerPrefs.GetInt(title + "purchased") == 1 ? true : false) : _purchazed; }
        set { 
            _purchazed = value;
            // The setter writes both the field and the saved key, so the saved value wins on later
            // reads.
            PlayerPrefs.SetInt(title + "purchased" ,value ? 1 : 0);
        }
    }

    public bool doubleScore;
    public bool doubleCoins;
    public bool infiniteEnergy;
    public bool multiplePhoo;
    public bool secondLife;
    public bool phooOnHover;

    public string title;
    [TextArea]
    public string description;

    public int price {
        get { return _price; }
        set { _price = value; }
    }

    public float animVelocity {
        get { return _animVelocity; }
        set { _animVelocity = value; }
    }
    
    public float velocityY {
        get { return _velocityY; }
        set { _velocityY = value; }
    }

    public float linearDrug {
        get { return _linearDrug; }
        set { _linearDrug = value; }
    }
    public float secondaryVelocity {
        get { return _secondaryVelocity; }
        set { _secondaryVelocity = value; }
    }

    public float secondaryVelocityRatio {
        get { return _secondaryVelocityRatio; }
        set { _secondaryVelocityRatio = value; }
    }

    public float secondaryLinearDrag {
        get { return _secondaryLinearDrag; }
        set { _secondaryLinearDrag = value; }
    }

    public float secondaryDelay {
        get { return _secondaryDelay; }
        set { _secondaryDelay = value; }
    }
}
