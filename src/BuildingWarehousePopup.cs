/// <summary>
/// A Popup subclass with no members of its own, only its type.
/// </summary>
public class BuildingWarehousePopup : Popup
{
}
