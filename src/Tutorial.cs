/*
 * Steps through the guide array of tips. Start shows the first tip's item, UI element and text.
 * Next hides a tip after 0.6 s and then shows the following tip, or starts the level through
 * GamePlay.instance once the last tip is done. Last hides the given tip and starts the level
 * without advancing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Invector.CharacterController;

public class Tutorial : MonoBehaviour
{
	public static Tutorial instance;
	[System.Serializable]
	public class Tips
	{
		public GameObject item;
		public GameObject UI_Element;
		public string tutorialTip;
		/// <summary>
		/// Cleared on first use, so repeated calls for the same tip advance only once.
		/// </summary>
		public bool clear = true;
	}

	[Separator("Tutorials")]
	public Tips[] guide = new Tips[2];
	[Separator("Buttons")]
	public GameObject[] GroundButtons, FlyButtons;
	public Text txtTip;

	private int counter;
	private vThirdPersonController player;

	// Use this for initialization
	void Start ()
	{
		player = FindObjectOfType (typeof(vThirdPersonController)) as vThirdPersonController;
		instance = this;
		// counter starts at 0, so guide must hold at least one entry.
		guide [counter].item.SetActive (true);
		guide [counter].UI_Element.SetActive (true);
		txtTip.text = guide [counter].tutorialTip;
	}

	// Update is called once per frame
	void Update ()
	{  
	}

	public void Next (int index)
	{
		StartCoroutine (waitForDisable (.6f, index, false));
	}

	IEnumerator waitForDisable (float time, int index, bool last)
	{
		yield return new WaitForSeconds (time);
		if (guide [index].clear) {
			guide [index].clear = false;
			guide [index].item.SetActive (false);
			if (!last) {
				if (index + 1 < guide.Length) {
					guide [index + 1].item.SetActive (true);
					guide [index + 1].UI_Element.SetActive (true);
					txtTip.text = guide [index + 1].tutorialTip;
				} else {
					StartCoroutine (GamePlay.instance.StartLevel (1));
				}
			} 
		}
	}

	public void Last (int index)
	{
		StartCoroutine (waitForDisable (1f, index, true));
		StartCoroutine (GamePlay.instance.StartLevel (1f));
	}



}
