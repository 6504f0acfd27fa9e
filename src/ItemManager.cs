/*
 * Runs a five-slot inventory bar and a zoomed item view. setItemList puts an item's sprite into
 * the first empty slot and records the item's name in PlayerPrefs under item0 to item4; Start
 * hides the slots and rebuilds them from those keys. Each slot tap goes through checkBtnItem,
 * which cycles the slot from unselected to selected, then to the zoom panel, then back to
 * unselected. Opening the panel hides any ads that GameManager reports as shown, and
 * closeItemPanel shows those ads again. First-seen flags for some items are stored as 0/1 ints in
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemManager : MonoBehaviour
{
	/// <summary>
	/// Per-slot tap state used by checkBtnItem; NO_SELECT is the dimmed resting state.
	/// </summary>
	public enum btnState
	{
		NO_SELECT,
		SELECT,
		ITEM_PANEL
	}

	/// <summary>
	/// Slot values 0 to 4 plus noBtn, so casting a value to int gives the matching index into
	/// ItemListButton and StateBtn.
	/// </summary>
	private enum selectBtn
	{
		btn00,
		btn01,
		btn02,
		btn03,
		btn04,
		noBtn
	}

	public GameObject ItemPanel;

	public GameObject itemBackPanel;

	public GameObject ItemImagePanel;

	public Sprite[] ItemSprite;

	/// <summary>
	/// Zoom panels matched by GameObject name: visibleItemPanel shows the panel whose name equals
	/// the item's sprite name.
	/// </summary>
	public GameObject[] ItemTargetPanel;

	public GameObject[] ItemListButton;

	public GameObject GameObj;

	private GameManager gameManager;

	public HintManager hintManager;

	private GameObject selectItemPanel;

	/// <summary>
	/// Tap state per slot, indexed like ItemListButton; its five entries match the five save keys
	/// in strItemNum.
	/// </summary>
	private btnState[] StateBtn = new btnState[5];

	private bool isFadeIn;

	private float alfa;

	private float fadeSpeed = 0.01f;

	/// <summary>
	/// Currently selected slot, or noBtn; checkBtnItem uses it to dim the previous selection when
	/// another slot is picked.
	/// </summary>
	private selectBtn selectBtnNum = selectBtn.noBtn;

	/// <summary>
	/// Maps a slot index to its enum value, e.g. index 2 gives btn02 and index 5 gives noBtn.
	/// </summary>
	private selectBtn[] setBtnNum = new selectBtn[6]
	{
		selectBtn.btn00,
		selectBtn.btn01,
		selectBtn.btn02,
		selectBtn.btn03,
		selectBtn.btn04,
		selectBtn.noBtn
	};

	/// <summary>
	/// Sprite name of the selected slot, returned by getSelectItemName; cleared when the panel
	/// closes or when the selected item is removed.
	/// </summary>
	private string selectSpriteName = string.Empty;

	/// <summary>
	/// PlayerPrefs keys, one per slot; key i stores the name of the item in slot i.
	/// </summary>
	private string[] strItemNum = new string[5] { "item0", "item1", "item2", "item3", "item4" };

	public GameObject TextBox;

	public GameObject Text;

	/// <summary>
	/// Each of these three flags records that visibleItemPanel hid the matching ad, so
	/// closeItemPanel re-shows only the ads it hid.
	/// </summary>
	private bool itemAdfuri1;

	private bool itemAdfuri2;

	private bool itemAdfuri3;

	/// <summary>
	/// True while the remote controller panel shows its front; changeItemPanel toggles it and
	/// boolRemocon reports it.
	/// </summary>
	private bool isRemocon = true;

	private static Dictionary<string, int> itemDictionary;

	/// <summary>
	/// Slot buttons are hidden first, then each saved key is read, deleted and passed to
	/// setItemList, which writes a key again for the first slot without a sprite. Saved items are
	/// therefore packed toward the lowest free slots: a lone item saved under item3 returns in slot
	/// 0 under item0. A saved name with no matching sprite is dropped.
	/// </summary>
	private void Start()
	{
		gameManager = GameObj.GetComponent<GameManager>();
		for (int i = 0; i < ItemListButton.Length; i++)
		{
			ItemListButton[i].SetActive(false);
		}
		for (int j = 0; j < strItemNum.Length; j++)
		{
			if (PlayerPrefs.GetString(strItemNum[j], string.Empty) != string.Empty)
			{
				string itemName = PlayerPrefs.GetString(strItemNum[j]);
				PlayerPrefs.DeleteKey(strItemNum[j]);
				setItemList(itemName);
			}
		}
	}

	/// <summary>
	/// A tap on an unselected slot selects it and dims any previously selected slot. A tap on the
	/// selected slot opens its zoom panel, and a tap while that panel is open closes it and clears
	/// the selection.
	/// </summary>
	private void checkBtnItem(int btnNum)
	{
		switch (StateBtn[btnNum])
		{
		case btnState.NO_SELECT:
			if (selectBtnNum != selectBtn.noBtn)
			{
				StateBtn[(int)selectBtnNum] = btnState.NO_SELECT;
				// Alpha 0.4 marks an unselected slot and alpha 1 marks the selected one.
				ItemListButton[(int)selectBtnNum].GetComponent<Image>().color = new Color(255f, 255f, 255f, 0.4f);
			}
			StateBtn[btnNum] = btnState.SELECT;
			ItemListButton[btnNum].GetComponent<Image>().color = new Color(255f, 255f, 255f, 1f);
			selectSpriteName = ItemListButton[btnNum].GetComponent<Image>().sprite.name;
			selectBtnNum = setBtnNum[btnNum];
			break;
		case btnState.SELECT:
			// closeItemPanel resets every slot to NO_SELECT, so it must run before this slot is
			// set to ITEM_PANEL or that state would be lost.
			closeItemPanel();
			visibleItemPanel(ItemListButton[btnNum].GetComponent<Image>().sprite.name);
			StateBtn[btnNum] = btnState.ITEM_PANEL;
			break;
		case btnState.ITEM_PANEL:
			closeItemPanel();
			StateBtn[btnNum] = btnState.NO_SELECT;
			selectBtnNum = selectBtn.noBtn;
			break;
		}
	}

	/// <summary>
	/// pushItemBtn00 to pushItemBtn04 each pass a fixed slot index from 0 to 4 to checkBtnItem.
	/// </summary>
	public void pushItemBtn00()
	{
		checkBtnItem(0);
	}

	public void pushItemBtn01()
	{
		checkBtnItem(1);
	}

	public void pushItemBtn02()
	{
		checkBtnItem(2);
	}

	public void pushItemBtn03()
	{
		checkBtnItem(3);
	}

	public void pushItemBtn04()
	{
		checkBtnItem(4);
	}

	/// <summary>
	/// Fills the first slot that has no sprite with the ItemSprite entry named targetStr, then
	/// saves that name under the slot's key. Nothing changes if every slot already holds a sprite
	/// or no sprite has that name. Adding the same name twice fills two slots.
	/// </summary>
	public void setItemList(string targetStr)
	{
		for (int i = 0; i < ItemListButton.Length; i++)
		{
			if (ItemListButton[i].GetComponent<Image>().sprite != null)
			{
				continue;
			}
			for (int j = 0; j < ItemSprite.Length; j++)
			{
				if (ItemSprite[j].name == targetStr)
				{
					Resources.UnloadUnusedAssets();
					StateBtn[i] = btnState.NO_SELECT;
					ItemListButton[i].SetActive(true);
					ItemListButton[i].GetComponent<Image>().sprite = ItemSprite[j];
					ItemListButton[i].GetComponent<Image>().color = new Color(255f, 255f, 255f, 0.4f);
					PlayerPrefs.SetString(strItemNum[i], targetStr);
					// Saved immediately so the inventory survives the app quitting.
					PlayerPrefs.Save();
					return;
				}
			}
		}
	}

	/// <summary>
	/// Shown ads are hidden and flagged first, then the panel named targetStr is shown with a
	/// caption. Items that have a first-seen key show an acquisition caption on the first view and
	/// a plain caption afterwards; for example, Item_Box_00 sets "firstBox" to 1 on its first view.
	/// If no panel name matches, only the item and back panels open.
	/// </summary>
	public void visibleItemPanel(string targetStr)
	{
		ItemPanel.SetActive(true);
		itemBackPanel.SetActive(true);
		if (gameManager.getNowAdfuri())
		{
			itemAdfuri1 = true;
			gameManager.setNowAdfuri1(false);
			AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd1());
		}
		if (gameManager.getNowAdfuri2())
		{
			itemAdfuri2 = true;
			gameManager.setNowAdfuri2(false);
			AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd2());
		}
		if (gameManager.getNowAdfuri3())
		{
			itemAdfuri3 = true;
			gameManager.setNowAdfuri3(false);
			AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd3());
		}
		for (int i = 0; i < ItemTargetPanel.Length; i++)
		{
			if (ItemTargetPanel[i].name != targetStr)
			{
				continue;
			}
			ItemTargetPanel[i].SetActive(true);
			selectItemPanel = ItemTargetPanel[i];
			TextBox.SetActive(true);
			// Names without a case leave the caption unchanged; closeItemPanel empties it.
			switch (targetStr)
			{
			case "Item_Box_01":
				if (getBoolCheck("firstBox01"))
				{
					Text.GetComponent<Text>().text = "金属の箱だ。開いている。";
				}
				else
				{
					setBoolCheck("firstBox01", isTar: true);
					Text.GetComponent<Text>().text = "金属の箱が開いた。";
				}
				break;
			case "Item_Poker_00":
				Text.GetComponent<Text>().text = "火かき棒だ。";
				break;
			case "Item_Box_00":
				if (getBoolCheck("firstBox"))
				{
					Text.GetComponent<Text>().text = "金属の箱だ。";
				}
				else
				{
					setBoolCheck("firstBox", isTar: true);
					Text.GetComponent<Text>().text = "金属の箱を手に入れた。";
				}
				break;
			case "Item_Coin00_00":
				if (getBoolCheck("firstCoin0"))
				{
					Text.GetComponent<Text>().text = "コインだ。";
				}
				else
				{
					setBoolCheck("firstCoin0", isTar: true);
					Text.GetComponent<Text>().text = "コインを手に入れた。";
				}
				break;
			case "Item_BathroomKey_00":
				Text.GetComponent<Text>().text = "バスルームの鍵だ。";
				break;
			case "Item_Driver_00":
				Text.GetComponent<Text>().text = "ドライバーだ。";
				break;
			case "Item_Orange00_00":
				Text.GetComponent<Text>().text = "みかんだ。";
				break;
			case "Item_Battery_00":
				Text.GetComponent<Text>().text = "電池だ。";
				break;
			case "Item_Coin01_00":
				if (getBoolCheck("firstCoin"))
				{
					Text.GetComponent<Text>().text = "コインだ。";
				}
				else
				{
					setBoolCheck("firstCoin", isTar: true);
					Text.GetComponent<Text>().text = "コインをもらった。";
				}
				break;
			case "Item_RemoteController_00":
				Text.GetComponent<Text>().text = "リモコンだ。";
				break;
			case "Item_RemoteController_01":
				Text.GetComponent<Text>().text = "電池がはいっていない。";
				break;
			case "Item_RemoteController_02":
				Text.GetComponent<Text>().text = "リモコンだ。電池が入っている。";
				break;
			case "Item_KitchenKey_00":
				Text.GetComponent<Text>().text = "キッチンの鍵だ。";
				break;
			case "Item_Soap_00":
				Text.GetComponent<Text>().text = "石鹸だ。";
				break;
			case "Item_Knob_00":
				if (getBoolCheck("firstKnob"))
				{
					Text.GetComponent<Text>().text = "なにかのつまみだ。";
				}
				else
				{
					setBoolCheck("firstKnob", isTar: true);
					Text.GetComponent<Text>().text = "つまみが入っていた。";
				}
				break;
			case "Item_Cookie_00":
				Text.GetComponent<Text>().text = "クッキーだ。";
				break;
			case "Item_Orange01_00":
				Text.GetComponent<Text>().text = "みかんだ。";
				break;
			case "Item_BedroomKey_00":
				if (getBoolCheck("firstBedRoom"))
				{
					Text.GetComponent<Text>().text = "ベッドルームの鍵だ。";
				}
				else
				{
					setBoolCheck("firstBedRoom", isTar: true);
					Text.GetComponent<Text>().text = "ベッドルームの鍵をもらった。";
				}
				break;
			case "Item_Bellows_00":
				Text.GetComponent<Text>().text = "鞴(ふいご)だ。";
				break;
			case "Item_Orange02_00":
				Text.GetComponent<Text>().text = "みかんだ。";
				break;
			case "Item_Wing_00":
				if (getBoolCheck("firstWing"))
				{
					Text.GetComponent<Text>().text = "羽だ。";
				}
				else
				{
					setBoolCheck("firstWing", isTar: true);
					Text.GetComponent<Text>().text = "何かの羽をもらった。";
				}
				break;
			case "Item_Match_00":
				Text.GetComponent<Text>().text = "マッチだ。";
				break;
			case "Item_Dish_00":
				Text.GetComponent<Text>().text = "お皿だ。";
				break;
			case "Item_Dish_01":
				if (getBoolCheck("firstDish01"))
				{
					Text.GetComponent<Text>().text = "お皿にシチューが入っている。";
				}
				else
				{
					setBoolCheck("firstDish01", isTar: true);
					Text.GetComponent<Text>().text = "お皿にシチューをよそった。";
				}
				break;
			case "Item_Ladle_00":
				Text.GetComponent<Text>().text = "おたまだ。";
				break;
			case "Item_LastKey_00":
				Text.GetComponent<Text>().text = "どこかの鍵だ。";
				break;
			}
			// Stops at the first panel with a matching name.
			break;
		}
	}

	public void pushCloseBtn()
	{
		SoundManager.Instance.PlaymoveAudio();
		closeItemPanel();
	}

	/// <summary>
	/// Re-shows only the ads that visibleItemPanel hid. Then it hides every panel, clears the
	/// image, caption, selected panel and selected name, and returns every slot to the dimmed
	/// NO_SELECT state.
	/// </summary>
	public void closeItemPanel()
	{
		if (itemAdfuri1)
		{
			itemAdfuri1 = false;
			gameManager.setNowAdfuri1(true);
			AdfurikunUtility.instance.showCustomSizeAd(gameManager.getAd1());
		}
		if (itemAdfuri2)
		{
			itemAdfuri2 = false;
			gameManager.setNowAdfuri2(true);
			AdfurikunUtility.instance.showCustomSizeAd(gameManager.getAd2());
		}
		if (itemAdfuri3)
		{
			itemAdfuri3 = false;
			gameManager.setNowAdfuri3(true);
			AdfurikunUtility.instance.showCustomSizeAd(gameManager.getAd3());
		}
		ItemImagePanel.GetComponent<Image>().sprite = null;
		ItemPanel.SetActive(false);
		itemBackPanel.SetActive(false);
		Text.GetComponent<Text>().text = string.Empty;
		TextBox.SetActive(false);
		selectItemPanel = null;
		for (int i = 0; i < ItemTargetPanel.Length; i++)
		{
			ItemTargetPanel[i].SetActive(false);
		}
		for (int j = 0; j < ItemListButton.Length; j++)
		{
			StateBtn[j] = btnState.NO_SELECT;
			ItemListButton[j].GetComponent<Image>().color = new Color(255f, 255f, 255f, 0.4f);
			selectSpriteName = string.Empty;
		}
	}

	/// <summary>
	/// Empties the first slot whose sprite is named targetName, clears the selection if that slot
	/// was selected, and deletes the slot's key. Other slots keep their positions, so a gap stays
	/// until Start packs the items on the next load.
	/// </summary>
	public void delItemList(string targetName)
	{
		for (int i = 0; i < ItemListButton.Length; i++)
		{
			if (ItemListButton[i].GetComponent<Image>().sprite == null || ItemListButton[i].GetComponent<Image>().sprite.name != targetName)
			{
				continue;
			}
			ItemListButton[i].SetActive(false);
			ItemListButton[i].GetComponent<Image>().sprite = null;
			ItemListButton[i].GetComponent<Image>().color = new Color(255f, 255f, 255f, 0.4f);
			if (i == (int)selectBtnNum)
			{
				selectSpriteName = string.Empty;
				selectBtnNum = selectBtn.noBtn;
			}
			PlayerPrefs.SetString(strItemNum[i], string.Empty);
			PlayerPrefs.DeleteKey(strItemNum[i]);
			break;
		}
	}

	/// <summary>
	/// Swaps the remote controller zoom between its front and back sprites, updating the caption
	/// and isRemocon; any other sprite name does nothing. It needs an open panel, because
	/// selectItemPanel is null otherwise.
	/// </summary>
	public void changeItemPanel()
	{
		switch (selectItemPanel.GetComponent<Image>().sprite.name)
		{
		case "Item_RemoteController_00":
			selectItemPanel.GetComponent<Image>().sprite = getSprite("Item_RemoteController_01");
			Text.GetComponent<Text>().text = "リモコンの裏面だ。電池が入っていない。";
			isRemocon = false;
			break;
		case "Item_RemoteController_01":
			selectItemPanel.GetComponent<Image>().sprite = getSprite("Item_RemoteController_00");
			Text.GetComponent<Text>().text = "リモコンだ。";
			isRemocon = true;
			break;
		}
	}

	/// <summary>
	/// Replaces the open panel's sprite with the remote-with-batteries sprite; like
	/// changeItemPanel, it needs an open panel.
	/// </summary>
	public void setBattery()
	{
		selectItemPanel.GetComponent<Image>().sprite = getSprite("Item_RemoteController_SetBattery");
	}

	public bool boolRemocon()
	{
		return isRemocon;
	}

	/// <summary>
	/// Linear search of ItemSprite by name; returns null when no sprite has that name.
	/// </summary>
	private Sprite getSprite(string tarSpriteName)
	{
		for (int i = 0; i < ItemSprite.Length; i++)
		{
			if (ItemSprite[i].name == tarSpriteName)
			{
				return ItemSprite[i];
			}
		}
		return null;
	}

	public string getSelectItemName()
	{
		return selectSpriteName;
	}

	/// <summary>
	/// True only when every element of checkTarArray equals the element at the same index in
	/// checkAnsArray, e.g. {1,2} against {1,2,3} is true. checkAnsArray must be at least as long as
	/// checkTarArray.
	/// </summary>
	private bool checkArrayNum(int[] checkTarArray, int[] checkAnsArray)
	{
		int intCt = 0;
		bool isOkCt = true;
		foreach (int intTarCt in checkTarArray)
		{
			if (intTarCt != checkAnsArray[intCt])
			{
				isOkCt = false;
			}
			intCt++;
		}
		return isOkCt;
	}

	/// <summary>
	/// PlayerPrefs returns 0 for a missing key, so a flag that was never set reads as false.
	/// </summary>
	private bool getBoolCheck(string strBoolName)
	{
		if (PlayerPrefs.GetInt(strBoolName) == 1)
		{
			return true;
		}
		return false;
	}

	private void setBoolCheck(string strBoolName, bool isTar)
	{
		if (isTar)
		{
			PlayerPrefs.SetInt(strBoolName, 1);
		}
		else
		{
			PlayerPrefs.SetInt(strBoolName, 0);
		}
	}

	/// <summary>
	/// Public versions of getBoolCheck and setBoolCheck with the same 0/1 encoding, so callers
	/// share keys with the flags set in visibleItemPanel.
	/// </summary>
	public bool getBoolCheck1(string strBoolName)
	{
		if (PlayerPrefs.GetInt(strBoolName) == 1)
		{
			return true;
		}
		return false;
	}

	public void setBoolCheck1(string strBoolName, bool isTar)
	{
		if (isTar)
		{
			PlayerPrefs.SetInt(strBoolName, 1);
		}
		else
		{
			PlayerPrefs.SetInt(strBoolName, 0);
		}
	}
}
