/*
 * Fills a purchase button with a description, a price text and an optional discount badge, and for
 * a sale also shows the old price. Init always hides the old price first. That is why InitSale
 * turns it back on only after calling Init, and a later plain Init on the same button hides it
 * again.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

public class PriceButton : MonoBehaviour
{
    [SerializeField]
    Text _descText;
    [SerializeField]
    Text _priceText;
    [SerializeField]
    Text _oldPriceText;
    [SerializeField]
    GameObject _discountObject;

    public void Init(string descText, string priceText, int discountPct = 0)
    {
        // The old price text and the discount badge are optional in the prefab.
        if(_oldPriceText != null)
        {
            _oldPriceText.gameObject.SetActive(false);
        }
        _descText.text = descText;
        _priceText.text = priceText;
        if(_discountObject != null)
        {
            // A zero discount hides the badge; a non-zero one shows it and sets "-20%" for 20.
            if(discountPct == 0)
            {
                _discountObject.SetActive(false);
            }
            else
            {
                _discountObject.SetActive(true);
                // The badge text is searched for among inactive children too, and it must exist.
                Text txt = _discountObject.GetComponentInChildren<Text>(true);
                txt.text = string.Format("-{0}%", discountPct);
            }
        }
    }

    public void InitSale(string descText, string priceText, string oldPrice, int discountPct = 0)
    {
        Init(descText, priceText, discountPct);
        if(_oldPriceText == null)
        {
            return;
        }
        _oldPriceText.gameObject.SetActive(true);
        _oldPriceText.text = oldPrice;
    }

}
