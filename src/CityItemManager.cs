/*
 * Holds city data: an id, an availability flag, and coin and gem prices.
 */
using UnityEngine;

public class CityItemManager : MonoBehaviour {
	public bool isAvaiableCity;
	public string cityID;
	public int coinBuy;
	public int gemBuy;
}
