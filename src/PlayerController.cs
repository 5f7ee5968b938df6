/*
 * Handles the player's trigger zones. Entering a Travel zone stops movement input and asks
 * GameStart to show its travel panel. Staying in a shop or Action zone shows the matching button,
 * and leaving plays the shop button's exit animation before hiding it. ChestOpen runs a timed
 * sequence that calls GameStart's chest inventory and then closes the chest. The static ins field
 * is set in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Invector.CharacterController;

public class PlayerController : MonoBehaviour
{
    public static PlayerController ins;
    public GameObject btnSwordShop;
    public GameObject btnOutfitShop;
    public GameObject btnAction;
    public GameObject Chest;


    // Use this for initialization
    void Start()
    {
        ins = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        //  Go To Arena
        if (col.gameObject.tag == "Travel")
        {
            // Both input axes are turned off, so the player stops while the travel panel is up.
            GetComponent<vMeleeCombatInput>().horizontalInput.useInput = false;
            GetComponent<vMeleeCombatInput>().verticallInput.useInput = false;
            StartCoroutine(GameStart.ins.ShowPanel(GameStart.ins.TravelPanel));
        }

    }

    /// <summary>
    /// Runs on each physics step inside the zone, so the button keeps reappearing unless the
    /// matching shop panel is already open.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        //  Activate Shop Buttons
        if (col.gameObject.tag == "SwordShop" && !GameStart.ins.SwordShopPanel.activeSelf)
        {
            btnSwordShop.SetActive(true);
        }
        else if (col.gameObject.tag == "OutfitShop" && !GameStart.ins.OutfitShopPanel.activeSelf)
        {
            btnOutfitShop.SetActive(true);
        }
        // Other button Actions
        else if (col.gameObject.tag == "Action")
        {
            btnAction.SetActive(true);
        }

    }

    void OnTriggerExit(Collider col)
    {
        // Close Shop Buttons
        if (col.gameObject.tag == "SwordShop")
        {
            btnSwordShop.GetComponent<Animator>().Play("ShopBtnR");
            // Hidden one second later, after the ShopBtnR animation has had time to play.
            StartCoroutine(WaitForDisable(btnSwordShop, 1f));
        }
        else if (col.gameObject.tag == "OutfitShop")
        {
            btnOutfitShop.GetComponent<Animator>().Play("ShopBtnR");
            StartCoroutine(WaitForDisable(btnOutfitShop, 1f));
        }
        //  Other button Actions
        else if (col.gameObject.tag == "Action")
        {
            btnAction.SetActive(false);
        }
    }

    public IEnumerator WaitForEnable(GameObject g, float t)
    {
        yield return new WaitForSeconds(t);
        g.SetActive(true);
    }

    public IEnumerator WaitForDisable(GameObject g, float t)
    {
        yield return new WaitForSeconds(t);
        g.SetActive(false);
    }

    public void ChestOpen()
    {
        StartCoroutine(ChestAction());
    }

    private IEnumerator ChestAction()
    {
        // Opens the inventory one second after ChestOpen and plays ChestClose one second after
        // that.
        yield return new WaitForSeconds(1);
        GameStart.ins.ChestInventory();
        yield return new WaitForSeconds(1);
        Chest.GetComponent<Animator>().Play("ChestClose");
    }

}
