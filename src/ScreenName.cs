/// <summary>
/// How the gun selection screen lays out its guns.
/// </summary>
public enum ScreenName
{
	BUTTON_SCREEN,
	SLIDER_SCREEN,
	ONE_SCREEN
}
