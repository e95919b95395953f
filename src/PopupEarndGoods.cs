/*
 * Shows exactly one of the serialized earndGoods objects by index and hides the rest; an
 * out-of-range index throws.
 */
using UnityEngine;

public class PopupEarndGoods : MonoBehaviour
{

    [SerializeField]
    GameObject[] earndGoods;

	// Use this for initialization
	void Start ()
    {
	}

    public void SetEarndGoods(int index)
    {
        foreach (GameObject item in earndGoods)
            item.SetActive(false);
        earndGoods[index].SetActive(true);
    }
}
