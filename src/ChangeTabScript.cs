/*
 * Runs a three-tab switcher for the power, store and freebies panels. Each click handler shows its
 * own panel and hides the other two. It also gives its own tab button the pressed sprite and
 * resets the other two buttons to their normal sprites. Every handler writes all three panels and
 * all three button images, so the result does not depend on which tab was open before.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class ChangeTabScript : MonoBehaviour {
    
    /// <summary>
    /// Tab buttons; each must carry an Image component, because the handlers change its sprite.
    /// </summary>
    public GameObject Power;
    public GameObject Store;
    public GameObject Freebies;
    public GameObject powerPanel;
    public GameObject storePanel;
    public GameObject freebiesPanel;
    /// <summary>
    /// Normal-state sprites, restored on the tabs that are not selected.
    /// </summary>
    public Sprite powerSprite;
    public Sprite storeSprite;
    public Sprite freebiesSprite;
    /// <summary>
    /// Pressed-state sprites, shown only on the tab just clicked.
    /// </summary>
    public Sprite powerPressedSprite;
    public Sprite storePressedSprite;
    public Sprite freebiesPressedSprite;

    public void OnclickPower()
    {
        powerPanel.SetActive(true);
        storePanel.SetActive(false);
        freebiesPanel.SetActive(false);
        Image powerImage = Power.GetComponent<Image>();
        powerImage.sprite = powerPressedSprite;
        Image storeImage = Store.GetComponent<Image>();
        storeImage.sprite = storeSprite;
        Image freebiesImage = Freebies.GetComponent<Image>();
        freebiesImage.sprite = freebiesSprite;
    }

    public void OnclickStore()
    {
        powerPanel.SetActive(false);
        storePanel.SetActive(true);
        freebiesPanel.SetActive(false);
        Image powerImage = Power.GetComponent<Image>();
        powerImage.sprite = powerSprite;
        Image storeImage = Store.GetComponent<Image>();
        storeImage.sprite = storePressedSprite;
        Image freebiesImage = Freebies.GetComponent<Image>();
        freebiesImage.sprite = freebiesSprite;
    }

    public void OnclickFreebies()
    {
        powerPanel.SetActive(false);
        storePanel.SetActive(false);
        freebiesPanel.SetActive(true);
        Image powerImage = Power.GetComponent<Image>();
        powerImage.sprite = powerSprite;
        Image storeImage = Store.GetComponent<Image>();
        storeImage.sprite = storeSprite;
        Image freebiesImage = Freebies.GetComponent<Image>();
        freebiesImage.sprite = freebiesPressedSprite;
    }
}
