/// <summary>
/// The cross-promoted game from the promotion server; image paths are relative to its root.
/// </summary>
public class CrossPromotionInfo
{
	public int ID;
	public string AdName = string.Empty;
	public string ProtraitImagePath = string.Empty;
	public string LandscapeImagePath = string.Empty;
	public string SmallImagePath = string.Empty;
	public string URL = string.Empty;
}
