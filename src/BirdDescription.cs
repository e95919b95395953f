/*
 * Exposes a bird's price, title and description as string properties that read and write three UI
 * Text fields, plus Show and Hide that switch the whole object on or off.
 */
using UnityEngine;
using UnityEngine.UI;


public class BirdDescription : MonoBehaviour {

    public Text priceField;
    public Text nameField;
    public Text descriptionField;
    
    /// <summary>
    /// Each of the three properties tolerates an unassigned Text field: the getter then returns an
    /// empty string and the setter drops the value, so nothing throws.
    /// </summary>
    public string price {
        get
        {
            return priceField != null ? priceField.text : string.Empty;
        }
        set
        {
            if (priceField != null)
            {
                priceField.text = value;    
            }                        
        }
    }

    public string title
    {
        get
        {
            return nameField != null ? nameField.text : string.Empty;
        }
        set
        {
            if (nameField != null)
            {
                nameField.text = value;
            }
        }
    }

    public string description
    {
        get
        {
            return descriptionField != null ? descriptionField.text : string.Empty;
        }
        set
        {
            if (descriptionField != null)
            {
                descriptionField.text = value;
            }
        }
    }

	public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start ()
    {
	}
}
