/// <summary>
/// Game-wide switches that the scripts share: the sound setting, the pause flag and whether a
/// joystick touch is held.
/// </summary>
public class StaticVariables
{
	public static bool soundsEnabled = true;
	public static bool game_Pause;
	public static bool isTouchPressed;
}
