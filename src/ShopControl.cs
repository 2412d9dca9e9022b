/*
 * Runs a shop screen that lists each character not yet bought and sells it for 100 of Init.HATI.
 * That count can be topped up through an in-app purchase or a rewarded ad. Start builds the list
 * from Init.init and sizes the scroll content. Beli fills a shared popup and wires its button to
 * ConfirmBeli, which makes the purchase, removes the entry and resizes the list again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ShopControl : MonoBehaviour {
	[SerializeField]
	private GameObject prefabs;
	[SerializeField]
	private GameObject[] cwGroup;
	[SerializeField]
	private Sprite[] genderOn, genderOff;
    [SerializeField]
    private SpriteRenderer[] genderIndicator;
    [SerializeField]
    private TextMesh textHati;
    [SerializeField]
    private GameObject popup;

	// Use this for initialization
	void Start () {
        bool[] boughtChar = Init.init.boughtChar;
        Sprite[] charSP = Init.init.charSP;
		for(int x=0 ; x<boughtChar.Length ; x++){
			if(!boughtChar[x]){
				GameObject go = Instantiate(prefabs);

				go.transform.SetParent(cwGroup[0].transform);
				go.transform.localScale = new Vector3(1f, 1f, 1f);

				// Copy of x for the lambdas: a C# for loop shares one variable across iterations,
				// so capturing x would give every button the final value.
				int temp = x;

				go.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(()=>{Beli(temp, go);});
				go.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(()=>{Beli(temp, go);});

				go.transform.GetChild(0).GetComponent<Image>().sprite = charSP[x];
			}
		}

		Transform a = prefabs.transform.parent;
		// Detached first because Destroy only takes effect at the end of the frame; without this
		// the template would still count in a.childCount below.
		prefabs.transform.SetParent(null);
		Destroy(prefabs);

		Vector2 sizeinner = a.GetComponent<RectTransform>().sizeDelta;
		// Two entries per row: 5 entries with a cell height of 200 give CeilToInt(2.5) = 3 rows,
		// so the height is 600.
		sizeinner.y = Mathf.CeilToInt(a.childCount/2f) * a.GetComponent<GridLayoutGroup>().cellSize.y;
		a.GetComponent<RectTransform>().sizeDelta = sizeinner;

		//aturpostioncw
		Vector2 pos = a.GetComponent<RectTransform>().anchoredPosition;
		pos.y -= sizeinner.y;

		a = a.parent;
		a.FindChild("label").GetComponent<RectTransform>().anchoredPosition = pos;

		//aturViewport
		Vector2 descen = a.GetComponent<RectTransform>().sizeDelta;
		float tempHeight = 0f;
		for (int y = 0 ; y < a.childCount ; y++) {
			// The parent's height becomes the sum of its children's heights, so the scroll area
			// covers the grid, the label and any siblings.
			tempHeight += a.GetChild(y).GetComponent<RectTransform>().rect.height;
		}

		descen.y = tempHeight;
		a.GetComponent<RectTransform>().sizeDelta = descen;

        setUlangHati();
	}

    public void Change(int idx){
		// Does nothing if the requested panel is already showing; idx 0 shows the first group and
		// any other value shows the second.
		if (!(cwGroup[idx].transform.parent.gameObject.activeSelf)) {
			if (idx == 0) {
				cwGroup [0].transform.parent.gameObject.SetActive (true);
				cwGroup [1].transform.parent.gameObject.SetActive (false);
				genderIndicator [0].sprite = genderOn [0];
				genderIndicator [1].sprite = genderOff [1];
			} else {
				cwGroup [0].transform.parent.gameObject.SetActive (false);
				cwGroup [1].transform.parent.gameObject.SetActive (true);
				genderIndicator [0].sprite = genderOff [0];
				genderIndicator [1].sprite = genderOn [1];
			}
		}
	}

	void Update() {
		//back
		if (Input.GetKeyDown (KeyCode.Escape)) {			
			Application.LoadLevel ("Menu");
		}
	}

	/// <summary>
	/// Beli wires this to the popup button only when Init.HATI is at least 100; this method does
	/// not check the count again.
	/// </summary>
	public void ConfirmBeli(int i, GameObject go){
		Init.init.BeliChar (i);

		Destroy (go);

		Init.HATI -= 100;
		setUlangHati ();

		Button but = popup.transform.GetChild(0).GetChild(0).GetComponent<Button>();
		but.onClick.RemoveAllListeners();
		but.onClick.AddListener(() => cancelPopUp());

		Text txt = popup.transform.GetChild(0).GetChild(2).GetComponent<Text>();
		txt.text = "terimakasih   sudah   berbelanja   di   GombalMart,   Datang   lagi   ya!";
		txt.fontSize = 30;

		//shigt
		{
			// Detached before the deferred Destroy takes effect, so the bought entry drops out of
			// childCount before the grid is resized.
			go.transform.SetParent(null);

			Transform a = cwGroup[0].transform;

			Vector2 sizeinner = a.GetComponent<RectTransform> ().sizeDelta;
			sizeinner.y = Mathf.CeilToInt (a.childCount / 2f) * a.GetComponent<GridLayoutGroup> ().cellSize.y;
			a.GetComponent<RectTransform>().sizeDelta = sizeinner;

			//aturpostioncw
			Vector2 pos = a.GetComponent<RectTransform> ().anchoredPosition;
			pos.y -= sizeinner.y;

			a = a.parent;
			a.FindChild ("label").GetComponent<RectTransform> ().anchoredPosition = pos;

			//aturViewport
			Vector2 descen = a.GetComponent<RectTransform> ().sizeDelta;
			float tempHeight = 0f;
			for (int y = 0; y < a.childCount; y++) {
				tempHeight += a.GetChild (y).GetComponent<RectTransform> ().rect.height;
			}

			descen.y = tempHeight;
			a.GetComponent<RectTransform> ().sizeDelta = descen;

			setUlangHati ();
		}
	}

	public void cancelPopUp(){
		popup.SetActive (false);
	}

	public void Beli(int i, GameObject go){
		popup.SetActive (true);
		Button but = popup.transform.GetChild(0).GetChild(0).GetComponent<Button>();
		// The popup button is shared, so its old listeners are cleared first; otherwise handlers
		// from earlier messages would fire too.
		but.onClick.RemoveAllListeners();
		// Below 100 the button only closes the popup; at 100 or more it confirms the purchase of
		// character i.
		if(Init.HATI < 100){
			but.onClick.AddListener(() => cancelPopUp());

			Text txt = popup.transform.GetChild(0).GetChild(2).GetComponent<Text>();
			txt.text = "Hatimu   tidak   cukup   untuk   membeli   paket   ini.";
			txt.fontSize = 40;
		}else{
			but.onClick.AddListener(() => ConfirmBeli(i, go));

			Text txt = popup.transform.GetChild(0).GetChild(2).GetComponent<Text>();
			txt.text = "Gunakan   100   Hati   untuk   beli   Char   ini?";
			txt.fontSize = 38;
		}


	}

    private void setUlangHati(){
        textHati.text = Init.HATI + "";
    }
	public void BeliLope(string sku){
        IAPController.instance.Beli(sku);
		// setHatiCallback removes itself after it runs, but a refused purchase never calls back, so
		// any handler left by one is removed first, and the shop removes its own when destroyed.
		IAPController.instance.actionCallBackAddHati -= setHatiCallback;
		IAPController.instance.actionCallBackAddHati += setHatiCallback;
	}

	void OnDestroy() {
		IAPController.instance.actionCallBackAddHati -= setHatiCallback;
	}

	/// <summary>
	/// Shows Init.HATI as it stands when the event is raised, then reuses the popup with a
	/// close-only button.
	/// </summary>
	void setHatiCallback(){
		setUlangHati ();
		popup.SetActive (true);
		Button but = popup.transform.GetChild(0).GetChild(0).GetComponent<Button>();
		but.onClick.RemoveAllListeners();
		but.onClick.AddListener(() => cancelPopUp());

		Text txt = popup.transform.GetChild(0).GetChild(2).GetComponent<Text>();
		txt.text = "terimakasih   sudah   berbelanja   di   GombalMart,   Datang   lagi   ya!";
		txt.fontSize = 30;
		IAPController.instance.actionCallBackAddHati -= setHatiCallback;
    }

    public void liatIklan(){
		Sound.Instance.play(Sound.SoundType.ButtonClicked);
		if (Advertisement.IsReady ("rewardedVideoZone")) {
			var options = new ShowOptions ();
			options.resultCallback = delegate(ShowResult result) {
				// Adds 20 only when the ad plays to the end; skipped or failed results give
				// nothing.
				if (result == ShowResult.Finished) {
					Init.HATI +=20;
					setUlangHati ();
				}
			};
			Advertisement.Show ("rewardedVideoZone", options);
		} else {
			// With no ad ready, the popup shows a message with a close-only button.
			popup.SetActive (true);
			Button but = popup.transform.GetChild(0).GetChild(0).GetComponent<Button>();
			but.onClick.RemoveAllListeners();
			but.onClick.AddListener(() => cancelPopUp());

			Text txt = popup.transform.GetChild(0).GetChild(2).GetComponent<Text>();
			txt.text = "Yaah...   Stok   iklannya   udah   abis.   Hiks.   Tapi   besok   coba   lagi   ya,   biasanya   iklan   datang   layaknya   penjual   bubur   pagi2   :)";
			txt.fontSize = 40;
		}
    }
}
