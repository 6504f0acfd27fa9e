/*
 * Scene singleton, found and cached on first access, whose two checks each return true for exactly
 * one item name, using plain string equality.
 */
using UnityEngine;

public class MysteryManager : MonoBehaviour
{
	private static MysteryManager instance;

	public static MysteryManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (MysteryManager)Object.FindObjectOfType(typeof(MysteryManager));
				if (instance == null)
				{
					Debug.LogError("MysteryManager Instance Error");
				}
			}
			return instance;
		}
	}

	public bool isZoom_Door_00(string itemName)
	{
		return itemName == "Item_DoorKey_00";
	}

	public bool isZoom_Machine_00_Shine(string itemName)
	{
		return itemName == "Item_Mugcup_01";
	}
}
