/// <summary>
/// Three item kinds: consumable, durable and personalization, numbered in order.
/// </summary>
public enum IMItemType {
	CONSUMABLE,
	DURABLE,
	PERSONALIZATION
}
