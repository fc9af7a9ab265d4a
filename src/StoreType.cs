/// <summary>
/// The store build; picks the effect prefabs.
/// </summary>
public enum StoreType
{
		Full0
}
