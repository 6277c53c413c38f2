/// <summary>
/// The game's settings from the game data server; a failed request leaves these defaults.
/// </summary>
public class GameData
{
	public int GameID;
	public string Name = string.Empty;
	public int Islive;
	public string AlternativeAdsID = string.Empty;
	public string AlterAdsName = string.Empty;
	public string BannerID = string.Empty;
	public string FullScreenID = string.Empty;
	public int AdmobBanner;
	public int AdmobFullScreen;
	public int Leadbolt;
}
