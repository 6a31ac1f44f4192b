/*
 * States an item takes in the shop, saved by name under ItemStates.
 */
namespace ItemShop
{
	public enum ITEMSTATE {
		LOCK,
		UNLOCK,
		OWN,
		USE,
	}
}
