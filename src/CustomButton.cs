using UnityEngine;

/// <summary>
/// A shop slot's button and the item it holds.
/// </summary>
public class CustomButton : MonoBehaviour {
	public Item item;
}
